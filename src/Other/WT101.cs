/*
 * Lets the user view and set a module's registers through Common for the device named by
 * sDeviceNo. ReadConfig requests the registers, and the replies come back through UpdateReg, which
 * fills the combo boxes, text boxes and checkbox. Changing a control or pressing a button goes
 * through WriteReg, which sends one register and reports the result on ChangeStatu. While the
 * shared bolRead flag is set, control events fire without writing, so showing a value is never
 * echoed to the device.
 */
using System;
using MiniIMU.Public;
using SensorAgreement;
using DataTypeEnum;
using System.Windows.Forms;

namespace MiniIMU.Other
{
    public partial class WT101 : System.Windows.Forms.UserControl,InterfaceConfig
    {
        /// <summary>
        /// Identifies the device that every read and write is addressed to.
        /// </summary>
        private string sDeviceNo;
        /// <summary>
        /// True while registers are being loaded or shown; WriteReg then sends nothing.
        /// </summary>
        bool bolRead = false;

        public WT101(string sDeviceNo)
        {
            InitializeComponent();
            this.sDeviceNo = sDeviceNo;
        }

        /// <summary>
        /// Must have a subscriber before ReadConfig or any write reports, because raising it with
        /// none throws.
        /// </summary>
        public event StatuBarHandler ChangeStatu;

        public void ReadConfig()
        {
            bolRead = true;
            // HI08 modules skip RRATE: its label and box are hidden, and only five registers are
            // requested instead of six.
            if (Common.ModulType == DataTypeEnum.TypeEnum.ModelType.HI08)
            {
                label14.Visible = false; 
                cmbWT101RRate.Visible = false;
                Common.ReadConfig( new ushort[] {(int)Reg.CRATE, (int)Reg.CALZAXISCHIP, (int)Reg.ZAXISCHIPTHRESHOLD, (int)Reg.CALTRIGGERTIMES, (int)Reg.CALSTATICTHRESHOLD }, sDeviceNo);
            }
            else
                Common.ReadConfig(new ushort[] { (int)Reg.RRATE, (int)Reg.CRATE, (int)Reg.CALZAXISCHIP, (int)Reg.ZAXISCHIPTHRESHOLD, (int)Reg.CALTRIGGERTIMES, (int)Reg.CALSTATICTHRESHOLD }, sDeviceNo);
            // bolRead stays set through this 1.5 s wait and the completion status.
            Common.DelayTimes(1500);
            ChangeStatu(2, "Read Configuration Completed");
            bolRead = false;
        }
        
        public void UpdateReg(byte Addr, short sData)
        {
            // A value the device reports is shown, not written back.
            bool bWasRead = bolRead;
            bolRead = true;
            // A rate reply selects the matching list index; a value outside the list, such as 13
            // for the 13-entry RRATE box, leaves the box unchanged.
            if (Addr == (byte)Reg.RRATE)
                if (sData >= 0 && sData < cmbWT101RRate.Items.Count)
                    cmbWT101RRate.SelectedIndex = sData;
            if (Addr == (byte)Reg.CRATE)
                if (sData >= 0 && sData < cmbWT101CRate.Items.Count)
                    cmbWT101CRate.SelectedIndex = sData;

            if (Addr == (byte)Reg.ZAXISCHIPTHRESHOLD)
            {
                System.Console.WriteLine("0x71=" + sData);
                txtThreshold.Text = sData.ToString();
            }
            else if (Addr == (byte)Reg.CALZAXISCHIP)
            {
                System.Console.WriteLine("0x74=" + sData);
                // Only 1 checks the box. Setting Checked raises CheckedChanged, whose write bolRead
                // holds back.
                chkAutomatic_Calibration_of_Gyroscope.Checked = sData == 1;
                // The enable states are set here as well, because CheckedChanged fires only when
                // the value actually changes, so a reply matching the current state would leave
                // them untouched.
                groupBox1.Enabled = !chkAutomatic_Calibration_of_Gyroscope.Checked;
                btnThresholdSet.Enabled = !(groupBox1.Enabled);
                txtThreshold.Enabled = btnThresholdSet.Enabled;
            }
            else if (Addr == (byte)Reg.CALTRIGGERTIMES)
            {
                txtTriggerTimes.Text = sData.ToString();   
            }
            else if (Addr == (byte)Reg.CALSTATICTHRESHOLD)
            {
                txtStaticTh.Text = sData.ToString();
            }
            bolRead = bWasRead;
        }
        
