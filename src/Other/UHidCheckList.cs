/*
 * Shows one check box per device, stacked in panel2, and reports user selection through
 * CheckedChanged. AddItems registers a device under its key, mirrors its display name into
 * Common.HidNameConn, and stores "key|path" in the box's Tag; the click, right-click menu and
 * select-all handlers split that Tag back apart. HidCheckKeyList keeps insertion order for layout
 * and iteration, while checkConn finds a box by key, so both must change together. After selection
 * changes, getOpenHidCount sets Common.BolCloseHidDevice when nothing is checked. Renaming goes
 * through FrmHidInfo, with the result passed back in Common.strReturnOK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MiniIMU.Other
{
    /// <summary>
    /// 加载Hid设备名称
    /// </summary>
    public partial class UHidCheckList : UserControl
    {
        Dictionary<string, CheckBox> checkConn = new Dictionary<string, CheckBox>();  //存放Hid设备名称
        List<string> HidCheckKeyList = new List<string>();//存放当前已选Hid集合
        /// <summary>
        /// Y position for the next box; each added box advances it by its height plus a 2-pixel
        /// gap.
        /// </summary>
        int mTop = 2;
        /// <summary>
        /// Counts every item ever added, COM ports included, and is never decreased, so default
        /// names are not reused after removals.
        /// </summary>
        int HidIndex = 0;//记录hid个数

        /// <summary>
        /// 右键显示地址
        /// </summary>
        ContextMenuStrip popuMenu = null;

        public delegate void CheckedChanageHandler(string sKey, bool Checked, string sName, string HidPath);
        public event CheckedChanageHandler CheckedChanged;
        public UHidCheckList()
        {
            InitializeComponent();
        }

        public void AddItems(string sKey, string sName, string HidPath)
        {
            // A key already present is ignored, so the same device reported twice adds only one
            // box.
            if (!checkConn.ContainsKey(sKey))
            {
                Console.WriteLine("NO=" + sKey);
                HidIndex++;
                CheckBox tmpCheckBox = new CheckBox();
                if (sKey.StartsWith("COM"))
                {
                    tmpCheckBox.Text = sKey;
                }
                else
                {
                    // Unnamed non-COM devices get a numbered default. For example, if this is the
                    // third item ever added, the text becomes "Hid - 3".
                    tmpCheckBox.Text = sName == string.Empty ? "Hid - " + HidIndex : sName;
                }

                tmpCheckBox.Tag = sKey + "|" + HidPath;
                HidCheckKeyList.Add(sKey);
                checkConn.Add(sKey, tmpCheckBox);
                panel2.Controls.Add(checkConn[sKey]);
                checkConn[sKey].AutoSize = true;
                checkConn[sKey].Location = new System.Drawing.Point(3, mTop);
                checkConn[sKey].MouseUp += new System.Windows.Forms.MouseEventHandler(checkBox_MouseUp);
                checkConn[sKey].Click += new System.EventHandler(checkBox_Click);
                mTop += checkConn[sKey].Height + 2;

                // The shown name is mirrored into the shared device table, creating the entry if
                // needed or renaming an existing one.
                if (!MiniIMU.Public.Common.HidNameConn.ContainsKey(sKey))
                {
                    MiniIMU.Public.Common.HidNameConn.TryAdd(sKey, new Public.HidInfo(tmpCheckBox.Text));
                }
                else
                {
                    MiniIMU.Public.Common.HidNameConn[sKey].sName = tmpCheckBox.Text;
                }

                // One context menu is built on first use and shared by every box. Its item's Tag
                // is set to the clicked box's Tag at each right-click.
                if (popuMenu == null)
                {
                    //右键菜单初始化
                    popuMenu = new ContextMenuStrip();
                    popuMenu.Items.Add(new ToolStripMenuItem(MiniIMU.Public.Common.LanguageType == 0 ? "修改Hid名称" : "Modify hid name"));
                    popuMenu.Items[0].Click += new EventHandler(menu_Click);
                }
            }
        }

        private void menu_Click(object sender, EventArgs e)
        {
            // The Tag holds the "key|path" string copied from the right-clicked box; only the key
            // part is used here.
            string[] tmpKeyArr = ((ToolStripMenuItem)sender).Tag.ToString().Split(new char[] { '|' });

            // Cleared before the dialog so that an empty value afterwards means no new name was
            // saved.
            MiniIMU.Public.Common.strReturnOK = "";
            Other.FrmHidInfo frm = new Other.FrmHidInfo(tmpKeyArr[0], checkConn[tmpKeyArr[0]].Text);
            frm.ShowDialog(this);
            frm.Dispose();
            if (MiniIMU.Public.Common.strReturnOK != string.Empty)
            {
                checkConn[tmpKeyArr[0]].Text = MiniIMU.Public.Common.strReturnOK;
                if (MiniIMU.Public.Common.HidNameConn.ContainsKey(tmpKeyArr[0]))
                {
                    MiniIMU.Public.Common.HidNameConn[tmpKeyArr[0]].sName = MiniIMU.Public.Common.strReturnOK;
                }
            }
        }


        /// <summary>
        /// 移除台设备
        /// </summary>
        public void RemoveItems(string sKey)
        {
            if (checkConn.ContainsKey(sKey))
            {
                panel2.Controls.Remove(checkConn[sKey]);
                checkConn[sKey].Dispose();
                HidCheckKeyList.Remove(sKey);
                checkConn.Remove(sKey);
                // Layout restarts from the top, and the remaining boxes are placed again in
                // insertion order, closing the gap left by the removed box.
                mTop = 2;
                if (HidCheckKeyList.Count > 0)
                {
                    for (int i = 0; i < HidCheckKeyList.Count; i++)
                    {
                        string hidKey = HidCheckKeyList[i];
                        checkConn[hidKey].Location = new System.Drawing.Point(3, mTop);
                        mTop += checkConn[hidKey].Height + 2;
                    }
                }

                // Refreshes the shared nothing-selected flag, since the removed box may have been
                // checked.
                getOpenHidCount();
            }
        }

        private void checkBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                popuMenu.Items[0].Tag = ((CheckBox)sender).Tag.ToString();
                popuMenu.Show(panel2, new Point(e.X, e.Y));
            }
        }

        private void checkBox_Click(object sender, EventArgs e)
        {
            // Setting Checked in code does not raise Click, so code paths that change boxes raise
            // CheckedChanged themselves. With no subscriber, the open count is not recalculated
            // here.
            if (CheckedChanged != null)
            {
                string[] tmpKeyArr = ((CheckBox)sender).Tag.ToString().Split(new char[] { '|' });

                CheckedChanged(tmpKeyArr[0], ((CheckBox)sender).Checked, ((CheckBox)sender).Text, tmpKeyArr[1]);

                getOpenHidCount();
            }
        }

        /// <summary>
        /// 获取当前余下多少个Hid
        /// </summary>
        /// <returns></returns>
        public int getOpenHidCount()
        {
            // Counts checked boxes in list order. Zero checked sets BolCloseHidDevice to true, and
            // any checked box sets it to false.
            int iCount = 0;
            if (HidCheckKeyList.Count > 0)
            {
                for (int i = 0; i < HidCheckKeyList.Count; i++)
                {
                    string hidKey = HidCheckKeyList[i];
                    if (checkConn[hidKey].Checked)
                    {
                        iCount++;
                    }
                }
            }

            MiniIMU.Public.Common.BolCloseHidDevice = iCount == 0;

            return iCount;
        }



        private void btnChoose_Click(object sender, EventArgs e)
        {

        }

        private void btnUnChoose_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The control stays disabled while one event per device is raised, blocking clicks
            // until the loop finishes.
            this.Enabled = false;
            if (checkBox1.Checked)
            {
                // Checking select-all checks every device and raises CheckedChanged for each one,
                // even boxes that were already checked.
                if (HidCheckKeyList.Count > 0)
                {
                    for (int i = 0; i < HidCheckKeyList.Count; i++)
                    {
                        string hidKey = HidCheckKeyList[i];
                        checkConn[hidKey].Checked = true;

                        if (CheckedChanged != null)
                        {
                            string[] tmpKeyArr = checkConn[hidKey].Tag.ToString().Split(new char[] { '|' });
                            CheckedChanged(hidKey, checkConn[hidKey].Checked, checkConn[hidKey].Text, tmpKeyArr[1]);
                        }
                    }
                }
            }
            else
            {
                if (HidCheckKeyList.Count > 0)
                {
                    // Unchecking select-all inverts each device's state rather than clearing it.
                    // For example, A checked and B unchecked become A unchecked and B checked.
                    for (int i = 0; i < HidCheckKeyList.Count; i++)
                    {
                        string hidKey = HidCheckKeyList[i];
                        checkConn[hidKey].Checked = !checkConn[hidKey].Checked;

                        if (CheckedChanged != null)
                        {
                            string[] tmpKeyArr = checkConn[hidKey].Tag.ToString().Split(new char[] { '|' });
                            CheckedChanged(hidKey, checkConn[hidKey].Checked, checkConn[hidKey].Text, tmpKeyArr[1]);
                        }
                    }
                }
            }

            // The shared flag is updated once, after all events have been raised.
            getOpenHidCount();

            this.Enabled = true;
        }



    }
}
