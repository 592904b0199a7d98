/*
 * Shows a checklist of HID entries and returns the checked ones through Common.strReturnOK. The
 * constructor splits each entry at its first comma. The text before the comma becomes the item
 * key, the item shows its 1-based position, and the text after the comma fills the second column.
 * Every item starts checked. Load clears strReturnOK, so closing with Quit leaves it empty.
 */
using MiniIMU.Public;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MiniIMU.Other
{
    public class FrmBing : Form
    {
        private IContainer components = null;
        private Panel panel1;
        private DoubleBufferListView listVw1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button btnOK;
        private Button btnClose;

        public FrmBing(string[] hidstr, string Title)
        {
            this.InitializeComponent();
            this.Text = Title;
            for (int index = 0; index < hidstr.Length; ++index)
            {
                // For example, "A,B" at index 0 gives key "A", item text "1" and second-column
                // text "B".
                this.listVw1.Items.Add(hidstr[index].Substring(0, hidstr[index].IndexOf(",")), (index + 1).ToString(), 0);
                this.listVw1.Items[index].SubItems.Add(hidstr[index].Substring(hidstr[index].IndexOf(",") + 1));
                this.listVw1.Items[index].Checked = true;
            }
            this.btnOK.Text = Title;
        }

        private void FrmBing_Load(object sender, EventArgs e)
        {
            this.Icon = Common.ModularIco;
            // For any non-zero language the Quit caption is in English and both column headers are
            // blanked.
            if (Common.LanguageType != 0)
            {
                this.btnClose.Text = "Quit";
                this.listVw1.Columns[0].Text = "";
                this.listVw1.Columns[1].Text = "";
            }
            Common.strReturnOK = "";
        }

        private void btnClose_Click(object sender, EventArgs e) => this.Close();

        private void btnOK_Click(object sender, EventArgs e)
        {
            string str = "";
            for (int index = 0; index < this.listVw1.Items.Count; ++index)
            {
                if (this.listVw1.Items[index].Checked)
                    str = str + "|" + this.listVw1.Items[index].Name;
            }
            // With nothing checked, a warning is shown and the dialog stays open.
            if (str == string.Empty)
                MessageBox.Show(Common.LanguageType != 0 ? "Please select hid device!" : "请选择HID设备！");
            else
            {
                Common.strReturnOK = str.Substring(1);
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.listVw1 = new DoubleBufferListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.listVw1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(391, 336);
            this.panel1.TabIndex = 0;
            this.listVw1.CheckBoxes = true;
            this.listVw1.Columns.AddRange(new ColumnHeader[2]
            {
        this.columnHeader1,
        this.columnHeader2
            });
            this.listVw1.Dock = DockStyle.Fill;
            this.listVw1.FullRowSelect = true;
            this.listVw1.GridLines = true;
            this.listVw1.HideSelection = false;
            this.listVw1.Location = new System.Drawing.Point(0, 0);
            this.listVw1.MultiSelect = false;
            this.listVw1.Name = "listVw1";
            this.listVw1.Size = new System.Drawing.Size(391, 336);
            this.listVw1.TabIndex = 1;
            this.listVw1.UseCompatibleStateImageBehavior = false;
            this.listVw1.View = View.Details;
            this.columnHeader1.Text = "序号";
            this.columnHeader2.Text = "HID设备";
            this.columnHeader2.Width = 300;
            this.btnOK.Location = new System.Drawing.Point(83, 342);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 36);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "绑定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new System.Drawing.Point(193, 342);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(83, 36);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 390);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(FrmBing);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = nameof(FrmBing);
            this.Load += new EventHandler(this.FrmBing_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
