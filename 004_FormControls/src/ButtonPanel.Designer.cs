namespace FormControls
{
    partial class ButtonPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonPanel));
            this.imageListOld = new System.Windows.Forms.ImageList(this.components);
            this.timerAlarmTick = new System.Windows.Forms.Timer(this.components);
            this.imageAlarmsList = new System.Windows.Forms.ImageList(this.components);
            this.butt = new FormControls.CustomButton();
            this.imgAlarm8 = new System.Windows.Forms.PictureBox();
            this.imgAlarm7 = new System.Windows.Forms.PictureBox();
            this.imgAlarm6 = new System.Windows.Forms.PictureBox();
            this.imgAlarm5 = new System.Windows.Forms.PictureBox();
            this.imgAlarm4 = new System.Windows.Forms.PictureBox();
            this.imgAlarm3 = new System.Windows.Forms.PictureBox();
            this.imgAlarm2 = new System.Windows.Forms.PictureBox();
            this.imgAlarm1 = new System.Windows.Forms.PictureBox();
            this.lAlarm = new System.Windows.Forms.Label();
            this.lObject = new System.Windows.Forms.Label();
            this.butt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListOld
            // 
            this.imageListOld.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListOld.ImageStream")));
            this.imageListOld.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListOld.Images.SetKeyName(0, "1");
            this.imageListOld.Images.SetKeyName(1, "2");
            this.imageListOld.Images.SetKeyName(2, "4");
            this.imageListOld.Images.SetKeyName(3, "6");
            this.imageListOld.Images.SetKeyName(4, "7");
            this.imageListOld.Images.SetKeyName(5, "8");
            this.imageListOld.Images.SetKeyName(6, "9");
            this.imageListOld.Images.SetKeyName(7, "11");
            this.imageListOld.Images.SetKeyName(8, "13");
            this.imageListOld.Images.SetKeyName(9, "14");
            // 
            // timerAlarmTick
            // 
            this.timerAlarmTick.Interval = 800;
            this.timerAlarmTick.Tick += new System.EventHandler(this.timerAlarmTick_Tick);
            // 
            // imageAlarmsList
            // 
            this.imageAlarmsList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageAlarmsList.ImageStream")));
            this.imageAlarmsList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageAlarmsList.Images.SetKeyName(0, "1");
            this.imageAlarmsList.Images.SetKeyName(1, "2");
            this.imageAlarmsList.Images.SetKeyName(2, "3");
            this.imageAlarmsList.Images.SetKeyName(3, "4");
            this.imageAlarmsList.Images.SetKeyName(4, "5");
            this.imageAlarmsList.Images.SetKeyName(5, "6");
            this.imageAlarmsList.Images.SetKeyName(6, "7");
            this.imageAlarmsList.Images.SetKeyName(7, "8");
            this.imageAlarmsList.Images.SetKeyName(8, "9");
            this.imageAlarmsList.Images.SetKeyName(9, "10");
            this.imageAlarmsList.Images.SetKeyName(10, "11");
            this.imageAlarmsList.Images.SetKeyName(11, "12");
            this.imageAlarmsList.Images.SetKeyName(12, "13");
            this.imageAlarmsList.Images.SetKeyName(13, "14");
            this.imageAlarmsList.Images.SetKeyName(14, "15");
            this.imageAlarmsList.Images.SetKeyName(15, "16");
            this.imageAlarmsList.Images.SetKeyName(16, "18");
            this.imageAlarmsList.Images.SetKeyName(17, "19");
            this.imageAlarmsList.Images.SetKeyName(18, "20");
            this.imageAlarmsList.Images.SetKeyName(19, "21");
            this.imageAlarmsList.Images.SetKeyName(20, "22");
            this.imageAlarmsList.Images.SetKeyName(21, "23");
            this.imageAlarmsList.Images.SetKeyName(22, "24");
            // 
            // butt
            // 
            this.butt.AlarmState = false;
            this.butt.BackColor = System.Drawing.SystemColors.Control;
            this.butt.Controls.Add(this.imgAlarm8);
            this.butt.Controls.Add(this.imgAlarm7);
            this.butt.Controls.Add(this.imgAlarm6);
            this.butt.Controls.Add(this.imgAlarm5);
            this.butt.Controls.Add(this.imgAlarm4);
            this.butt.Controls.Add(this.imgAlarm3);
            this.butt.Controls.Add(this.imgAlarm2);
            this.butt.Controls.Add(this.imgAlarm1);
            this.butt.Controls.Add(this.lAlarm);
            this.butt.Controls.Add(this.lObject);
            this.butt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butt.Location = new System.Drawing.Point(1, 0);
            this.butt.Name = "butt";
            this.butt.Size = new System.Drawing.Size(209, 88);
            this.butt.TabIndex = 0;
            this.butt.UseVisualStyleBackColor = true;
            this.butt.Click += new System.EventHandler(this.butt_Click);
            // 
            // imgAlarm8
            // 
            this.imgAlarm8.BackColor = System.Drawing.Color.Transparent;
            this.imgAlarm8.Enabled = false;
            this.imgAlarm8.Location = new System.Drawing.Point(166, 58);
            this.imgAlarm8.Name = "imgAlarm8";
            this.imgAlarm8.Size = new System.Drawing.Size(16, 16);
            this.imgAlarm8.TabIndex = 23;
            this.imgAlarm8.TabStop = false;
            // 
            // imgAlarm7
            // 
            this.imgAlarm7.BackColor = System.Drawing.Color.Transparent;
            this.imgAlarm7.Enabled = false;
            this.imgAlarm7.Location = new System.Drawing.Point(144, 58);
            this.imgAlarm7.Name = "imgAlarm7";
            this.imgAlarm7.Size = new System.Drawing.Size(16, 16);
            this.imgAlarm7.TabIndex = 22;
            this.imgAlarm7.TabStop = false;
            // 
            // imgAlarm6
            // 
            this.imgAlarm6.BackColor = System.Drawing.Color.Transparent;
            this.imgAlarm6.Enabled = false;
            this.imgAlarm6.Location = new System.Drawing.Point(122, 58);
            this.imgAlarm6.Name = "imgAlarm6";
            this.imgAlarm6.Size = new System.Drawing.Size(16, 16);
            this.imgAlarm6.TabIndex = 21;
            this.imgAlarm6.TabStop = false;
            // 
            // imgAlarm5
            // 
            this.imgAlarm5.BackColor = System.Drawing.Color.Transparent;
            this.imgAlarm5.Enabled = false;
            this.imgAlarm5.Location = new System.Drawing.Point(100, 58);
            this.imgAlarm5.Name = "imgAlarm5";
            this.imgAlarm5.Size = new System.Drawing.Size(16, 16);
            this.imgAlarm5.TabIndex = 20;
            this.imgAlarm5.TabStop = false;
            // 
            // imgAlarm4
            // 
            this.imgAlarm4.BackColor = System.Drawing.Color.Transparent;
            this.imgAlarm4.Enabled = false;
            this.imgAlarm4.Location = new System.Drawing.Point(78, 58);
            this.imgAlarm4.Name = "imgAlarm4";
            this.imgAlarm4.Size = new System.Drawing.Size(16, 16);
            this.imgAlarm4.TabIndex = 19;
            this.imgAlarm4.TabStop = false;
            // 
            // imgAlarm3
            // 
            this.imgAlarm3.BackColor = System.Drawing.Color.Transparent;
            this.imgAlarm3.Enabled = false;
            this.imgAlarm3.Location = new System.Drawing.Point(56, 58);
            this.imgAlarm3.Name = "imgAlarm3";
            this.imgAlarm3.Size = new System.Drawing.Size(16, 16);
            this.imgAlarm3.TabIndex = 18;
            this.imgAlarm3.TabStop = false;
            // 
            // imgAlarm2
            // 
            this.imgAlarm2.BackColor = System.Drawing.Color.Transparent;
            this.imgAlarm2.Enabled = false;
            this.imgAlarm2.Location = new System.Drawing.Point(34, 58);
            this.imgAlarm2.Name = "imgAlarm2";
            this.imgAlarm2.Size = new System.Drawing.Size(16, 16);
            this.imgAlarm2.TabIndex = 17;
            this.imgAlarm2.TabStop = false;
            // 
            // imgAlarm1
            // 
            this.imgAlarm1.BackColor = System.Drawing.Color.Transparent;
            this.imgAlarm1.Enabled = false;
            this.imgAlarm1.Location = new System.Drawing.Point(12, 58);
            this.imgAlarm1.Name = "imgAlarm1";
            this.imgAlarm1.Size = new System.Drawing.Size(16, 16);
            this.imgAlarm1.TabIndex = 16;
            this.imgAlarm1.TabStop = false;
            // 
            // lAlarm
            // 
            this.lAlarm.AutoSize = true;
            this.lAlarm.BackColor = System.Drawing.Color.Transparent;
            this.lAlarm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lAlarm.ForeColor = System.Drawing.Color.OrangeRed;
            this.lAlarm.Location = new System.Drawing.Point(9, 36);
            this.lAlarm.Name = "lAlarm";
            this.lAlarm.Size = new System.Drawing.Size(0, 13);
            this.lAlarm.TabIndex = 2;
            this.lAlarm.Click += new System.EventHandler(this.lAlarm_Click);
            // 
            // lObject
            // 
            this.lObject.AutoSize = true;
            this.lObject.BackColor = System.Drawing.Color.Transparent;
            this.lObject.ForeColor = System.Drawing.Color.Black;
            this.lObject.Location = new System.Drawing.Point(10, 14);
            this.lObject.Name = "lObject";
            this.lObject.Size = new System.Drawing.Size(0, 13);
            this.lObject.TabIndex = 1;
            this.lObject.Click += new System.EventHandler(this.lObject_Click);
            // 
            // ButtonPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butt);
            this.Name = "ButtonPanel";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 2);
            this.Size = new System.Drawing.Size(211, 90);
            this.butt.ResumeLayout(false);
            this.butt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarm1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageListOld;
        private System.Windows.Forms.PictureBox imgAlarm8;
        private System.Windows.Forms.PictureBox imgAlarm7;
        private System.Windows.Forms.PictureBox imgAlarm6;
        private System.Windows.Forms.PictureBox imgAlarm5;
        private System.Windows.Forms.PictureBox imgAlarm4;
        private System.Windows.Forms.PictureBox imgAlarm3;
        private System.Windows.Forms.PictureBox imgAlarm2;
        private System.Windows.Forms.PictureBox imgAlarm1;
        private CustomButton butt;
        private System.Windows.Forms.Label lObject;
        private System.Windows.Forms.Label lAlarm;
        private System.Windows.Forms.Timer timerAlarmTick;
        private System.Windows.Forms.ImageList imageAlarmsList;
    }
}