        public int get_UserControlHeghit()
        {
            return this.Height;
        }
        
        private int WriteReg(byte Addr, short sData)
        {
            // During a load the write is dropped and 0 is returned with no status posted.
            if (bolRead)
            {
                return 0;
            }
            int i = Common.WriteReg(Addr, sData, sDeviceNo);

            // A result of 8 returns at once without a status message.
            if (i == 8)
            {
                return i;
            }

            if (i == 0)
            {
                // After a successful CRATE write, the chosen rate text is copied into
                // Common.cbBaud.
                if (Addr == (byte)Reg.CRATE)
                    Common.cbBaud.Text = cmbWT101CRate.Text;

                ChangeStatu(0, Common.get_Enlish("Set up OK！"));
            }
            else
                ChangeStatu(0, Common.get_Enlish("Set up Error！"));
            return i;
        }
        
        private int ReadReg(byte Addr)
        {
            return Common.ReadReg(Addr, sDeviceNo);
        }
        
        private void btnWT101_ZeroZAngle_Click(object sender, System.EventArgs e)
        {
            WriteReg((byte)Reg.ZEROZAXISANGLE, 0);
        }

        private void cmbWT101CRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected index itself is the register value; for example, the third entry writes
            // 2.
            WriteReg((byte)Reg.CRATE, (short)cmbWT101CRate.SelectedIndex);
        }

        private void cmbWT101RRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            WriteReg((byte)Reg.RRATE, (short)cmbWT101RRate.SelectedIndex);
        }

        private void chkAutomatic_Calibration_of_Gyroscope_CheckedChanged(object sender, EventArgs e)
        {
            WriteReg((byte)Reg.CALZAXISCHIP, (short)(chkAutomatic_Calibration_of_Gyroscope.Checked ? 1 : 0));
            // For example, checking the box disables groupBox1 and enables txtThreshold and
            // btnThresholdSet. This enabling runs even when the write was skipped.
            groupBox1.Enabled = !chkAutomatic_Calibration_of_Gyroscope.Checked;
            btnThresholdSet.Enabled = !(groupBox1.Enabled);
            txtThreshold.Enabled = btnThresholdSet.Enabled;
        }

        /// <summary>
        /// Shared by txtThreshold, txtTriggerTimes and txtStaticTh. Only backspace (char 8) and the
        /// digits 0–9 get through, so a typed '-' or '.' is swallowed.
        /// </summary>
        private void txtThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)8)
            { }
            else if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                e.Handled = true;
            }
        }

        private void btnThresholdSet_Click(object sender, EventArgs e)
        {
            short sData;
            // Empty text, a value above 32767 or pasted non-digits is skipped.
            if (short.TryParse(txtThreshold.Text, out sData))
            {
                WriteReg((byte)Reg.ZAXISCHIPTHRESHOLD, sData);
            }
        }

        private void btnParmSetUp_Click(object sender, EventArgs e)
        {
            // Both fields must hold numbers up to 32767, or neither register is written. The second
            // write's status replaces the first.
            short sTimes, sThreshold;
            if (short.TryParse(txtTriggerTimes.Text, out sTimes) && short.TryParse(txtStaticTh.Text, out sThreshold))
            {
                WriteReg((byte)Reg.CALTRIGGERTIMES, sTimes);
                Common.DelayTimes(200);
                WriteReg((byte)Reg.CALSTATICTHRESHOLD, sThreshold);
            }
        }

        /// <summary>
        /// Signature of ChangeStatu; this class raises it with code 0 for write results and 2 when
        /// loading finishes.
        /// </summary>
        public delegate void StatuBarHandler(byte code, string msg);
    }
}
