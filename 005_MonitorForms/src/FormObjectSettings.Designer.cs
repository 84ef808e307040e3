namespace Monitor.Forms
{
    partial class FormObjectSettings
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
            this.tabLists = new System.Windows.Forms.TabControl();
            this.tabRegions = new System.Windows.Forms.TabPage();
            this.gridRegions = new System.Windows.Forms.DataGridView();
            this.panelRegions = new System.Windows.Forms.Panel();
            this.btnRegionAdd = new System.Windows.Forms.Button();
            this.btnRegionEdit = new System.Windows.Forms.Button();
            this.tabReceivers = new System.Windows.Forms.TabPage();
            this.gridReceivers = new System.Windows.Forms.DataGridView();
            this.panelReceivers = new System.Windows.Forms.Panel();
            this.btnReceiverAdd = new System.Windows.Forms.Button();
            this.btnReceiverEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tabLists
            // 
            this.tabLists.Controls.Add(this.tabRegions);
            this.tabLists.Controls.Add(this.tabReceivers);
            this.tabLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLists.Name = "tabLists";
            // 
            // tabRegions
            // 
            this.tabRegions.Controls.Add(this.gridRegions);
            this.tabRegions.Controls.Add(this.panelRegions);
            this.tabRegions.Name = "tabRegions";
            this.tabRegions.Text = "Regions";
            // 
            // gridRegions
            // 
            this.gridRegions.AllowUserToAddRows = false;
            this.gridRegions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridRegions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRegions.MultiSelect = false;
            this.gridRegions.Name = "gridRegions";
            this.gridRegions.ReadOnly = true;
            this.gridRegions.RowHeadersVisible = false;
            this.gridRegions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridRegions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnRegionEdit_Click);
            // 
            // panelRegions
            // 
            this.panelRegions.Controls.Add(this.btnRegionAdd);
            this.panelRegions.Controls.Add(this.btnRegionEdit);
            this.panelRegions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelRegions.Name = "panelRegions";
            this.panelRegions.Size = new System.Drawing.Size(560, 34);
            // 
            // btnRegionAdd
            // 
            this.btnRegionAdd.Location = new System.Drawing.Point(6, 5);
            this.btnRegionAdd.Name = "btnRegionAdd";
            this.btnRegionAdd.Size = new System.Drawing.Size(80, 24);
            this.btnRegionAdd.Text = "&Add";
            this.btnRegionAdd.Click += new System.EventHandler(this.btnRegionAdd_Click);
            // 
            // btnRegionEdit
            // 
            this.btnRegionEdit.Location = new System.Drawing.Point(92, 5);
            this.btnRegionEdit.Name = "btnRegionEdit";
            this.btnRegionEdit.Size = new System.Drawing.Size(80, 24);
            this.btnRegionEdit.Text = "&Edit";
            this.btnRegionEdit.Click += new System.EventHandler(this.btnRegionEdit_Click);
            // 
            // tabReceivers
            // 
            this.tabReceivers.Controls.Add(this.gridReceivers);
            this.tabReceivers.Controls.Add(this.panelReceivers);
            this.tabReceivers.Name = "tabReceivers";
            this.tabReceivers.Text = "Receivers";
            // 
            // gridReceivers
            // 
            this.gridReceivers.AllowUserToAddRows = false;
            this.gridReceivers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridReceivers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridReceivers.MultiSelect = false;
            this.gridReceivers.Name = "gridReceivers";
            this.gridReceivers.ReadOnly = true;
            this.gridReceivers.RowHeadersVisible = false;
            this.gridReceivers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridReceivers.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnReceiverEdit_Click);
            // 
            // panelReceivers
            // 
            this.panelReceivers.Controls.Add(this.btnReceiverAdd);
            this.panelReceivers.Controls.Add(this.btnReceiverEdit);
            this.panelReceivers.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelReceivers.Name = "panelReceivers";
            this.panelReceivers.Size = new System.Drawing.Size(560, 34);
            // 
            // btnReceiverAdd
            // 
            this.btnReceiverAdd.Location = new System.Drawing.Point(6, 5);
            this.btnReceiverAdd.Name = "btnReceiverAdd";
            this.btnReceiverAdd.Size = new System.Drawing.Size(80, 24);
            this.btnReceiverAdd.Text = "&Add";
            this.btnReceiverAdd.Click += new System.EventHandler(this.btnReceiverAdd_Click);
            // 
            // btnReceiverEdit
            // 
            this.btnReceiverEdit.Location = new System.Drawing.Point(92, 5);
            this.btnReceiverEdit.Name = "btnReceiverEdit";
            this.btnReceiverEdit.Size = new System.Drawing.Size(80, 24);
            this.btnReceiverEdit.Text = "&Edit";
            this.btnReceiverEdit.Click += new System.EventHandler(this.btnReceiverEdit_Click);
            // 
            // FormObjectSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 380);
            this.Controls.Add(this.tabLists);
            this.Name = "FormObjectSettings";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.FormObjectSettings_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabLists;
        private System.Windows.Forms.TabPage tabRegions;
        private System.Windows.Forms.DataGridView gridRegions;
        private System.Windows.Forms.Panel panelRegions;
        private System.Windows.Forms.Button btnRegionAdd;
        private System.Windows.Forms.Button btnRegionEdit;
        private System.Windows.Forms.TabPage tabReceivers;
        private System.Windows.Forms.DataGridView gridReceivers;
        private System.Windows.Forms.Panel panelReceivers;
        private System.Windows.Forms.Button btnReceiverAdd;
        private System.Windows.Forms.Button btnReceiverEdit;
    }
}
