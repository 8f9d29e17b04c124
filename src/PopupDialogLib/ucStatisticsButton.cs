using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public partial class ucStatisticsButton : Control
	{
		/// <summary>The button's size class (System_Overview's lanes: smaller with more lanes); it sizes the button: Small
		/// as Lane_GUI's (131x157), Medium 156 wide (the overview centres it on a lane's column by 78), XSmall in a lane's
		/// row of seven or more.</summary>
		public ButtonSize _ButtonSize
		{
			get { return m_buttonSize; }
			set
			{
				m_buttonSize = value;
				switch (value)
				{
				case ButtonSize.XSmall: Size = new Size(98, 118); break;
				case ButtonSize.Small: Size = new Size(131, 157); break;
				case ButtonSize.Medium: default: Size = new Size(156, 187); break;
				}
			}
		}
		private ButtonSize m_buttonSize;

	}
}
