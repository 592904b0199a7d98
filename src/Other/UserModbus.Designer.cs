namespace MiniIMU.Other
{
    partial class UserModbus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserModbus));
            this.lblAddr = new System.Windows.Forms.Label();
            this.txtAddr = new System.Windows.Forms.TextBox();
            this.btnAddrSet = new System.Windows.Forms.Button();
            this.lblBaudModbus = new System.Windows.Forms.Label();
            this.cmbBaudModbus = new System.Windows.Forms.ComboBox();
            this.btnAccCalibrate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAddr
            // 
            resources.ApplyResources(this.lblAddr, "lblAddr");
            this.lblAddr.Name = "lblAddr";
            // 
            // txtAddr
            // 
            resources.ApplyResources(this.txtAddr, "txtAddr");
            this.txtAddr.Name = "txtAddr";
            // 
            // btnAddrSet
            // 
            resources.ApplyResources(this.btnAddrSet, "btnAddrSet");
            this.btnAddrSet.Name = "btnAddrSet";
            this.btnAddrSet.UseVisualStyleBackColor = true;
            this.btnAddrSet.Click += new System.EventHandler(this.btnAddrSet_Click);
            // 
            // lblBaudModbus
            // 
            resources.ApplyResources(this.lblBaudModbus, "lblBaudModbus");
            this.lblBaudModbus.Name = "lblBaudModbus";
            // 
            // cmbBaudModbus
            // 
            this.cmbBaudModbus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudModbus.Items.AddRange(new object[] {
            resources.GetString("cmbBaudModbus.Items"),
            resources.GetString("cmbBaudModbus.Items1")});
            resources.ApplyResources(this.cmbBaudModbus, "cmbBaudModbus");
            this.cmbBaudModbus.Name = "cmbBaudModbus";
            this.cmbBaudModbus.SelectedIndexChanged += new System.EventHandler(this.cmbBaudModbus_SelectedIndexChanged);
            // 
            // btnAccCalibrate
            // 
            resources.ApplyResources(this.btnAccCalibrate, "btnAccCalibrate");
            this.btnAccCalibrate.Name = "btnAccCalibrate";
            this.btnAccCalibrate.UseVisualStyleBackColor = true;
            this.btnAccCalibrate.Click += new System.EventHandler(this.btnAccCalibrate_Click);
            // 
            // UserModbus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAccCalibrate);
            this.Controls.Add(this.cmbBaudModbus);
            this.Controls.Add(this.lblBaudModbus);
            this.Controls.Add(this.btnAddrSet);
            this.Controls.Add(this.txtAddr);
            this.Controls.Add(this.lblAddr);
            this.Name = "UserModbus";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblAddr;
        private System.Windows.Forms.TextBox txtAddr;
        private System.Windows.Forms.Button btnAddrSet;
        private System.Windows.Forms.Label lblBaudModbus;
        private System.Windows.Forms.ComboBox cmbBaudModbus;
        private System.Windows.Forms.Button btnAccCalibrate;
    }
}
