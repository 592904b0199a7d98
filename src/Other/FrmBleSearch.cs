/*
 * Finds the baud rate and parity of a serial Bluetooth module on one given port and then, for the
 * classic Bluetooth type, sends it a short AT command sequence. On Shown, startComThread launches
 * CheckThead on a background thread. That thread first checks whether the port is already
 * streaming sensor data; otherwise it sweeps every rate and parity, sending "AT" and waiting for a
 * reply that starts with "OK". The thread reports through shared fields (bolCheckOK, curPort,
 * curBaud, curParity, connenctSensorFlag) and marks its port finished in comKeyArr. timer1_Tick
 * polls that map on the UI thread and shows the result. After a delay it closes, restarts the
 * search, or opens comSerialPort with the found settings and runs btnOneSet_Click.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MiniIMU.Public;

namespace MiniIMU.Other
{
    public partial class FrmBleSearch : Form
    {
        /// <summary>
        /// Rate the port is opened at before the sweep; the first "AT" goes out only after the
        /// first one-second interval, at a rate taken from DeviceRateArr.
        /// </summary>
        private int intBaud = 9600;
        private int icount = 0;
        private Dictionary<string, AutoCheckDevice> DeviceList;
        /// <summary>
        /// Set by the search thread when a reply starting with "OK" arrives; it ends the sweep
        /// loop, and timer1_Tick reads it to choose the success path.
        /// </summary>
        private bool bolCheckOK = false;
        /// <summary>
        /// Stop flag for the search loop, set when a streaming sensor is detected or when the form
        /// closes.
        /// </summary>
        private bool bolExit = false;
        /// <summary>
        /// True when CheckConnect saw data already flowing on the port; the timer then closes the
        /// form instead of configuring. startComThread clears it before each search.
        /// </summary>
        private bool connenctSensorFlag = false;
        /// <summary>
        /// Baud rates tried in list order by the sweep, filled in FrmBleSearch_Load.
        /// </summary>
        List<int> DeviceRateArr = new List<int>();
        /// <summary>
        /// Maps port name to a finished flag; the timer waits until every value is true.
        /// </summary>
        private ConcurrentDictionary<string, bool> comKeyArr;
        /// <summary>
        /// Moment the search result was shown; state 2 of the timer waits closeDelayTime
        /// milliseconds from here.
        /// </summary>
        private DateTime tempTimeStart = DateTime.Now;
        private byte iCheckStatu = 0;//0：无状态，1：正在搜索，2：搜索完成准备处理
        /// <summary>
        /// Milliseconds state 2 waits before acting: 1200 by default, lowered to 1000 after a
        /// successful search.
        /// </summary>
        private int closeDelayTime = 1200;
        /// <summary>
        /// Port, rate and parity (0 none, 1 even, 2 odd) of the module that answered, written by
        /// the search thread and read on the UI thread.
        /// </summary>
        private string curPort="";
        private int curBaud=0;
        private int curParity = 0;
        byte cType = 0;//0:蓝牙5.1,1：传统蓝牙，2：遥控器
        string PortName = "";
        /// <summary>
        /// Port kept open after the search for the configuration commands; closed in
        /// FrmBleSearch_FormClosed.
        /// </summary>
        SerialPort comSerialPort = new SerialPort();
        /// <summary>
        /// cType chooses what happens after a successful search (only 1 runs btnOneSet_Click), and
        /// PortName is the single port searched.
        /// </summary>
        public FrmBleSearch(byte cType,string PortName)
        {
            InitializeComponent();
            this.cType = cType;
            this.PortName = PortName;
        }

        private void FrmBleSearch_Load(object sender, EventArgs e)
        {
            this.Icon = Common.ModularIco;
            icount = 0;
            DeviceList = new Dictionary<string, AutoCheckDevice>();
            comKeyArr = new ConcurrentDictionary<string, bool>();
            // The sweep starts at index 0, so 115200 is tried first and 9600 second, then the rest
            // in order.
            DeviceRateArr.Add(115200);
            DeviceRateArr.Add(9600);
            DeviceRateArr.Add(921600);
            DeviceRateArr.Add(460800);
            DeviceRateArr.Add(230400);
            DeviceRateArr.Add(57600);
            DeviceRateArr.Add(38400);
            DeviceRateArr.Add(19200);
            DeviceRateArr.Add(4800);
            DeviceRateArr.Add(2400);
            DeviceRateArr.Add(1200);
            DeviceRateArr.Add(1382400);
            // Type 1 fills the form with the status label and sets a localized title; types 0 and
            // 2 keep the designer layout.
            switch(cType)
            {
                case 1://传统蓝牙
                    lblStatu.Dock = DockStyle.Fill;
                    this.Text = Common.LanguageType == 0 ? "蓝牙2.0 一键配置" : "Bluetooth 2.0 one touch configuration";
                    break;
                case 2://遥控器
                    
                    break;
            }
            // Owner is dereferenced here, so the form has to be shown with an owner.
            this.Location = new Point(this.Owner.Left + (this.Owner.Width - this.Width) / 2, this.Owner.Top + (this.Owner.Height - this.Height) / 2);
        }
        //启动搜索线程
        private void CheckThead(object oPortName)
        {
            // Runs on a background thread for one port: opens it at intBaud with 8N1, checks for a
            // streaming sensor, then sweeps rates and parities until an OK reply, the end of the
            // sweep, bolExit or an error. The open failure, CheckConnect and the end of the loop
            // each set comKeyArr[portname] to true, so the timer can stop waiting.
            string portname = oPortName.ToString();
            SerialPort comSerialPort1 = new SerialPort();
            comSerialPort1.PortName = portname;
            comSerialPort1.BaudRate = intBaud;
            comSerialPort1.DataBits = 8;
            comSerialPort1.StopBits = StopBits.One;
            comSerialPort1.Parity = Parity.None;
            try
            {
                comSerialPort1.Open();
                // A short pause, then both buffers are cleared so stale bytes are not taken for a
                // reply.
                Thread.Sleep(10);
                comSerialPort1.DiscardInBuffer();
                comSerialPort1.DiscardOutBuffer();
            }
            catch (Exception)
            {
                // An unopenable port is marked finished at once, with bolCheckOK left false.
                comKeyArr[portname] = true;
                return;
            }
            // When CheckConnect returns true it has already closed the port and marked it
            // finished, so the thread just returns.
            if(!connenctSensorFlag)
            {
                if (CheckConnect(comSerialPort1, portname))
                {
                    return;
                }
            }
            curParity = 0;
            // Starts at -1 so the first interval moves to index 0 (115200).
            int curbaudIndex = -1;
            int iParity = 0;
            byte[] sendTestCmds = Encoding.Default.GetBytes("AT");
            // A reply to each "AT" can be read during the roughly 1000 ms before the next rate
            // change, 800 ms of which is the sleep right after the write.
            int Delaytimes = 1000;//每次等待延时
            DateTime tempTime1 = DateTime.Now;
             while (!bolExit && !bolCheckOK)
            {
                try
                {
                    byte[] buf;
                    int ss = comSerialPort1.BytesToRead;
                    // Two bytes are needed to test for ASCII "OK"; a buffer that starts otherwise
                    // is read and dropped.
                    if (ss > 1)
                    {
                        buf = new byte[ss];
                        comSerialPort1.Read(buf, 0, ss);
                        if (buf[0] == 0x4f && buf[1] == 0x4b)
                        {
                            // These fields are written before the method marks the port finished,
                            // and the timer acts only after that mark.
                            curBaud = comSerialPort1.BaudRate;
                            curPort = comSerialPort1.PortName;
                            curParity = iParity;
                            bolCheckOK = true;
                            Console.WriteLine("找到={0},{1}", curPort, curBaud);
                            break;//找到了
                        }
                    }
                    // With 12 rates, the sweep tries all 12 with no parity, then all 12 with even
                    // (iParity 1), then all 12 with odd (iParity 2). When iParity reaches 3, after
                    // 36 attempts, the loop breaks with bolCheckOK false.
                    if (tempTime1.AddMilliseconds(Delaytimes) < DateTime.Now)
                    {
                        curbaudIndex++;
                        if (curbaudIndex >= DeviceRateArr.Count)
                        {
                            iParity++;
                            if (iParity < 3)
                            {
                                curbaudIndex = 0;
                                comSerialPort1.Parity = iParity == 1 ? Parity.Even : Parity.Odd;
                            }
                            else
                            {
                                break;//已经搜索完了
                            }
                        }
                        // The rate is changed and the pause taken before the write so "AT" goes
                        // out at the new rate; resetting tempTime1 makes the next change wait a
                        // full interval.
                        comSerialPort1.BaudRate = DeviceRateArr[curbaudIndex];
                        Thread.Sleep(5);
                        tempTime1 = DateTime.Now;
                        comSerialPort1.Write(sendTestCmds, 0, sendTestCmds.Length);
                        Thread.Sleep(800);
                    }
                    Thread.Sleep(5);
                }
                catch (Exception ee)
                {
                    // Any serial error ends this port's search; the port is still closed and
                    // marked finished below.
                    Console.WriteLine(portname + "出现异常：" + ee.Message);
                    break;
                }
            }
            comSerialPort1.Close();
            comSerialPort1 = null;
           comKeyArr[portname] = true;
        }
        //检查是否已经连接上了
        private bool CheckConnect(SerialPort com,string sPortName)
        {
            // Waits 500 ms, then treats more than five pending bytes as a sensor already sending
            // data: it closes the port, marks it finished, sets connenctSensorFlag and bolExit,
            // and returns true. An error reading BytesToRead also closes the port and returns
            // true, but leaves connenctSensorFlag false.
            int iread = 0;
            Common.DelayTimes(500);
            try
            {
                iread = com.BytesToRead;
               
            }
            catch (Exception ee)
            {
                com.Close();
                com = null;
                comKeyArr[sPortName] = true;
                Console.WriteLine(sPortName + "出现异常：" + ee.Message);
                return true;
            }
            Console.WriteLine(sPortName + ":" + iread);
            if (iread > 5)
            {
                com.Close();
                com = null;
                comKeyArr[sPortName] = true;
                connenctSensorFlag = true;
                bolExit = true;
                return true;
            }
            else
                return false;
        }
        //启动线程
        private void startComThread()
        {
            // The port is registered as unfinished before its thread starts, because an empty map
            // would pass the timer's all-true check at once.
            comKeyArr.Clear();
            connenctSensorFlag = false;
            comKeyArr.TryAdd(PortName, false);
            Thread th = new Thread(new ParameterizedThreadStart(CheckThead));
            th.IsBackground = true;
            th.Start(PortName);
            timer1.Start();
            iCheckStatu = 1;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // State 1 waits for the port to finish; state 2 waits closeDelayTime and then acts on
            // the result.
            if (iCheckStatu == 1)
            {
                // 100 matches neither branch, so ticks that arrive before the state is set again
                // do nothing.
                iCheckStatu = 100;
                bool flags = true;
                // A single false value means the search thread is still running.
                foreach (bool v in comKeyArr.Values)
                {
                    if (!v)
                    {
                        flags = false;
                        break;
                    }
                }
                if (flags)
                {
                    if (bolCheckOK)
                    {
                        // curParity 0, 1 and 2 map to none, even and odd, the order the sweep
                        // tries them.
                        string s = Common.LanguageType == 0 ? "无校验" : "None";
                        if (curParity == 1)
                        {
                            s = Common.LanguageType == 0 ? "偶校验" : "Even";
                        }
                        if (curParity == 2)
                        {
                            s = Common.LanguageType == 0 ? "奇校验" : "Odd";
                        }
                        lblStatu.Text = Common.get_Enlish("成功搜索到设备!") + " SerialPort:" + curPort + ",Baud:" + curBaud + ",Parity:" + s;
                        closeDelayTime =1000;
                    }
                    else
                    {
                        lblStatu.Text = Common.get_Enlish("未能搜索到设备!");
                        // A detected sensor closes the form straight away, skipping the delay of
                        // state 2.
                        if (connenctSensorFlag)
                        {
                            lblStatu.Text = Common.get_Enlish("已经连接到传感器设备，不能进行设置，请断开连接设备的电源!");
                            this.Close();
                            return;
                        }
                    }
                    tempTimeStart = DateTime.Now;
                    iCheckStatu = 2;
                }
                else
                {
                    icount++;
                    if (icount > 6)
                    {
                        icount = 1;
                    }
                    lblStatu.Text = Common.get_Enlish("正在设置解绑");
                    iCheckStatu = 1;
                }
            }
            else if (iCheckStatu == 2)
            {
                // Until the delay passes, the tick does nothing and the state stays 2.
                if (tempTimeStart.AddMilliseconds(closeDelayTime) < DateTime.Now)
                {
                    iCheckStatu = 100;
                    timer1.Stop();
                    // A failed search with no sensor starts a fresh search on the same port, so
                    // searching repeats while neither a module nor a sensor is found.
                    if (connenctSensorFlag)
                    {
                        lblStatu.Text = Common.get_Enlish("已经连接到传感器，不能进行设置，请断开传感器的电源后重试!");
                        Close();
                        return;
                    }
                    else if (!bolCheckOK)
                    {
                        startComThread();
                        return;
                    }
                    // SerialPort does not allow PortName to change while open, so the kept port is
                    // closed before the found settings are applied.
                    if (comSerialPort.IsOpen)
                    {
                        comSerialPort.Close();
                    }
                    comSerialPort.PortName = curPort;
                    comSerialPort.BaudRate = curBaud;
                    comSerialPort.DataBits = 8;
                    comSerialPort.StopBits = StopBits.One;
                    if (curParity == 1)
                    {
                        comSerialPort.Parity = Parity.Even;
                    }
                    else if (curParity == 2)
                    {
                        comSerialPort.Parity = Parity.Odd;
                    }
                    else
                    {
                        comSerialPort.Parity = Parity.None;
                    }
                    comSerialPort.Open();
                    Thread.Sleep(15);
                    comSerialPort.DiscardInBuffer();
                    comSerialPort.DiscardOutBuffer();
                    // Only type 1 goes on to configuration; other types leave the port open and
                    // the form shown.
                    if (cType==1)
                    {
                        btnOneSet_Click(null, null);
                    }
                    else if (cType == 2)
                    {

                    }
                }
                else
                {

                }
            }
            
        }

        private void FrmBleSearch_Shown(object sender, EventArgs e)
        {
            lblStatu.Text = Common.get_Enlish("正在搜索设备，请稍后") + "...";
            startComThread();
        }

        private void btnOneSet_Click(object sender, EventArgs e)
        {
            // Runs on the UI thread with the form disabled, reading each reply after a fixed wait.
            // It may first move the module to 115200, then sends the two role commands. bb carries
            // success from step to step; on full success, the port and rate are stored in Common
            // before the form closes.
            this.Enabled = false;
            bool bb = true;
            byte[] sendCmds;
            int ihavebyte;
            byte[] retbuf;
            /////////////////////////////
            if (curBaud!=115200)
            {
                // The reply must equal "OK115200" exactly, and only then is the local port
                // switched to 115200 so it keeps talking to the module.
                bb = false;
                sendCmds = Encoding.Default.GetBytes("AT+BAUD8");
                comSerialPort.Write(sendCmds, 0, sendCmds.Length);
                lblStatu.Text = Common.get_Enlish("正在修改蓝牙串口通讯波特率") + "...";
                Common.DelayTimes(1000);
                ihavebyte = comSerialPort.BytesToRead;
                // Three bytes or fewer count as no reply.
                if (ihavebyte > 3)
                {
                    retbuf = new byte[ihavebyte];
                    comSerialPort.Read(retbuf, 0, ihavebyte);
                    bb = (Encoding.Default.GetString(retbuf, 0, ihavebyte) == "OK115200");
                    if (bb)
                    {
                        lblStatu.Text = Common.get_Enlish("蓝牙串口通讯波特率修改成功！");
                        curBaud = 115200;
                        comSerialPort.BaudRate = curBaud;
                        Common.DelayTimes(1500);
                    }
                    else
                    {
                        lblStatu.Text = Common.get_Enlish("蓝牙串口通讯波特率修改失败！");

                    }
                }
                else
                {
                    lblStatu.Text = Common.get_Enlish("蓝牙串口通讯波特率修改失败(无返回)！");
                }
            }
            ////////////////
            if (bb)
            {
                // Reached when the rate was already 115200 or was changed successfully.
                bb = false;
                sendCmds = Encoding.Default.GetBytes("AT+ROLE=S");
                comSerialPort.Write(sendCmds, 0, sendCmds.Length);
                lblStatu.Text = Common.get_Enlish("正在设置解绑") + "...";
                Common.DelayTimes(1500);
                ihavebyte = comSerialPort.BytesToRead;
                if (ihavebyte > 3)
                {
                    retbuf = new byte[ihavebyte];
                    comSerialPort.Read(retbuf, 0, ihavebyte);
                    if (retbuf[0] == 0x4f && retbuf[1] == 0x4b)
                    {
                        lblStatu.Text = Common.get_Enlish("设为解绑成功！");
                        bb = true;
                    }
                    else
                    {
                        lblStatu.Text = Common.get_Enlish("设为解绑失败！");
                    }
                }
                else
                {
                    lblStatu.Text = Common.get_Enlish("设为解绑失败(无返回)！");
                }
                ////////////////////////////////
                sendCmds = Encoding.Default.GetBytes("AT+ROLE=M");
                // Sent even when the previous reply was missing or not OK.
                comSerialPort.Write(sendCmds, 0, sendCmds.Length);
                lblStatu.Text = Common.get_Enlish("正在搜索设备") + "...";
                Common.DelayTimes(1500);
                ihavebyte = comSerialPort.BytesToRead;
                if (ihavebyte > 3)
                {
                    retbuf = new byte[ihavebyte];
                    comSerialPort.Read(retbuf, 0, ihavebyte);
                    // Success needs both the unbind above and this reply.
                    if (retbuf[0] == 0x4f && retbuf[1] == 0x4b)
                    {
                        lblStatu.Text = Common.get_Enlish("搜索设备成功！");
                    }
                    else
                    {
                        lblStatu.Text = Common.get_Enlish("搜索设备失败！");
                        bb = false;
                    }
                }
                else
                {
                    lblStatu.Text = Common.get_Enlish("设为主机失败(无返回)！");
                    bb = false;
                }
            }
            this.Enabled = true;

            if (bb)
            {
                // Port and rate are stored in Common only when every step succeeded.
                Common.iBaudRate = curBaud;
                Common.comName = curPort;
                lblStatu.Text = Common.LanguageType==0 ? "设置成功！" : "Set successfully!";
            }
            else
            {
                lblStatu.Text = Common.LanguageType == 0 ? "设置失败！" : "Setup failed!";
            }
            this.Close();
        }

        private void FrmBleSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Closes the kept port and sets bolExit so a running search loop stops at its next
                // check.
                comSerialPort.Close();
                bolExit = true;
            }
            catch (Exception)
            {
               
            }
        }
    }
}
