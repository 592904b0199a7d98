/*
 * Probes one serial port for a sensor by cycling through baud rates until valid frames come back.
 * It then reports the port, rate and model type through CheckResult, adding the replying address
 * for Modbus models. A caller opens the port with bOpenSerialPort, which also starts timerChange.
 * Each tick then drains received bytes through DataReceived and counts frames that pass their
 * check. It either reports success or closes and reopens the port at the next rate in Ratelst. The
 * WitAcc mode only listens without sending anything, while the other modes send a Modbus read
 * request on each tick.
 */
using DataTypeEnum;
using MiniIMU.Public;
using SensorAgreement;
using SerialPortProtocol;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace MiniIMU.Other
{
    public class AutoCheckDevice : UserControl
    {
        /// <summary>
        /// strStatu is "ok" when frames were verified at the given rate and empty on each progress
        /// tick; ModulHexStr holds the replying address as two hex digits only in the non-WitAcc
        /// success call.
        /// </summary>
        public delegate void CheckResultHandler(string PortName, int BaudRate, TypeEnum.ModelType ModulType, string ModulHexStr, string strStatu);

        /// <summary>
        /// Candidate baud rates, tried in list order.
        /// </summary>
        private List<int> Ratelst = new List<int>();
        private int BaudRate;
        private Modbus clsModbus = new Modbus();
        private SerialPort com = new SerialPort();
        private List<byte> ArrReturnlst = new List<byte>();
        public TypeEnum.ModelType ModulType = TypeEnum.ModelType.WitAcc;
        /// <summary>
        /// Frames that passed their check since the last open; a value of one or more ends the scan
        /// with success.
        /// </summary>
        private int sucOkCount = 0;
        private int errCount = 0;
        /// <summary>
        /// Index of the next rate to open from Ratelst; it advances after each successful reopen
        /// and wraps to 0 once it reaches Ratelst.Count.
        /// </summary>
        private int curRateIndex = 0;
        private byte curAddr = 0x50;
        /// <summary>
        /// Address byte of the last valid Modbus reply, reported in hex on success.
        /// </summary>
        private byte ReturnAddr = 0x50;
        private string PortName;
        /// <summary>
        /// Set once any byte arrives in a non-Modbus mode; the WitAcc tick uses it to choose
        /// between the 10-tick rate retry and the 30-tick silence limit.
        /// </summary>
        private bool bolNormal = false;
        /// <summary>
        /// Shared tick counter whose meaning depends on the branch: ticks since data began, ticks
        /// of silence, or requests sent at the current rate.
        /// </summary>
        private int tmpCount = 0;
        private int FirstBaudRate;
        private bool bolFirst = false;
        /// <summary>
        /// Set by exit and checked at the start of DataReceived and of each tick.
        /// </summary>
        private bool bolExit = false;
        private IContainer components = null;
        private System.Windows.Forms.Timer timerChange;

        public event CheckResultHandler CheckResult;

        public AutoCheckDevice()
        {
            this.InitializeComponent();
            // Outside bolMode, the two vertical Modbus models try only 9600 and 115200, and that
            // early return also skips hiding the control.
            if (!Common.bolMode)
            {
                if (Common.ModulType == TypeEnum.ModelType.WitGodeyeVerticalModbus || Common.ModulType == TypeEnum.ModelType.GwJxVerticalModbus)
                {
                    Ratelst.Add(9600);
                    Ratelst.Add(115200);
                    return;
                }
            }
            // Every other case tries ten rates, starting with 9600 and 115200.
            Ratelst.Add(9600);
            Ratelst.Add(115200);
            Ratelst.Add(921600);
            Ratelst.Add(460800);
            Ratelst.Add(230400);
            Ratelst.Add(57600);
            Ratelst.Add(38400);
            Ratelst.Add(19200);
            Ratelst.Add(4800);
            Ratelst.Add(2400);
            this.Visible = false;
        }

        /// <summary>
        /// The first speed ever passed is kept in FirstBaudRate so the switch to Modbus polling
        /// restarts from it. DataReceived is removed before it is added, so the port has one handler.
        /// </summary>
        public bool bOpenSerialPort(string PortName, int BaudRate, out string strErr)
        {
            strErr = "";
            try
            {
                if (!bolFirst)
                {
                    FirstBaudRate = BaudRate;
                    bolFirst = true;
                }
                Console.WriteLine("=====" + BaudRate);
                // Each open starts with an empty frame buffer and zero successes, so frames
                // received at an earlier rate cannot count for this one.
                ArrReturnlst.Clear();
                this.PortName = PortName;
                this.BaudRate = BaudRate;
                curAddr = 0x50;
                sucOkCount = 0;
                this.com.BaudRate = BaudRate;
                this.com.PortName = PortName;
                this.com.DataBits = 8;
                this.com.StopBits = StopBits.One;
                this.com.Parity = Parity.None;
                this.com.WriteTimeout = 6000;
                this.com.ReadTimeout = 3000;
                this.com.DataReceived -= DataReceived;
                this.com.DataReceived += DataReceived;
                com.Open();

                // The interval is set only while the timer is stopped, so a tick that reopens the
                // port disables the timer first to get an interval for the new rate.
                if (!timerChange.Enabled)
                {
                    // 10000.0 / BaudRate is the milliseconds one 10-bit character takes; the
                    // interval allows 14 characters plus 100 ms. At 9600, 1.0417 × 14 = 14.58
                    // rounds up to 15, giving 115 ms; at 115200 it gives 102 ms.
                    double bittime = 10000.0 / BaudRate;
                    int b = (int)Math.Ceiling(bittime * 14);
                    timerChange.Interval = b + 100;
                    timerChange.Enabled = true;
                }
                return true;
            }
            catch (Exception err)
            {
                // Open throws before the timer is enabled, so a failed reopen from a tick leaves
                // scanning stopped.
                strErr = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs on the serial worker thread where DataReceived is raised, and at the start of each
        /// timerChange tick, since Mono never raises DataReceived.
        /// </summary>
        private void DataReceived(object sender, EventArgs e)
        {
            if (bolExit)
            {
                timerChange.Enabled = false;
                CloseSerialPort();
                return;
            }
            try
            {
                // Reads only what is already buffered, so a frame can be split across calls;
                // ArrReturnlst carries the partial frame between them.
                int n = com.BytesToRead;
                if (n > 0)
                {
                    byte[] buf = new byte[n];
                    this.com.Read(buf, 0, n);
                    foreach (byte b in buf)
                    {
                        ArrReturnlst.Add(b);
                        // Frames here are 11 bytes: 0x55, a type byte of at least 0x50, eight more
                        // bytes and a checksum.
                        if (ModulType != TypeEnum.ModelType.WitAccModbus && ModulType != TypeEnum.ModelType.WitGodeyeModbus)
                        {
                            // The first byte after silence resets tmpCount, so the tick's 10-tick
                            // window counts from when data began.
                            if (!bolNormal)
                            {
                                tmpCount = 0;
                            }
                            bolNormal = true;
                            // Resynchronise one byte at a time until the buffer starts with 0x55
                            // followed by a byte of 0x50 or more.
                            if (ArrReturnlst.Count >= 1 && ArrReturnlst[0] != 0x55)
                            {
                                ArrReturnlst.RemoveAt(0);
                                continue;
                            }
                            if (ArrReturnlst.Count >= 2 && ArrReturnlst[1] < 0x50)
                            {
                                ArrReturnlst.RemoveAt(0);
                                continue;
                            }
                            if (ArrReturnlst.Count >= 11)
                            {
                                byte[] bbuf = ArrReturnlst.ToArray();
                                // The Common.GetCheckSum result over the first 10 bytes is
                                // compared with byte 11; the buffer is cleared either way, so a
                                // bad frame is dropped whole.
                                if (Common.GetCheckSum(bbuf, (UInt16)(ArrReturnlst.Count - 1)) == ArrReturnlst[ArrReturnlst.Count - 1])
                                {
                                    sucOkCount++;
                                }
                                ArrReturnlst.Clear();
                            }
                        }
                        else
                        {
                            // A Modbus reply needs function 0x03 and byte count 0x02; byte 0, the
                            // address, is not checked.
                            if (ArrReturnlst.Count >= 2 && ArrReturnlst[1] != 0x03)
                            {
                                ArrReturnlst.RemoveAt(0);
                                continue;
                            }
                            if (ArrReturnlst.Count >= 3 && ArrReturnlst[2] != 0x02)
                            {
                                ArrReturnlst.RemoveAt(0);
                                continue;
                            }

                            Console.WriteLine("$$$$$$$$$$$$$$$$$$$$$$" + ArrReturnlst.Count);
                            // Byte count 2 plus the address, function, count and two CRC bytes
                            // gives a 7-byte reply.
                            if (ArrReturnlst.Count >= 3 && ArrReturnlst.Count >= (ArrReturnlst[2] + 5))
                            {
                                byte[] bbuf = ArrReturnlst.ToArray();
                                if (clsModbus.ModbusMsgCheck(bbuf))
                                {
                                    ReturnAddr = bbuf[0];
                                    sucOkCount++;
                                }
                                ArrReturnlst.Clear();
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are only logged; bytes already added stay in the buffer.
                Console.WriteLine("err:" + err.Message);
            }
        }

        private void DiscardInBuffer()
        {
            try
            {
                com.DiscardInBuffer();
            }
            catch (Exception)
            { }
        }

        private void DiscardOutBuffer()
        {
            try
            {
                com.DiscardOutBuffer();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns 0 after writing, -1 if the port is closed, -2 if Write throws.
        /// </summary>
        private int WriteData(byte[] byteSend)
        {

            if (!com.IsOpen)
            {
                return -1;
            }

            try
            {
                com.Write(byteSend, 0, byteSend.Length);
                return 0;
            }
            catch (Exception)
            {
                return -2;
            }
        }

        /// <summary>
        /// Discard and close errors are swallowed, so this can run on a port that is already
        /// closed.
        /// </summary>
        private void CloseSerialPort()
        {
            try
            {
                DiscardInBuffer();
                DiscardOutBuffer();
                com.Close();
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Closes at once; bolExit then makes the next tick or receive event disable the timer and
        /// close again.
        /// </summary>
        public void exit()
        {
            CloseSerialPort();
            bolExit = true;
        }
        private void timerChange_Tick(object sender, EventArgs e)
        {
            try
            {
                DataReceived(com, e);
                if (bolExit)
                {
                    timerChange.Enabled = false;
                    CloseSerialPort();
                    return;
                }
                // Listen-only mode: nothing is written to the port.
                if (ModulType == TypeEnum.ModelType.WitAcc)
                {
                    if (bolNormal)
                    {
                        tmpCount++;
                        // One checksummed frame is enough to report the current rate.
                        if (sucOkCount >= 1)
                        {
                            curRateIndex = 0;
                            timerChange.Enabled = false;
                            bolNormal = false;
                            CloseSerialPort();
                            CheckResult(PortName, BaudRate, ModulType, "", "ok");
                            return;
                        }
                        else if (tmpCount > 10)
                        {
                            // Bytes have arrived for more than 10 ticks without a valid frame, so
                            // the port is reopened at the next list rate, wrapping to index 0 past
                            // the end.
                            timerChange.Enabled = false;
                            tmpCount = 0;
                            sucOkCount = 0;
                            CloseSerialPort();
                            if (curRateIndex + 1 > Ratelst.Count)
                            {
                                curRateIndex = 0;
                            }
                            string errMsg;
                            // The index advances only when the open succeeds; the reopen restarts
                            // the timer with an interval for the new rate.
                            if (bOpenSerialPort(PortName, Ratelst[curRateIndex], out errMsg)) curRateIndex++;
                        }
                    }
                    else
                    {
                        // Silence triggers a reopen on the 31st tick without any byte.
                        tmpCount++;
                        if (tmpCount > 30)
                        {
                            tmpCount = 0;
                            // With Common.bolMode the scan switches to Modbus polling; otherwise
                            // it keeps listening at FirstBaudRate.
                            if (Common.bolMode)
                            {
                                ModulType = TypeEnum.ModelType.WitAccModbus;
                            }
                            tmpCount = 0;
                            sucOkCount = 0;
                            timerChange.Enabled = false;
                            CloseSerialPort();
                            double bittime = 10000.0 / FirstBaudRate;
                            int b = (int)Math.Ceiling(bittime * 10);
                            timerChange.Interval = b + 50;
                            string errMsg;
                            bOpenSerialPort(PortName, FirstBaudRate, out errMsg);
                        }

                    }
                }
                else
                {
                    // Every model other than WitAcc is probed by request, and a verified reply
                    // ends the scan with the replying address.
                    if (sucOkCount >= 1)
                    {
                        curRateIndex = 0;
                        timerChange.Enabled = false;
                        CloseSerialPort();
                        CheckResult(PortName, BaudRate, ModulType, ReturnAddr.ToString("X2"), "ok");
                        return;
                    }
                    else
                    {
                        // Index past the end of Ratelst: wrap to the first rate.
                        if (curRateIndex + 1 > Ratelst.Count)
                        {
                            timerChange.Enabled = false;
                            curRateIndex = 0;
                            CloseSerialPort();
                            Thread.Sleep(5);
                            string errMsg;
                            if (bOpenSerialPort(PortName, Ratelst[curRateIndex], out errMsg)) curRateIndex++;
                        }
                        else
                        {
                            // Sends the request built by get_ModbusReadReg and waits 200 ms
                            // through Common.DelayTimes, so a reply is drained on the next tick.
                            byte[] arrModbus = clsModbus.get_ModbusReadReg(0xff, 0, 1, 3);
                            WriteData(arrModbus);
                            string str = "";
                            foreach (byte b in arrModbus)
                            {
                                str += b.ToString("x2") + " ";
                            }
                            Console.WriteLine("hex=" + str);
                            Common.DelayTimes(200);
                            tmpCount++;
                            // Two requests per rate. Starting at FirstBaudRate with index 0, two
                            // unanswered ticks open 9600 and set index 1; two more open 115200 and
                            // set index 2.
                            if (tmpCount >= 2)
                            {
                                timerChange.Enabled = false;
                                CloseSerialPort();
                                Thread.Sleep(5);
                                string errMsg;
                                if (bOpenSerialPort(PortName, Ratelst[curRateIndex], out errMsg)) curRateIndex++;
                                tmpCount = 0;
                            }
                        }

                    }
                }
                // Reached on every tick that did not report success, giving the listener a
                // progress call with empty hex text and status.
                CheckResult(PortName, BaudRate, ModulType, "", "");
                // With Common.bolHid set, the scan stops after this tick.
                if (Common.bolHid)
                {
                    timerChange.Enabled = false;
                    CloseSerialPort();
                }
            }
            catch (Exception)
            {
                // Any exception in the tick, including one from CheckResult, stops the scan.
                timerChange.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates timerChange inside components so Dispose releases it, and wires Tick; the
        /// interval is left to bOpenSerialPort.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerChange = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerChange
            // 
            this.timerChange.Tick += new System.EventHandler(this.timerChange_Tick);
            // 
            // AutoCheckDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OliveDrab;
            this.DoubleBuffered = true;
            this.Name = "AutoCheckDevice";
            this.Size = new System.Drawing.Size(44, 33);
            this.ResumeLayout(false);

        }
    }
}
