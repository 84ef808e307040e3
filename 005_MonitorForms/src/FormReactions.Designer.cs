namespace Monitor.Forms
{
    partial class FormReactions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReactions));
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.textNote = new System.Windows.Forms.TextBox();
            this.timerClock = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.textReason = new System.Windows.Forms.TextBox();
            this.textPatrol = new System.Windows.Forms.TextBox();
            this.cbNoteFinished = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // textNote
            // 
            resources.ApplyResources(this.textNote, "textNote");
            this.textNote.Name = "textNote";
            // 
            // timerClock
            // 
            this.timerClock.Interval = 300;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelUser
            // 
            resources.ApplyResources(this.labelUser, "labelUser");
            this.labelUser.Name = "labelUser";
            // 
            // textReason
            // 
            resources.ApplyResources(this.textReason, "textReason");
            this.textReason.Name = "textReason";
            // 
            // textPatrol
            // 
            resources.ApplyResources(this.textPatrol, "textPatrol");
            this.textPatrol.Name = "textPatrol";
            // 
            // cbNoteFinished
            // 
            resources.ApplyResources(this.cbNoteFinished, "cbNoteFinished");
            this.cbNoteFinished.Name = "cbNoteFinished";
            this.cbNoteFinished.UseVisualStyleBackColor = true;
            // 
            // FormReactions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.cbNoteFinished);
            this.Controls.Add(this.textPatrol);
            this.Controls.Add(this.textReason);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textNote);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormReactions";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormReactions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox textNote;
        private System.Windows.Forms.Timer timerClock;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textReason;
        private System.Windows.Forms.TextBox textPatrol;
        public System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.CheckBox cbNoteFinished;
    }
}
