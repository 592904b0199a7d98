/*
 * Dialog for renaming a device. It shows the current name, and on OK or Enter it saves the trimmed
 * new name in two places: Common.strReturnOK, which the caller reads after ShowDialog, and the INI
 * section "HidInfo" under the key "Mac_" plus the device id given to the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiniIMU.Other
{
    public partial class FrmHidInfo : Form
    {
        string HidMac = "";

        public FrmHidInfo(string HidMac, string sName)
        {
            InitializeComponent();
            this.HidMac = HidMac;
            txtVal.Text = sName;
        }

        private void FrmHidInfo_Load(object sender, EventArgs e)
        {
            this.Icon = MiniIMU.Public.Common.ModularIco;
            // Reset on load, so closing the dialog without OK leaves it empty, which callers read
            // as no new name.
            MiniIMU.Public.Common.strReturnOK = ""; //保存新名称
        }

        /// <summary>
        /// 判断是否回车键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnOK_Click(null, null);
                return;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name is refused with a message in the current language,
            // and the dialog stays open.
            if (txtVal.Text.Trim() == string.Empty)
            {
                MessageBox.Show(MiniIMU.Public.Common.LanguageType == 0 ? "请输入新名称！" : "Please enter a new name!");
                return;
            }

            MiniIMU.Public.Common.strReturnOK = txtVal.Text.Trim();

            ConfigHelper.ReadWriteInI.WriteString("HidInfo", "Mac_" + HidMac, MiniIMU.Public.Common.strReturnOK, "");

            this.Close();
        }



    }
}
