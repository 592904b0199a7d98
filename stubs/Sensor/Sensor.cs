// Stand-in for the inertial sensor (a device, not rebuilt): opens the far end of a pty pair and behaves as the
// sensor the program expects. It keeps a register table, answers FF AA register reads and writes, and streams
// the 0x50-0x54 and 0x59 frames at its RRATE from a state that moves with time. With --modbus it answers Modbus
// RTU reads and writes instead and streams nothing; with --bt it answers as a Bluetooth 2.0 serial adapter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using SerialPortProtocol;

namespace SensorStandIn
{
    public class Sensor
    {
        public short[] Regs = new short[256];
        private string mode;
        private Stream output;
        private List<byte> buf = new List<byte>();
        private DateTime start = DateTime.Now;
        // The last address of the program's register table (Reg); the sensor answers no read that starts past it.
        private const int LastReg = 0x90;
        private static readonly double[] Rates = { 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 50, 100, 125, 200 };

        public Sensor(string mode)
        {
            this.mode = mode;
            Regs[0x03] = 6;     // RRATE 10Hz
            Regs[0x04] = 6;     // BAUD 115200
            Regs[0x1A] = 0x50;  // IICADDR
            Regs[0x2E] = 101;   // VERSION
            Regs[0x90] = 6;     // CRATE 115200
        }

        /// <summary>Opens the device path and serves it until the process ends.</summary>
        public void Run(string path)
        {
            Stream input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            if (mode == "normal")
                new Thread(StreamFrames) { IsBackground = true }.Start();
            byte[] chunk = new byte[1024];
            int n;
            while ((n = input.Read(chunk, 0, chunk.Length)) > 0)
                Receive(chunk.Take(n).ToArray());
        }

        private void Send(byte[] data)
        {
            lock (output)
            {
                if (!output.CanWrite)
                    return;
                try
                {
                    output.Write(data, 0, data.Length);
                    output.Flush();
                }
                catch (IOException)
                {
                    output.Close();
                }
            }
        }

        public void Receive(byte[] data)
        {
            if (mode == "bt")
            {
                string cmd = Encoding.ASCII.GetString(data).Trim();
                Console.WriteLine("< " + cmd);
                string reply = cmd == "AT" ? "OK" : cmd == "AT+BAUD8" ? "OK115200" : cmd.StartsWith("AT+ROLE=") ? "OK+" + cmd.Substring(3) : null;
                if (reply != null)
                    Send(Encoding.ASCII.GetBytes(reply));
                return;
            }
            buf.AddRange(data);
            while (mode == "modbus" ? ModbusCommand() : Command())
            {
            }
        }

        /// <summary>FF AA addr lo hi: a write, or a read when addr is 0x27 (READADDR).</summary>
        private bool Command()
        {
            while (buf.Count >= 2 && !(buf[0] == 0xFF && buf[1] == 0xAA))
                buf.RemoveAt(0);
            if (buf.Count < 5)
                return false;
            byte addr = buf[2];
            short value = (short)(buf[3] | buf[4] << 8);
            Console.WriteLine("< " + Hex(buf.Take(5)));
            buf.RemoveRange(0, 5);
            int s = value & 0xFF;
            if (addr != 0x27)
                Regs[addr] = value;
            else if (s <= LastReg)
                Send(Frame(0x5F, s, (s + 1) & 0xFF, (s + 2) & 0xFF, (s + 3) & 0xFF));
            return true;
        }

        /// <summary>addr 03|06 regH regL valH valL crcL crcH, to IICADDR or 0xFF.</summary>
        private bool ModbusCommand()
        {
            if (buf.Count < 8)
                return false;
            byte[] frame = buf.Take(8).ToArray();
            if ((frame[0] != (byte)Regs[0x1A] && frame[0] != 0xFF) || (frame[1] != 0x03 && frame[1] != 0x06) || !new Modbus().ModbusMsgCheck(frame))
            {
                buf.RemoveAt(0);
                return true;
            }
            buf.RemoveRange(0, 8);
            Console.WriteLine("< " + Hex(frame));
            int reg = frame[2] << 8 | frame[3];
            int value = frame[4] << 8 | frame[5];
            if (frame[1] == 0x06)
            {
                Send(frame);
                Regs[reg & 0xFF] = (short)value;
                return true;
            }
            if (reg > LastReg)
                return true;
            List<byte> reply = new List<byte> { (byte)Regs[0x1A], 0x03, (byte)(value * 2) };
            for (int i = 0; i < value; i++)
            {
                short v = Regs[(reg + i) & 0xFF];
                reply.Add((byte)(v >> 8));
                reply.Add((byte)v);
            }
            ushort crc = Modbus.CRC16(reply.ToArray(), reply.Count);
            reply.Add((byte)crc);
            reply.Add((byte)(crc >> 8));
            Send(reply.ToArray());
            return true;
        }

