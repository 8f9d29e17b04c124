using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransGroupBox : Panel
	{
		public PopupDialogLib.PTransGroupBox.BackColors BackGroundColor { get; set; }
		public event System.EventHandler RadioButtonsUpdated;
		public enum BackColors
		{
			Aqua,
			BROWN,
			Black2,
			CHALK,
			ColorB,
			Dark,
			DarkGray,
			DarkGraySub,
			Default,
			Form,
			Gray3,
			Image,
			Light,
			LightBlue,
			LightGreen,
			NavyBlue,
			None,
			Normal,
			NotSet,
			OwnerDraw,
			Solid,
			Transparent,
			WINDOWS_BACK_COLOR,
			White,
			Yellow,
			blue_2
		}
	}
}
