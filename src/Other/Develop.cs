/*
 * Provides a form for reading and writing device registers over the shared serial link in one of
 * three framings, picked in cmbAgreement. Index 2 selects Modbus; the other indexes select a
 * 0x55-header framing. Setup fills the list view from an ini file, with one row per register keyed
 * "k" plus its number. A row click or the loop timer sends a read request starting at
 * byteReadStartIndex. The raw-data UpdateReg overload collects incoming bytes into frames and
 * passes each register value to the per-register overload, which writes it into the matching row.
 * Incoming bytes are used only while bolReadding or bolLoop is true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ConfigHelper;
using DataTypeEnum;
using DllJavaMethod;
using SerialPortProtocol;
using MiniIMU.Public;
// ReSharper disable All

namespace MiniIMU.Other
{
    public partial class Develop : Form
    {
        /// <summary>
        /// Builds Modbus read and write requests and checks reply frames before their values are
        /// used.
        /// </summary>
        private Modbus clsModbus = new Modbus();
        /// <summary>
        /// Holds the selected cmbAgreement index; 2 means Modbus framing, and any other value means
        /// the 0x55-header framing.
        /// </summary>
        int AgreementType = 0;
        /// <summary>
        /// Turns a register value and its row's meaning text into the display text shown in column
        /// 4.
        /// </summary>
        private JavaMethod JavaJs = new JavaMethod();

        /// <summary>
        /// Set when a row click starts a single read and cleared by the per-register UpdateReg once
        /// ReadRegisterCount registers have arrived.
        /// </summary>
        private bool bolReadding = false;
        /// <summary>
        /// Stays 0 until the selected row's register arrives, then counts that register and each
        /// later one in the reply.
        /// </summary>
        private int tmpRegisterCount = 0;

        /// <summary>
        /// Collects received bytes until a complete frame is recognised; every new read clears it.
        /// </summary>
        private List<byte> lstAceptByte = new List<byte>();
        /// <summary>
        /// Holds the register number the last request started at; reply values go to consecutive
        /// register numbers from here.
        /// </summary>
        private UInt16 byteReadStartIndex = 0;

        /// <summary>
        /// Holds the Modbus slave address used in requests; a reply whose first byte differs is
        /// discarded.
        /// </summary>
        private byte setAddr = 0x50;
        /// <summary>
        /// Sets how many registers a Modbus request asks for, and how many must arrive before a
        /// single read ends.
        /// </summary>
        private int ReadRegisterCount = 3;
        /// <summary>
        /// When true, a 0x55 frame's checksum is verified before its values are used.
        /// </summary>
        private bool ReturnCheck;
        private bool WriteCheck;
        private bool ReadCheck;
        /// <summary>
        /// Holds the command bytes loaded from the ini file; the 0x55 write frame puts the register
        /// number where ReadCommand goes in a read frame.
        /// </summary>
        private byte WriteCommand = 0x00;
        private byte ReadCommand = 0x00;
        /// <summary>
        /// Gives the 0x55 frame size: header, type, four 16-bit values and a checksum, so 1 + 1 + 8
        /// + 1 = 11 bytes.
        /// </summary>
        private int usTotalLength = 11;
        private bool bolLoop = false;
        // 防止抖动
        private bool IsClickView = false;
        private string sDeviceNo;

        #region 容器
        /// <summary>
        /// Takes bytes one at a time, so a frame split across several calls is still put together.
        /// </summary>
        public void UpdateReg(byte[] aceptByte, ushort usLength)
        {
            if (!bolLoop && !bolReadding)
                return;

            for (int i = 0; i < usLength; i++)
            {
                // Checked again for each byte, because a finished Modbus frame can clear
                // bolReadding and the rest of the input must then be dropped.
                if (!bolLoop && !bolReadding)
                    return;

                lstAceptByte.Add(aceptByte[i]);

                // A Modbus reply is address, 0x03, byte count, data and two check bytes, so 4
                // registers give count 8 and a 13-byte frame.
                if (AgreementType == 2)
                {
                    if (lstAceptByte.Count == 1)
                    {
                        if (lstAceptByte[0] != setAddr)
                        {
                            lstAceptByte.Clear();
                        }

                    }
                    else if (lstAceptByte.Count == 2)
                    {
                        // Only function 0x03 replies are accepted; on a mismatch the first byte is
                        // dropped and the second is kept only if it can be a new address byte, so
                        // the 0x06 echo of a write is skipped.
                        if (lstAceptByte[1] != 0x03)
                        {
                            lstAceptByte.RemoveAt(0);
                            if (lstAceptByte[0] != setAddr)
                                lstAceptByte.Clear();
                        }

                    }
                    else if (lstAceptByte.Count == 3)
                    {
                        // After the first byte is dropped, two bytes remain, so the next byte is
                        // judged again as a byte count; any count above 250 or equal to 0 is
                        // refused.
                        if (lstAceptByte[2] == 0 || lstAceptByte[2] + 5 > 255)
                        {
                            lstAceptByte.RemoveAt(0);
                        }
                    }
                    else if (lstAceptByte.Count == (lstAceptByte[2] + 5))
                    {
                        var bData = lstAceptByte.ToArray();
                        if (clsModbus.ModbusMsgCheck(bData))
                        {
                            // Each register takes two bytes from offset 3; a byte count of 6 runs
                            // j from 0 to 2 and fills start, start+1 and start+2.
                            for (int j = 0; j < bData[2] / 2; j++)
                            {
                                UpdateReg(byteReadStartIndex + j, Common.GetShort(bData, (short)(3 + j * 2)));
                            }
                        }
                        else
                        {
                            Console.WriteLine(@"校验出错");
                        }
                        // The buffer is cleared whether the check passed or failed, so the next
                        // byte must begin a new frame.
                        lstAceptByte.Clear();
                    }

                }
                else
                {
                    // A 0x55 frame must begin with 0x55; any other first byte is dropped.
                    if (lstAceptByte.Count == 1)
                    {
                        if (lstAceptByte[0] != 0x55)
                        {
                            lstAceptByte.Clear();
                        }
                        continue;
                    }
                    // Once 11 bytes are held, the frame is used or dropped whole; nothing inside
                    // it is searched for a new header.
                    if (lstAceptByte.Count == usTotalLength)
                    {
                        // Only type 0x5f carries register values: four Int16s at offsets 2, 4, 6
                        // and 8, read in machine byte order into start..start+3.
                        if (lstAceptByte[1] == 0x5f)
                        {
                            var bf = lstAceptByte.ToArray();

                            if (ReturnCheck)
                            {
                                // The checksum covers the first 10 bytes and is compared with byte
                                // 10.
                                if (Common.GetCheckSum(bf, (ushort)(usTotalLength - 1)) == bf[usTotalLength - 1])
                                {
                                    UpdateReg(byteReadStartIndex, BitConverter.ToInt16(bf, 2));
                                    UpdateReg(byteReadStartIndex + 1, BitConverter.ToInt16(bf, 4));
                                    UpdateReg(byteReadStartIndex + 2, BitConverter.ToInt16(bf, 6));
                                    UpdateReg(byteReadStartIndex + 3, BitConverter.ToInt16(bf, 8));
                                }
                            }
                            else
                            {
                                UpdateReg(byteReadStartIndex, BitConverter.ToInt16(bf, 2));
                                UpdateReg(byteReadStartIndex + 1, BitConverter.ToInt16(bf, 4));
                                UpdateReg(byteReadStartIndex + 2, BitConverter.ToInt16(bf, 6));
                                UpdateReg(byteReadStartIndex + 3, BitConverter.ToInt16(bf, 8));
                            }
                        }
                        lstAceptByte.Clear();
                    }
                }
            }

        }

        #endregion
        /// <summary>
        /// 更新寄存器的数值
        /// </summary>
        /// <param name="Addr"></param>
        /// <param name="sData"></param>
        private void UpdateReg(int Addr, short sData)
        {
            // Writes one value into its row; nothing happens unless a row is selected and a row
            // keyed "k" plus Addr exists.
            try
            {
                if (listViewData.SelectedItems.Count > 0)
                {
                    int rno = Addr;
                    string sKey = "k" + rno;
                    if (!listViewData.Items.ContainsKey(sKey))
                    {
                        return;
                    }
                    // Counting starts when the selected register arrives; with ReadRegisterCount
                    // 3, the single read ends at the third register from there.
                    if (int.Parse(listViewData.SelectedItems[0].Name.Substring(1)) == rno)
                    {
                        tmpRegisterCount = 1;
                    }
                    else
                    {
                        if (tmpRegisterCount > 0)
                        {
                            tmpRegisterCount++;
                        }
                    }

                    // During a loop read, bolReadding is never cleared here.
                    if (!bolLoop && tmpRegisterCount >= ReadRegisterCount)
                    {
                        bolReadding = false;
                    }
                    // rno changes meaning here, from register number to row index.
                    rno = listViewData.Items[sKey].Index;
                    listViewData.Items[rno].SubItems[2].Text = sData.ToString();
                    // Columns are 0 number, 1 name, 2 value, 3 meaning, 4 display; meaning text of
                    // 3 characters or fewer leaves column 4 unchanged.
                    if (listViewData.Items[rno].SubItems[3].Text.Length > 3)
                    {
                        string outString;
                        JavaJs.bCallFunc(sData.ToString(), listViewData.Items[rno].SubItems[3].Text, out outString);
                        listViewData.Items[rno].SubItems[4].Text = outString;
                    }

                    // Keeps the edit box showing the live value of the selected register.
                    if (listViewData.SelectedItems[0].Index == rno)
                    {
                        txtValue.Text = listViewData.Items[rno].SubItems[2].Text;
                    }
                }
            }
            finally
            {
            }
        }

        #region 窗口
        public Develop()
        {
            InitializeComponent();

            // A 1-pixel-wide, 30-pixel-high image list is set only to make the list rows 30 pixels
            // tall.
            var imgList = new ImageList();
            imgList.ImageSize = new Size(1, 30);
            listViewData.SmallImageList = imgList;

            init(Application.StartupPath + "\\ini\\registerConfig.ini");
        }

        /// <summary>
        /// Points ReadWriteInI at the given file; later ini reads and writes on this form use it
        /// until Develop_FormClosed points it back at Config.ini.
        /// </summary>
        private void init(string strfileconfig)
        {

            ReadWriteInI.Init(strfileconfig);
            this.listViewData.Items.Clear();
            this.cmbRegister.Items.Clear();
            // Scans keys register_0 to register_2999 of [registerInFo] for "name,meaning" entries;
            // blank entries are skipped, so row numbers can have gaps.
            for (int i = 0; i < 3000; i++)
            {
                string sInStr = ReadWriteInI.ReadString("registerInFo", "register_" + i, "").Trim();
                if (sInStr.Length > 0)
                {
                    string[] parameter = sInStr.Split(',');
                    // UpdateReg finds rows by this key, and listViewData_Click parses the register
                    // number back out of it.
                    string tag = "k" + i;
                    this.listViewData.Items.Add(tag, i.ToString(), 0);
                    this.listViewData.Items[tag].SubItems.Add(parameter[0]); //寄存器名称
                    this.listViewData.Items[tag].SubItems.Add(""); //数值
                    if (parameter.Length > 1)
                    {
                        this.listViewData.Items[tag].SubItems.Add(parameter[1]); //寄存器含义
                    }
                    else
                    {
                        this.listViewData.Items[tag].SubItems.Add(""); //寄存器含义
                    }
                    this.listViewData.Items[tag].SubItems.Add(""); //显示含义

                    // Combo items are added in row order, so a combo index is also a row index;
                    // cmbRegister_SelectedIndexChanged and btnSetValue_Click rely on this.
                    cmbRegister.Items.Add(parameter[0]);
                }
            }
            // Setting SelectedIndex raises cmbAgreement_SelectedIndexChanged only when the index
            // changes, which is why btnLoadInI_Click calls that handler itself.
            cmbAgreement.SelectedIndex = int.Parse(ReadWriteInI.ReadString("SystemSetting", "Agreement", "0"));
        }


        private void Develop_Load(object sender, EventArgs e)
        {
            this.Icon = Common.ModularIco;
            Develop_Resize(null, null);
            Common.RegUnlock(sDeviceNo);
            // Turns on raw-data delivery from the shared protocol object; Develop_FormClosed turns
            // it off again.
            Common.comProtocol.RawDataEvent(true);
        }

        private void Develop_Resize(object sender, EventArgs e)
        {
            //重新调整指标列宽度
            int iLenth = 0;
            // Sums the widths of all columns but the last; the last column gets the remaining
            // width less a 30-pixel margin.
            for (int i = 0; i < listViewData.Columns.Count - 1; i++)
            {
                iLenth += listViewData.Columns[i].Width;
            }
            listViewData.Columns[listViewData.Columns.Count - 1].Width = listViewData.Width - iLenth - 30;
        }

        /// <summary>
        /// Starts a single read from the selected row; btnSetValue_Click also calls it to read back
        /// a written value.
        /// </summary>
        private void listViewData_Click(object sender, EventArgs e)
        {
            if (IsClickView)
                return;

            if (listViewData.Items.Count <= 0)
                return;


            if (listViewData.SelectedItems.Count <= 0)
                return;

            //防止抖动
            IsClickView = true;
            

            // The value and display cells are cleared so old text is not taken for the new reply.
            listViewData.SelectedItems[0].SubItems[2].Text = "";
            listViewData.SelectedItems[0].SubItems[4].Text = "";

            cmbRegister.Text = listViewData.SelectedItems[0].SubItems[1].Text;
            txtValue.Text = listViewData.SelectedItems[0].SubItems[2].Text;

            //读取的寄存器数量
            if (txtCount.Text.Length > 0)
            {
                // A count of 0 keeps the previous ReadRegisterCount.
                if (int.Parse(txtCount.Text) > 0)
                {
                    ReadRegisterCount = int.Parse(txtCount.Text);
                }
            }

            if (txtModular.Enabled && txtModular.Text.Length > 0 && AgreementType == 2)
            {
                // The address is parsed as hex, where "0x50" and "50" both give 80, and is saved
                // to [ModbusSetting].
                setAddr = Convert.ToByte(txtModular.Text, 16);
                ReadWriteInI.WriteString("ModbusSetting", "setAddr", txtModular.Text.Trim(), "");
            }
            // Reply state is reset and bolReadding set before the request goes out, so no earlier
            // bytes mix in and the first reply bytes are accepted.
            lstAceptByte.Clear();
            tmpRegisterCount = 0;
            bolReadding = true;

            byteReadStartIndex = ushort.Parse(listViewData.SelectedItems[0].Name.Substring(1));
            readcomReg(byteReadStartIndex);

            // IsClickView stays set through this 100 ms pause, so clicks handled meanwhile return
            // at once.
            Thread.Sleep(100);

            IsClickView = false;
        }
        #endregion

        #region 读写驱动器


        /// <summary>
        /// Modbus requests come from the Modbus helper; otherwise the frame is FF AA command, then
        /// the register as two bytes in machine order, then an optional checksum.
        /// </summary>
        private void readcomReg(UInt16 regno)
        {
            byte[] bytedata;

            if (AgreementType == 2)
            {
                bytedata = clsModbus.get_ModbusReadReg(setAddr, regno, (ushort)ReadRegisterCount, ReadCommand);
            }
            else
            {
                if (ReadCheck)
                    bytedata = new byte[] { 0xff, 0xaa, ReadCommand, 0, 0, 0 };
                else
                    bytedata = new byte[] { 0xff, 0xaa, ReadCommand, 0, 0 };

                BitConverter.GetBytes(regno).CopyTo(bytedata, 3);

                // The checksum covers every byte before it and goes into the last slot.
                if (ReadCheck)
                    bytedata[bytedata.Length - 1] = Common.GetCheckSum(bytedata, (ushort)(bytedata.Length - 1));
            }

            WriteData(bytedata);
        }

        /// <summary>
        /// 设置寄存器的值。value为Short类型
        /// </summary>
        /// <param name="regno"></param>
        /// <param name="data"></param>
        private void WriteReg(byte regno, short data)
        {
            // In the non-Modbus frame the register number goes at byte 2 and the 16-bit value at
            // bytes 3 and 4.
            byte[] bytedata;
            if (AgreementType == 2)
            {
                bytedata = clsModbus.get_ModbusWriteReg(setAddr, regno, data, WriteCommand);
            }
            else
            {
                if (WriteCheck)
                    bytedata = new byte[] { 0xff, 0xaa, regno, 0, 0, 0 };
                else
                    bytedata = new byte[] { 0xff, 0xaa, regno, 0, 0 };

                BitConverter.GetBytes(data).CopyTo(bytedata, 3);

                if (WriteCheck)
                    bytedata[bytedata.Length - 1] = Common.GetCheckSum(bytedata, (ushort)(bytedata.Length - 1));
            }

            WriteData(bytedata);
        }

        /// <summary>
        /// 写入数据到串口中
        /// </summary>
        /// <param name="byteSend"></param>
        /// <returns></returns>
        private sbyte WriteData(byte[] byteSend)
        {
            try
            {
                // Any exception from the write is caught and reported as -1, not thrown.
                Common.comProtocol.Write(byteSend, 10);
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion

        private void btnSetValue_Click(object sender, EventArgs e)
        {
            if (txtValue.Text.Length > 0)
            {
                try
                {

                    // The combo box lists the rows in order; the register number is the chosen row's
                    // first column. No choice, or a number past 255, throws and is shown below.
                    WriteReg(byte.Parse(listViewData.Items[cmbRegister.SelectedIndex].Text), short.Parse(txtValue.Text));
                    //准备读回
                    Thread.Sleep(50);

                    // Reads back from the selected row, so a row must be selected or the read-back
                    // does nothing.
                    listViewData_Click(null, null);
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }
            }
        }

        private void cmbRegister_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on the combo index being the row index; the selected row becomes the target
            // of the next read.
            txtValue.Text = listViewData.Items[cmbRegister.SelectedIndex].SubItems[2].Text;
            listViewData.Items[cmbRegister.SelectedIndex].Selected = true;
        }

        private void Develop_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the loop, turns off raw-data delivery and points ReadWriteInI back at the main
            // Config.ini.
            timerRead.Enabled = false;
            Common.comProtocol.RawDataEvent(false);
            ReadWriteInI.Init(Application.StartupPath + "\\ini\\Config.ini");
        }

        //循环读
        private void btnLoopRead_Click(object sender, EventArgs e)
        {
            // The button caption, English or Chinese, also serves as the start/stop state.
            lstAceptByte.Clear();
            if (txtCount.Text.Length > 0)
            {
                if (int.Parse(txtCount.Text) > 0)
                {

                    if (btnLoopRead.Text == "Loop Read" || btnLoopRead.Text == "循环读取")
                    {
                        txtCount.Enabled = false;
                        ReadRegisterCount = int.Parse(txtCount.Text);

                        if (txtModular.Enabled && txtModular.Text.Length > 0)
                        {
                            setAddr = Convert.ToByte(txtModular.Text, 16);
                        }
                        if (btnLoopRead.Text == "Loop Read")
                        {
                            btnLoopRead.Text = "Stop Read";
                        }
                        else
                        {
                            btnLoopRead.Text = "停止读取";
                        }
                        bolLoop = true;

                        // d is milliseconds per byte at 10 bits a byte; at 9600 baud with 4
                        // registers, 1.0417 × 20 rounds up to 21, plus 20 gives 41 ms.
                        double d = 10000.0 / Common.comProtocol.GetBaudRate();
                        timerRead.Interval = (int)Math.Ceiling(d * (8 + ReadRegisterCount + 5 + 3)) + 20;
                        timerRead.Enabled = true;
                        // Writes and protocol changes stay disabled during a loop read.
                        btnSetValue.Enabled = false;
                        groupBox4.Enabled = false;
                    }
                    else
                    {
                        if (btnLoopRead.Text == "Stop Read")
                        {
                            btnLoopRead.Text = "Loop Read";
                        }
                        else
                        {
                            btnLoopRead.Text = "循环读取";
                        }

                        // Only Modbus makes the count editable again; the other framings keep the
                        // fixed count of 4.
                        if (AgreementType == 2)
                        {
                            txtCount.Enabled = true;
                        }
                        timerRead.Enabled = false;
                        bolLoop = false;
                        btnSetValue.Enabled = true;
                        groupBox4.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only backspace (8) and the digits '0' to '9' (48 to 57) are let into the box.
        /// </summary>
        private void txtCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            //8是退格键(删除键)的ASCII值
            if (e.KeyChar != 8)
            {
                //如果输入的不是数字键，则将该输入字符作废不让其输入到文本框
                if (e.KeyChar < 48 || e.KeyChar > 57)
                    e.Handled = true;

            }
        }

        private void timerRead_Tick(object sender, EventArgs e)
        {
            // The timer is switched off while requests go out, so slow sends cannot stack up
            // ticks.
            timerRead.Enabled = false;
            readcomReg(byteReadStartIndex);
            if (AgreementType != 2)
            {
                Thread.Sleep(20);
                // The non-Modbus path sends a second read, for register 0xFF, 20 ms after the
                // first.
                readcomReg(0xFF);
            }
            // Runs pending UI messages, such as a Stop click, before the timer is re-armed.
            Application.DoEvents();
            // A Stop click handled inside DoEvents has ended the loop; the timer then stays off.
            timerRead.Enabled = bolLoop;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cmbAgreement_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The protocol choice is saved at once, and its settings are loaded from the ini
            // section that belongs to it.
            AgreementType = cmbAgreement.SelectedIndex;
            ReadWriteInI.WriteString("SystemSetting", "Agreement", AgreementType.ToString(), "");

            if (AgreementType == 2)
            {

                // Ini values are parsed as hex, so text that is not hex throws here.
                WriteCommand = Convert.ToByte(ReadWriteInI.ReadString("ModbusSetting", "WriteCommand", "0").Trim(), 16);
                ReadCommand = Convert.ToByte(ReadWriteInI.ReadString("ModbusSetting", "ReadCommand", "0").Trim(), 16);
                ReturnCheck = ReadWriteInI.ReadString("ModbusSetting", "ReturnCheck", "0").Trim() == "1";
                txtModular.Text = ReadWriteInI.ReadString("ModbusSetting", "setAddr", "0x50").Trim();

                txtModular.Enabled = true;
                txtCount.Enabled = true;

            }else
            {
                // The count is fixed at 4, matching the four values in each 0x5f frame.
                txtCount.Text = "4";
                txtCount.Enabled = false;

                if (AgreementType == 0)
                {
                    // Index 0 reads [QuaberixSetting], and any other non-Modbus index reads
                    // [QuaberixCheckSetting].
                    ReadCheck = ReadWriteInI.ReadString("QuaberixSetting", "ReadCheck", "0").Trim() == "1";
                    WriteCheck = ReadWriteInI.ReadString("QuaberixSetting", "WriteCheck", "0").Trim() == "1";
                    ReturnCheck = ReadWriteInI.ReadString("QuaberixSetting", "ReturnCheck", "0").Trim() == "1";
                    WriteCommand = Convert.ToByte(ReadWriteInI.ReadString("QuaberixSetting", "WriteCommand", "0").Trim(), 16);
                    ReadCommand = Convert.ToByte(ReadWriteInI.ReadString("QuaberixSetting", "ReadCommand", "0").Trim(), 16);
                }
                else
                {
                    ReadCheck = ReadWriteInI.ReadString("QuaberixCheckSetting", "ReadCheck", "0").Trim() == "1";
                    WriteCheck = ReadWriteInI.ReadString("QuaberixCheckSetting", "WriteCheck", "0").Trim() == "1";
                    ReturnCheck = ReadWriteInI.ReadString("QuaberixCheckSetting", "ReturnCheck", "0").Trim() == "1";
                    WriteCommand = Convert.ToByte(ReadWriteInI.ReadString("QuaberixCheckSetting", "WriteCommand", "0").Trim(), 16);
                    ReadCommand = Convert.ToByte(ReadWriteInI.ReadString("QuaberixCheckSetting", "ReadCommand", "0").Trim(), 16);
                }
                txtModular.Enabled = false;
            }

        }

        private void btnLoadInI_Click(object sender, EventArgs e)
        {
            // The file name is cleared so the dialog opens with an empty name field.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "配置文件|*.ini";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            init(openFileDialog1.FileName);
            // Called directly so the new file's protocol settings load even when the saved index
            // has not changed.
            cmbAgreement_SelectedIndexChanged(null, null);
        }
    }





    /// <summary>
    /// A ListView with double-buffered painting, which cuts flicker when rows refresh often.
    /// </summary>
    public class DoubleBufferListView : ListView
    {
        public DoubleBufferListView() : base()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        protected override void OnNotifyMessage(Message m)
        {
            //Filter out the WM_ERASEBKGND message
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }
    }
}
