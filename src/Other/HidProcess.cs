/*
 * Turns raw bytes received from each device into checked 11-byte frames and decoded register
 * values. HidProcessingData keeps a HidFindInfo per device number, feeds bytes one at a time into
 * its buffer, validates each completed frame through bCheck and getCheckSum, and hands every
 * accepted frame to GetRegAddr. GetRegAddr maps the frame's type byte to register addresses and
 * stores the frame's 16-bit values into the device's register table, which is then copied out to
 * the caller. Frames of type 0x5F instead consume the pending start-register queue in
 * Common.HidNameConn and set Common.BolHidReadOK.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MiniIMU.Other
{
    public class HidProcess
    {
        /// <summary>
        /// 记录
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<string, HidFindInfo> HidAcceptByte = new System.Collections.Concurrent.ConcurrentDictionary<string, HidFindInfo>();

        /// <summary>
        /// 单元数据长度：1字节表头、1字节标识、8字节数据、1字节校验，共11字节
        /// </summary>
        int UnitDataLength = 11;

        /// <summary>
        /// 及时查找有效数据
        /// 数据处理完成
        /// </summary>
        public int HidProcessingData(byte[] AcceptByte, byte RegAddr, string sDeviceNo, out List<byte[]> RecordBytes, out List<byte[]> regaddrlist,ref  double[] datas)
        {
            // Result codes: 0 when a frame passed, -2 or -3 when a checksum failed (-3 for type
            // 0x5F frames), and -1 when no frame completed in this call. Each completed frame
            // overwrites the code, so when one call finishes several frames the last one decides.
            int CheckResult = -1;
            RecordBytes = new List<byte[]>();
            regaddrlist = new List<byte[]>();
            try
            {
                // The first call for a device creates its state. The state persists across calls,
                // so a frame split over two reads is still assembled.
                if (!HidAcceptByte.ContainsKey(sDeviceNo))
                {
                    HidAcceptByte.TryAdd(sDeviceNo, new HidFindInfo());
                }

                // 0xFF keeps the previously stored start register instead of replacing it.
                if (RegAddr != 0xff)
                {
                    HidAcceptByte[sDeviceNo].regStartAddr = RegAddr;
                }

                // Device numbers starting with "COM" skip framing and checksum: the whole chunk is
                // taken as one record and reported as success.
                if (sDeviceNo.StartsWith("COM"))
                {
                    CheckResult = 0;
                    RecordBytes.Add(AcceptByte);
                }
                else
                {
                    foreach (var item in AcceptByte) //逐个放入
                    {
                        HidAcceptByte[sDeviceNo].accBytes.Add(item);

                        // Syncs on the header: any byte other than 0x55 at the front is dropped,
                        // so data before a frame is discarded one byte at a time.
                        if (HidAcceptByte[sDeviceNo].accBytes[0] != 0x55)
                        {
                            HidAcceptByte[sDeviceNo].accBytes.RemoveAt(0);

                            continue;
                        }

                        if (HidAcceptByte[sDeviceNo].accBytes.Count > 1)
                        {
                            // The type byte must be 0x50 or above; otherwise the 0x55 was not a
                            // header and is dropped. The remaining front byte is below 0x50, so it
                            // is dropped when the next byte arrives.
                            if (HidAcceptByte[sDeviceNo].accBytes[1] < 0x50)
                            {
                                HidAcceptByte[sDeviceNo].accBytes.RemoveAt(0);
                                continue;
                            }
                        }

                        // The buffer is cleared after every 11-byte frame, whether it passed or
                        // failed, so scanning for the next header starts fresh with the following
                        // byte.
                        if (HidAcceptByte[sDeviceNo].accBytes.Count >= UnitDataLength)
                        {
                            byte[] tmp = HidAcceptByte[sDeviceNo].accBytes.ToArray();

                            // For example, 55 51 followed by eight zero bytes needs a last byte of
                            // A6, the low byte of 0x55 + 0x51.
                            if (bCheck(tmp))
                            {
                                CheckResult = 0;
                                RecordBytes.Add(tmp);

                                if (tmp[1] == 0x5f)
                                {
                                    Console.WriteLine("查找OK");
                                }
                            }
                            else
                            {
                                //校验失败
                                if (tmp[1] == 0x5f)
                                {
                                    CheckResult = -3;
                                    string mss = "";
                                    for (int i = 0; i < tmp.Length; i++)
                                    {
                                        mss += tmp[i].ToString("x2") + " ";
                                    }
                                    Console.WriteLine("查找校验失败：" + mss);
                                }
                                else
                                {
                                    CheckResult = -2;
                                }
                            }

                            HidAcceptByte[sDeviceNo].accBytes.Clear();
                        }
                    }
                }

                // Each accepted record is decoded into the device table, and the full 256-value
                // table is copied into the caller's array. That array must hold at least 256
                // elements, or CopyTo throws and the error is only logged.
                int iCount = RecordBytes.Count;
                if (iCount > 0)  //处理开始
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        byte[] RegAddrArry = GetRegAddr(RecordBytes[i], HidAcceptByte[sDeviceNo].regStartAddr, sDeviceNo);
                        if (RegAddrArry.Length > 0)
                        {
                            try
                            {
                                regaddrlist.Add(RegAddrArry);
                                HidAcceptByte[sDeviceNo].datas.CopyTo(datas, 0);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("err:" + ex.Message);
                            }
                        }
                    }
                }

                // Caps the device buffer at 200 bytes by discarding it.
                if (HidAcceptByte[sDeviceNo].accBytes.Count > 200)
                {
                    HidAcceptByte[sDeviceNo].accBytes.Clear();
                }
            }
            catch (Exception ex)
            {
                // On any other exception the error is logged and the code reached so far is
                // returned, with the out lists holding what was collected before the failure.
                Console.WriteLine("err:" + ex.Message);
            }

            return CheckResult;
        }

        /// <summary>
        /// 获取寄存器地址，
        /// </summary>
        /// <param name="byteTemp"></param>
        /// <returns></returns>
        private byte[] GetRegAddr(byte[] byteTemp, int startReg, string sDeviceNo)
        {
            List<byte> regAddr = new List<byte>();
            // The type byte decides which register receives each of the 16-bit values in bytes 2
            // to 9, in order.
            switch (byteTemp[1])
            {
                case 0x50:
                    regAddr.Add((byte)Reg.YYMM); regAddr.Add((byte)Reg.DDHH); regAddr.Add((byte)Reg.MMSS); regAddr.Add((byte)Reg.MS);
                    break;
                case 0x51:
                    regAddr.Add((byte)Reg.AX); regAddr.Add((byte)Reg.AY); regAddr.Add((byte)Reg.AZ); regAddr.Add((byte)Reg.TEMP);
                    break;
                case 0x52:
                    // This type's fourth value goes to a fixed address given as a literal rather
                    // than a Reg member.
                    regAddr.Add((byte)Reg.GX); regAddr.Add((byte)Reg.GY); regAddr.Add((byte)Reg.GZ); regAddr.Add(0X8d);
                    break;
                case 0x53:
                    regAddr.Add((byte)Reg.Roll); regAddr.Add((byte)Reg.Pitch); regAddr.Add((byte)Reg.Yaw); regAddr.Add((byte)Reg.VERSION);
                    break;
                case 0x54:
                    // Only three registers are listed here, so bytes 8 and 9 of this frame type
                    // are not stored.
                    regAddr.Add((byte)Reg.HX); regAddr.Add((byte)Reg.HY); regAddr.Add((byte)Reg.HZ);
                    break;
                case 0x55:
                    regAddr.Add((byte)Reg.D0Status); regAddr.Add((byte)Reg.D1Status); regAddr.Add((byte)Reg.D2Status); regAddr.Add((byte)Reg.D3Status);
                    break;
                case 0x56:
                    regAddr.Add((byte)Reg.PressureL); regAddr.Add((byte)Reg.PressureH); regAddr.Add((byte)Reg.HeightL); regAddr.Add((byte)Reg.HeightH);
                    break;
                case 0x57:
                    regAddr.Add((byte)Reg.LonL); regAddr.Add((byte)Reg.LonH); regAddr.Add((byte)Reg.LatL); regAddr.Add((byte)Reg.LatH);
                    break;
                case 0x58:
                    regAddr.Add((byte)Reg.GPSHeight); regAddr.Add((byte)Reg.GPSYAW); regAddr.Add((byte)Reg.GPSVL); regAddr.Add((byte)Reg.GPSVH);
                    break;
                case 0x59:
                    regAddr.Add((byte)Reg.q0); regAddr.Add((byte)Reg.q1); regAddr.Add((byte)Reg.q2); regAddr.Add((byte)Reg.q3);
                    break;
                case 0x5A:
                    regAddr.Add((byte)Reg.SVNUM); regAddr.Add((byte)Reg.PDOP); regAddr.Add((byte)Reg.HDOP); regAddr.Add((byte)Reg.VDOP);
                    break;
                case 0x5F:
                    // Read replies take their start register from the head of the device's pending
                    // queue, not from the startReg argument. An empty queue stores nothing and
                    // returns an empty array, which the caller skips.
                    if (MiniIMU.Public.Common.HidNameConn[sDeviceNo].StartRegAddrList.Count > 0)
                    {
                        startReg = MiniIMU.Public.Common.HidNameConn[sDeviceNo].StartRegAddrList[0];
                        MiniIMU.Public.Common.HidNameConn[sDeviceNo].StartRegAddrList.RemoveAt(0);

                        // Four consecutive registers must fit in the 256-slot table. For example,
                        // start 0x30 fills 0x30 to 0x33, while start 253 would reach 256 and
                        // stores nothing. In both cases the queue entry is consumed and
                        // BolHidReadOK is set.
                        if (startReg >= 0 && startReg + 3 < 256)
                        {
                            regAddr.Add((byte)startReg);
                            regAddr.Add((byte)(startReg + 1));
                            regAddr.Add((byte)(startReg + 2));
                            regAddr.Add((byte)(startReg + 3));
                        }

                        MiniIMU.Public.Common.BolHidReadOK = true;
                        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " byteReadStartIndex1=" + startReg + "(x" + startReg.ToString("x2") + ") -> "
                            + BitConverter.ToInt16(byteTemp, 2) + "," + BitConverter.ToInt16(byteTemp, 4) + ","
                            + BitConverter.ToInt16(byteTemp, 6) + "," + BitConverter.ToInt16(byteTemp, 8));
                    }
                    break;
            }

            if (regAddr.Count > 0)
            {
                for (int i = 0; i < regAddr.Count; i++)
                {
                    // Value i is read from bytes 2+2i and 3+2i in the host's byte order. On a
                    // little-endian host, bytes 10 27 give 0x2710 = 10000, and FF FF gives -1
                    // because the value is signed.
                    HidAcceptByte[sDeviceNo].datas[regAddr[i]] = BitConverter.ToInt16(byteTemp, i * 2 + 2);
                }
            }

            return regAddr.ToArray();
        }

        /// <summary>
        /// 时快速校验，两个检验都是针对整体数据包
        /// </summary>
        /// <param name="byteTemp"></param>
        /// <returns></returns>
        private bool bCheck(byte[] byteTemp)
        {
            bool bOK = false;
            int usLength = byteTemp.Length;            
            // The last byte must equal the low byte of the sum of all bytes before it. The length
            // comes from the array, which is exactly 11 on the framing path.
            if (getCheckSum(byteTemp, usLength - 1) == byteTemp[usLength - 1]) //和校验是否正确, 因为byte取值是0-255， 用来避免类型转换，所以加入&运算。(byte)(num & 0xFF) 
                bOK = true;
            
            return bOK;
        }


        /// <summary>
        ///  求和校验
        /// </summary>
        /// <param name="byteTemp"></param>
        /// <param name="usLength"></param>
        /// <returns></returns>
        private byte getCheckSum(byte[] byteTemp, int usLength)
        {
            byte byteValue = 0;
            // A short accumulator holds an 11-byte frame's sum (at most 10 × 255 = 2550), and only
            // its low 8 bits are returned.
            short usSum = 0;
            for (int i = 0; i < usLength; i++)
            {
                usSum += byteTemp[i];
            }
            byteValue = (byte)(usSum & 0xFF);
            return byteValue;
        }

    }
}