        /// <summary>0x55, type, the given registers (little-endian), checksum.</summary>
        private byte[] Frame(byte type, params int[] regs)
        {
            byte[] frame = new byte[11];
            frame[0] = 0x55;
            frame[1] = type;
            for (int i = 0; i < regs.Length; i++)
                BitConverter.GetBytes(Regs[regs[i]]).CopyTo(frame, 2 + i * 2);
            frame[10] = (byte)frame.Take(10).Sum(b => b);
            return frame;
        }

        /// <summary>Moves the state to time t (seconds) and keeps it in the registers the frames carry.</summary>
        public void Update(double t)
        {
            double roll = 30 * Math.Sin(t), pitch = 20 * Math.Sin(0.7 * t), yaw = (t * 20 + 180) % 360 - 180;
            double r = roll * Math.PI / 180, p = pitch * Math.PI / 180, y = yaw * Math.PI / 180;
            DateTime now = start.AddSeconds(t);
            Regs[0x30] = (short)(now.Month << 8 | (now.Year - 2000));
            Regs[0x31] = (short)(now.Hour << 8 | now.Day);
            Regs[0x32] = (short)(now.Second << 8 | now.Minute);
            Regs[0x33] = (short)now.Millisecond;
            SetScaled(0x34, -Math.Sin(p), 16);
            SetScaled(0x35, Math.Sin(r) * Math.Cos(p), 16);
            SetScaled(0x36, Math.Cos(r) * Math.Cos(p), 16);
            Regs[0x40] = 2500;
            SetScaled(0x37, 30 * Math.Cos(t), 2000);
            SetScaled(0x38, 14 * Math.Cos(0.7 * t), 2000);
            SetScaled(0x39, 20, 2000);
            Regs[0x3A] = (short)(300 * Math.Cos(y));
            Regs[0x3B] = (short)(-300 * Math.Sin(y));
            Regs[0x3C] = 200;
            SetScaled(0x3D, roll, 180);
            SetScaled(0x3E, pitch, 180);
            SetScaled(0x3F, yaw, 180);
            double sx = Math.Sin(r / 2), cx = Math.Cos(r / 2), sy = Math.Sin(p / 2), cy = Math.Cos(p / 2), sz = Math.Sin(y / 2), cz = Math.Cos(y / 2);
            SetScaled(0x51, cx * cy * cz + sx * sy * sz, 1);
            SetScaled(0x52, sx * cy * cz - cx * sy * sz, 1);
            SetScaled(0x53, cx * sy * cz + sx * cy * sz, 1);
            SetScaled(0x54, cx * cy * sz - sx * sy * cz, 1);
        }

        private void SetScaled(int reg, double value, double range)
        {
            Regs[reg] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(value / range * 32768)));
        }

        private void StreamFrames()
        {
            bool sentOnce = false;
            // Ends when the pty is gone.
            while (output.CanWrite)
            {
                // RRATE 0-11 streams at its rate, 12 sends once, 13 (none) sends nothing.
                int rrate = Regs[0x03];
                if (rrate >= 0 && rrate <= 12 && !(rrate == 12 && sentOnce))
                {
                    Update((DateTime.Now - start).TotalSeconds);
                    Send(Frame(0x50, 0x30, 0x31, 0x32, 0x33).Concat(Frame(0x51, 0x34, 0x35, 0x36, 0x40)).Concat(Frame(0x52, 0x37, 0x38, 0x39, 0x8D))
                        .Concat(Frame(0x53, 0x3D, 0x3E, 0x3F, 0x2E)).Concat(Frame(0x54, 0x3A, 0x3B, 0x3C)).Concat(Frame(0x59, 0x51, 0x52, 0x53, 0x54)).ToArray());
                }
                sentOnce = rrate == 12;
                Thread.Sleep(rrate >= 0 && rrate < 12 ? (int)(1000 / Rates[rrate]) : 100);
            }
        }

        private static string Hex(IEnumerable<byte> data)
        {
            return string.Join(" ", data.Select(b => b.ToString("X2")));
        }

        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: Sensor.exe DEVICE [--modbus|--bt]");
                return;
            }
            string mode = args.Contains("--modbus") ? "modbus" : args.Contains("--bt") ? "bt" : "normal";
            Console.WriteLine("sensor stand-in (" + mode + ") on " + args[0]);
            new Sensor(mode).Run(args[0]);
        }
    }
}
