/*
 * Checks the rules the windows rest on, mostly without opening windows: frame finding and
 * checksums in HidProcess, matching read replies to the start addresses queued per port in
 * Common.HidNameConn, register decoding in dataProcessing, message translation, register writes
 * through Common.WriteReg, Modbus CRC checks, magnetic calibration and the hex view of the
 * serial-write box. Frame builds valid 11-byte frames, and tests alter one byte to get a bad one.
 * Tests that need a Main or a form run inside UI.Run, and tests that change the module type or the
 * language set them back at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTypeEnum;
using ISerialPort;
using MiniIMU.Other;
using MiniIMU.Public;
using Xunit;

namespace MiniIMU.Tests
{
    /// <summary>
    /// The rules the jobs rest on: framing, decoding, the Modbus replies and the shared register writes.
    /// </summary>
    public class RuleTests
    {
        /// <summary>0x55, type, four little-endian values, checksum.</summary>
        private static byte[] Frame(byte type, params short[] values)
        {
            // Header at 0, type at 1, four two-byte values from offset 2, and the sum at 10;
            // values needs at least four entries.
            byte[] frame = new byte[11];
            frame[0] = 0x55;
            frame[1] = type;
            for (int i = 0; i < 4; i++)
                BitConverter.GetBytes(values[i]).CopyTo(frame, 2 + i * 2);
            // The sum covers the first ten bytes.
            frame[10] = Common.GetCheckSum(frame, 10);
            return frame;
        }

        [Fact]
        public void FramesAreFoundAcrossChunksAfterStrayBytesAndBadSumsAreDropped()
        {
            HidProcess hid = new HidProcess();
            double[] datas = new double[256];
            List<byte[]> records, regs;
            // A type 0x53 frame maps its values to registers 0x3D, 0x3E, 0x3F and then 0x2E, not
            // to four consecutive registers.
            byte[] angle = Frame(0x53, 100, -200, 300, 7);
            byte[] bad = Frame(0x51, 1, 2, 3, 4);
            // Raising the stored sum by one makes the frame fail its checksum.
            bad[10]++;

            // The first chunk starts with stray bytes, including a 0x55 that does not begin the
            // real frame, then half of the frame, and returns -1; the rest completes the frame and
            // returns 0.
            Assert.Equal(-1, hid.HidProcessingData(new byte[] { 0x00, 0x55, 0x10 }.Concat(angle.Take(5)).ToArray(), 0xff, "/dev/a", out records, out regs, ref datas));
            Assert.Equal(0, hid.HidProcessingData(angle.Skip(5).ToArray(), 0xff, "/dev/a", out records, out regs, ref datas));
            Assert.Equal(new byte[] { 0x3D, 0x3E, 0x3F, 0x2E }, regs.Single());
            Assert.Equal(new double[] { 100, -200, 300, 7 }, regs.Single().Select(r => datas[r]));
            // A bad sum returns -2, yields no registers and leaves datas untouched.
            Assert.Equal(-2, hid.HidProcessingData(bad, 0xff, "/dev/a", out records, out regs, ref datas));
            Assert.Empty(regs);
            Assert.Equal(0, datas[(int)Reg.AX]);
        }

        [Fact]
        public void ReadRepliesTakeTheOldestPendingStartAddress()
        {
            HidProcess hid = new HidProcess();
            double[] datas = new double[256];
            List<byte[]> records, regs;
            Common.HidNameConn["/dev/b"] = new HidInfo("/dev/b");
            Common.HidNameConn["/dev/b"].StartRegAddrList.AddRange(new[] { (int)Reg.RRATE, (int)Reg.IICADDR });
            // Three replies against two queued starts: the first fills RRATE's block 3 to 6, the
            // second IICADDR's block 0x1A to 0x1D, and the third, with nothing queued, is not
            // stored.
            byte[] replies = Frame(0x5F, 6, 6, 0, 0).Concat(Frame(0x5F, 0x50, 0, 0, 0)).Concat(Frame(0x5F, 9, 9, 9, 9)).ToArray();

            hid.HidProcessingData(replies, 0xff, "/dev/b", out records, out regs, ref datas);
            Assert.Equal(new[] { new byte[] { 3, 4, 5, 6 }, new byte[] { 0x1A, 0x1B, 0x1C, 0x1D } }, regs);
            Assert.Equal(new double[] { 6, 6, 0x50 }, new[] { datas[3], datas[4], datas[0x1A] });
            // Each reply that is used removes its start address from the port's queue.
            Assert.Empty(Common.HidNameConn["/dev/b"].StartRegAddrList);
        }

        [Fact]
        public void DecodingJoinsHalvesBuildsTheTimeOnItsLastPartAndScalesTemperatureByType()
        {
            dataProcessing data = new dataProcessing();
            // Each time register holds two byte fields, low byte first: 0x0C1A gives year 26 and
            // month 12, 0x100D gives day 13 and hour 16, 0x0530 gives minute 48 and second 5.
            data.UpdateReg((byte)Reg.YYMM, 0x0C1A);
            data.UpdateReg((byte)Reg.DDHH, 0x100D);
            data.UpdateReg((byte)Reg.MMSS, 0x0530);
            // The time string stays empty until MS, the last part, arrives.
            Assert.Equal("", data.strChipTime);
            data.UpdateReg((byte)Reg.MS, 123);
            Assert.Equal("2026-12-13 16:48:05.123", data.strChipTime);

            // Halves are joined as high × 65536 + low read unsigned: 1 × 65536 + 34464 (the
            // unsigned form of -31072) = 100000.
            data.UpdateReg((byte)Reg.PressureL, -31072);
            data.UpdateReg((byte)Reg.PressureH, 1);
            // The joined 17752 × 65536 + 61717 = 1163456789 is read as 116 degrees and 34.56789
            // minutes: 116 + 34.56789 / 60 = 116.57613150.
            data.UpdateReg((byte)Reg.LonL, -3819);
            data.UpdateReg((byte)Reg.LonH, 17752);
            Assert.Equal("100000", data.Pressure_str);
            Assert.Equal("116.57613150", data.Longitude_str);

            // Temperature scaling depends on the module type: the Atmoshperic type turns a raw 0
            // into 36.53, while WitAcc divides by 100, so 2534 becomes 25.34.
            Common.ModulType = TypeEnum.ModelType.Atmoshperic;
            data.UpdateReg((byte)Reg.TEMP, 0);
            Assert.Equal("36.5300", data.Temperature_str);
            Common.ModulType = TypeEnum.ModelType.WitAcc;
            data.UpdateReg((byte)Reg.TEMP, 2534);
            Assert.Equal("25.3400", data.Temperature_str);
        }

        [Fact]
        public void MessagesFollowTheUILanguage()
        {
            // LanguageType is shared by every test, so it is saved here and restored at the end.
            int language = Common.LanguageType;
            Common.LanguageType = 1;
            // With language 1, a known Chinese message gets its English text, and the full-width
            // '！' in "Set up OK！" becomes '!'; with language 0 the text passes through unchanged.
            Assert.Equal("Device found!", Common.get_Enlish("成功搜索到设备!"));
            Assert.Equal("Set up OK!", Common.get_Enlish("Set up OK！"));
            Common.LanguageType = 0;
            Assert.Equal("成功搜索到设备!", Common.get_Enlish("成功搜索到设备!"));
            Common.LanguageType = language;
        }

        [Fact]
        public void WritesGoOutInTheModuleTypesFramingAndReportNoPort()
        {
            Common.comProtocol = new SPort();
            Common.ModulType = TypeEnum.ModelType.WitAcc;
            // A fresh SPort with no open port makes WriteReg return a nonzero code.
            Assert.NotEqual(0, Common.WriteReg((byte)Reg.RRATE, 4, "/dev/c"));
            using (SensorLink link = new SensorLink("modbus"))
            {
                string err;
                // The port is opened on the Modbus sensor so that the writes have somewhere to go.
                Assert.True(Common.comProtocol.bOpenSerialPort(SensorLink.Port, 115200, out err));
                Common.ModulType = TypeEnum.ModelType.WitGodeyeModbus;
                Common.Modul_No = "50";
                Assert.Equal(0, Common.WriteReg((byte)Reg.RRATE, 4, "/dev/c"));
                Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.RRATE] == 4));
                Common.Modul_No = "";
                // With the device number cleared, the write still reaches the sensor.
                Common.WriteReg((byte)Reg.RRATE, 5, "/dev/c");
                Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.RRATE] == 5));
                Common.comProtocol.Close();
                Common.ModulType = TypeEnum.ModelType.WitAcc;
            }
        }

        [Fact]
        public void ModbusRepliesWithABadCrcAreSkipped()
        {
            UI.Run(() =>
            {
                Main main = new Main();
                Common.HidNameConn["/dev/d"] = new HidInfo("/dev/d");
                Common.HidNameConn["/dev/d"].StartRegAddrList.Add((int)Reg.Roll);
                // A Modbus read reply: address 0x50, function 3, a byte count of 4, two big-endian
                // registers, then the CRC low byte first.
                byte[] reply = { 0x50, 0x03, 0x04, 0x40, 0x00, 0xC0, 0x00, 0xFF, 0x36 };
                byte[] bad = (byte[])reply.Clone();
                bad[8] ^= 0xFF;

                // The bad reply arrives together with the first four bytes of the good one, and
                // the rest of the good one comes in a second call, so the decoder must skip the
                // bad frame and join the split one.
                UI.Call(main, "DecodeModbus", "/dev/d", bad.Concat(reply.Take(4)).ToArray());
                UI.Call(main, "DecodeModbus", "/dev/d", reply.Skip(4).ToArray());
                short[] regs = UI.Get<dataProcessing>(main, "DataProcess").sRegData;
                // 0x4000 lands in Roll and 0xC000 in the next register, Pitch, where as a short it
                // reads -0x4000.
                Assert.Equal(new short[] { 0x4000, -0x4000 }, new[] { regs[(int)Reg.Roll], regs[(int)Reg.Pitch] });
                Assert.Empty(Common.HidNameConn["/dev/d"].StartRegAddrList);
                main.Close();
            });
        }

        [Fact]
        public void MagneticCalibrationImprovesOnTheExtremesAndKeepsOneRangeOnlyInSphereMode()
        {
            // An ellipsoid about (100, -50, 30) with half-axes 600, 400 and 300, seen from 30 degrees below the horizon up.
            List<double> x = new List<double>(), y = new List<double>(), z = new List<double>();
            // Azimuth steps of 10 and elevations from -30 to 90 give 36 × 13 = 468 points.
            for (int a = 0; a < 360; a += 10)
                for (int e = -30; e <= 90; e += 10)
                {
                    double ra = a * Math.PI / 180, re = e * Math.PI / 180;
                    x.Add(100 + 600 * Math.Cos(re) * Math.Cos(ra));
                    y.Add(-50 + 400 * Math.Cos(re) * Math.Sin(ra));
                    z.Add(30 + 300 * Math.Sin(re));
                }
            foreach (bool fit in new[] { false, true })
            {
                CMagCali cali = new CMagCali(fit);
                cali.Calculate(x.ToArray(), y.ToArray(), z.ToArray(), 0);
                double extremes = cali.eMin;
                // The second run passes 2000 where the first passed 0, and it must give a smaller
                // eMin than the first run.
                cali.Calculate(x.ToArray(), y.ToArray(), z.ToArray(), 2000);
                Assert.True(cali.eMin < extremes);
                // hRange has a single distinct value only when fit is false.
                Assert.Equal(!fit, cali.hRange.Distinct().Count() == 1);
            }
        }

        [Fact]
        public void SerialWriteTurnsTextIntoHexAndBackAndRefusesOddHex()
        {
            UI.Run(() =>
            {
                FrmComWrite write = new FrmComWrite();
                write.Show();
                UInputbox.UTextBox box = UI.Get<UInputbox.UTextBox>(write, "uTextBox2");
                System.Windows.Forms.CheckBox hex = UI.Get<System.Windows.Forms.CheckBox>(write, "chk2");
                // Text typed with hex off is turned into byte pairs when hex is switched on ("AT"
                // becomes "41 54", the ASCII codes) and back into text when it is switched off.
                hex.Checked = false;
                box.TextEdit = "AT";
                hex.Checked = true;
                Assert.Equal("41 54", box.TextEdit);
                hex.Checked = false;
                Assert.Equal("AT", box.TextEdit);
                hex.Checked = true;
                // An odd number of hex digits makes the send show a message.
                box.TextEdit = "FF A";
                Assert.NotNull(UI.MessageOf(() => box.Controls.OfType<System.Windows.Forms.Button>().First().PerformClick()));
            });
        }
    }
}
