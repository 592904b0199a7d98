using DataTypeEnum;
using ISerialPort;
using MiniIMU.Other;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace MiniIMU
{
	public class frmConfig : Form
	{
		private InterfaceConfig interfaceModular;

		private string sDeviceNo;

		private bool bActivated = true;

		private IContainer components = null;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel Status;

		private Panel panel1;

		public frmConfig(string sDeviceNo)
		{
			InitializeComponent();
			this.sDeviceNo = sDeviceNo;
			ChangeType();
		}

		private void ChangeType()
		{
			this.Text = MiniIMU.Public.Common.ModulType.ToString() + " - Config";
			switch (MiniIMU.Public.Common.ModulType)
			{
				case TypeEnum.ModelType.JY61:
					UserJY61 userJY61 = new UserJY61(sDeviceNo);
					userJY61.Visible = true;
					panel1.Controls.Add(userJY61);
					userJY61.Dock = DockStyle.Fill;
					interfaceModular = userJY61;
					break;
				case TypeEnum.ModelType.WT31:
					UserWT31 userWT31 = new UserWT31(sDeviceNo);
					userWT31.Visible = true;
					panel1.Controls.Add(userWT31);
					userWT31.Dock = DockStyle.Fill;
					interfaceModular = userWT31;
					userWT31.ChangeStatu += new UserWT31.StatuBarHandler(ChangeStatu);
					break;
				case TypeEnum.ModelType.Modbus:
					UserModbus userModbus = new UserModbus(sDeviceNo);
					userModbus.Visible = true;
					panel1.Controls.Add(userModbus);
					userModbus.Dock = DockStyle.Fill;
					interfaceModular = userModbus;
					userModbus.ChangeStatu += new UserModbus.StatuBarHandler(ChangeStatu);
					break;
				default:
					WT101 userNormal = new WT101(sDeviceNo);
					userNormal.Visible = true;
					panel1.Controls.Add(userNormal);
					userNormal.Dock = DockStyle.Fill;
					interfaceModular = userNormal;
					userNormal.ChangeStatu += new WT101.StatuBarHandler(ChangeStatu);
					break;
			}
		}

		public void UpdateReg(byte Addr, short sData)
		{
			if (bActivated)
			{
				interfaceModular.UpdateReg(Addr, sData);
			}
		}

		private void frmConfig_Load(object sender, EventArgs e)
		{
			this.Icon = MiniIMU.Public.Common.ModularIco;
			int height = interfaceModular.get_UserControlHeghit();
			if (height > panel1.Height)
			{
				height += statusStrip1.Height;
				panel1.Height = height;
				height += panel1.Top + 10;
				this.Height = height;
			}
		}

		private void frmConfig_Shown(object sender, EventArgs e)
		{
			interfaceModular.ReadConfig();
		}

		private void ChangeStatu(byte code, string msg)
		{
			Status.Text = msg;
		}

		private void frmConfig_Activated(object sender, EventArgs e)
		{
			bActivated = true;
		}

		private void frmConfig_Deactivate(object sender, EventArgs e)
		{
			bActivated = false;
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
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiniIMU.frmConfig));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.Status = new System.Windows.Forms.ToolStripStatusLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.statusStrip1.SuspendLayout();
			base.SuspendLayout();
			this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[1]
			{
				this.Status
			});
			this.statusStrip1.Location = new System.Drawing.Point(0, 637);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
			this.statusStrip1.Size = new System.Drawing.Size(904, 25);
			this.statusStrip1.TabIndex = 71;
			this.statusStrip1.Text = "statusStrip1";
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(83, 20);
			this.Status.Text = "Welcome!";
			this.panel1.Location = new System.Drawing.Point(16, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(872, 633);
			this.panel1.TabIndex = 72;
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(904, 662);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.statusStrip1);
			this.DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Margin = new System.Windows.Forms.Padding(4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmConfig";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmConfig";
			base.Activated += new System.EventHandler(frmConfig_Activated);
			base.Deactivate += new System.EventHandler(frmConfig_Deactivate);
			base.Load += new System.EventHandler(frmConfig_Load);
			base.Shown += new System.EventHandler(frmConfig_Shown);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
