/*
 * Searches the serial ports for a device that answers. A background thread wakes once a second
 * and, on the UI thread, gives each newly seen port its own AutoCheckDevice control, subscribes to
 * its CheckResult and opens the port at the chosen baud. Results come back through
 * CheckResultHandler: an "ok" status copies the port, baud, model type and module string into
 * Common and closes the form, while any other status animates the waiting message. bolExit is the
 * shared stop flag, and pictureBox2_Click is the teardown path used by the cancel button, a
 * success, the timeout and, when Common.bolHid is set, any non-ok result.
 */
using DataTypeEnum;
using MiniIMU.Properties;
using MiniIMU.Public;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace MiniIMU.Other
{
    public class FrmAotuCheck : Form
    {
        /// <summary>
        /// Keyed by port name, so a port already in the list is never probed again while the form
        /// is open.
        /// </summary>
        private Dictionary<string, AutoCheckDevice> DeviceList;
        private DateTime CurDateTime;
        /// <summary>
        /// Every probe uses this baud, which stays 9600 when the constructor gets an empty string.
        /// </summary>
        private int intBaud = 9600;
        /// <summary>
        /// Number of trailing dots in the waiting message, cycling from 1 to 6.
        /// </summary>
        private int icount = 0;
        private bool bolFirst = false;
        private bool bolExit = false;
        private Thread TickThread;
        private IContainer components = null;
        private Label lblTipMsg;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;

        public FrmAotuCheck(string strBaud)
        {
            this.InitializeComponent();
            if (strBaud.Length > 0)
                this.intBaud = int.Parse(strBaud);
            // Cleared here so they stay 0 and empty unless a device reports "ok".
            Common.iBaudRate = 0;
            Common.Modul_No = "";
        }

        private void FrmAotuCheck_Load(object sender, EventArgs e)
        {
            this.Icon = Common.ModularIco;
            this.icount = 0;
            this.lblTipMsg.Text = Common.get_Enlish("正在搜索设备，请稍后") + "...";
            this.DeviceList = new Dictionary<string, AutoCheckDevice>();
            this.CurDateTime = DateTime.Now;
            // As a background thread, it does not keep the process alive on its own.
            this.TickThread = new Thread(new ThreadStart(this.tmrCheckTick));
            this.TickThread.IsBackground = true;
            this.TickThread.Start();
        }

        private void CheckResultHandler(
          string PortName,
          int BaudRate,
          TypeEnum.ModelType ModulType,
          string ModulHexStr,
          string strStatu)
        {
            // Drops results that arrive after teardown has started.
            if (this.bolExit)
                return;
            if (strStatu == "ok")
            {
                Common.comName = PortName;
                Common.iBaudRate = BaudRate;
                Common.ModulType = ModulType;
                Common.Modul_No = ModulHexStr;
                this.lblTipMsg.Text = Common.get_Enlish("成功搜索到设备!");
                Console.WriteLine("PortName=" + PortName + ",BaudRate=" + BaudRate.ToString() + ",ModulType=" + ModulType.ToString() + ",ModulHexStr=" + ModulHexStr + ",,string strStatu=" + strStatu);
                this.pictureBox2_Click(null, null);
            }
            else
            {
                ++this.icount;
                // After six non-ok results icount would be 7, so it wraps to 1 and the dots run 1
                // to 6 again.
                if (this.icount > 6)
                    this.icount = 1;
                this.lblTipMsg.Text = Common.get_Enlish("正在搜索设备，请稍后") + "".PadLeft(this.icount, '.');
                // With Common.bolHid set, the first non-ok result also ends the search and closes
                // the form.
                if (Common.bolHid)
                    this.pictureBox2_Click(null, null);
                Application.DoEvents();
            }
        }

        private void tmrCheckTick()
        {
            // Under Mono, Load can run before the handle records its thread, and Invoke would then
            // run the probes on this thread, whose timers never tick.
            while (!this.InvokeRequired)
                Thread.Sleep(10);
            while (!this.bolExit)
            {
                // For the first 30 seconds ports are probed; from 30 to 35 seconds only the
                // failure message is shown; after 35 seconds the loop stops and the form closes.
                if (this.CurDateTime.AddSeconds(30.0) < DateTime.Now)
                {
                    if (this.CurDateTime.AddSeconds(35.0) < DateTime.Now)
                    {
                        this.bolExit = true;
                        this.Invoke((MethodInvoker)(() => this.pictureBox2_Click(null, null)));
                        break;
                    }
                    this.Invoke((MethodInvoker)(() => this.lblTipMsg.Text = Common.get_Enlish("自动检测失败，请手动打开！")));
                }
                else
                    this.Invoke((MethodInvoker)(() =>
                    {
                        // Runs on the UI thread because each device is added to this form as a
                        // control.
                        foreach (string portName in SerialPort.GetPortNames())
                        {
                            if (!this.DeviceList.ContainsKey(portName))
                            {
                                this.DeviceList.Add(portName, new AutoCheckDevice());
                                this.Controls.Add(this.DeviceList[portName]);
                                this.DeviceList[portName].CheckResult += new AutoCheckDevice.CheckResultHandler(this.CheckResultHandler);
                                // When Common.bolMode is false, the probe gets the model type
                                // already stored in Common.
                                if (!Common.bolMode)
                                    this.DeviceList[portName].ModulType = Common.ModulType;
                                string strReturn;
                                this.DeviceList[portName].bOpenSerialPort(portName, this.intBaud, out strReturn);
                            }
                        }
                        if (this.DeviceList.Count == 0)
                            this.lblTipMsg.Text = Common.get_Enlish("请插入设备！");
                    }));
                // The one-second pause also lets ports that are plugged in later be picked up on
                // the next pass.
                Thread.Sleep(1000);
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // Set first so the polling loop and any late callbacks stop before the devices are
            // torn down.
            this.bolExit = true;
            try
            {
                foreach (AutoCheckDevice device in this.DeviceList.Values)
                {
                    device.exit();
                    this.Controls.Remove(device);
                }
            }
            catch (Exception ex)
            {
            }
            // Emptying the list means a repeated call has no devices left to exit.
            this.DeviceList.Clear();
            this.Close();
        }

        private void FrmAotuCheck_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Ends the polling thread however the form is closed.
                this.TickThread.Abort();
            }
            catch (Exception ex)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTipMsg = new Label();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.lblTipMsg.Font = new Font("宋体", 15f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lblTipMsg.ForeColor = Color.White;
            this.lblTipMsg.Location = new Point(80, 27);
            this.lblTipMsg.Name = "lblTipMsg";
            this.lblTipMsg.Size = new Size(279, 43);
            this.lblTipMsg.TabIndex = 2;
            this.lblTipMsg.Text = "label1";
            this.lblTipMsg.TextAlign = ContentAlignment.MiddleLeft;
            this.pictureBox2.Cursor = Cursors.Hand;
            this.pictureBox2.Image = Resources.cancel;
            this.pictureBox2.Location = new Point(342, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(20, 19);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            this.pictureBox1.Image = Resources._5_121204193Q8;
            this.pictureBox1.Location = new Point(12, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(50, 50);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(byte.MaxValue, 128, 0);
            this.ClientSize = new Size(361, 79);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblTipMsg);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = nameof(FrmAotuCheck);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = nameof(FrmAotuCheck);
            this.FormClosed += new FormClosedEventHandler(this.FrmAotuCheck_FormClosed);
            this.Load += new EventHandler(this.FrmAotuCheck_Load);
            ((ISupportInitialize)this.pictureBox2).EndInit();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
