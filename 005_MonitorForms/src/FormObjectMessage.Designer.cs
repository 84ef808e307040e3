namespace Monitor.Forms
{
    partial class FormObjectMessage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormObjectMessage));
            this.label1 = new System.Windows.Forms.Label();
            this.comboSignal = new System.Windows.Forms.ComboBox();
            this.textAlarmMessage = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textAlarmCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textRestoreMessage = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textRestoreCode = new System.Windows.Forms.TextBox();
            this.checkTest = new System.Windows.Forms.CheckBox();
            this.textTest = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.checkRest = new System.Windows.Forms.CheckBox();
            this.checkAlarmToolTip = new System.Windows.Forms.CheckBox();
            this.checkRestoreToolTip = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.comboSignal, "comboSignal");
            this.comboSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSignal.FormattingEnabled = true;
            this.comboSignal.Name = "comboSignal";
            this.comboSignal.SelectedIndexChanged += new System.EventHandler(this.comboSignal_SelectedIndexChanged);
            resources.ApplyResources(this.textAlarmMessage, "textAlarmMessage");
            this.textAlarmMessage.Name = "textAlarmMessage";
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.textAlarmCode, "textAlarmCode");
            this.textAlarmCode.Name = "textAlarmCode";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.textRestoreMessage, "textRestoreMessage");
            this.textRestoreMessage.Name = "textRestoreMessage";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.textRestoreCode, "textRestoreCode");
            this.textRestoreCode.Name = "textRestoreCode";
            resources.ApplyResources(this.checkTest, "checkTest");
            this.checkTest.Name = "checkTest";
            this.checkTest.UseVisualStyleBackColor = true;
            this.checkTest.CheckedChanged += new System.EventHandler(this.checkTest_CheckedChanged);
            resources.ApplyResources(this.textTest, "textTest");
            this.textTest.Name = "textTest";
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.checkRest, "checkRest");
            this.checkRest.Name = "checkRest";
            this.checkRest.UseVisualStyleBackColor = true;
            this.checkRest.CheckedChanged += new System.EventHandler(this.checkRest_CheckedChanged);
            resources.ApplyResources(this.checkAlarmToolTip, "checkAlarmToolTip");
            this.checkAlarmToolTip.Name = "checkAlarmToolTip";
            this.checkAlarmToolTip.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkRestoreToolTip, "checkRestoreToolTip");
            this.checkRestoreToolTip.Name = "checkRestoreToolTip";
            this.checkRestoreToolTip.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.label7);
            this.Controls.Add(this.checkRestoreToolTip);
            this.Controls.Add(this.checkAlarmToolTip);
            this.Controls.Add(this.checkRest);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.textTest);
            this.Controls.Add(this.checkTest);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textRestoreCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textRestoreMessage);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textAlarmCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.textAlarmMessage);
            this.Controls.Add(this.comboSignal);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormObjectMessage";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormObjectMessage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboSignal;
        private System.Windows.Forms.TextBox textAlarmMessage;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textAlarmCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textRestoreMessage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textRestoreCode;
        private System.Windows.Forms.CheckBox checkTest;
        private System.Windows.Forms.TextBox textTest;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkRest;
        private System.Windows.Forms.CheckBox checkAlarmToolTip;
        private System.Windows.Forms.CheckBox checkRestoreToolTip;
        private System.Windows.Forms.Label label7;
    }
}
