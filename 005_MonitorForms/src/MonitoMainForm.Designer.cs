namespace Monitor.Forms
{
    partial class MonitoMainForm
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReports = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.labelRegions = new System.Windows.Forms.ToolStripLabel();
            this.toolStripRegions = new System.Windows.Forms.ToolStripTextBox();
            this.labelNumber = new System.Windows.Forms.ToolStripLabel();
            this.toolStripNumber = new System.Windows.Forms.ToolStripTextBox();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuWindows,
            this.menuSettings,
            this.menuReports});
            this.menuStrip.Name = "menuStrip";
            // 
            // menuWindows
            // 
            this.menuWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLock,
            this.menuManual,
            this.menuFilter});
            this.menuWindows.Name = "menuWindows";
            this.menuWindows.Text = "&Windows";
            // 
            // menuLock
            // 
            this.menuLock.Checked = true;
            this.menuLock.CheckOnClick = true;
            this.menuLock.Name = "menuLock";
            this.menuLock.Text = "&Lock windows";
            this.menuLock.Click += new System.EventHandler(this.menuLock_Click);
            // 
            // menuManual
            // 
            this.menuManual.CheckOnClick = true;
            this.menuManual.Name = "menuManual";
            this.menuManual.Text = "&Manual reaction";
            this.menuManual.Click += new System.EventHandler(this.menuManual_Click);
            // 
            // menuFilter
            // 
            this.menuFilter.CheckOnClick = true;
            this.menuFilter.Name = "menuFilter";
            this.menuFilter.Text = "&Filter by region and number";
            // 
            // menuSettings
            // 
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Text = "&Settings";
            this.menuSettings.Click += new System.EventHandler(this.menuSettings_Click);
            // 
            // menuReports
            // 
            this.menuReports.Name = "menuReports";
            this.menuReports.Text = "&Reports";
            this.menuReports.Click += new System.EventHandler(this.menuReports_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelRegions,
            this.toolStripRegions,
            this.labelNumber,
            this.toolStripNumber});
            this.toolStrip.Name = "toolStrip";
            // 
            // labelRegions
            // 
            this.labelRegions.Name = "labelRegions";
            this.labelRegions.Text = "Regions:";
            // 
            // toolStripRegions
            // 
            this.toolStripRegions.Name = "toolStripRegions";
            this.toolStripRegions.Size = new System.Drawing.Size(200, 25);
            // Mono sizes a ToolStripTextBox by its text, ignoring Size: the minimum width keeps the designer's
            this.toolStripRegions.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.toolStripRegions.Text = "All Regions";
            this.toolStripRegions.TextChanged += new System.EventHandler(this.toolStripRegions_TextChanged);
            // 
            // labelNumber
            // 
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Text = "Object number:";
            // 
            // toolStripNumber
            // 
            this.toolStripNumber.Name = "toolStripNumber";
            this.toolStripNumber.Size = new System.Drawing.Size(80, 25);
            this.toolStripNumber.TextBox.MinimumSize = new System.Drawing.Size(80, 0);
            // 
            // MonitoMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MonitoMainForm";
            this.Text = "Monitor";
            this.Load += new System.EventHandler(this.MonitoMainForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuWindows;
        private System.Windows.Forms.ToolStripMenuItem menuLock;
        private System.Windows.Forms.ToolStripMenuItem menuManual;
        public System.Windows.Forms.ToolStripMenuItem menuFilter;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripMenuItem menuReports;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel labelRegions;
        private System.Windows.Forms.ToolStripTextBox toolStripRegions;
        private System.Windows.Forms.ToolStripLabel labelNumber;
        public System.Windows.Forms.ToolStripTextBox toolStripNumber;
    }
}
