/*
 * Feeds the main form made-up angle frames as if they came from a device. On each timer tick it
 * advances three counters and packs them into an 11-byte frame with header 0x55 0x53 and a
 * checksum byte. It then hands the frame to the owning Main form's DecodeData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniIMU
{
    public partial class DataSimulator : Form
    {
        private delegate void DecodeData(byte[] byteTemp);
        private DecodeData Update;
        private int iTick = 0;
        public DataSimulator()
        {
            InitializeComponent();
        }

        //模拟数据实时更新
        private void timer1_Tick(object sender, EventArgs e)
          {
              // Owner must be a Main form before the timer ticks; any other owner makes this cast
              // throw.
              Main frmMain = (Main)this.Owner;
              short[] sRegDataTemp = new short[4];
              // Roll, pitch and yaw turn by about 1, 0.5 and 2 degrees a tick; the fourth value is the version.
              iTick++;
              // The cast to short wraps around. At tick 181 roll is 181 × 182 = 32942, which wraps
              // to -32594, so the angle jumps from near +180 to about -179.04 degrees.
              sRegDataTemp[0] = (short)(iTick * 182);
              sRegDataTemp[1] = (short)(iTick * 91);
              sRegDataTemp[2] = (short)(iTick * 364);
              byte[] byteTemp = new byte[11];
              byteTemp[0] = 0x55;
              byteTemp[1] = 0x53;
              for (int i = 0; i < 4; i++)
                  BitConverter.GetBytes(sRegDataTemp[i]).CopyTo(byteTemp, 2 + i * 2);
              // GetCheckSum receives the frame and the count 10, and its result fills the last
              // byte.
              byteTemp[10] = MiniIMU.Public.Common.GetCheckSum(byteTemp, 10);
              Update = new DecodeData(frmMain.DecodeData);
              Update(byteTemp);
          }

        private void DataSimulator_Load(object sender, EventArgs e)
        {
            this.Icon = MiniIMU.Public.Common.ModularIco;
        }
    }
}
