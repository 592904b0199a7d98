// Stand-in for the outside library ISerialPort: a serial port over System.IO.Ports.SerialPort.
// Mono never raises SerialPort.DataReceived, so a thread of its own reads the port and hands on each chunk.
using System;
using System.IO.Ports;
using System.Threading;

namespace ISerialPort
{
    public delegate void DataHandler(byte[] data, ushort usLength);

    public class SPort
    {
        private SerialPort com = new SerialPort();
        private bool bolRawData = false;

        /// <summary>Every chunk the port receives.</summary>
        public event DataHandler ReceiveData;

        /// <summary>Every chunk, while RawDataEvent(true) is on.</summary>
        public event DataHandler RawData;

        public bool bOpenSerialPort(string sName, int iRate, out string strErr)
        {
            strErr = "";
            try
            {
                com.PortName = sName;
                com.BaudRate = iRate;
                com.ReadTimeout = 100;
                com.Open();
                new Thread(ReadThread) { IsBackground = true }.Start();
                return true;
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                return false;
            }
        }

        private void ReadThread()
        {
            byte[] buf = new byte[4096];
            while (com.IsOpen)
            {
                try
                {
                    int n = com.Read(buf, 0, buf.Length);
                    byte[] data = new byte[n];
                    Array.Copy(buf, data, n);
                    if (ReceiveData != null)
                        ReceiveData(data, (ushort)n);
                    if (bolRawData && RawData != null)
                        RawData(data, (ushort)n);
                }
                catch (TimeoutException)
                {
                }
                catch (Exception)
                {
                    break;
                }
            }
        }

        public void Close()
        {
            com.Close();
        }

        public int GetBaudRate()
        {
            return com.BaudRate;
        }

        public void Write(byte[] data, int timeout)
        {
            com.WriteTimeout = timeout;
            com.Write(data, 0, data.Length);
        }

        public void RawDataEvent(bool bolOn)
        {
            bolRawData = bolOn;
        }
    }
}
