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
			LedColor = template.LedColor;
			BackColor = template.BackColor;
			ForeColor = template.ForeColor;
			Font = template.Font;
		}
		public System.Drawing.ContentAlignment TextAlign { get; set; }
		public bool _AutoAdjustFontSize { get; set; }
		public LEDColor _Color
		{
			get { return LedColor; }
			set { LedColor = value; }
		}

		public System.Windows.Forms.Cursor _LEDCursor
		{
			get { return Cursor; }
			set { Cursor = value; }
		}
		public int _LEDToTextHGap { get; set; }
		public int _LEDToTextVGap { get; set; }
		public bool _Lit
		{
			get { return IsOn; }
			set { IsOn = value; }
		}

		public bool _Selected
		{
			get { return IsSelected; }
			set { IsSelected = value; }
		}
		public PopupDialogLib.ShowMode _ShowBounds { get; set; }
		public System.Windows.Forms.Padding _TextPadding { get; set; }
		public System.Drawing.ContentAlignment _TextPosition { get; set; }
	}
}
