/*
 * A button that paints a 2-pixel dotted red frame over its normal look while AlarmState is true.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FormControls
{
	public partial class CustomButton : Button
	{
		private bool _alarmBorder = false;
		public CustomButton()
		{
			InitializeComponent();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_alarmBorder)
				ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Red, 2, ButtonBorderStyle.Dotted, Color.Red, 2, ButtonBorderStyle.Dotted, Color.Red, 2, ButtonBorderStyle.Dotted, Color.Red, 2, ButtonBorderStyle.Dotted);
			else
				ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Red, 1, ButtonBorderStyle.None, Color.Red, 1, ButtonBorderStyle.None, Color.Red, 1, ButtonBorderStyle.None, Color.Red, 1, ButtonBorderStyle.None);
		}

		/// <summary>
		/// Тревожный статус, с последующей отрисовкой бордюра
		/// </summary>
		public bool AlarmState
		{
			get
			{
				return _alarmBorder;
			}
			set
			{
				_alarmBorder = value;
				// Refresh forces an immediate repaint, so each blink step shows without waiting
				// for some other invalidation.
				this.Refresh();
			}
		}
	}
}
