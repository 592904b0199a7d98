using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniIMU
{
    public partial class DataSimulator : Form
    {
        private delegate void DecodeData(byte[] byteTemp);
        private DecodeData Update;
        public DataSimulator()
        {
            InitializeComponent();
        }

        //模拟数据实时更新
        private void timer1_Tick(object sender, EventArgs e)
          {
              // This assumes the form was shown with a Main owner; any other owner makes the cast
              // throw on every tick.
              Main frmMain = (Main)this.Owner;
              // The timer is enabled at design time, so this handler runs from the moment the form
              // is created.
              short[] sRegDataTemp = new short[4];
          }

        private void DataSimulator_Load(object sender, EventArgs e)
        {
            this.Icon = MiniIMU.Public.Common.ModularIco;
        }
    }
}
