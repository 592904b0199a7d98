/*
 * Holds one device's parsing state between calls: the bytes of the frame being assembled, the last
 * start register, and a 256-slot table of decoded register values.
 */
using System.Collections.Generic;

namespace MiniIMU.Other
{
    /// <summary>
    /// 单个设备的查找缓存
    /// </summary>
    internal class HidFindInfo
    {
        public List<byte> accBytes { get; set; }

        public int regStartAddr { get; set; }

        public double[] datas { get; set; }

        public HidFindInfo()
        {
            regStartAddr = 0;
            accBytes = new List<byte>();
            // Indexed by register address, 0 to 255.
            datas = new double[256];
        }
    }
}
