namespace Monitor.Forms
{
    partial class FormReporter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReporter));
            this.labelFrom = new System.Windows.Forms.Label();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.labelObjects = new System.Windows.Forms.Label();
            this.textObjects = new System.Windows.Forms.TextBox();
            this.btnTroubles = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            resources.ApplyResources(this.labelFrom, "labelFrom");
            this.labelFrom.Name = "labelFrom";
            resources.ApplyResources(this.dtFrom, "dtFrom");
            this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFrom.Name = "dtFrom";
            resources.ApplyResources(this.labelTo, "labelTo");
            this.labelTo.Name = "labelTo";
            resources.ApplyResources(this.dtTo, "dtTo");
            this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTo.Name = "dtTo";
            resources.ApplyResources(this.labelObjects, "labelObjects");
            this.labelObjects.Name = "labelObjects";
            resources.ApplyResources(this.textObjects, "textObjects");
            this.textObjects.Name = "textObjects";
            resources.ApplyResources(this.btnTroubles, "btnTroubles");
            this.btnTroubles.Name = "btnTroubles";
            this.btnTroubles.UseVisualStyleBackColor = true;
            this.btnTroubles.Click += new System.EventHandler(this.btnTroubles_Click);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTroubles);
            this.Controls.Add(this.textObjects);
            this.Controls.Add(this.labelObjects);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.labelFrom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormReporter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.Label labelObjects;
        private System.Windows.Forms.TextBox textObjects;
        private System.Windows.Forms.Button btnTroubles;
        private System.Windows.Forms.Button btnClose;
    }
}
