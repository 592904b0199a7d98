/*
 * Holds the settings the forms share and turns register reads and writes into bytes on one serial
 * port. WriteReg and ReadReg choose the frame by ModulType. For the Modbus types it is a function
 * 0x06 or 0x03 frame sent to the address in Modul_No. Otherwise it is the five-byte FF AA frame.
 * ReadReg also records each read's start address under the device's entry in HidNameConn, so that
 * entry must exist first. DelayTimes waits while still pumping window messages, and ReadConfig
 * uses it to space its reads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DataTypeEnum;
using ISerialPort;
using SerialPortProtocol;

namespace MiniIMU.Public
{
    /// <summary>
    /// 设备信息：名称与尚未应答的读寄存器起始地址（最早的在前）
    /// </summary>
    public class HidInfo
    {
        public string sName { get; set; }
        /// <summary>
        /// Each ReadReg for this device appends its start address here, in send order.
        /// </summary>
        public List<int> StartRegAddrList { get; set; }

        public HidInfo(string sName)
        {
            this.sName = sName;
            StartRegAddrList = new List<int>();
        }
    }

    /// <summary>
    /// 各窗体共用的设置与寄存器读写
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Runs in the type initializer. If the resource is missing, the Icon constructor throws,
        /// and every later use of Common then fails with TypeInitializationException.
        /// </summary>
        public static Icon ModularIco = new Icon(typeof(Common).Assembly.GetManifestResourceStream("MiniIMU.blank.ico"));
        /// <summary>
        /// This is the same Icon object, not a copy.
        /// </summary>
        public static Icon MainIco = ModularIco;

        /// <summary>0 中文，其他 英文</summary>
        public static int LanguageType = CultureInfo.CurrentUICulture.Name.StartsWith("zh") ? 0 : 1;

        /// <summary>
        /// Lookups need the exact text, including the full-width ！ in the keys.
        /// </summary>
        private static Dictionary<string, string> English = new Dictionary<string, string>
        {
            { "Set up OK！", "Set up OK!" },
            { "Set up Error！", "Set up Error!" },
            { "已经连接到传感器设备，不能进行设置，请断开连接设备的电源!", "A sensor is connected and cannot be set up, please power off the connected device!" },
            { "已经连接到传感器，不能进行设置，请断开传感器的电源后重试!", "A sensor is connected and cannot be set up, please power off the sensor and try again!" },
            { "成功搜索到设备!", "Device found!" },
            { "搜索设备失败！", "Searching for devices failed!" },
            { "搜索设备成功！", "Searching for devices succeeded!" },
            { "未能搜索到设备!", "No device found!" },
            { "正在修改蓝牙串口通讯波特率", "Changing the Bluetooth serial baud rate" },
            { "正在搜索设备", "Searching for devices" },
            { "正在搜索设备，请稍后", "Searching for devices, please wait" },
            { "正在设置解绑", "Unbinding" },
            { "自动检测失败，请手动打开！", "Auto detection failed, please open the port by hand!" },
            { "蓝牙串口通讯波特率修改失败(无返回)！", "Changing the Bluetooth serial baud rate failed (no reply)!" },
            { "蓝牙串口通讯波特率修改失败！", "Changing the Bluetooth serial baud rate failed!" },
            { "蓝牙串口通讯波特率修改成功！", "Bluetooth serial baud rate changed!" },
            { "设为主机失败(无返回)！", "Setting master failed (no reply)!" },
            { "设为解绑失败(无返回)！", "Unbinding failed (no reply)!" },
            { "设为解绑失败！", "Unbinding failed!" },
            { "设为解绑成功！", "Unbound!" },
            { "请插入设备！", "Please plug in a device!" },
        };

        /// <summary>
        /// Returns the English text only when LanguageType is not 0 and the text is a key.
        /// Otherwise the text comes back unchanged, so an unlisted message stays Chinese in English
        /// mode. With LanguageType 1, "Set up OK！" gives "Set up OK!".
        /// </summary>
        public static string get_Enlish(string text)
        {
            string value;
            return LanguageType != 0 && English.TryGetValue(text, out value) ? value : text;
        }

        public static string strReturnOK = "";
        public static string comName = "";
        public static int iBaudRate = 0;
        public static string Modul_No = "";
        public static TypeEnum.ModelType ModulType = TypeEnum.ModelType.WitAcc;
        public static bool bolMode = true;
        public static bool bolHid = false;
        public static bool BolHidReadOK = false;
        public static bool BolCloseHidDevice = true;
        public static ComboBox cbBaud;
        public static SPort comProtocol = new SPort();
        /// <summary>
        /// A raw value of 16384 times this scale is 8.0, so the int16 range spans ±16.
        /// </summary>
        public static double AccScale = 16.0 / 32768;
        /// <summary>
        /// A raw value of 16384 gives 1000, so the int16 range spans ±2000.
        /// </summary>
        public static double GyroScale = 2000.0 / 32768;
        /// <summary>
        /// ReadReg reads this by indexer, so a device string not yet added throws
        /// KeyNotFoundException.
        /// </summary>
        public static ConcurrentDictionary<string, HidInfo> HidNameConn = new ConcurrentDictionary<string, HidInfo>();

        private static Modbus clsModbus = new Modbus();

        /// <summary>
        /// 延时，期间窗体照常处理消息
        /// </summary>
        public static void DelayTimes(int ms)
        {
            // The deadline is wall-clock time. DoEvents runs queued clicks and timers, so a
            // handler can run, and even re-enter its caller, during the wait.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                // The 5 ms sleep keeps the loop from spinning; the wait can overrun by one sleep
                // plus handler time.
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// 求和校验：前 length 个字节之和的低字节
        /// </summary>
        public static byte GetCheckSum(byte[] data, ushort length)
        {
            int sum = 0;
            for (int i = 0; i < length; i++)
                sum += data[i];
            // Only the low byte is kept. For example, 0xFF + 0x02 = 0x101 gives 0x01. length must
            // not exceed data.Length.
            return (byte)sum;
        }

        /// <summary>
        /// 大端 int16（Modbus 数据）
        /// </summary>
        public static short GetShort(byte[] data, short index)
        {
            // The high byte comes first: 01 02 gives 258, and FF FE gives -2.
            return (short)((data[index] << 8) | data[index + 1]);
        }

        public static bool IsModbus(TypeEnum.ModelType type)
        {
            // Every other type, including the default WitAcc, uses FF AA frames.
            return type == TypeEnum.ModelType.WitAccModbus || type == TypeEnum.ModelType.WitGodeyeModbus || type == TypeEnum.ModelType.WitGodeyeVerticalModbus
                || type == TypeEnum.ModelType.GwJxVerticalModbus || type == TypeEnum.ModelType.Modbus;
        }

        private static byte ModbusAddr()
        {
            // The text is parsed as hex, so "50" gives 0x50. A non-hex text or one above FF throws
            // before Send's try, so the exception escapes WriteReg and ReadReg.
            return Modul_No.Length > 0 ? Convert.ToByte(Modul_No, 16) : (byte)0xff;
        }

        private static int Send(byte[] data)
        {
            try
            {
                comProtocol.Write(data, 100);
                return 0;
            }
            catch (Exception)
            {
                // Any exception from Write, such as a port that is not open or a write that passes
                // the 100 ms timeout, becomes -1.
                return -1;
            }
        }

        /// <summary>
        /// 写寄存器：0 已发出，非 0 未能发出
        /// </summary>
        public static int WriteReg(byte addr, short value, string sDeviceNo)
        {
            if (IsModbus(ModulType))
                return Send(clsModbus.get_ModbusWriteReg(ModbusAddr(), addr, value, 0x06));
            // The value goes low byte first: WriteReg(0x04, 6) sends FF AA 04 06 00.
            return Send(new byte[] { 0xff, 0xaa, addr, (byte)value, (byte)(value >> 8) });
        }

        /// <summary>
        /// 读寄存器：起始地址排入该设备的待应答队列，应答带回从它起的 4 个寄存器
        /// </summary>
        public static int ReadReg(byte addr, string sDeviceNo)
        {
            // The address is queued before sending, so it stays queued even when Send returns -1.
            HidNameConn[sDeviceNo].StartRegAddrList.Add(addr);
            if (IsModbus(ModulType))
                return Send(clsModbus.get_ModbusReadReg(ModbusAddr(), addr, 4, 0x03));
            return Send(new byte[] { 0xff, 0xaa, (byte)Reg.READADDR, addr, 0 });
        }

        public static void ReadConfig(ushort[] addrs, string sDeviceNo)
        {
            foreach (ushort addr in addrs)
            {
                ReadReg((byte)addr, sDeviceNo);
                // Reads are spaced 100 ms apart with messages pumped, so three addresses take
                // about 300 ms.
                DelayTimes(100);
            }
        }

        /// <summary>
        /// 解锁：KEY 写 0xB588
        /// </summary>
        public static int RegUnlock(string sDeviceNo)
        {
            // unchecked is needed because 0xB588 (46472) exceeds short.MaxValue. As a short it is
            // -19064, and the FF AA frame carries 88 B5.
            return WriteReg((byte)Reg.KEY, unchecked((short)0xB588), sDeviceNo);
        }
    }
}
