/*
 * Turns single 16-bit register writes from the device into scaled values and display strings.
 * UpdateReg stores each raw value in sRegData by address. Then, depending on the register, it
 * scales the value or combines it with other registers, and refreshes the matching public *_str
 * field that callers read. Values wider than 16 bits arrive as low and high halves. The low half
 * is only stored, and the 32-bit value is built when the high half arrives, so a sample's low half
 * must be written first. The chip time string is likewise built only when the millisecond register
 * arrives.
 */
using System;
using System.Linq;
using System.Text;

namespace MiniIMU
{
    class dataProcessing
    {
        /// <summary>
        /// 256 entries cover every byte address, so any addr is in range, and registers without a
        /// case below are kept here raw.
        /// </summary>
        public short[] sRegData = new short[256];//读的寄存器数据
        /// <summary>
        /// Year, month, day, hour, minute, second and millisecond, filled in by the four time
        /// registers.
        /// </summary>
        private short[] ChipTime = new short[7];//时间
        private double[] a = new double[3];            //Data Process: Acceleration (g)
        private double[] w = new double[3];            //Data Process: Angular velocity (degree/s)
        private double[] h = new double[3];            //Data Process: magnetic field          
        private double[] Angle = new double[3];        //Data Process: Roll (degree) Pitch (degree) Yaw (degree)
        private double[] Port = new double[4];        //Data Process: External connection port 0~3
        private double[] q = new double[4];            //Data Process: quaternion        
        private long SV = 0;           //Data Process: number of satellites     
        private double PDOP = 0;               //Data Process: position dilution of precision
        private double HDOP = 0;
        private double VDOP = 0;
        private double Temperature = 0;//Data Process: temperature
        private double Pressure = 0;//Process: air pressure
        private double Altitude = 0;//Data processing: Altitude
        /// <summary>
        /// Raw packed values; the LonH and LatH cases show how they split into degrees and minutes.
        /// </summary>
        private long Longitude = 0;//Data processing: Longitude
        private long Latitude = 0;//Data processing: Latitude
        private double GPSHeight = 0;//Data Processing: Height
        private double GPSYaw = 0;//Data Processing: Heading angle
        private double GroundVelocity = 0;//Data Processing: Ground speed
        /// <summary>
        /// Each display string stays empty until its register is first written.
        /// </summary>
        public string strChipTime = "";
        public string[] a_str = {"", "", "" };
        public string[] w_str = { "", "", "" };
        public string[] Angle_str = { "", "", "" };
        public string Temperature_str = "";
        public string[] h_str = { "", "", "" };
        public string[] Port_str = { "", "", "","" };
        public string Pressure_str = "";
        public string Altitude_str = "";
        public string Longitude_str = "";
        public string Latitude_str = "";
        public string GPSHeight_str = "";
        public string GPSYaw_str = "";
        public string GroundVelocity_str = "";
        public string[] q_str = { "", "", "", "" };
        public string SV_str = "";
        public string PDOP_str = "";
        public string HDOP_str = "";
        public string VDOP_str = "";


