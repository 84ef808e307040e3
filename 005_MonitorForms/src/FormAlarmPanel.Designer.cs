namespace Monitor.Forms
{
    partial class FormAlarmPanel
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
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.AutoScroll = true;
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtons.Name = "panelButtons";
            // 
            // FormAlarmPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 290);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormAlarmPanel";
            this.ShowInTaskbar = false;
            this.Text = "Alarm panel";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAlarmPanel_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel panelButtons;
    }
}
