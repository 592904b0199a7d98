/*
 * Calibrates a three-axis magnetometer from recorded samples. Calculate stores the axis arrays and
 * seeds each axis's offset and range from its min and max. It then runs a random local search that
 * keeps any candidate lowering the summed distance of the normalized samples from the unit sphere.
 * Without the fit flag all three ranges stay equal; with it each axis keeps its own. Results stay
 * in public fields, and dt records the seconds since the previous Calculate or construction.
 */
using System;
using System.Linq;

namespace MiniIMU
{
    //提取各轴最大、最小值，计算偏移量和归一化因子，归一化磁力寄修正各轴误差
    public class CMagCali
    {
        private double[] hx;
        private double[] hy;
        private double[] hz;


        public double[] hOffset;//计算后的偏移量
        public double[] hRange;//计算后的归一化因子
        public double eMin;//当前误差
        public double dt = 0;
        public DateTime tLast = DateTime.Now;
        bool bEclipseFit = false;
        public CMagCali()
        {
            hOffset = new double[3];
            hRange = new double[] { 500, 500, 500 };
        }
        public CMagCali(bool bFit)
        {
            hOffset = new double[3];
            hRange = new double[] { 500, 500, 500 };
            bEclipseFit = bFit;
        }
        public void SetData(double[] hhx, double[] hhy, double[] hhz)
        {
            hx = hhx;
            hy = hhy;
            hz = hhz;
        }
        /// <summary>
        /// Shifts and scales one sample, then returns how far its length is from 1: normalized
        /// (0.6, 0.8, 0) gives 0, and length 1.2 gives 0.2.
        /// </summary>
        public double GetError(double[] h,double[] hOff,double[] hR)
        {
            double e=0;
            for (int i = 0; i < 3; i++ )
                e += Math.Pow((h[i] - hOff[i]) / hR[i], 2);
            e = Math.Abs( Math.Sqrt(e)-1);
            return e;
            
        }
        /// <summary>
        /// Loops over hx.Length, so SetData must come first and hy and hz need at least as many
        /// entries as hx.
        /// </summary>
        public double GetErrorSum(double[] hOff,double[] hR)
        {
            double e = 0;
            for (int i = 0; i < hx.Length; i++ )
            {
                e += GetError(new double[] { hx[i], hy[i], hz[i] }, hOff, hR);
            }
            return e;

        }
        //迭代次数iCount越大计算量越大准确率越高
        public void Calculate(double[] x, double[] y, double[] z, int iCount)
        {
            SetData(x, y, z);
            hOffset[0] = (hx.Max() + hx.Min()) / 2;
            hOffset[1] = (hy.Max() + hy.Min()) / 2;
            hOffset[2] = (hz.Max() + hz.Min()) / 2;
            // The range is the half-span: x from -300 to 500 gives offset 100 and range 400.
            hRange[0] = (hx.Max() - hx.Min()) / 2;
            hRange[1] = (hy.Max() - hy.Min()) / 2;
            hRange[2] = (hz.Max() - hz.Min()) / 2;

            if (!bEclipseFit)
            {
                // Sphere mode gives every axis the largest half-span.
                double max=hRange.Max();
                for(int i=0;i<3;i++)
                    hRange[i] = max;
            } 
            
            

            eMin = GetErrorSum(hOffset,hRange);

            Random rnd = new Random();
            double[] tempOffset = new double[3];
            double[] tempRange = new double[3];
            for (int i = 0; i < iCount; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Each candidate moves a component of the best so far, starting from the
                    // extremes estimate, by up to ±2.5.
                    tempOffset[j] = hOffset[j] + (rnd.NextDouble() - 0.5) * 5;
                    tempRange[j] = hRange[j] + (rnd.NextDouble() - 0.5) * 5;
                    // In sphere mode every axis keeps one range.
                    if (!bEclipseFit)
                        tempRange[j] = tempRange[0];
                }
                
                double temperr = GetErrorSum(tempOffset, tempRange);
                // A candidate replaces the best only when its error is strictly lower, so ties
                // keep the current values.
                if(temperr<eMin)
                {
                    Array.Copy(tempOffset, hOffset, 3);
                    Array.Copy(tempRange, hRange, 3);

                    eMin = temperr;
                    
                }
            }
            // tLast starts at construction, so the first dt also counts the time before the first
            // call.
            dt = (DateTime.Now - tLast).TotalMilliseconds/1000;
            tLast = DateTime.Now;

        }
    }
}
