using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
namespace MiniIMU.Other
{
	public class FrmComWrite : Form
	{
		private UInputbox.UTextBox uTextBox1;

		private CheckBox chk1;

		private CheckBox chk2;

		private UInputbox.UTextBox uTextBox2;

		private CheckBox chk3;

		private UInputbox.UTextBox uTextBox3;

		private CheckBox chk4;

		private UInputbox.UTextBox uTextBox4;

		private CheckBox chk5;

		private UInputbox.UTextBox uTextBox5;

		private CheckBox chkRow5;

		private CheckBox chkRow4;

		private CheckBox chkRow3;

		private CheckBox chkRow2;

		private CheckBox chkRow1;

		private Label lblSN;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private System.ComponentModel.IContainer components = null;

		public FrmComWrite()
		{
			InitializeComponent();
		}

		private void FrmComWrite_Load(object sender, EventArgs e)
		{
			this.Icon = MiniIMU.Public.Common.MainIco;
			uTextBox1.Init(6, 0.0, uint.MaxValue, "");
			uTextBox2.Init(6, 0.0, uint.MaxValue, "");
			uTextBox3.Init(6, 0.0, uint.MaxValue, "");
			uTextBox4.Init(6, 0.0, uint.MaxValue, "");
			uTextBox5.Init(6, 0.0, uint.MaxValue, "");
		}

		private void chk_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			string boxName = "uTextBox" + checkBox.Name.Substring(3, 1);
			UInputbox.UTextBox textBox = (UInputbox.UTextBox)this.Controls[boxName];
			string text = textBox.TextEdit;
			if (text != string.Empty)
			{
				if (checkBox.Checked)
				{
					byte[] bytes = Encoding.Default.GetBytes(text);
					text = "";
					foreach (byte value in bytes)
					{
						text = text + value.ToString("x2") + " ";
					}
					text = text.Trim();
					textBox.Init(6, 0.0, uint.MaxValue, "");
				}
				else
				{
					text = text.Replace(" ", "").Trim();
					if (text != string.Empty)
					{
						List<byte> bytes = new List<byte>();
						if (text.Length % 2 != 0)
						{
							text = "0" + text;
						}
						for (int i = 0; i < text.Length; i += 2)
						{
							bytes.Add(Convert.ToByte(text.Substring(i, 2), 16));
						}
						text = Encoding.Default.GetString(bytes.ToArray());
					}
					textBox.Init(0, 0.0, uint.MaxValue, "");
				}
				textBox.TextEdit = text;
			}
		}

		private void WriteData(bool bolHex, string strVal)
		{
			byte[] data;
			if (bolHex)
			{
				string hex = strVal.Replace(" ", "").Trim();
				if (hex == string.Empty)
				{
					MessageBox.Show("不可为空！");
					return;
				}
				if (hex.Length % 2 != 0)
				{
					MessageBox.Show("格式不正确！");
					return;
				}
				List<byte> bytes = new List<byte>();
				for (int i = 0; i < hex.Length; i += 2)
				{
					bytes.Add(Convert.ToByte(hex.Substring(i, 2), 16));
				}
				data = bytes.ToArray();
			}
			else
			{
				if (strVal == string.Empty)
				{
					MessageBox.Show("不可为空！");
					return;
				}
				data = Encoding.Default.GetBytes(strVal);
			}
			MiniIMU.Public.Common.comProtocol.Write(data, 10);
		}

		private void uTextBox1_BtnClick(string txtVal)
		{
			WriteData(chk1.Checked, txtVal + (chkRow1.Checked ? "\r\n" : ""));
		}

		private void uTextBox2_BtnClick(string txtVal)
		{
			WriteData(chk2.Checked, txtVal + (chkRow2.Checked ? "\r\n" : ""));
		}

		private void uTextBox3_BtnClick(string txtVal)
		{
			WriteData(chk3.Checked, txtVal + (chkRow3.Checked ? "\r\n" : ""));
		}

		private void uTextBox4_BtnClick(string txtVal)
		{
			WriteData(chk4.Checked, txtVal + (chkRow4.Checked ? "\r\n" : ""));
		}

