/*
 * Converts four alarm angles to register counts at 0.00549° per count and writes them to the
 * device.
 */
using System;
using System.Windows.Forms;
using MiniIMU.Public;

namespace MiniIMU.Other
{
    /// <summary>
    /// 角度报警阈值：X、Y 的最小与最大角度，每个计数 0.00549 度
    /// </summary>
    public partial class Alarm : Form
    {
        /// <summary>
        /// Device key passed to Common.WriteReg.
        /// </summary>
        private string sDeviceNo;

        public Alarm(string sDeviceNo)
        {
            InitializeComponent();
            this.sDeviceNo = sDeviceNo;
        }

        private void Alarm_Load(object sender, EventArgs e)
        {
            this.Icon = Common.ModularIco;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            TextBox[] boxes = { txtXMin, txtXMax, txtYMin, txtYMax };
            byte[] regs = { (byte)Reg.XMIN, (byte)Reg.XMAX, (byte)Reg.YMIN, (byte)Reg.YMAX };
            short[] counts = new short[4];
            // Every box must hold an angle that fits a register, or nothing is written.
            for (int i = 0; i < 4; i++)
            {
                double angle;
                // The count must fit a short, so |angle| may be at most about 179.89°. For
                // example, 90° gives 90 / 0.00549 ≈ 16393.4, which rounds to 16393.
                if (!double.TryParse(boxes[i].Text, out angle) || Math.Abs(angle / 0.00549) > short.MaxValue)
                {
                    MessageBox.Show(Common.LanguageType == 0 ? "请输入正确的角度！" : "Please enter valid angles!");
                    return;
                }
                counts[i] = (short)Math.Round(angle / 0.00549);
            }
            for (int i = 0; i < 4; i++)
            {
                // Writes XMIN, XMAX, YMIN and YMAX in that order, with a 50 ms pause after each.
                Common.WriteReg(regs[i], counts[i], sDeviceNo);
                Common.DelayTimes(50);
            }
        }
    }
}
