namespace MiniIMU.Other
{
    partial class WT101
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WT101));
            this.label13 = new System.Windows.Forms.Label();
            this.cmbWT101CRate = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbWT101RRate = new System.Windows.Forms.ComboBox();
            this.btnWT101_ZeroZAngle = new System.Windows.Forms.Button();
            this.chkAutomatic_Calibration_of_Gyroscope = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtThreshold = new System.Windows.Forms.TextBox();
            this.btnThresholdSet = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnParmSetUp = new System.Windows.Forms.Button();
            this.txtTriggerTimes = new System.Windows.Forms.TextBox();
            this.txtStaticTh = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblrateDesc = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // cmbWT101CRate
            // 
            this.cmbWT101CRate.FormattingEnabled = true;
            this.cmbWT101CRate.Items.AddRange(new object[] {
            resources.GetString("cmbWT101CRate.Items"),
            resources.GetString("cmbWT101CRate.Items1"),
            resources.GetString("cmbWT101CRate.Items2"),
            resources.GetString("cmbWT101CRate.Items3"),
            resources.GetString("cmbWT101CRate.Items4"),
            resources.GetString("cmbWT101CRate.Items5"),
            resources.GetString("cmbWT101CRate.Items6"),
            resources.GetString("cmbWT101CRate.Items7"),
            resources.GetString("cmbWT101CRate.Items8"),
            resources.GetString("cmbWT101CRate.Items9")});
            resources.ApplyResources(this.cmbWT101CRate, "cmbWT101CRate");
            this.cmbWT101CRate.Name = "cmbWT101CRate";
            this.cmbWT101CRate.SelectedIndexChanged += new System.EventHandler(this.cmbWT101CRate_SelectedIndexChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // cmbWT101RRate
            // 
            this.cmbWT101RRate.FormattingEnabled = true;
            this.cmbWT101RRate.Items.AddRange(new object[] {
            resources.GetString("cmbWT101RRate.Items"),
            resources.GetString("cmbWT101RRate.Items1"),
            resources.GetString("cmbWT101RRate.Items2"),
            resources.GetString("cmbWT101RRate.Items3"),
            resources.GetString("cmbWT101RRate.Items4"),
            resources.GetString("cmbWT101RRate.Items5"),
            resources.GetString("cmbWT101RRate.Items6"),
            resources.GetString("cmbWT101RRate.Items7"),
            resources.GetString("cmbWT101RRate.Items8"),
            resources.GetString("cmbWT101RRate.Items9"),
            resources.GetString("cmbWT101RRate.Items10"),
            resources.GetString("cmbWT101RRate.Items11"),
            resources.GetString("cmbWT101RRate.Items12")});
            resources.ApplyResources(this.cmbWT101RRate, "cmbWT101RRate");
            this.cmbWT101RRate.Name = "cmbWT101RRate";
            this.cmbWT101RRate.SelectedIndexChanged += new System.EventHandler(this.cmbWT101RRate_SelectedIndexChanged);
            // 
            // btnWT101_ZeroZAngle
            // 
            resources.ApplyResources(this.btnWT101_ZeroZAngle, "btnWT101_ZeroZAngle");
            this.btnWT101_ZeroZAngle.Name = "btnWT101_ZeroZAngle";
            this.btnWT101_ZeroZAngle.UseVisualStyleBackColor = true;
            this.btnWT101_ZeroZAngle.Click += new System.EventHandler(this.btnWT101_ZeroZAngle_Click);
            // 
            // chkAutomatic_Calibration_of_Gyroscope
            // 
            resources.ApplyResources(this.chkAutomatic_Calibration_of_Gyroscope, "chkAutomatic_Calibration_of_Gyroscope");
            this.chkAutomatic_Calibration_of_Gyroscope.Name = "chkAutomatic_Calibration_of_Gyroscope";
            this.chkAutomatic_Calibration_of_Gyroscope.UseVisualStyleBackColor = true;
            this.chkAutomatic_Calibration_of_Gyroscope.CheckedChanged += new System.EventHandler(this.chkAutomatic_Calibration_of_Gyroscope_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtThreshold
            // 
            resources.ApplyResources(this.txtThreshold, "txtThreshold");
            this.txtThreshold.Name = "txtThreshold";
            this.txtThreshold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThreshold_KeyPress);
            // 
            // btnThresholdSet
            // 
            resources.ApplyResources(this.btnThresholdSet, "btnThresholdSet");
            this.btnThresholdSet.Name = "btnThresholdSet";
            this.btnThresholdSet.UseVisualStyleBackColor = true;
            this.btnThresholdSet.Click += new System.EventHandler(this.btnThresholdSet_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnParmSetUp);
            this.groupBox1.Controls.Add(this.txtTriggerTimes);
            this.groupBox1.Controls.Add(this.txtStaticTh);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnParmSetUp
            // 
            resources.ApplyResources(this.btnParmSetUp, "btnParmSetUp");
            this.btnParmSetUp.Name = "btnParmSetUp";
            this.btnParmSetUp.UseVisualStyleBackColor = true;
            this.btnParmSetUp.Click += new System.EventHandler(this.btnParmSetUp_Click);
            // 
            // txtTriggerTimes
            // 
            resources.ApplyResources(this.txtTriggerTimes, "txtTriggerTimes");
            this.txtTriggerTimes.Name = "txtTriggerTimes";
            this.txtTriggerTimes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThreshold_KeyPress);
            // 
            // txtStaticTh
            // 
            resources.ApplyResources(this.txtStaticTh, "txtStaticTh");
            this.txtStaticTh.Name = "txtStaticTh";
            this.txtStaticTh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThreshold_KeyPress);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblrateDesc
            // 
            resources.ApplyResources(this.lblrateDesc, "lblrateDesc");
            this.lblrateDesc.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblrateDesc.Name = "lblrateDesc";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label4.Name = "label4";
            // 
            // WT101
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblrateDesc);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnThresholdSet);
            this.Controls.Add(this.txtThreshold);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkAutomatic_Calibration_of_Gyroscope);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cmbWT101CRate);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cmbWT101RRate);
            this.Controls.Add(this.btnWT101_ZeroZAngle);
            this.Name = "WT101";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbWT101CRate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbWT101RRate;
        private System.Windows.Forms.Button btnWT101_ZeroZAngle;
        private System.Windows.Forms.CheckBox chkAutomatic_Calibration_of_Gyroscope;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtThreshold;
        private System.Windows.Forms.Button btnThresholdSet;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblrateDesc;
        private System.Windows.Forms.Button btnParmSetUp;
        private System.Windows.Forms.TextBox txtTriggerTimes;
        private System.Windows.Forms.TextBox txtStaticTh;
        private System.Windows.Forms.Label label4;
    }
}
