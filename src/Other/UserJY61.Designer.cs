namespace MiniIMU.Other
{
    partial class UserJY61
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserJY61));
            this.btnAccCalibrate = new System.Windows.Forms.Button();
            this.lblBaudJY61 = new System.Windows.Forms.Label();
            this.cmbBaudJY61 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnAccCalibrate
            // 
            resources.ApplyResources(this.btnAccCalibrate, "btnAccCalibrate");
            this.btnAccCalibrate.Name = "btnAccCalibrate";
            this.btnAccCalibrate.UseVisualStyleBackColor = true;
            this.btnAccCalibrate.Click += new System.EventHandler(this.btnAccCalibrate_Click);
            // 
            // lblBaudJY61
            // 
            resources.ApplyResources(this.lblBaudJY61, "lblBaudJY61");
            this.lblBaudJY61.Name = "lblBaudJY61";
            // 
            // cmbBaudJY61
            // 
            this.cmbBaudJY61.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudJY61.Items.AddRange(new object[] {
            resources.GetString("cmbBaudJY61.Items"),
            resources.GetString("cmbBaudJY61.Items1")});
            resources.ApplyResources(this.cmbBaudJY61, "cmbBaudJY61");
            this.cmbBaudJY61.Name = "cmbBaudJY61";
            this.cmbBaudJY61.SelectedIndexChanged += new System.EventHandler(this.cmbBaudJY61_SelectedIndexChanged);
            // 
            // UserJY61
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbBaudJY61);
            this.Controls.Add(this.lblBaudJY61);
            this.Controls.Add(this.btnAccCalibrate);
            this.Name = "UserJY61";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnAccCalibrate;
        private System.Windows.Forms.Label lblBaudJY61;
        private System.Windows.Forms.ComboBox cmbBaudJY61;
    }
}
