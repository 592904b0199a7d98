/*
 * Plain data holders with no logic. packData carries the values decoded from sensor frames.
 * tmpPackData pairs a raw received byte array with its device number, plus a display flag and two
 * counters that start at false and zero.
 */
namespace MiniIMU.Other
{
    /// <summary>
    /// Modbus数据
    /// </summary>
    public class packData
    {
        /// <summary>
        /// 时间参数(年月日时分秒毫秒，如20180625174025444)  暂时：三轴分辨率，第二3轴加速度分辨率，第三温度
        /// </summary>
        public short[] ChipTime { get; set; }

        public double[] a { get; set; }

        public double[] w { get; set; }

        public double[] h { get; set; }

        public double[] Angle { get; set; }

        public double Temperature { get; set; }

        public double[] Port { get; set; }

        public double Pressure { get; set; }

        public double Altitude { get; set; }

        public long Longitude { get; set; }

        public long Latitude { get; set; }

        public double GPSHeight { get; set; }

        public double GPSYaw { get; set; }

        public double GroundVelocity { get; set; }


        public double[] q { get; set; }

        public long SV { get; set; }

        public double PDOP { get; set; }

        public double HDOP { get; set; }

        public double VDOP { get; set; }

        public short VERSION { get; set; }

        /// <summary>
        /// 超电容低位
        /// </summary>
        public byte[] TempL { get; set; }

        /// <summary>
        /// 超电容高位
        /// </summary>
        public byte[] TempH { get; set; }

        public packData()
        {
            // Array sizes are fixed here: seven time parts, three values each for a, w, h and
            // Angle, and four for Port and q. TempL and TempH stay null, and every scalar starts
            // at zero until it is assigned.
            ChipTime = new short[7];
            a = new double[3];
            w = new double[3];
            h = new double[3];
            Angle = new double[3];
            Port = new double[4];
            q = new double[4];
        }
    }

    public class tmpPackData
    {
        public byte[] DataBytes { get; set; }
        public string sDeviceNo { get; set; }

        /// <summary>
        /// 当前项是否已经显示
        /// </summary>
        public bool bolView { get; set; }

        /// <summary>
        /// 已经解包次数
        /// </summary>
        public int tmpCount { get; set; }

        /// <summary>
        /// 次数累计
        /// </summary>
        public int tmpCountSum { get; set; }

        public tmpPackData(byte[] DataBytes, string sDeviceNo)
        {
            // The array reference is stored as given, so later writes by the caller to the same
            // array show through here.
            this.DataBytes = DataBytes;
            this.sDeviceNo = sDeviceNo;
            this.bolView = false;
            this.tmpCount = 0;
            this.tmpCountSum = 0;
        }
    }

}
