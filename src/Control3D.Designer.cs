namespace MiniIMU
{
    partial class Control3D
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Control3D));
            this.appBox = new SmileWei.EmbeddedApp.AppContainer(this.components);
            this.SuspendLayout();
            // 
            // appBox
            // 
            this.appBox.AppFilename = "";
            this.appBox.AppProcess = null;
            this.appBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appBox.Location = new System.Drawing.Point(0, 0);
            this.appBox.Name = "appBox";
            this.appBox.Size = new System.Drawing.Size(684, 366);
            this.appBox.TabIndex = 0;
            // 
            // Control3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 366);
            this.Controls.Add(this.appBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Control3D";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "3D";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Control3D_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }

        private SmileWei.EmbeddedApp.AppContainer appBox;
    }
}
