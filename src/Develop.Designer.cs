namespace MiniIMU
{
    partial class Develop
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Develop));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button20 = new System.Windows.Forms.Button();
            this.tbRegSet = new System.Windows.Forms.TextBox();
            this.cbRegSet = new System.Windows.Forms.ComboBox();
            this.dvRegView = new System.Windows.Forms.DataGridView();
            this.RegName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Raw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Scale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dvRegView)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button20
            // 
            resources.ApplyResources(this.button20, "button20");
            this.button20.Name = "button20";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // tbRegSet
            // 
            resources.ApplyResources(this.tbRegSet, "tbRegSet");
            this.tbRegSet.Name = "tbRegSet";
            // 
            // cbRegSet
            // 
            resources.ApplyResources(this.cbRegSet, "cbRegSet");
            this.cbRegSet.FormattingEnabled = true;
            this.cbRegSet.Name = "cbRegSet";
            this.cbRegSet.SelectedIndexChanged += new System.EventHandler(this.cbRegSet_SelectedIndexChanged_1);
            // 
            // dvRegView
            // 
            resources.ApplyResources(this.dvRegView, "dvRegView");
            this.dvRegView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvRegView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RegName,
            this.Raw,
            this.Scale,
            this.Value});
            this.dvRegView.Name = "dvRegView";
            this.dvRegView.RowTemplate.Height = 23;
            this.dvRegView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvRegView_CellClick);
            // 
            // RegName
            // 
            resources.ApplyResources(this.RegName, "RegName");
            this.RegName.Name = "RegName";
            this.RegName.ReadOnly = true;
            // 
            // Raw
            // 
            resources.ApplyResources(this.Raw, "Raw");
            this.Raw.Name = "Raw";
            this.Raw.ReadOnly = true;
            // 
            // Scale
            // 
            resources.ApplyResources(this.Scale, "Scale");
            this.Scale.Name = "Scale";
            // 
            // Value
            // 
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            // 
            // Develop
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dvRegView);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button20);
            this.Controls.Add(this.tbRegSet);
            this.Controls.Add(this.cbRegSet);
            this.Name = "Develop";
            this.Load += new System.EventHandler(this.Develop_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dvRegView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.TextBox tbRegSet;
        private System.Windows.Forms.ComboBox cbRegSet;
        private System.Windows.Forms.DataGridView dvRegView;
        private System.Windows.Forms.DataGridViewTextBoxColumn RegName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Raw;
        private System.Windows.Forms.DataGridViewTextBoxColumn Scale;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
    }
}
