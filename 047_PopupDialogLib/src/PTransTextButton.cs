using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransTextButton : Control
	{
		public event System.EventHandler ButtonPressed;
		public System.Drawing.Image DisabledImage { get; set; }
		public bool IsPressed { get; set; }
		public System.Drawing.Image PressedImage { get; set; }
		public System.Drawing.ContentAlignment TextAlign { get; set; }
		public System.Drawing.Image UnpressedImage { get; set; }
		public PopupDialogLib.BackgroundMode _BackgroundMode { get; set; }
		public PopupDialogLib.ButtonBehavior _Behavior { get; set; }
		public string _PressedText { get; set; }
		public string _UnpressedText { get; set; }
	}
}
