/*
 * Wraps a borderless TextBox in a control that draws its own one-pixel frame. Equal minimum and
 * maximum heights hold the control at 20 pixels, and padding surrounds the docked text box.
 * Colour, text, length, caret and margin members forward to the inner text box. The colour setters
 * also set the outer control, so the padding strip matches. TextChanged subscribers are attached
 * to the outer control and to every child, so typing in the inner box raises them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace FormControls
{
	public class CustomTextBox : System.Windows.Forms.UserControl
	{
		#region Declarations
		
		private System.Windows.Forms.TextBox innerTextBox;
		
		//Border variables
		[
		Browsable(true)
		]
		
		private Color borderColor=Color.Black;
		
		//Backcolor variables
		[
		System.ComponentModel.Browsable(true)
		]
		
		private Color backColor=SystemColors.Window;
		
		//Forecolor variables
		[
		System.ComponentModel.Browsable(true)
		]
		
		private Color foreColor=Color.Black;
		
		//Textbox text
		[
		System.ComponentModel.Browsable(true)
		]
		
		private string text=String.Empty;

		private System.ComponentModel.IContainer components = null;

		#endregion

		public CustomTextBox()
		{
			InitializeComponent();
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Sides run left, top, right, bottom, so the left and top edges are outset and the
			// right and bottom edges inset, all in borderColor.
			ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColor, 1, ButtonBorderStyle.Outset,
			borderColor, 1, ButtonBorderStyle.Outset, borderColor, 1, ButtonBorderStyle.Inset,
			borderColor, 1, ButtonBorderStyle.Inset);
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
		
		public new Color BackColor
		{
		    get { return this.backColor; }
		    set
		       {
				this.backColor = value;
				
				base.BackColor = this.backColor;
				this.innerTextBox.BackColor = this.backColor;
				
				this.Refresh();
		       }
		}
		
		public new Color ForeColor
		{
		    get { return this.foreColor; }
		    set
		       {
				this.foreColor = value;
				
				base.ForeColor = this.foreColor;
				this.innerTextBox.ForeColor = this.foreColor;
				
				this.Refresh();
		       }
		}
		
		public new string Text
		{
		    // The inner box holds the text, so the getter reflects typing without any syncing.
		    get { return innerTextBox.Text; }
		    set
		       {
				innerTextBox.Text = value;
				this.Refresh();
		       }
		}
		
		//Typed text and value change
		  [Browsable(true)]
		  public new event EventHandler TextChanged  
		  {
			// Handlers added here receive the inner TextBox as sender when its text changes. A
			// control added to Controls afterwards gets no handler.
			add
			{
			    base.TextChanged += value;

			    // Propagate to each inner control as well
			    foreach (Control c in Controls)
			      c.TextChanged += value;
			}
			remove
			{
			    base.TextChanged -= value;

			    // Remove propagated handler
			    foreach (Control c in Controls)
			      c.TextChanged -= value;
		  }
		  }
		
		[Browsable(true)]
		public int MaxLength
		{
		    get { return innerTextBox.MaxLength; }
		    set { innerTextBox.MaxLength = value; }
		}
		
		[Browsable(true)]
		public int SelectionStart
		{
		    get { return innerTextBox.SelectionStart; }
		    set { innerTextBox.SelectionStart = value; }
		}
		
		/// <summary>
		/// Hides Control.Margin, so the Padding(0) assigned in InitializeComponent goes to the
		/// inner text box, not to this control.
		/// </summary>
		[Browsable(true)]
		public new Padding Margin
		{
		    get { return innerTextBox.Margin; }
		    set { innerTextBox.Margin = value; }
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
		/// Padding of 1,3,1,1 inside the fixed 20-pixel height leaves 16 pixels for the inner box,
		/// whose own height is clamped to 15.
		/// </summary>
		private void InitializeComponent()
		{
			this.innerTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();

			this.innerTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.innerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.innerTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.innerTextBox.Location = new System.Drawing.Point(1, 3);
			this.innerTextBox.MaximumSize = new System.Drawing.Size(1000, 15);
			this.innerTextBox.MinimumSize = new System.Drawing.Size(0, 15);
			this.innerTextBox.Name = "innerTextBox";
			this.innerTextBox.Size = new System.Drawing.Size(128, 13);
			this.innerTextBox.TabIndex = 0;

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.innerTextBox);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MaximumSize = new System.Drawing.Size(1000, 20);
			this.MinimumSize = new System.Drawing.Size(0, 20);
			this.Name = "CustomTextBox";
			this.Padding = new System.Windows.Forms.Padding(1, 3, 1, 1);
			this.Size = new System.Drawing.Size(130, 20);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
