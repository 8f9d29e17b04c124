using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransPictureButton : Control
	{
		public object DisabledImage { get; set; }
		public bool HoldDown { get; set; }
		public bool IsPressed { get; set; }
		public object PressedImage { get; set; }
		public object UnpressedImage { get; set; }
	}
}
