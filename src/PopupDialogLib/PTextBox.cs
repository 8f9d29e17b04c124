using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>A text box whose back colour is the normal window colour or its parent's.</summary>
	public class PTextBox : TextBox
	{
		public enum BackColors
		{
			Normal,
			Transparent
		}

		private BackColors m_backGroundColor = BackColors.Normal;

		public BackColors BackGroundColor
		{
			get { return m_backGroundColor; }
			set
			{
				m_backGroundColor = value;
				// A text box takes no see-through colour, so a see-through parent leaves the window colour.
				Color parentColor = Parent != null ? Parent.BackColor : SystemColors.Window;
				BackColor = value == BackColors.Transparent && parentColor.A == 255 ? parentColor : SystemColors.Window;
			}
		}

		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged(e);
			BackGroundColor = m_backGroundColor;
		}
	}
}
