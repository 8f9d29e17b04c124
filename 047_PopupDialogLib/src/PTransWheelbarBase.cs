using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransWheelbarBase : Control
	{
		public enum Mode
		{
			Vertical
		}
	}
}
