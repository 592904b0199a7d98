using System;
using System.Windows.Forms;
using MiniIMU.Public;

namespace MiniIMU.Other
{
    public partial class UserJY61 : UserControl, InterfaceConfig
    {
        private string sDeviceNo;
        bool bReading = false;

        public UserJY61(string sDeviceNo)
        {
            InitializeComponent();
            this.sDeviceNo = sDeviceNo;
        }

        /// <summary>
        /// bReading keeps the baud box from writing back the value the read fills in.
        /// </summary>
        public void ReadConfig()
        {
            bReading = true;
            Common.ReadConfig(new ushort[] { (ushort)Reg.BAUD }, sDeviceNo);
            Common.DelayTimes(1000);
            bReading = false;
        }

        public void UpdateReg(byte Addr, short sData)
        {
            // 9600 is BAUD 2 and 115200 is BAUD 6; other values leave the box as it is. A value the
            // device reports is shown, not written back.
            bool bWasReading = bReading;
            bReading = true;
            if (Addr == (byte)Reg.BAUD && (sData == 2 || sData == 6))
                cmbBaudJY61.SelectedIndex = sData == 2 ? 0 : 1;
            bReading = bWasReading;
        }

        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        private void btnAccCalibrate_Click(object sender, EventArgs e)
        {
            Common.WriteReg((byte)Reg.CALSW, 1, sDeviceNo);
        }

        private void cmbBaudJY61_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bReading)
                Common.WriteReg((byte)Reg.BAUD, (short)(cmbBaudJY61.SelectedIndex == 0 ? 2 : 6), sDeviceNo);
        }
    }
}
