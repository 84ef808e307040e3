namespace Monitor.Forms
{
    partial class FormObjectTech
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormObjectTech));
            this.label1 = new System.Windows.Forms.Label();
            this.comboMaster = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textCount = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.checkActive = new System.Windows.Forms.CheckBox();
            this.checkOwn = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.comboMaster, "comboMaster");
            this.comboMaster.FormattingEnabled = true;
            this.comboMaster.Name = "comboMaster";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.textCount, "textCount");
            this.textCount.Name = "textCount";
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            resources.ApplyResources(this.checkActive, "checkActive");
            this.checkActive.Name = "checkActive";
            this.checkActive.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkOwn, "checkOwn");
            this.checkOwn.Name = "checkOwn";
            this.checkOwn.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.checkOwn);
            this.Controls.Add(this.checkActive);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.textCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboMaster);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormObjectTech";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormObjectTech_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboMaster;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textCount;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox checkActive;
        private System.Windows.Forms.CheckBox checkOwn;
    }
}
