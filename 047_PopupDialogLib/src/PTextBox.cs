using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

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
