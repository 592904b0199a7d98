using System;
using System.Windows.Forms;
using MiniIMU.Public;
using DataTypeEnum;
using SensorAgreement;

namespace MiniIMU.Other
{
    public partial class UserWT31 : UserControl,InterfaceConfig
    {
        private const string ModularName = "WT31";
        private string sDeviceNo;
        private Alarm formAlarm;

        public UserWT31(string sDeviceNo)
        {
            InitializeComponent();
            this.sDeviceNo = sDeviceNo;
        }

        /// <summary>
        /// Reads RRATE, BAUD and the filter parameter while bReading keeps the change handlers from
        /// writing them back, then posts a welcome status. ChangeStatu must have a subscriber,
        /// because raising an event with none throws.
        /// </summary>
        public void ReadConfig()
        {
            bReading = true;
            Common.ReadConfig(new ushort[] { (ushort)Reg.RRATE, (ushort)Reg.FILTERPARAM }, sDeviceNo);
            Common.DelayTimes(1000);
            bReading = false;
            ChangeStatu(2, "Welcome!");
        }

        /// <summary>
        /// Returns 8 without any status message. 0 reports OK and any other code reports an error.
        /// While bReading is set, it returns 1 and writes nothing.
        /// </summary>
        private int WriteReg(byte Addr, short sData)
        {
            if (bReading)
            {
                return 1;
            }
            int i = MiniIMU.Public.Common.WriteReg(Addr, sData, sDeviceNo);

            if (i == 8)
            {
                return i;
            }

            if (i == 0)
                ChangeStatu(0, Common.get_Enlish("Set up OK！"));
            else
                ChangeStatu(0, Common.get_Enlish("Set up Error！"));
            return i;
        }
        
        private int ReadReg(byte Addr)
        {
            return MiniIMU.Public.Common.ReadReg(Addr, sDeviceNo);
        }

        public void UpdateReg(byte Addr,short sData)
        {
            // A value the device reports is shown, not written back.
            bool bWasReading = bReading;
            bReading = true;
            switch ((Reg)Addr)
            {
                case Reg.BAUD:
                    // The box holds 9600 (BAUD 2) and 115200 (BAUD 6), as cmbBaudWT31_SelectedIndexChanged
                    // writes them; other values leave it as it is.
                    if (sData == 2 || sData == 6)
                        cmbBaudWT31.SelectedIndex = sData == 2 ? 0 : 1;
                    break;
                case Reg.RRATE:
                    if (sData >= 0 && sData < cmbRateWT31.Items.Count)
                        cmbRateWT31.SelectedIndex = sData;
                    break;
                case Reg.FILTERPARAM:
                    txtFilterParam.Text = sData.ToString();
                    break;
                default:
                    break;
            }
            bReading = bWasReading;
        }

        public int get_UserControlHeghit()
        {
            return this.Height;
        }

        private void btnAlarm_Click(object sender, EventArgs e)
        {
            if (formAlarm != null)
                if (!formAlarm.IsDisposed)
                {
                    // Setting TopMost and then clearing it brings the open window to the front
                    // without leaving it pinned above other windows.
                    formAlarm.TopMost = true;
                    formAlarm.TopMost = false;
                    return;
                }

            formAlarm = new Alarm(sDeviceNo);
            formAlarm.Show();
        }

        private void btnAccCalibrate_Click(object sender, EventArgs e)
        {
            WriteReg((byte)Reg.CALSW, 1);
        }

        bool bReading = false;
        private void cmbBaudWT31_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Blank text skips the write. With two entries, index 0 writes 2 to BAUD and any other
            // index writes 6.
            if (cmbBaudWT31.Text.Trim() != string.Empty)
            {
                if (cmbBaudWT31.SelectedIndex == 0)
                {
                    WriteReg((byte)Reg.BAUD, 2);
                }
                else
                {
                    WriteReg((byte)Reg.BAUD, 6);
                }
            }
        }

        private void cmbRateWT31_SelectedIndexChanged(object sender, EventArgs e)
        {
            WriteReg((byte)Reg.RRATE, (short)cmbRateWT31.SelectedIndex);
        }

        public event StatuBarHandler ChangeStatu;
        public delegate void StatuBarHandler(byte code, string msg);

        private void btnFilterSetUp_Click(object sender, EventArgs e)
        {
            short sData;
            if (short.TryParse(txtFilterParam.Text, out sData))
            {
                // Empty or non-numeric text, or a value outside -32768..32767, is skipped.
                WriteReg((byte)(Reg.FILTERPARAM), sData);
            }
        }
    }
}