		private void uTextBox5_BtnClick(string txtVal)
		{
			WriteData(chk5.Checked, txtVal + (chkRow5.Checked ? "\r\n" : ""));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.uTextBox1 = new UInputbox.UTextBox();
			this.chk1 = new CheckBox();
			this.chk2 = new CheckBox();
			this.uTextBox2 = new UInputbox.UTextBox();
			this.chk3 = new CheckBox();
			this.uTextBox3 = new UInputbox.UTextBox();
			this.chk4 = new CheckBox();
			this.uTextBox4 = new UInputbox.UTextBox();
			this.chk5 = new CheckBox();
			this.uTextBox5 = new UInputbox.UTextBox();
			this.chkRow5 = new CheckBox();
			this.chkRow4 = new CheckBox();
			this.chkRow3 = new CheckBox();
			this.chkRow2 = new CheckBox();
			this.chkRow1 = new CheckBox();
			this.lblSN = new Label();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			base.SuspendLayout();
			this.uTextBox1.Location = new System.Drawing.Point(86, 23);
			this.uTextBox1.Name = "uTextBox1";
			this.uTextBox1.Size = new System.Drawing.Size(316, 25);
			this.uTextBox1.TabIndex = 0;
			this.uTextBox1.Text_ID = 0;
			this.uTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.uTextBox1.TextBackColor = System.Drawing.SystemColors.Window;
			this.uTextBox1.TextBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.uTextBox1.TextButtonText = "写入";
			this.uTextBox1.TextCaption = "";
			this.uTextBox1.TextCaptionAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uTextBox1.TextCaptionVisible = false;
			this.uTextBox1.TextCaptionWidth = 49;
			this.uTextBox1.TextEdit = "";
			this.uTextBox1.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.uTextBox1.TextMaxLength = 32767;
			this.uTextBox1.TextMultiline = false;
			this.uTextBox1.TextScrollBars = System.Windows.Forms.ScrollBars.None;
			this.uTextBox1.TextShowButton = true;
			this.uTextBox1.TextTipMessage = null;
			this.uTextBox1.BtnClick += new UInputbox.UTextBox.BtnClickEventHandler(this.uTextBox1_BtnClick);
			this.chk1.AutoSize = true;
			this.chk1.Checked = true;
			this.chk1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chk1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chk1.Location = new System.Drawing.Point(43, 27);
			this.chk1.Name = "chk1";
			this.chk1.Size = new System.Drawing.Size(42, 16);
			this.chk1.TabIndex = 1;
			this.chk1.Text = "Hex";
			this.chk1.UseVisualStyleBackColor = true;
			this.chk1.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			this.chk2.AutoSize = true;
			this.chk2.Checked = true;
			this.chk2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chk2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chk2.Location = new System.Drawing.Point(43, 61);
			this.chk2.Name = "chk2";
			this.chk2.Size = new System.Drawing.Size(42, 16);
			this.chk2.TabIndex = 3;
			this.chk2.Text = "Hex";
			this.chk2.UseVisualStyleBackColor = true;
			this.chk2.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			this.uTextBox2.Location = new System.Drawing.Point(86, 57);
			this.uTextBox2.Name = "uTextBox2";
			this.uTextBox2.Size = new System.Drawing.Size(316, 25);
			this.uTextBox2.TabIndex = 2;
			this.uTextBox2.Text_ID = 0;
			this.uTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.uTextBox2.TextBackColor = System.Drawing.SystemColors.Window;
			this.uTextBox2.TextBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.uTextBox2.TextButtonText = "写入";
			this.uTextBox2.TextCaption = "";
			this.uTextBox2.TextCaptionAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uTextBox2.TextCaptionVisible = false;
			this.uTextBox2.TextCaptionWidth = 49;
			this.uTextBox2.TextEdit = "";
			this.uTextBox2.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.uTextBox2.TextMaxLength = 32767;
			this.uTextBox2.TextMultiline = false;
			this.uTextBox2.TextScrollBars = System.Windows.Forms.ScrollBars.None;
			this.uTextBox2.TextShowButton = true;
			this.uTextBox2.TextTipMessage = null;
			this.uTextBox2.BtnClick += new UInputbox.UTextBox.BtnClickEventHandler(this.uTextBox2_BtnClick);
			this.chk3.AutoSize = true;
			this.chk3.Checked = true;
			this.chk3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chk3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chk3.Location = new System.Drawing.Point(43, 95);
			this.chk3.Name = "chk3";
			this.chk3.Size = new System.Drawing.Size(42, 16);
			this.chk3.TabIndex = 5;
			this.chk3.Text = "Hex";
			this.chk3.UseVisualStyleBackColor = true;
			this.chk3.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			this.uTextBox3.Location = new System.Drawing.Point(86, 91);
			this.uTextBox3.Name = "uTextBox3";
			this.uTextBox3.Size = new System.Drawing.Size(316, 25);
			this.uTextBox3.TabIndex = 4;
			this.uTextBox3.Text_ID = 0;
			this.uTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.uTextBox3.TextBackColor = System.Drawing.SystemColors.Window;
			this.uTextBox3.TextBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.uTextBox3.TextButtonText = "写入";
			this.uTextBox3.TextCaption = "";
			this.uTextBox3.TextCaptionAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uTextBox3.TextCaptionVisible = false;
			this.uTextBox3.TextCaptionWidth = 49;
			this.uTextBox3.TextEdit = "";
			this.uTextBox3.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.uTextBox3.TextMaxLength = 32767;
			this.uTextBox3.TextMultiline = false;
			this.uTextBox3.TextScrollBars = System.Windows.Forms.ScrollBars.None;
			this.uTextBox3.TextShowButton = true;
			this.uTextBox3.TextTipMessage = null;
			this.uTextBox3.BtnClick += new UInputbox.UTextBox.BtnClickEventHandler(this.uTextBox3_BtnClick);
			this.chk4.AutoSize = true;
			this.chk4.Checked = true;
			this.chk4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chk4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chk4.Location = new System.Drawing.Point(43, 129);
			this.chk4.Name = "chk4";
			this.chk4.Size = new System.Drawing.Size(42, 16);
			this.chk4.TabIndex = 7;
			this.chk4.Text = "Hex";
			this.chk4.UseVisualStyleBackColor = true;
			this.chk4.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			this.uTextBox4.Location = new System.Drawing.Point(86, 125);
			this.uTextBox4.Name = "uTextBox4";
			this.uTextBox4.Size = new System.Drawing.Size(316, 25);
			this.uTextBox4.TabIndex = 6;
			this.uTextBox4.Text_ID = 0;
			this.uTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.uTextBox4.TextBackColor = System.Drawing.SystemColors.Window;
			this.uTextBox4.TextBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.uTextBox4.TextButtonText = "写入";
			this.uTextBox4.TextCaption = "";
			this.uTextBox4.TextCaptionAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uTextBox4.TextCaptionVisible = false;
			this.uTextBox4.TextCaptionWidth = 49;
			this.uTextBox4.TextEdit = "";
			this.uTextBox4.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.uTextBox4.TextMaxLength = 32767;
			this.uTextBox4.TextMultiline = false;
			this.uTextBox4.TextScrollBars = System.Windows.Forms.ScrollBars.None;
			this.uTextBox4.TextShowButton = true;
			this.uTextBox4.TextTipMessage = null;
			this.uTextBox4.BtnClick += new UInputbox.UTextBox.BtnClickEventHandler(this.uTextBox4_BtnClick);
			this.chk5.AutoSize = true;
			this.chk5.Checked = true;
			this.chk5.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chk5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chk5.Location = new System.Drawing.Point(43, 163);
			this.chk5.Name = "chk5";
			this.chk5.Size = new System.Drawing.Size(42, 16);
			this.chk5.TabIndex = 9;
			this.chk5.Text = "Hex";
			this.chk5.UseVisualStyleBackColor = true;
			this.chk5.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			this.uTextBox5.Location = new System.Drawing.Point(86, 159);
			this.uTextBox5.Name = "uTextBox5";
			this.uTextBox5.Size = new System.Drawing.Size(316, 25);
			this.uTextBox5.TabIndex = 8;
			this.uTextBox5.Text_ID = 0;
			this.uTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.uTextBox5.TextBackColor = System.Drawing.SystemColors.Window;
			this.uTextBox5.TextBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.uTextBox5.TextButtonText = "写入";
			this.uTextBox5.TextCaption = "";
			this.uTextBox5.TextCaptionAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uTextBox5.TextCaptionVisible = false;
			this.uTextBox5.TextCaptionWidth = 49;
			this.uTextBox5.TextEdit = "";
			this.uTextBox5.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.uTextBox5.TextMaxLength = 32767;
			this.uTextBox5.TextMultiline = false;
			this.uTextBox5.TextScrollBars = System.Windows.Forms.ScrollBars.None;
			this.uTextBox5.TextShowButton = true;
			this.uTextBox5.TextTipMessage = null;
			this.uTextBox5.BtnClick += new UInputbox.UTextBox.BtnClickEventHandler(this.uTextBox5_BtnClick);
			this.chkRow5.AutoSize = true;
			this.chkRow5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkRow5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkRow5.Location = new System.Drawing.Point(408, 163);
			this.chkRow5.Name = "chkRow5";
			this.chkRow5.Size = new System.Drawing.Size(48, 16);
			this.chkRow5.TabIndex = 14;
			this.chkRow5.Text = "换行";
			this.chkRow5.UseVisualStyleBackColor = true;
			this.chkRow4.AutoSize = true;
			this.chkRow4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkRow4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkRow4.Location = new System.Drawing.Point(408, 129);
			this.chkRow4.Name = "chkRow4";
			this.chkRow4.Size = new System.Drawing.Size(48, 16);
			this.chkRow4.TabIndex = 13;
			this.chkRow4.Text = "换行";
			this.chkRow4.UseVisualStyleBackColor = true;
			this.chkRow3.AutoSize = true;
			this.chkRow3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkRow3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkRow3.Location = new System.Drawing.Point(408, 95);
			this.chkRow3.Name = "chkRow3";
			this.chkRow3.Size = new System.Drawing.Size(48, 16);
			this.chkRow3.TabIndex = 12;
			this.chkRow3.Text = "换行";
			this.chkRow3.UseVisualStyleBackColor = true;
			this.chkRow2.AutoSize = true;
			this.chkRow2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkRow2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkRow2.Location = new System.Drawing.Point(408, 61);
			this.chkRow2.Name = "chkRow2";
			this.chkRow2.Size = new System.Drawing.Size(48, 16);
			this.chkRow2.TabIndex = 11;
			this.chkRow2.Text = "换行";
			this.chkRow2.UseVisualStyleBackColor = true;
			this.chkRow1.AutoSize = true;
			this.chkRow1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkRow1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.chkRow1.Location = new System.Drawing.Point(408, 27);
			this.chkRow1.Name = "chkRow1";
			this.chkRow1.Size = new System.Drawing.Size(48, 16);
			this.chkRow1.TabIndex = 10;
			this.chkRow1.Text = "换行";
			this.chkRow1.UseVisualStyleBackColor = true;
			this.lblSN.AutoSize = true;
			this.lblSN.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.lblSN.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.lblSN.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lblSN.Location = new System.Drawing.Point(12, 27);
			this.lblSN.Name = "lblSN";
			this.lblSN.Size = new System.Drawing.Size(26, 16);
			this.lblSN.TabIndex = 15;
			this.lblSN.Text = "01";
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.label1.Location = new System.Drawing.Point(12, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(26, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "02";
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.label2.Location = new System.Drawing.Point(12, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "03";
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
			this.label3.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.label3.Location = new System.Drawing.Point(12, 129);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(26, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "04";
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
			this.label4.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.label4.Location = new System.Drawing.Point(12, 163);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(26, 16);
			this.label4.TabIndex = 19;
			this.label4.Text = "05";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(461, 202);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.lblSN);
			base.Controls.Add(this.chkRow5);
			base.Controls.Add(this.chkRow4);
			base.Controls.Add(this.chkRow3);
			base.Controls.Add(this.chkRow2);
			base.Controls.Add(this.chkRow1);
			base.Controls.Add(this.chk5);
			base.Controls.Add(this.uTextBox5);
			base.Controls.Add(this.chk4);
			base.Controls.Add(this.uTextBox4);
			base.Controls.Add(this.chk3);
			base.Controls.Add(this.uTextBox3);
			base.Controls.Add(this.chk2);
			base.Controls.Add(this.uTextBox2);
			base.Controls.Add(this.chk1);
			base.Controls.Add(this.uTextBox1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmComWrite";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "串口写入数据";
			base.Load += new System.EventHandler(FrmComWrite_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
