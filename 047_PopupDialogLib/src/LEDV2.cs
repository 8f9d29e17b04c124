using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class LEDV2 : LED
	{
		/// <summary>Takes the look of the template LED.</summary>
		public void ApplyAsControlTemplate(LED template)
		{
			Size = template.Size;
			BackColor = template.BackColor;
			ForeColor = template.ForeColor;
			Font = template.Font;
		}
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
