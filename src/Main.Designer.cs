namespace MiniIMU
{
    partial class Main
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu3D = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuComWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSimulator = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.uHidCheckList1 = new MiniIMU.Other.UHidCheckList();
            this.listViewData = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfig,
            this.mnuRegister,
            this.mnu3D,
            this.mnuCal,
            this.mnuBle,
            this.mnuBind,
            this.mnuChart,
            this.mnuComWrite,
            this.mnuSimulator});
            this.menuStrip1.Name = "menuStrip1";
            this.mnuConfig.Name = "mnuConfig";
            this.mnuConfig.Text = "Config";
            this.mnuConfig.Click += new System.EventHandler(this.mnuConfig_Click);
            this.mnuRegister.Name = "mnuRegister";
            this.mnuRegister.Text = "Register";
            this.mnuRegister.Click += new System.EventHandler(this.mnuRegister_Click);
            this.mnu3D.Name = "mnu3D";
            this.mnu3D.Text = "3D";
            this.mnu3D.Click += new System.EventHandler(this.mnu3D_Click);
            this.mnuCal.Name = "mnuCal";
            this.mnuCal.Text = "Calibration";
            this.mnuCal.Click += new System.EventHandler(this.mnuCal_Click);
            this.mnuBle.Name = "mnuBle";
            this.mnuBle.Text = "Bluetooth 2.0";
            this.mnuBle.Click += new System.EventHandler(this.mnuBle_Click);
            this.mnuBind.Name = "mnuBind";
            this.mnuBind.Text = "Bind";
            this.mnuBind.Click += new System.EventHandler(this.mnuBind_Click);
            this.mnuChart.Name = "mnuChart";
            this.mnuChart.Text = "Chart";
            this.mnuChart.Click += new System.EventHandler(this.mnuChart_Click);
            this.mnuComWrite.Name = "mnuComWrite";
            this.mnuComWrite.Text = "Serial write";
            this.mnuComWrite.Click += new System.EventHandler(this.mnuComWrite_Click);
            this.mnuSimulator.Name = "mnuSimulator";
            this.mnuSimulator.Text = "Simulator";
            this.mnuSimulator.Click += new System.EventHandler(this.mnuSimulator_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblBaud);
            this.panel1.Controls.Add(this.cbBaud);
            this.panel1.Controls.Add(this.lblType);
            this.panel1.Controls.Add(this.cbType);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 36);
            this.lblBaud.Location = new System.Drawing.Point(10, 10);
            this.lblBaud.Size = new System.Drawing.Size(40, 20);
            this.lblBaud.Text = "Baud:";
            this.cbBaud.Items.AddRange(new object[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200", "230400", "460800", "921600" });
            this.cbBaud.Location = new System.Drawing.Point(55, 7);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(90, 21);
            this.lblType.Location = new System.Drawing.Point(160, 10);
            this.lblType.Size = new System.Drawing.Size(50, 20);
            this.lblType.Text = "Module:";
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Location = new System.Drawing.Point(215, 7);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(170, 21);
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            this.btnSearch.Location = new System.Drawing.Point(400, 5);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 25);
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // uHidCheckList1
            // 
            this.uHidCheckList1.Dock = System.Windows.Forms.DockStyle.Left;
            this.uHidCheckList1.Name = "uHidCheckList1";
            this.uHidCheckList1.Size = new System.Drawing.Size(170, 400);
            // 
            // listViewData
            // 
            this.listViewData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewData.FullRowSelect = true;
            this.listViewData.GridLines = true;
            this.listViewData.Name = "listViewData";
            this.listViewData.View = System.Windows.Forms.View.Details;
            this.listViewData.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] { "Chip time", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Acceleration (g)", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Angular velocity (°/s)", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Angle (°)", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Magnetic field", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Temperature (℃)", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Port status", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Pressure (Pa)", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Altitude (m)", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Longitude", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Latitude", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "GPS height (m)", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "GPS yaw (°)", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Ground speed", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Quaternion", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "Satellites", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "PDOP", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "HDOP", "" }),
            new System.Windows.Forms.ListViewItem(new string[] { "VDOP", "" })});
            this.columnHeader1.Text = "Item";
            this.columnHeader1.Width = 180;
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 380;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Name = "statusStrip1";
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Welcome!";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.listViewData);
            this.Controls.Add(this.uHidCheckList1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.Text = "MiniIMU";
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuConfig;
        private System.Windows.Forms.ToolStripMenuItem mnuRegister;
        private System.Windows.Forms.ToolStripMenuItem mnu3D;
        private System.Windows.Forms.ToolStripMenuItem mnuCal;
        private System.Windows.Forms.ToolStripMenuItem mnuBle;
        private System.Windows.Forms.ToolStripMenuItem mnuBind;
        private System.Windows.Forms.ToolStripMenuItem mnuChart;
        private System.Windows.Forms.ToolStripMenuItem mnuComWrite;
        private System.Windows.Forms.ToolStripMenuItem mnuSimulator;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cbBaud;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Button btnSearch;
        private MiniIMU.Other.UHidCheckList uHidCheckList1;
        private System.Windows.Forms.ListView listViewData;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Timer timer1;
    }
}
