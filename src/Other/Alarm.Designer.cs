namespace MiniIMU.Other
{
    partial class Alarm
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
            this.lblXMin = new System.Windows.Forms.Label();
            this.txtXMin = new System.Windows.Forms.TextBox();
            this.lblXMax = new System.Windows.Forms.Label();
            this.txtXMax = new System.Windows.Forms.TextBox();
            this.lblYMin = new System.Windows.Forms.Label();
            this.txtYMin = new System.Windows.Forms.TextBox();
            this.lblYMax = new System.Windows.Forms.Label();
            this.txtYMax = new System.Windows.Forms.TextBox();
            this.btnSet = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblXMin.Location = new System.Drawing.Point(12, 15);
            this.lblXMin.Size = new System.Drawing.Size(110, 20);
            this.lblXMin.Text = "X min (°):";
            this.txtXMin.Location = new System.Drawing.Point(125, 12);
            this.txtXMin.Size = new System.Drawing.Size(80, 21);
            this.lblXMax.Location = new System.Drawing.Point(12, 45);
            this.lblXMax.Size = new System.Drawing.Size(110, 20);
            this.lblXMax.Text = "X max (°):";
            this.txtXMax.Location = new System.Drawing.Point(125, 42);
            this.txtXMax.Size = new System.Drawing.Size(80, 21);
            this.lblYMin.Location = new System.Drawing.Point(12, 75);
            this.lblYMin.Size = new System.Drawing.Size(110, 20);
            this.lblYMin.Text = "Y min (°):";
            this.txtYMin.Location = new System.Drawing.Point(125, 72);
            this.txtYMin.Size = new System.Drawing.Size(80, 21);
            this.lblYMax.Location = new System.Drawing.Point(12, 105);
            this.lblYMax.Size = new System.Drawing.Size(110, 20);
            this.lblYMax.Text = "Y max (°):";
            this.txtYMax.Location = new System.Drawing.Point(125, 102);
            this.txtYMax.Size = new System.Drawing.Size(80, 21);
            this.btnSet.Location = new System.Drawing.Point(125, 135);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(80, 26);
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 175);
            this.Controls.Add(this.lblXMin);
            this.Controls.Add(this.txtXMin);
            this.Controls.Add(this.lblXMax);
            this.Controls.Add(this.txtXMax);
            this.Controls.Add(this.lblYMin);
            this.Controls.Add(this.txtYMin);
            this.Controls.Add(this.lblYMax);
            this.Controls.Add(this.txtYMax);
            this.Controls.Add(this.btnSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Alarm";
            this.Text = "Alarm";
            this.Load += new System.EventHandler(this.Alarm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblXMin;
        private System.Windows.Forms.TextBox txtXMin;
        private System.Windows.Forms.Label lblXMax;
        private System.Windows.Forms.TextBox txtXMax;
        private System.Windows.Forms.Label lblYMin;
        private System.Windows.Forms.TextBox txtYMin;
        private System.Windows.Forms.Label lblYMax;
        private System.Windows.Forms.TextBox txtYMax;
        private System.Windows.Forms.Button btnSet;
    }
}
