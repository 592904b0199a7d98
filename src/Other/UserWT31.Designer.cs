namespace MiniIMU.Other
{
    partial class UserWT31
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserWT31));
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.btnFilterSetUp = new System.Windows.Forms.Button();
            this.txtFilterParam = new System.Windows.Forms.TextBox();
            this.lblBaudWT31 = new System.Windows.Forms.Label();
            this.lblFilterParam = new System.Windows.Forms.Label();
            this.cmbBaudWT31 = new System.Windows.Forms.ComboBox();
            this.lblRateWT31 = new System.Windows.Forms.Label();
            this.cmbRateWT31 = new System.Windows.Forms.ComboBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.btnAccCalibrate = new System.Windows.Forms.Button();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.btnFilterSetUp);
            this.gb2.Controls.Add(this.txtFilterParam);
            this.gb2.Controls.Add(this.lblBaudWT31);
            this.gb2.Controls.Add(this.lblFilterParam);
            this.gb2.Controls.Add(this.cmbBaudWT31);
            this.gb2.Controls.Add(this.lblRateWT31);
            this.gb2.Controls.Add(this.cmbRateWT31);
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // btnFilterSetUp
            // 
            resources.ApplyResources(this.btnFilterSetUp, "btnFilterSetUp");
            this.btnFilterSetUp.Name = "btnFilterSetUp";
            this.btnFilterSetUp.UseVisualStyleBackColor = true;
            this.btnFilterSetUp.Click += new System.EventHandler(this.btnFilterSetUp_Click);
            // 
            // txtFilterParam
            // 
            resources.ApplyResources(this.txtFilterParam, "txtFilterParam");
            this.txtFilterParam.Name = "txtFilterParam";
            // 
            // lblBaudWT31
            // 
            resources.ApplyResources(this.lblBaudWT31, "lblBaudWT31");
            this.lblBaudWT31.Name = "lblBaudWT31";
            // 
            // lblFilterParam
            // 
            resources.ApplyResources(this.lblFilterParam, "lblFilterParam");
            this.lblFilterParam.Name = "lblFilterParam";
            // 
            // cmbBaudWT31
            // 
            this.cmbBaudWT31.FormattingEnabled = true;
            this.cmbBaudWT31.Items.AddRange(new object[] {
            resources.GetString("cmbBaudWT31.Items"),
            resources.GetString("cmbBaudWT31.Items1")});
            resources.ApplyResources(this.cmbBaudWT31, "cmbBaudWT31");
            this.cmbBaudWT31.Name = "cmbBaudWT31";
            this.cmbBaudWT31.SelectedIndexChanged += new System.EventHandler(this.cmbBaudWT31_SelectedIndexChanged);
            // 
            // lblRateWT31
            // 
            resources.ApplyResources(this.lblRateWT31, "lblRateWT31");
            this.lblRateWT31.Name = "lblRateWT31";
            // 
            // cmbRateWT31
            // 
            this.cmbRateWT31.FormattingEnabled = true;
            this.cmbRateWT31.Items.AddRange(new object[] {
            resources.GetString("cmbRateWT31.Items"),
            resources.GetString("cmbRateWT31.Items1"),
            resources.GetString("cmbRateWT31.Items2"),
            resources.GetString("cmbRateWT31.Items3"),
            resources.GetString("cmbRateWT31.Items4"),
            resources.GetString("cmbRateWT31.Items5"),
            resources.GetString("cmbRateWT31.Items6"),
            resources.GetString("cmbRateWT31.Items7"),
            resources.GetString("cmbRateWT31.Items8"),
            resources.GetString("cmbRateWT31.Items9")});
            resources.ApplyResources(this.cmbRateWT31, "cmbRateWT31");
            this.cmbRateWT31.Name = "cmbRateWT31";
            this.cmbRateWT31.SelectedIndexChanged += new System.EventHandler(this.cmbRateWT31_SelectedIndexChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.btnAccCalibrate);
            this.gb1.Controls.Add(this.btnAlarm);
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // btnAccCalibrate
            // 
            resources.ApplyResources(this.btnAccCalibrate, "btnAccCalibrate");
            this.btnAccCalibrate.Name = "btnAccCalibrate";
            this.btnAccCalibrate.UseVisualStyleBackColor = true;
            this.btnAccCalibrate.Click += new System.EventHandler(this.btnAccCalibrate_Click);
            // 
            // btnAlarm
            // 
            resources.ApplyResources(this.btnAlarm, "btnAlarm");
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // UserWT31
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Name = "UserWT31";
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Button btnFilterSetUp;
        private System.Windows.Forms.TextBox txtFilterParam;
        private System.Windows.Forms.Label lblBaudWT31;
        private System.Windows.Forms.Label lblFilterParam;
        private System.Windows.Forms.ComboBox cmbBaudWT31;
        private System.Windows.Forms.Label lblRateWT31;
        private System.Windows.Forms.ComboBox cmbRateWT31;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Button btnAccCalibrate;
        private System.Windows.Forms.Button btnAlarm;
    }
}
