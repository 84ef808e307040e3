/*
 * Draws a container whose inner panel is docked inside a one-pixel padding, leaving a frame for
 * the border that OnPaint draws. The window always carries the transparent extended style. The
 * base background is never filled, so what lies beneath shows through unless button style is on;
 * then a vertical gradient fills the area inside the border. The transparent and button-style
 * setters together decide the base background colour and rebuild the handle. In button style, the
 * pointer entering or leaving the inner panel swaps the gradient and border colours and repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace FormControls
{
	public class CustomPanel : System.Windows.Forms.UserControl
	{
		#region Declarations
		
		/// <summary>
		/// Chooses in OnPaint between a one-pixel border and none.
		/// </summary>
		public enum BStyle : int { None=0, Single=1 }
		
		private System.Windows.Forms.Panel innerPanel;
		
		//Panel Border variables
		[
		System.ComponentModel.Browsable(true)
		]
		
		private Color borderColor=Color.Black;
		
		//Panel border style
		[
		System.ComponentModel.Browsable(true)
		]
		
		private BStyle borderStyle=BStyle.Single;
		
		/// <summary>
		/// Goes to base.BackColor only when transparency and button style are both off.
		/// </summary>
		private Color backColor=SystemColors.Control;
		/// <summary>
		/// Alpha-0 colour given to base.BackColor. Assigning it needs the
		/// SupportsTransparentBackColor style that the constructor sets.
		/// </summary>
		private Color backColorTransparent=Color.FromArgb(0, 0, 0, 0);
		
		private bool isTransparent=false;
		
		private bool isButtonStyle=false;
		
		/// <summary>
		/// Resting gradient colours for button style, which innerPanel_MouseLeave restores.
		/// </summary>
		private Color beginColor=Color.FromArgb(255, 238, 238, 238);
		private Color endColor=Color.FromArgb(255, 230, 230, 230);

		private System.ComponentModel.IContainer components = null;

		#endregion

		public CustomPanel()
		{
			InitializeComponent();
			
			// SupportsTransparentBackColor must be on before any alpha-0 colour reaches
			// base.BackColor, or WinForms rejects the assignment.
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
		}
		
		
		//Background transparent
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				cp.ExStyle |= 0x20;    //Turn on WS_EX_TRANSPARENT
				return cp;
			}
		}
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The base background painting is never called, so outside button style nothing is
			// filled and what lies beneath shows through.
			// A client of two pixels or less has no room inside the border, and the gradient brush
			// takes no empty rectangle.
			if(isButtonStyle && this.ClientSize.Width > 2 && this.ClientSize.Height > 2)
			{
				// At the 313 by 150 size from InitializeComponent this gives a 311 by 148
				// rectangle at (1,1), the same area the inner panel fills.
				Rectangle rect = new Rectangle(1, 1, this.ClientSize.Width-2 , this.ClientSize.Height-2);
				using(LinearGradientBrush brush = new LinearGradientBrush(rect, beginColor, endColor, 90.0f))
				{
					e.Graphics.FillRectangle(brush, rect);
				}
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			
			base.OnPaint(e);
			
			if(borderStyle == BStyle.Single)
			{
				// DrawBorder takes the sides in left, top, right, bottom order, so the left and
				// top edges are outset and the right and bottom edges inset.
				ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColor, 1, ButtonBorderStyle.Outset,
				borderColor, 1, ButtonBorderStyle.Outset, borderColor, 1, ButtonBorderStyle.Inset,
				borderColor, 1, ButtonBorderStyle.Inset);
			}
			else
			{
				// With every side set to None, nothing is drawn.
				ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColor, 1, ButtonBorderStyle.None,
				borderColor, 1, ButtonBorderStyle.None, borderColor, 1, ButtonBorderStyle.None,
				borderColor, 1, ButtonBorderStyle.None);
			}
		}
		
		
		//Border properties
		public Color BorderColor
		{
		    get { return this.borderColor; }
		    set
		       {
				this.borderColor = value;
				this.Refresh();
		       }
		}
		
		/// <summary>
		/// Declared without new or override, so it hides Control.BackColor. Assignments inside this
		/// class, including the one in InitializeComponent, reach this member, so backColor holds
		/// Color.Transparent after construction.
		/// </summary>
		public Color BackColor
		{
		    get { return this.backColor; }
		    set
		       {
				this.backColor = value;
				this.Refresh();
		       }
		}

		public BStyle BorderStyleNew
		{
		    get { return this.borderStyle; }
		    set
		       {
				this.borderStyle = value;
				this.Refresh();
		       }
		}
		
		
		public bool setTransparent
		{
		    get { return this.isTransparent; }
		    set
		       {
				this.isTransparent = value;
				
				// Either flag calls for the alpha-0 colour; only with both flags off is the stored
				// backColor applied.
				if(this.isTransparent || this.isButtonStyle)
				{
					base.BackColor = this.backColorTransparent;
				}
				else
				{
					base.BackColor = this.backColor;
				}
				
				// Rebuilding the handle reads CreateParams again, which always adds the
				// transparent extended style.
				this.RecreateHandle();
		       }
		}
		
		public bool setButtonStyle
		{
		    get { return this.isButtonStyle; }
		    set
		       {
				this.isButtonStyle = value;
				
				if(this.isButtonStyle || this.isTransparent)
				{
					// Turning button style on clears transparency; turning it off keeps it. The nested
					// setter may assign backColor and recreate the handle, so the alpha-0 colour is
					// reassigned after it.
					if(this.isButtonStyle) this.setTransparent = false;
					base.BackColor = this.backColorTransparent;
				}
				else
				{
					base.BackColor = this.backColor;
				}
				
				this.RecreateHandle();
				this.Refresh();
		       }
		}

		
		private void innerPanel_MouseEnter(object sender, System.EventArgs e)
		{
			if(this.isButtonStyle)
			{
				// Hover colours. The inner panel fills everything except the one-pixel frame, so
				// these apply once the pointer crosses into that area.
				this.beginColor=Color.FromArgb(255, 236, 244, 252);
    				this.endColor=Color.FromArgb(255, 220, 236, 252);
				this.borderColor=System.Drawing.Color.FromArgb(255, 86, 157, 229);
				
				this.RecreateHandle();
				this.Refresh();
			}
		}

		private void innerPanel_MouseLeave(object sender, System.EventArgs e)
		{
			if(this.isButtonStyle)
			{
				this.beginColor=Color.FromArgb(255, 238, 238, 238);
    				this.endColor=Color.FromArgb(255, 230, 230, 230);
				// Leaving sets this blue border rather than the initial black, so after the first
				// hover the border keeps this colour.
				this.borderColor=System.Drawing.Color.FromArgb(255, 126, 180, 234);
				
				this.RecreateHandle();
				this.Refresh();
			}
		}
		
		/// <summary>
		/// Passes through to the base property but hides it from the property grid; the drawn
		/// border is chosen through BorderStyleNew.
		/// </summary>
		[Browsable(false)]
		public System.Windows.Forms.BorderStyle BorderStyle
		{
		    get { return base.BorderStyle; }
		    set { base.BorderStyle = value; }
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

		private void InitializeComponent()
		{
			this.innerPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();

			this.innerPanel.BackColor = System.Drawing.Color.Transparent;
			this.innerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.innerPanel.ForeColor = System.Drawing.Color.Transparent;
			this.innerPanel.Location = new System.Drawing.Point(1, 1);
			this.innerPanel.Name = "innerPanel";
			this.innerPanel.Size = new System.Drawing.Size(311, 148);
			this.innerPanel.TabIndex = 0;

			this.innerPanel.MouseEnter+=new System.EventHandler(this.innerPanel_MouseEnter);
			this.innerPanel.MouseLeave+=new System.EventHandler(this.innerPanel_MouseLeave);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.innerPanel);
			this.ForeColor = System.Drawing.Color.Transparent;
			this.Name = "CustomPanel";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Size = new System.Drawing.Size(313, 150);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
