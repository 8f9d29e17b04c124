using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class LEDV2 : LED
	{
		public void ApplyAsControlTemplate() { } // TODO theLED)
		public void GetLength() { } // TODO 0)
		public System.Drawing.ContentAlignment TextAlign { get; set; }
		public bool _AutoAdjustFontSize { get; set; }
		public System.Drawing.Color _Color { get; set; }
		public System.Windows.Forms.Cursors _LEDCursor { get; set; }
		public int _LEDToTextHGap { get; set; }
		public int _LEDToTextVGap { get; set; }
		public bool _Lit { get; set; }
		public bool _Selected { get; set; }
		public PopupDialogLib.ShowMode _ShowBounds { get; set; }
		public System.Windows.Forms.Padding _TextPadding { get; set; }
		public System.Drawing.ContentAlignment _TextPosition { get; set; }
	}
}
