/*
 * Opens one serial port at a time at the rate in the baud box and decodes what it receives, either
 * as Modbus replies or as ordinary frames, depending on the selected module type. Every decoded
 * register goes through UpdateReg, which stores it in DataProcess and forwards it to whichever
 * config, 3D or chart window is open. A 200 ms timer copies DataProcess's display strings into the
 * list view. The search and Bluetooth dialogs leave a port name and rate in Common, and TakeFound
 * then opens that port.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using ConfigHelper;
using DataTypeEnum;
using MiniIMU.Other;
using MiniIMU.Public;
using SerialPortProtocol;

namespace MiniIMU
{
    public partial class Main : Form
    {
        /// <summary>
        /// Register store shared by the decoders and the timer: UpdateReg writes into it and
        /// timer1_Tick reads its display strings.
        /// </summary>
        private dataProcessing DataProcess = new dataProcessing();
        private HidProcess hidProcess = new HidProcess();
        private Modbus clsModbus = new Modbus();
        /// <summary>
        /// Bytes received but not yet parsed. The list lives across DecodeModbus calls, so a reply
        /// split over several reads is joined before it is checked.
        /// </summary>
        private List<byte> lstModbus = new List<byte>();
        /// <summary>
        /// Indexed by register address, so 256 slots cover every byte address HidProcessingData can
        /// report.
        /// </summary>
        private double[] datas = new double[256];
        private cSerialPort curPort = null;//当前打开的串口
        private string sDeviceNo = null;//当前设备
        private frmConfig frmConfig1;
        private Other.Develop frmDevelop;
        private Control3D frm3D;
        private FrmEnlargeChart frmChart;
        /// <summary>
        /// X coordinate for chart points; only ever incremented, once per AZ update, and it carries
        /// on across new chart windows.
        /// </summary>
        private int iChartX = 0;

        public Main()
        {
            InitializeComponent();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            this.Icon = Common.MainIco;
            ReadWriteInI.Init(Application.StartupPath + "\\ini\\Config.ini");
            Common.cbBaud = cbBaud;
            // Index 6 of the baud list is "115200".
            cbBaud.SelectedIndex = 6;
            cbType.Items.AddRange(Enum.GetNames(typeof(TypeEnum.ModelType)));
            // Using the enum value as a list index needs ModelType's values to run 0, 1, 2… in the
            // order Enum.GetNames returns them.
            cbType.SelectedIndex = (int)Common.ModulType;
            foreach (string port in SerialPort.GetPortNames())
            {
                // Each port is added with its name as key and path, and its display name is read
                // from the ini key "Mac_" + port under HidInfo, falling back to the port name.
                uHidCheckList1.AddItems(port, ReadWriteInI.ReadString("HidInfo", "Mac_" + port, port), port);
            }
            uHidCheckList1.CheckedChanged += new UHidCheckList.CheckedChanageHandler(uHidCheckList1_CheckedChanged);
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Common.ModulType = (TypeEnum.ModelType)cbType.SelectedIndex;
        }

        #region 串口
        /// <summary>
        /// Checking a box opens that port and closes any other. Unchecking closes only when the box
        /// belongs to the open port, so unchecking a port that failed to open does nothing.
        /// </summary>
        private void uHidCheckList1_CheckedChanged(string sKey, bool Checked, string sName, string HidPath)
        {
            if (Checked)
                OpenPort(sKey);
            else if (curPort != null && curPort.sName == sKey)
                ClosePort();
        }

        /// <summary>
        /// 以波特率框的速率打开串口，同一时间只开一个
        /// </summary>
        private void OpenPort(string sKey)
        {
            // Closing first keeps at most one port open; ClosePort also clears the old port's
            // check box.
            ClosePort();
            cSerialPort port = new cSerialPort(sKey);
            port.iRate = int.Parse(cbBaud.Text);
            if (!port.bolOpenPort())
            {
                // On failure the box is unchecked again, and curPort stays null because ClosePort
                // already cleared it.
                SetChecked(sKey, false);
                lblStatus.Text = (Common.LanguageType == 0 ? "打开失败：" : "Open failed: ") + sKey;
                return;
            }
            SetChecked(sKey, true);
            // Decoded data is marshalled to the UI thread with BeginInvoke; sKey is captured so
            // the decoder knows which device's register list to use.
            port.SPort.ReceiveData += (data, usLength) => BeginInvoke(new Action(() => DecodePort(sKey, data)));
            port.SPort.RawData += (data, usLength) => BeginInvoke(new Action(() =>
            {
                if (frmDevelop != null && !frmDevelop.IsDisposed)
                    frmDevelop.UpdateReg(data, usLength);
            }));
            // Raw data is requested only if the register window is open when the port opens.
            port.SPort.RawDataEvent(frmDevelop != null && !frmDevelop.IsDisposed);
            curPort = port;
            sDeviceNo = sKey;
            // Publishes the open port's protocol object in Common for code outside this form.
            Common.comProtocol = port.SPort;
            lblStatus.Text = sKey + ", " + port.iRate;
        }

        private void ClosePort()
        {
            if (curPort == null)
                return;
            curPort.SPort.Close();
            SetChecked(curPort.sName, false);
            curPort = null;
        }

        private void SetChecked(string sKey, bool bChecked)
        {
            // Boxes are matched by a Tag prefix of key plus "|", so for key "COM1" a box tagged
            // "COM10|…" does not match.
            foreach (CheckBox box in uHidCheckList1.Controls.Find("panel2", true)[0].Controls)
            {
                if (box.Tag.ToString().StartsWith(sKey + "|"))
                    box.Checked = bChecked;
            }
        }

        /// <summary>
        /// 搜索或蓝牙配置找到的串口：波特率框取其速率并打开
        /// </summary>
        private void TakeFound()
        {
            // A rate of zero or less means the dialog found no port. mnuBle zeroes the rate before
            // its dialog, so a leftover rate does not reopen a port.
            if (Common.iBaudRate <= 0)
                return;
            // The baud box is set before OpenPort because OpenPort reads its rate from
            // cbBaud.Text.
            cbBaud.Text = Common.iBaudRate.ToString();
            cbType.SelectedIndex = (int)Common.ModulType;
            OpenPort(Common.comName);
        }
        #endregion

        #region 解码
        private void DecodePort(string sKey, byte[] data)
        {
            // The decoder is chosen by the selected module type, not by the content of the bytes.
            if (Common.IsModbus(Common.ModulType))
                DecodeModbus(sKey, data);
            else
                DecodeFrames(sKey, data);
        }

        /// <summary>
        /// 模拟器的数据帧
        /// </summary>
        public void DecodeData(byte[] byteTemp)
        {
            DecodeFrames("Simulator", byteTemp);
        }

        private void DecodeFrames(string sKey, byte[] data)
        {
            List<byte[]> RecordBytes, regaddrlist;
            // Fills datas by register address and returns, per frame, the addresses it updated;
            // each value is then truncated to a short for UpdateReg.
            hidProcess.HidProcessingData(data, 0xff, sKey, out RecordBytes, out regaddrlist, ref datas);
            foreach (byte[] addrs in regaddrlist)
            {
                foreach (byte addr in addrs)
                    UpdateReg(addr, (short)datas[addr]);
            }
        }

        /// <summary>
        /// Modbus 应答：03 读应答的数据从最早未应答的读起始地址起，06 写应答只是回显
        /// </summary>
        private void DecodeModbus(string sKey, byte[] data)
        {
            lstModbus.AddRange(data);
            while (lstModbus.Count >= 3)
            {
                // A 03 reply is address, function, byte count, data and two check bytes, so its
                // length is count + 5 (8 data bytes give 13). A 06 reply is a fixed 8-byte echo.
                // Any other function code gives 0.
                int len = lstModbus[1] == 0x03 ? lstModbus[2] + 5 : lstModbus[1] == 0x06 ? 8 : 0;
                // Incomplete frame: keep the buffer and wait for more bytes.
                if (len > 0 && lstModbus.Count < len)
                    return;
                // Math.Max keeps the range at least one byte when len is 0, so this line never
                // takes an empty range before the resync branch below.
                byte[] frame = lstModbus.GetRange(0, Math.Max(len, 1)).ToArray();
                if (len == 0 || !clsModbus.ModbusMsgCheck(frame))
                {
                    // Unknown function code or failed check: drop one byte and try the next offset
                    // until the frames line up.
                    lstModbus.RemoveAt(0);
                    continue;
                }
                lstModbus.RemoveRange(0, len);
                // Pending read start addresses, oldest first. Each valid 03 reply takes the first
                // one, 06 echoes take none, and a 03 reply with nothing pending is dropped.
                List<int> starts = Common.HidNameConn[sKey].StartRegAddrList;
                if (frame[1] == 0x03 && starts.Count > 0)
                {
                    int start = starts[0];
                    starts.RemoveAt(0);
                    // Register j sits at bytes 3 + 2j. For example, start 0x34 with byte count 8
                    // updates 0x34 to 0x37; start + j wraps past 0xFF because of the byte cast.
                    for (int j = 0; j < frame[2] / 2; j++)
                        UpdateReg((byte)(start + j), Common.GetShort(frame, (short)(3 + j * 2)));
                }
            }
        }

        private void UpdateReg(byte addr, short sData)
        {
            DataProcess.UpdateReg(addr, sData);
            if (frmConfig1 != null && !frmConfig1.IsDisposed)
                frmConfig1.UpdateReg(addr, sData);
            short[] reg = DataProcess.sRegData;
            // The 3D view is refreshed only when Yaw arrives, using the Roll and Pitch already
            // stored. Raw 16384 / 32768 × 180 gives 90°.
            if (addr == (byte)Reg.Yaw && frm3D != null && !frm3D.IsDisposed)
                frm3D.Refresh3D(reg[(int)Reg.Roll] / 32768.0 * 180, reg[(int)Reg.Pitch] / 32768.0 * 180, reg[(int)Reg.Yaw] / 32768.0 * 180);
            // One chart point per acceleration group, added when AZ arrives; AX and AY come from
            // earlier updates.
            if (addr == (byte)Reg.AZ && frmChart != null && !frmChart.IsDisposed)
            {
                iChartX++;
                frmChart.AddXY("ax", iChartX, reg[(int)Reg.AX] * Common.AccScale);
                frmChart.AddXY("ay", iChartX, reg[(int)Reg.AY] * Common.AccScale);
                frmChart.AddXY("az", iChartX, reg[(int)Reg.AZ] * Common.AccScale);
                frmChart.CompleteAddXY();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            dataProcessing d = DataProcess;
            // The order must match the 19 rows of listViewData in the designer, because row i
            // receives values[i].
            string[] values = { d.strChipTime, string.Join("  ", d.a_str), string.Join("  ", d.w_str), string.Join("  ", d.Angle_str),
                string.Join("  ", d.h_str), d.Temperature_str, string.Join("  ", d.Port_str), d.Pressure_str, d.Altitude_str,
                d.Longitude_str, d.Latitude_str, d.GPSHeight_str, d.GPSYaw_str, d.GroundVelocity_str, string.Join("  ", d.q_str),
                d.SV_str, d.PDOP_str, d.HDOP_str, d.VDOP_str };
            for (int i = 0; i < values.Length; i++)
            {
                // Only changed text is assigned, so unchanged rows are left as they are.
                if (listViewData.Items[i].SubItems[1].Text != values[i])
                    listViewData.Items[i].SubItems[1].Text = values[i];
            }
        }
        #endregion

        #region 菜单
        /// <summary>
        /// sDeviceNo is set by a successful OpenPort and ClosePort does not clear it, so this still
        /// passes after the port has been closed.
        /// </summary>
        private bool DeviceSelected()
        {
            if (sDeviceNo == null)
                lblStatus.Text = Common.LanguageType == 0 ? "请先勾选串口！" : "Please check a port first!";
            return sDeviceNo != null;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The port is closed before the modal search, and whatever the search leaves in Common
            // is opened after it closes.
            ClosePort();
            new FrmAotuCheck(cbBaud.Text).ShowDialog(this);
            TakeFound();
        }

        private void mnuConfig_Click(object sender, EventArgs e)
        {
            if (!DeviceSelected())
                return;
            frmConfig1 = new frmConfig(sDeviceNo);
            frmConfig1.Show(this);
        }

        private void mnuRegister_Click(object sender, EventArgs e)
        {
            frmDevelop = new Other.Develop();
            frmDevelop.Show(this);
        }

        private void mnu3D_Click(object sender, EventArgs e)
        {
            if (!DeviceSelected())
                return;
            frm3D = new Control3D(sDeviceNo);
            frm3D.Show(this);
        }

        private void mnuCal_Click(object sender, EventArgs e)
        {
            if (DeviceSelected())
                new FrmCal(sDeviceNo).Show(this);
        }

        private void mnuBle_Click(object sender, EventArgs e)
        {
            if (!DeviceSelected())
                return;
            string port = sDeviceNo;
            ClosePort();
            // Reset so that TakeFound opens a port only if the dialog sets a new rate.
            Common.iBaudRate = 0;
            new FrmBleSearch(1, port).ShowDialog(this);
            TakeFound();
        }

        private void mnuBind_Click(object sender, EventArgs e)
        {
            new FrmBing(Common.HidNameConn.Select(d => d.Key + "," + d.Value.sName).ToArray(), Common.LanguageType == 0 ? "绑定" : "Bind").ShowDialog(this);
            lblStatus.Text = Common.strReturnOK;
        }

        private void mnuChart_Click(object sender, EventArgs e)
        {
            // Each click replaces the chart reference, and UpdateReg feeds only the newest chart
            // window.
            frmChart = new FrmEnlargeChart(Common.LanguageType == 0 ? "加速度" : "Acceleration", 0, new string[] { "ax", "ay", "az" });
            frmChart.Show(this);
        }

        private void mnuComWrite_Click(object sender, EventArgs e)
        {
            new FrmComWrite().Show(this);
        }

        private void mnuSimulator_Click(object sender, EventArgs e)
        {
            new DataSimulator().Show(this);
        }
        #endregion

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            ClosePort();
        }
    }
}
