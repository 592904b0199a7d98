// Stand-in for the outside library SerialPortProtocol: builds and checks Modbus RTU frames (CRC-16/MODBUS, low byte first).
namespace SerialPortProtocol
{
    public class Modbus
    {
        public static ushort CRC16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        private byte[] Frame(byte addr, byte cmd, ushort reg, ushort value)
        {
            byte[] frame = new byte[] { addr, cmd, (byte)(reg >> 8), (byte)reg, (byte)(value >> 8), (byte)value, 0, 0 };
            ushort crc = CRC16(frame, 6);
            frame[6] = (byte)crc;
            frame[7] = (byte)(crc >> 8);
            return frame;
        }

        public byte[] get_ModbusReadReg(byte addr, ushort reg, ushort count, byte cmd)
        {
            return Frame(addr, cmd, reg, count);
        }

        public byte[] get_ModbusWriteReg(byte addr, ushort reg, short value, byte cmd)
        {
            return Frame(addr, cmd, reg, (ushort)value);
        }

        public bool ModbusMsgCheck(byte[] frame)
        {
            if (frame.Length < 4)
                return false;
            ushort crc = CRC16(frame, frame.Length - 2);
            return frame[frame.Length - 2] == (byte)crc && frame[frame.Length - 1] == (byte)(crc >> 8);
        }
    }
}
