using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTextBox : TextBox
	{
		public PTextBox.BackColors BackGroundColor { get; set; }
		public enum BackColors
		{
			Normal,
			Transparent
		}
	}
}
