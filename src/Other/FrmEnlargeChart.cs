/*
 * Shows one AccChart filling a maximized window whose title the caller supplies. The constructor
 * builds the chart from the chart type and series names and docks it, so the chart exists before
 * any data arrives. Callers push points with AddXY and then call CompleteAddXY to finish a batch.
 * Both calls are passed straight to the chart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniIMU.Other
{
    /// <summary>
    /// 放大图表
    /// </summary>
    public partial class FrmEnlargeChart : Form
    {
        /// <summary>
        /// 图表
        /// </summary>
        private AccChart chart = null;

        public FrmEnlargeChart(string sTitle, int cType, string[] seriesNames)
        {
            InitializeComponent();

            this.Text = sTitle;
            chart = new AccChart(cType, seriesNames);
            this.Controls.Add(chart);
            chart.Dock = DockStyle.Fill;
        }

        private void FrmEnlargeChart_Load(object sender, EventArgs e)
        {
            this.Icon = MiniIMU.Public.Common.MainIco;
        }

        /// <summary>
        /// 增加一组数据
        /// </summary>
        /// <param name="seriesName">系列名称</param>
        /// <param name="xValue">X轴的值</param>
        /// <param name="yValue">Y轴的值</param>
        public void AddXY(string seriesName, double xValue, double yValue)
        {
            chart.AddXY(seriesName, xValue, yValue);
        }

        /// <summary>
        /// 一次图表的数据增加完成
        /// </summary>
        public void CompleteAddXY()
        {
            chart.CompleteAddXY();
        }
       
    }
}
