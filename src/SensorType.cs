/*
 * Enumerates the sensor variants that other code can select between.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace MiniIMU
{
    public enum SensorType
    {
        /// <summary>
        /// As the first member, Normal is the default value.
        /// </summary>
        Normal,
        JY61,
        Modbus,
        WT31
    }
}