        //Update register
        public void UpdateReg(byte addr, Int16 sData)
        {
            sRegData[addr] = sData;

            // Registers with no case are only stored in sRegData above.
            switch ((Reg)addr)
                {
                    case Reg.YYMM:
                        // Each time register packs two bytes. Here the low byte is the year
                        // counted from 2000 and the high byte is the month.
                        ChipTime[0] = (short)(2000 + (sData & 0xff));
                        ChipTime[1] = (short)((sData >> 8) & 0xff);
                        break;
                    case Reg.DDHH:
                        ChipTime[2] = (short)(sData & 0xff);
                        ChipTime[3] = (short)((sData >> 8) & 0xff);
                        break;
                    case Reg.MMSS:
                        ChipTime[4] = (short)(sData & 0xff);
                        ChipTime[5] = (short)((sData >> 8) & 0xff);
                        break;
                    case Reg.MS:
                        ChipTime[6] = sData;
                        // Built only on the millisecond register, so the earlier YYMM, DDHH and
                        // MMSS writes supply the other fields. The result is zero-padded as
                        // year-MM-dd HH:mm:ss.fff.
                        strChipTime = ChipTime[0].ToString() + "-" +
                                                                          ChipTime[1].ToString("d2") + "-" + ChipTime[2].ToString("d2") + " " +
                                                                          ChipTime[3].ToString("d2") + ":" + ChipTime[4].ToString("d2") + ":" + ChipTime[5].ToString("d2") + "." + ChipTime[6].ToString("d3");
                        break;
                    case Reg.AX:
                        // Acceleration is scaled by the shared AccScale factor and shown with four
                        // decimals.
                        a[0] = sData * MiniIMU.Public.Common.AccScale;
                        a_str[0] = a[0].ToString("f4");
                        break;
                    case Reg.AY:
                        a[1] = sData * MiniIMU.Public.Common.AccScale;
                        a_str[1] = a[1].ToString("f4");
                        break;
                    case Reg.AZ:
                        a[2] = sData * MiniIMU.Public.Common.AccScale;
                        a_str[2] = a[2].ToString("f4");
                        break;
                    case Reg.GX:
                        w[0] = sData * MiniIMU.Public.Common.GyroScale;
                        w_str[0] = w[0].ToString("f4");
                        break;
                    case Reg.GY:
                        w[1] = sData * MiniIMU.Public.Common.GyroScale;
                        w_str[1] = w[1].ToString("f4");
                        break;
                    case Reg.GZ:
                        w[2] = sData * MiniIMU.Public.Common.GyroScale;
                        w_str[2] = w[2].ToString("f4");
                        break;
                    case Reg.HX:
                        // Magnetic field is kept unscaled as the raw count.
                        h[0] = sData ;
                        h_str[0] = h[0].ToString("f0");
                        break;
                    case Reg.HY:
                        h[1] = sData;
                        h_str[1] = h[1].ToString("f0");
                        break;
                    case Reg.HZ:
                        h[2] = sData;
                        h_str[2] = h[2].ToString("f0");
                        break;
                    case Reg.Roll:
                        // Angles map the signed 16-bit range onto ±180 degrees: 16384 gives 90.0,
                        // -32768 gives -180.0, and the largest value, 32767, gives about 179.9945.
                        Angle[0] = (sData) / 32768.0 * 180;
                        Angle_str[0] = Angle[0].ToString("f4");
                        break;
                    case Reg.Pitch:
                        Angle[1] = (sData) / 32768.0 * 180;
                        Angle_str[1] = Angle[1].ToString("f4");
                        break;
                    case Reg.Yaw:
                        Angle[2] = (sData) / 32768.0 * 180;
                        Angle_str[2] = Angle[2].ToString("f4");
                        break;
                    case Reg.TEMP:
                        // The atmospheric module type uses its own formula, where raw 0 gives
                        // 36.53. Other types read hundredths, e.g. 2534 gives 25.34.
                        if (MiniIMU.Public.Common.ModulType == DataTypeEnum.TypeEnum.ModelType.Atmoshperic)
                        {
                            Temperature = (double)sData / 32768 * 96.38 + 36.53;
                        }
                        else
                        {
                            Temperature = sData / 100.0;
                        }
                        Temperature_str = Temperature.ToString("f4");
                        break;
                    case Reg.D0Status:
                        // Port status values are kept as raw counts.
                        Port[0] = sData ;
                        Port_str[0] = Port[0].ToString("f0");
                        break;
                    case Reg.D1Status:
                        Port[1] = sData ;
                        Port_str[1] = Port[1].ToString("f0");
                        break;
                    case Reg.D2Status:
                        Port[2] = sData ;
                        Port_str[2] = Port[2].ToString("f0");
                        break;
                    case Reg.D3Status:
                        Port[3] = sData;
                        Port_str[3] = Port[3].ToString("f0");
                        break;
                    // Low halves are only stored; the high-half case reads both halves back from
                    // sRegData.
                    case Reg.PressureL:
                        break;
                    case Reg.PressureH:
                        // Both shorts become bytes in machine order and are joined low then high.
                        // On a little-endian machine ToInt32 then gives low + high × 65536.
                        // Example: low 0x86A0 (stored as -31072) and high 1 give 0x000186A0 =
                        // 100000.
                        byte[] PressureL = BitConverter.GetBytes(sRegData[(byte)Reg.PressureL]);
                        byte[] PressureH = BitConverter.GetBytes(sRegData[(byte)Reg.PressureH]);
                        byte[] PressureData = PressureL.Concat(PressureH).ToArray();
                        Pressure = BitConverter.ToInt32(PressureData, 0);
                        Pressure_str = Pressure.ToString("f0");
                        break;
                    case Reg.HeightL:
                        break;
                    case Reg.HeightH:
                        byte[] HeightL = BitConverter.GetBytes(sRegData[(byte)Reg.HeightL]);
                        byte[] HeightH = BitConverter.GetBytes(sRegData[(byte)Reg.HeightH]);
                        byte[] HeightData = HeightL.Concat(HeightH).ToArray();
                        // Height is in hundredths: 12345 becomes 123.45.
                        Altitude = BitConverter.ToInt32(HeightData, 0) / 100.0;
                        Altitude_str = Altitude.ToString("f2");
                        break;
                    case Reg.LonL:
                        break;
                    case Reg.LonH:
                        byte[] LonL = BitConverter.GetBytes(sRegData[(byte)Reg.LonL]);
                        byte[] LonH = BitConverter.GetBytes(sRegData[(byte)Reg.LonH]);
                        byte[] LonData = LonL.Concat(LonH).ToArray();
                        Longitude =BitConverter.ToInt32(LonData, 0);
                        // The packed value holds whole degrees above 10^7 and minutes × 100000
                        // below. Example: 1135000000 gives 113 + 5000000 / 100000 / 60 = 113 +
                        // 50/60 ≈ 113.83333333. Integer division truncates toward zero, so a
                        // negative value keeps its sign in both parts.
                        Longitude_str = ((double)(Longitude / 10000000) + (double)(Longitude % 10000000) / 100000 / 60).ToString("f8");
                        break;
                    case Reg.LatL:
                        break;
                    case Reg.LatH:
                        byte[] LatL = BitConverter.GetBytes(sRegData[(byte)Reg.LatL]);
                        byte[] LatH = BitConverter.GetBytes(sRegData[(byte)Reg.LatH]);
                        byte[] LatData = LatL.Concat(LatH).ToArray();
                        Latitude = BitConverter.ToInt32(LatData, 0);
                        Latitude_str = ((double)(Latitude / 10000000) + (double)(Latitude % 10000000) / 100000 / 60).ToString("f8");
                        break;
                    case Reg.GPSHeight:
                        // GPS height is in tenths (1234 becomes 123.4). Heading is in hundredths,
                        // so 1234 becomes 12.34 and is shown as 12.3.
                        GPSHeight = sData / 10.0;
                        GPSHeight_str = GPSHeight.ToString("f1");
                        break;
                    case Reg.GPSYAW:
                        GPSYaw = sData / 100.0;
                        GPSYaw_str = GPSYaw.ToString("f1");
                        break;
                    case Reg.GPSVL:
                        break;
                    case Reg.GPSVH:
                        byte[] GPSVL = BitConverter.GetBytes(sRegData[(byte)Reg.GPSVL]);
                        byte[] GPSVH = BitConverter.GetBytes(sRegData[(byte)Reg.GPSVH]);
                        byte[] GPSVData = GPSVL.Concat(GPSVH).ToArray();
                        // Ground speed is in thousandths: 12500 becomes 12.500.
                        GroundVelocity = BitConverter.ToInt32(GPSVData, 0) / 1000.0;
                        GroundVelocity_str = GroundVelocity.ToString("f3");
                        break;
                    case Reg.q0:
                        // Quaternion components map to [-1, 1): 16384 gives 0.5.
                        q[0] = sData / 32768.0;
                        q_str[0] = q[0].ToString("f5");
                        break;
                    case Reg.q1:
                        q[1] = sData / 32768.0;
                        q_str[1] = q[1].ToString("f5");
                        break;
                    case Reg.q2:
                        q[2] = sData / 32768.0;
                        q_str[2] = q[2].ToString("f5");
                        break;
                    case Reg.q3:
                        q[3] = sData / 32768.0;
                        q_str[3] = q[3].ToString("f5");
                        break;
                    case Reg.SVNUM:
                        SV = sData;
                        SV_str = SV.ToString();
                        break;
                    case Reg.PDOP:
                        // Dilution values are in hundredths: 150 becomes 1.50.
                        PDOP = sData / 100.0;
                        PDOP_str = PDOP.ToString("f2");
                        break;
                    case Reg.HDOP:
                        HDOP = sData / 100.0;
                        HDOP_str = HDOP.ToString("f2");
                        break;
                    case Reg.VDOP:
                        VDOP = sData / 100.0;
                        VDOP_str = VDOP.ToString("f2");
                        break;
                }            
        }
    }
}
