/*
 * Holds a port name, a status byte, a baud rate defaulting to 115200, an SPort and a WitAcc
 * protocol Operate, and opens that SPort with the stored name and rate.
 */
using DataTypeEnum;
using ISerialPort;
using SensorAgreement;
using System;

namespace MiniIMU.Other
{
    public class cSerialPort
    {
        public String sName { get; set; }
        public byte iStatu { get; set; }
        public int iRate { get; set; }
        public ISerialPort.SPort SPort { get; set; }
        public SensorAgreement.Operate SAgreement { get; set; }
        public cSerialPort(string sName)
        {
            this.sName = sName;
            iStatu = 0;
            iRate = 115200;
            SPort = new SPort();
            SAgreement = new Operate(TypeEnum.ModelType.WitAcc);
        }
        /// <summary>
        /// Returns the SPort open result and discards the error text.
        /// </summary>
        public bool bolOpenPort()
        {
            string serr;
            return SPort.bOpenSerialPort(this.sName, this.iRate, out  serr);
        }
    }
}
