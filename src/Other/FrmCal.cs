/*
 * Builds a window of buttons from the CalInfo section of an INI file and sends a Common.WriteReg
 * call for the button clicked. When Ccount is empty, it first writes nine default entries and a
 * row width of three. Each entry is "label,hex,hex"; FrmCal_Load lays the buttons out in rows, and
 * btn_Click parses the clicked button's Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiniIMU.Public;

using ConfigHelper;

namespace MiniIMU.Other
{
    public partial class FrmCal : Form
    {
         /// <summary>
         /// Device number passed unchanged to every Common.WriteReg call.
         /// </summary>
         string sDeviceNo="";
        public FrmCal(string sDeviceNo)
        {
            InitializeComponent();
            this.sDeviceNo = sDeviceNo;
        }

        private void FrmCal_Load(object sender, EventArgs e)
        {
            // Only prints hex conversions to the console: 9, 11 and 2314.
            Console.WriteLine(Convert.ToInt16("09",16) + "," + Convert.ToInt16("0b", 16) + ","+Convert.ToInt16("090a",16));
            this.Icon = Common.ModularIco;
            string ss = "";
            Button bb=null;
            int iocationX = 10;
            int iocationY = 10;
            int iy = 0;
            int icount = 0;
            // Buttons per row: 3 unless Ccount holds another number. A non-numeric Ccount makes
            // int.Parse throw.
            int icount1 = 3;
            ss = ReadWriteInI.ReadString("CalInfo", "Ccount", "");
            if (ss == string.Empty)
            {
                ReadWriteInI.WriteString("CalInfo", "Ccount", icount1.ToString(), "");
                ReadWriteInI.WriteString("CalInfo", "Cal1", "X轴0°校准,01,09", "");//第一条
                ReadWriteInI.WriteString("CalInfo", "Cal2", "X轴正校准,01,0a","");
                ReadWriteInI.WriteString("CalInfo", "Cal3", "X轴负校准,01,0b", "");
                ReadWriteInI.WriteString("CalInfo", "Cal4", "Y轴0°校准,01,0c", "");
                ReadWriteInI.WriteString("CalInfo", "Cal5", "Y轴正校准,01,0d", "");
                ReadWriteInI.WriteString("CalInfo", "Cal6", "Y轴负校准,01,0e", "");
                ReadWriteInI.WriteString("CalInfo", "Cal7", "相对姿态设置,01,0f", "");
                ReadWriteInI.WriteString("CalInfo", "Cal8", "校准值初始化,01,10", "");
                ReadWriteInI.WriteString("CalInfo", "Cal9", "相对姿态初始化,01,11", "");
            }
            else
                icount1 = int.Parse(ss);
            // Scans Cal1 to Cal29; blank keys and entries without exactly three comma fields are
            // skipped, so gaps in numbering are allowed.
            for (int i = 1; i < 30; i++)
            {
                ss = ReadWriteInI.ReadString("CalInfo", "Cal" + i, "").Trim();
                if (ss != string.Empty)
                {
                    string[] sss = ss.Split(',');
                    if (sss.Length == 3)
                    {
                        bb = new Button();
                        bb.Size = new Size(120, 30);
                        bb.Text = sss[0];
                        // The whole entry is kept in Tag for btn_Click to parse.
                        bb.Tag = ss;
                        this.Controls.Add(bb);
                        bb.Location = new Point(iocationX, iocationY);
                        bb.Click += new EventHandler(btn_Click);
                        icount++;
                        // Each button takes 130 px across (120 plus a 10 px gap), and after
                        // icount1 buttons the next row starts 40 px lower. With the nine defaults,
                        // rows sit at y 10, 50 and 90, and iy ends at 130.
                        if (icount == icount1)//横向排为
                        {
                            icount = 0;
                            iocationY = iocationY + bb.Height + 10;
                            iocationX = 10;
                            iy = iocationY;
                        }
                        else
                        {
                            iocationX = iocationX + bb.Width + 10;
                        }
                    }
                }
            }
            // With iy at 130, the height becomes 190 if it was under 160; three per row needs a
            // width of 420.
            if (this.Height - 30 < iy)
            {
                this.Height = iy + 60;
            }
            if (this.Width - 30 < icount1 * 130)
            {
                this.Width = icount1 * 130 + 30;
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // For example, "X轴正校准,01,0a" gives Common.WriteReg(1, 10, sDeviceNo); spaces in the
            // third field are removed before parsing.
            string[]sss= ((Button)sender).Tag.ToString().Split(',');
            Common.WriteReg(Convert.ToByte(sss[1].Trim(),16), Convert.ToInt16(sss[2].Replace(" ","").Trim(),16),sDeviceNo);
        }
    }
}
