/*
 * Shows a row of eight small disabled picture boxes over a vertical grey gradient that turns
 * bluish while the pointer is over the control. After InitializeComponent loads the image list,
 * the constructor gives each box an image by key. It also clears each box's background so the
 * gradient shows behind the icons. The mouse handlers only change the two gradient colours and
 * rebuild the handle, and OnPaintBackground reads those colours on the next paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace FormControls
{
	public class PanelList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.PictureBox imgAlarm8;
		private System.Windows.Forms.PictureBox imgAlarm7;
		private System.Windows.Forms.PictureBox imgAlarm6;
		private System.Windows.Forms.PictureBox imgAlarm5;
		private System.Windows.Forms.PictureBox imgAlarm4;
		private System.Windows.Forms.PictureBox imgAlarm3;
		private System.Windows.Forms.PictureBox imgAlarm2;
		private System.Windows.Forms.PictureBox imgAlarm1;

		private Color beginColor=Color.FromArgb(255, 238, 238, 238);
		private Color endColor=Color.FromArgb(255, 230, 230, 230);

		private System.ComponentModel.IContainer components = null;

		public PanelList()
		{
			InitializeComponent();
			
			// Keys must match the SetKeyName calls in InitializeComponent; an unknown key yields
			// no image rather than an error.
			this.imgAlarm1.Image=imageList.Images["1"];
     			this.imgAlarm2.Image=imageList.Images["3"];
      			this.imgAlarm3.Image=imageList.Images["2"];
      			this.imgAlarm4.Image=imageList.Images["2"];
      			this.imgAlarm5.Image=imageList.Images["1"];
      			this.imgAlarm6.Image=imageList.Images["3"];
      			this.imgAlarm7.Image=imageList.Images["1"];
      			this.imgAlarm8.Image=imageList.Images["1"];
      			
      			// Replaces the Control colour the designer gave the first box, so all eight boxes
      			// show the gradient beneath.
      			this.imgAlarm1.BackColor=Color.Transparent;
			this.imgAlarm2.BackColor=Color.Transparent;
			this.imgAlarm3.BackColor=Color.Transparent;
			this.imgAlarm4.BackColor=Color.Transparent;
			this.imgAlarm5.BackColor=Color.Transparent;
			this.imgAlarm6.BackColor=Color.Transparent;
			this.imgAlarm7.BackColor=Color.Transparent;
			this.imgAlarm8.BackColor=Color.Transparent;
		}
		
		//Background change
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The gradient covers the whole client area, since no border is drawn.
			Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
			using(LinearGradientBrush brush = new LinearGradientBrush(rect, beginColor, endColor, 90.0f))
			{
				e.Graphics.FillRectangle(brush, rect);
			}
		}
		
		private void PanelList_MouseEnter(object sender, System.EventArgs e)
		{
			this.beginColor=Color.FromArgb(255, 236, 244, 252);
    			this.endColor=Color.FromArgb(255, 220, 236, 252);
    			
			// Rebuilding the window makes it paint again with the new colours.
			this.RecreateHandle();
		}

		private void PanelList_MouseLeave(object sender, System.EventArgs e)
		{
			this.beginColor=Color.FromArgb(255, 238, 238, 238);
    			this.endColor=Color.FromArgb(255, 230, 230, 230);
    			
			this.RecreateHandle();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Boxes sit at y=58, 22 pixels apart starting at x=19, so the eighth starts at 173 and
		/// ends at 189, inside the 207-pixel width.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelList));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.imgAlarm8 = new System.Windows.Forms.PictureBox();
			this.imgAlarm7 = new System.Windows.Forms.PictureBox();
			this.imgAlarm6 = new System.Windows.Forms.PictureBox();
			this.imgAlarm5 = new System.Windows.Forms.PictureBox();
			this.imgAlarm4 = new System.Windows.Forms.PictureBox();
			this.imgAlarm3 = new System.Windows.Forms.PictureBox();
			this.imgAlarm2 = new System.Windows.Forms.PictureBox();
			this.imgAlarm1 = new System.Windows.Forms.PictureBox();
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
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "1");
			this.imageList.Images.SetKeyName(1, "2");
			this.imageList.Images.SetKeyName(2, "3");
			this.imageList.Images.SetKeyName(3, "4");
			// 
			// imgAlarm8
			// 
			this.imgAlarm8.Enabled = false;
			this.imgAlarm8.Location = new System.Drawing.Point(173, 58);
			this.imgAlarm8.Name = "imgAlarm8";
			this.imgAlarm8.Size = new System.Drawing.Size(16, 16);
			this.imgAlarm8.TabIndex = 23;
			this.imgAlarm8.TabStop = false;
			// 
			// imgAlarm7
			// 
			this.imgAlarm7.Enabled = false;
			this.imgAlarm7.Location = new System.Drawing.Point(151, 58);
			this.imgAlarm7.Name = "imgAlarm7";
			this.imgAlarm7.Size = new System.Drawing.Size(16, 16);
			this.imgAlarm7.TabIndex = 22;
			this.imgAlarm7.TabStop = false;
			// 
			// imgAlarm6
			// 
			this.imgAlarm6.Enabled = false;
			this.imgAlarm6.Location = new System.Drawing.Point(129, 58);
			this.imgAlarm6.Name = "imgAlarm6";
			this.imgAlarm6.Size = new System.Drawing.Size(16, 16);
			this.imgAlarm6.TabIndex = 21;
			this.imgAlarm6.TabStop = false;
			// 
			// imgAlarm5
			// 
			this.imgAlarm5.Enabled = false;
			this.imgAlarm5.Location = new System.Drawing.Point(107, 58);
			this.imgAlarm5.Name = "imgAlarm5";
			this.imgAlarm5.Size = new System.Drawing.Size(16, 16);
			this.imgAlarm5.TabIndex = 20;
			this.imgAlarm5.TabStop = false;
			// 
			// imgAlarm4
			// 
			this.imgAlarm4.Enabled = false;
			this.imgAlarm4.Location = new System.Drawing.Point(85, 58);
			this.imgAlarm4.Name = "imgAlarm4";
			this.imgAlarm4.Size = new System.Drawing.Size(16, 16);
			this.imgAlarm4.TabIndex = 19;
			this.imgAlarm4.TabStop = false;
			// 
			// imgAlarm3
			// 
			this.imgAlarm3.Enabled = false;
			this.imgAlarm3.Location = new System.Drawing.Point(63, 58);
			this.imgAlarm3.Name = "imgAlarm3";
			this.imgAlarm3.Size = new System.Drawing.Size(16, 16);
			this.imgAlarm3.TabIndex = 18;
			this.imgAlarm3.TabStop = false;
			// 
			// imgAlarm2
			// 
			this.imgAlarm2.Enabled = false;
			this.imgAlarm2.Location = new System.Drawing.Point(41, 58);
			this.imgAlarm2.Name = "imgAlarm2";
			this.imgAlarm2.Size = new System.Drawing.Size(16, 16);
			this.imgAlarm2.TabIndex = 17;
			this.imgAlarm2.TabStop = false;
			// 
			// imgAlarm1
			// 
			this.imgAlarm1.BackColor = System.Drawing.SystemColors.Control;
			this.imgAlarm1.Enabled = false;
			this.imgAlarm1.Location = new System.Drawing.Point(19, 58);
			this.imgAlarm1.Name = "imgAlarm1";
			this.imgAlarm1.Size = new System.Drawing.Size(16, 16);
			this.imgAlarm1.TabIndex = 16;
			this.imgAlarm1.TabStop = false;
			// 
			// PanelList
			// 
			this.Controls.Add(this.imgAlarm8);
			this.Controls.Add(this.imgAlarm7);
			this.Controls.Add(this.imgAlarm6);
			this.Controls.Add(this.imgAlarm5);
			this.Controls.Add(this.imgAlarm4);
			this.Controls.Add(this.imgAlarm3);
			this.Controls.Add(this.imgAlarm2);
			this.Controls.Add(this.imgAlarm1);
			this.Name = "PanelList";
			this.Size = new System.Drawing.Size(207, 91);
			this.MouseEnter += new System.EventHandler(this.PanelList_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.PanelList_MouseLeave);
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
		#endregion
	}
}
