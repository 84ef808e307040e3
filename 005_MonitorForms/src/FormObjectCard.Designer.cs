namespace Monitor.Forms
{
    partial class FormObjectCard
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
            this.labelObject = new System.Windows.Forms.Label();
            this.labelDetails = new System.Windows.Forms.Label();
            this.tabLists = new System.Windows.Forms.TabControl();
            this.tabZones = new System.Windows.Forms.TabPage();
            this.gridZones = new System.Windows.Forms.DataGridView();
            this.panelZones = new System.Windows.Forms.Panel();
            this.btnZoneAdd = new System.Windows.Forms.Button();
            this.btnZoneEdit = new System.Windows.Forms.Button();
            this.tabTech = new System.Windows.Forms.TabPage();
            this.gridTech = new System.Windows.Forms.DataGridView();
            this.panelTech = new System.Windows.Forms.Panel();
            this.btnTechAdd = new System.Windows.Forms.Button();
            this.btnTechEdit = new System.Windows.Forms.Button();
            this.tabMessages = new System.Windows.Forms.TabPage();
            this.gridMessages = new System.Windows.Forms.DataGridView();
            this.panelMessages = new System.Windows.Forms.Panel();
            this.btnMessageAdd = new System.Windows.Forms.Button();
            this.btnMessageEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelObject
            // 
            this.labelObject.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelObject.Name = "labelObject";
            this.labelObject.Size = new System.Drawing.Size(560, 24);
            // 
            // labelDetails
            // 
            this.labelDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDetails.Name = "labelDetails";
            this.labelDetails.Size = new System.Drawing.Size(560, 36);
            // 
            // tabLists
            // 
            this.tabLists.Controls.Add(this.tabZones);
            this.tabLists.Controls.Add(this.tabTech);
            this.tabLists.Controls.Add(this.tabMessages);
            this.tabLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLists.Name = "tabLists";
            // 
            // tabZones
            // 
            this.tabZones.Controls.Add(this.gridZones);
            this.tabZones.Controls.Add(this.panelZones);
            this.tabZones.Name = "tabZones";
            this.tabZones.Text = "Zones";
            // 
            // gridZones
            // 
            this.gridZones.AllowUserToAddRows = false;
            this.gridZones.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridZones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridZones.MultiSelect = false;
            this.gridZones.Name = "gridZones";
            this.gridZones.ReadOnly = true;
            this.gridZones.RowHeadersVisible = false;
            this.gridZones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridZones.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnZoneEdit_Click);
            // 
            // panelZones
            // 
            this.panelZones.Controls.Add(this.btnZoneAdd);
            this.panelZones.Controls.Add(this.btnZoneEdit);
            this.panelZones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelZones.Name = "panelZones";
            this.panelZones.Size = new System.Drawing.Size(560, 34);
            // 
            // btnZoneAdd
            // 
            this.btnZoneAdd.Location = new System.Drawing.Point(6, 5);
            this.btnZoneAdd.Name = "btnZoneAdd";
            this.btnZoneAdd.Size = new System.Drawing.Size(80, 24);
            this.btnZoneAdd.Text = "&Add";
            this.btnZoneAdd.Click += new System.EventHandler(this.btnZoneAdd_Click);
            // 
            // btnZoneEdit
            // 
            this.btnZoneEdit.Location = new System.Drawing.Point(92, 5);
            this.btnZoneEdit.Name = "btnZoneEdit";
            this.btnZoneEdit.Size = new System.Drawing.Size(80, 24);
            this.btnZoneEdit.Text = "&Edit";
            this.btnZoneEdit.Click += new System.EventHandler(this.btnZoneEdit_Click);
            // 
            // tabTech
            // 
            this.tabTech.Controls.Add(this.gridTech);
            this.tabTech.Controls.Add(this.panelTech);
            this.tabTech.Name = "tabTech";
            this.tabTech.Text = "Equipment";
            // 
            // gridTech
            // 
            this.gridTech.AllowUserToAddRows = false;
            this.gridTech.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridTech.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTech.MultiSelect = false;
            this.gridTech.Name = "gridTech";
            this.gridTech.ReadOnly = true;
            this.gridTech.RowHeadersVisible = false;
            this.gridTech.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTech.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnTechEdit_Click);
            // 
            // panelTech
            // 
            this.panelTech.Controls.Add(this.btnTechAdd);
            this.panelTech.Controls.Add(this.btnTechEdit);
            this.panelTech.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTech.Name = "panelTech";
            this.panelTech.Size = new System.Drawing.Size(560, 34);
            // 
            // btnTechAdd
            // 
            this.btnTechAdd.Location = new System.Drawing.Point(6, 5);
            this.btnTechAdd.Name = "btnTechAdd";
            this.btnTechAdd.Size = new System.Drawing.Size(80, 24);
            this.btnTechAdd.Text = "&Add";
            this.btnTechAdd.Click += new System.EventHandler(this.btnTechAdd_Click);
            // 
            // btnTechEdit
            // 
            this.btnTechEdit.Location = new System.Drawing.Point(92, 5);
            this.btnTechEdit.Name = "btnTechEdit";
            this.btnTechEdit.Size = new System.Drawing.Size(80, 24);
            this.btnTechEdit.Text = "&Edit";
            this.btnTechEdit.Click += new System.EventHandler(this.btnTechEdit_Click);
            // 
            // tabMessages
            // 
            this.tabMessages.Controls.Add(this.gridMessages);
            this.tabMessages.Controls.Add(this.panelMessages);
            this.tabMessages.Name = "tabMessages";
            this.tabMessages.Text = "Messages";
            // 
            // gridMessages
            // 
            this.gridMessages.AllowUserToAddRows = false;
            this.gridMessages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMessages.MultiSelect = false;
            this.gridMessages.Name = "gridMessages";
            this.gridMessages.ReadOnly = true;
            this.gridMessages.RowHeadersVisible = false;
            this.gridMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMessages.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnMessageEdit_Click);
            // 
            // panelMessages
            // 
            this.panelMessages.Controls.Add(this.btnMessageAdd);
            this.panelMessages.Controls.Add(this.btnMessageEdit);
            this.panelMessages.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMessages.Name = "panelMessages";
            this.panelMessages.Size = new System.Drawing.Size(560, 34);
            // 
            // btnMessageAdd
            // 
            this.btnMessageAdd.Location = new System.Drawing.Point(6, 5);
            this.btnMessageAdd.Name = "btnMessageAdd";
            this.btnMessageAdd.Size = new System.Drawing.Size(80, 24);
            this.btnMessageAdd.Text = "&Add";
            this.btnMessageAdd.Click += new System.EventHandler(this.btnMessageAdd_Click);
            // 
            // btnMessageEdit
            // 
            this.btnMessageEdit.Location = new System.Drawing.Point(92, 5);
            this.btnMessageEdit.Name = "btnMessageEdit";
            this.btnMessageEdit.Size = new System.Drawing.Size(80, 24);
            this.btnMessageEdit.Text = "&Edit";
            this.btnMessageEdit.Click += new System.EventHandler(this.btnMessageEdit_Click);
            // 
            // FormObjectCard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 380);
            this.Controls.Add(this.tabLists);
            this.Controls.Add(this.labelDetails);
            this.Controls.Add(this.labelObject);
            this.Name = "FormObjectCard";
            this.Text = "Object";
            this.Load += new System.EventHandler(this.FormObjectCard_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelObject;
        private System.Windows.Forms.Label labelDetails;
        private System.Windows.Forms.TabControl tabLists;
        private System.Windows.Forms.TabPage tabZones;
        private System.Windows.Forms.DataGridView gridZones;
        private System.Windows.Forms.Panel panelZones;
        private System.Windows.Forms.Button btnZoneAdd;
        private System.Windows.Forms.Button btnZoneEdit;
        private System.Windows.Forms.TabPage tabTech;
        private System.Windows.Forms.DataGridView gridTech;
        private System.Windows.Forms.Panel panelTech;
        private System.Windows.Forms.Button btnTechAdd;
        private System.Windows.Forms.Button btnTechEdit;
        private System.Windows.Forms.TabPage tabMessages;
        private System.Windows.Forms.DataGridView gridMessages;
        private System.Windows.Forms.Panel panelMessages;
        private System.Windows.Forms.Button btnMessageAdd;
        private System.Windows.Forms.Button btnMessageEdit;
    }
}
