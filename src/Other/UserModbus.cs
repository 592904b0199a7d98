using System;
using System.Globalization;
using System.Windows.Forms;
using MiniIMU.Public;

namespace MiniIMU.Other
{
    public partial class UserModbus : UserControl, InterfaceConfig
    {
        private string sDeviceNo;
        bool bReading = false;

        public UserModbus(string sDeviceNo)
        {
            InitializeComponent();
            this.sDeviceNo = sDeviceNo;
        }

        public event StatuBarHandler ChangeStatu;
        public delegate void StatuBarHandler(byte code, string msg);

        /// <summary>
        /// Reads IICADDR and BAUD; bReading keeps the baud box from writing back the value the
        /// read fills in.
        /// </summary>
        public void ReadConfig()
        {
            bReading = true;
            Common.ReadConfig(new ushort[] { (ushort)Reg.IICADDR, (ushort)Reg.BAUD }, sDeviceNo);
            Common.DelayTimes(1000);
            ChangeStatu(2, "Read Configuration Completed");
            bReading = false;
        }

        public void UpdateReg(byte Addr, short sData)
        {
            // A value the device reports is shown, not written back.
            bool bWasReading = bReading;
            bReading = true;
            if (Addr == (byte)Reg.IICADDR)
                txtAddr.Text = sData.ToString("X2");
            else if (Addr == (byte)Reg.BAUD && (sData == 2 || sData == 6))
                cmbBaudModbus.SelectedIndex = sData == 2 ? 0 : 1;
            bReading = bWasReading;
        }

        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        private int WriteReg(byte Addr, short sData)
        {
            if (bReading)
                return 1;
            int i = Common.WriteReg(Addr, sData, sDeviceNo);
            ChangeStatu(0, Common.get_Enlish(i == 0 ? "Set up OK！" : "Set up Error！"));
            return i;
        }

        private void btnAddrSet_Click(object sender, EventArgs e)
        {
            // The address is hex, as the Modbus frames carry it; later frames go to the new one.
            byte addr;
            if (byte.TryParse(txtAddr.Text.Trim(), NumberStyles.HexNumber, null, out addr) && WriteReg((byte)Reg.IICADDR, addr) == 0)
                Common.Modul_No = addr.ToString("X2");
        }

        private void btnAccCalibrate_Click(object sender, EventArgs e)
        {
            WriteReg((byte)Reg.CALSW, 1);
        }

        private void cmbBaudModbus_SelectedIndexChanged(object sender, EventArgs e)
        {
            WriteReg((byte)Reg.BAUD, (short)(cmbBaudModbus.SelectedIndex == 0 ? 2 : 6));
        }
    }
}
