namespace Monitor.Forms
{
	partial class FormChildArchive
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel dataPanel;
		private System.Windows.Forms.DataGridView objectsDataGridView;
		private System.Windows.Forms.ImageList imgStatusList;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private System.Windows.Forms.DataGridViewTextBoxColumn id;
		private System.Windows.Forms.DataGridViewImageColumn img;
		private System.Windows.Forms.DataGridViewTextBoxColumn date;
		private System.Windows.Forms.DataGridViewTextBoxColumn name;
		private System.Windows.Forms.DataGridViewTextBoxColumn message;
		private System.Windows.Forms.DataGridViewTextBoxColumn region;
		private System.Windows.Forms.DataGridViewTextBoxColumn channel;
		private System.Windows.Forms.DataGridViewTextBoxColumn code;
		private System.Windows.Forms.DataGridViewTextBoxColumn pass;
		public System.Windows.Forms.Timer timerChekArchive;
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChildArchive));
			this.dataPanel = new System.Windows.Forms.Panel();
			this.objectsDataGridView = new System.Windows.Forms.DataGridView();
			this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.img = new System.Windows.Forms.DataGridViewImageColumn();
			this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.message = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.region = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pass = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.imgStatusList = new System.Windows.Forms.ImageList(this.components);
			this.timerChekArchive = new System.Windows.Forms.Timer(this.components);
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.dataPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.objectsDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// dataPanel
			// 
			this.dataPanel.Controls.Add(this.objectsDataGridView);
			resources.ApplyResources(this.dataPanel, "dataPanel");
			this.dataPanel.Name = "dataPanel";
			// 
			// objectsDataGridView
			// 
			this.objectsDataGridView.AllowUserToAddRows = false;
			this.objectsDataGridView.AllowUserToDeleteRows = false;
			this.objectsDataGridView.AllowUserToResizeRows = false;
			this.objectsDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
			this.objectsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.objectsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.id,
			this.img,
			this.date,
			this.name,
			this.message,
			this.region,
			this.channel,
			this.code,
			this.pass});
			resources.ApplyResources(this.objectsDataGridView, "objectsDataGridView");
			this.objectsDataGridView.GridColor = System.Drawing.SystemColors.ControlLight;
			this.objectsDataGridView.Name = "objectsDataGridView";
			this.objectsDataGridView.ReadOnly = true;
			this.objectsDataGridView.RowHeadersVisible = false;
			this.objectsDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.objectsDataGridView_CellDoubleClick);
			this.objectsDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.objectsDataGridView_CellMouseClick);
			// 
			// id
			// 
			this.id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.id.DataPropertyName = "id";
			resources.ApplyResources(this.id, "id");
			this.id.Name = "id";
			this.id.ReadOnly = true;
			this.id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// img
			// 
			this.img.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.img, "img");
			this.img.Name = "img";
			this.img.ReadOnly = true;
			this.img.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// date
			// 
			this.date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.date, "date");
			this.date.Name = "date";
			this.date.ReadOnly = true;
			this.date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// name
			// 
			this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.name.DataPropertyName = "name";
			resources.ApplyResources(this.name, "name");
			this.name.Name = "name";
			this.name.ReadOnly = true;
			this.name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// message
			// 
			this.message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.message.DataPropertyName = "message";
			resources.ApplyResources(this.message, "message");
			this.message.Name = "message";
			this.message.ReadOnly = true;
			this.message.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// region
			// 
			this.region.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.region, "region");
			this.region.Name = "region";
			this.region.ReadOnly = true;
			this.region.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.region.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// channel
			// 
			this.channel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.channel, "channel");
			this.channel.Name = "channel";
			this.channel.ReadOnly = true;
			this.channel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// code
			// 
			this.code.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.code, "code");
			this.code.Name = "code";
			this.code.ReadOnly = true;
			this.code.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// pass
			// 
			this.pass.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.pass, "pass");
			this.pass.Name = "pass";
			this.pass.ReadOnly = true;
			this.pass.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.pass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// imgStatusList
			// 
			this.imgStatusList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgStatusList.ImageStream")));
			this.imgStatusList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgStatusList.Images.SetKeyName(0, "facebook");
			this.imgStatusList.Images.SetKeyName(1, "twitter");
			// 
			// timerChekArchive
			// 
			this.timerChekArchive.Interval = 300;
			this.timerChekArchive.Tick += new System.EventHandler(this.timerChekArchive_Tick);
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			// 
			// FormChildArchive
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.dataPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormChildArchive";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormChildArchive_Load);
			this.ResizeEnd += new System.EventHandler(this.FormChildArchive_ResizeEnd);
			this.dataPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.objectsDataGridView)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
