/*
 * Line chart control that keeps up to 500 recent points per named series. AddXY only appends, and
 * CompleteAddXY triggers a repaint. OnPaint scales every series to the same bounds and draws each
 * one in its own colour.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiniIMU.Other
{
    /// <summary>
    /// 曲线图：每个系列一条线，显示最新的若干点
    /// </summary>
    public class AccChart : UserControl
    {
        /// <summary>
        /// Cap per series; once it is exceeded, the oldest point is removed.
        /// </summary>
        private const int MaxPoints = 500;
        private int cType;
        private Dictionary<string, List<PointF>> series = new Dictionary<string, List<PointF>>();
        private Color[] colors = { Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple, Color.Brown };

        public AccChart(int cType, string[] seriesNames)
        {
            this.cType = cType;
            foreach (string name in seriesNames)
                series.Add(name, new List<PointF>());
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public void AddXY(string seriesName, double xValue, double yValue)
        {
            // The name must be one given to the constructor; otherwise the dictionary lookup
            // throws KeyNotFoundException.
            List<PointF> points = series[seriesName];
            points.Add(new PointF((float)xValue, (float)yValue));
            if (points.Count > MaxPoints)
                points.RemoveAt(0);
        }

        /// <summary>
        /// Kept apart from AddXY so that several points added together cause a single repaint.
        /// </summary>
        public void CompleteAddXY()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Bounds are taken over all series together, so every line shares the same axes.
            List<PointF> all = series.Values.SelectMany(p => p).ToList();
            if (all.Count < 2)
                return;
            float xMin = all.Min(p => p.X), xMax = all.Max(p => p.X);
            float yMin = all.Min(p => p.Y), yMax = all.Max(p => p.Y);
            if (xMax == xMin) xMax = xMin + 1;
            // A flat range is widened to avoid dividing by zero; if every y is 0.5, the axis runs
            // from -0.5 to 1.5.
            if (yMax == yMin) { yMax += 1; yMin -= 1; }
            int i = 0;
            foreach (KeyValuePair<string, List<PointF>> s in series)
            {
                // Colours repeat after six series.
                Color color = colors[i % colors.Length];
                e.Graphics.DrawString(s.Key, Font, new SolidBrush(color), 10 + 60 * i++, 5);
                if (s.Value.Count < 2)
                    continue;
                // X maps to 10 through Width - 10, and Y maps from Height - 10 at yMin up to 30 at
                // yMax.
                PointF[] pts = s.Value.Select(p => new PointF((p.X - xMin) / (xMax - xMin) * (Width - 20) + 10,
                    Height - 10 - (p.Y - yMin) / (yMax - yMin) * (Height - 40))).ToArray();
                e.Graphics.DrawLines(new Pen(color), pts);
            }
            e.Graphics.DrawString(yMax.ToString("f2"), Font, Brushes.Black, Width - 60, 20);
            e.Graphics.DrawString(yMin.ToString("f2"), Font, Brushes.Black, Width - 60, Height - 25);
        }
    }
}
