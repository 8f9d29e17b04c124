/*
 * Draws an LED as a lamp in a square at its left edge with its caption beside it, and widens its
 * preferred size to fit that caption. The underscore-prefixed properties pass through to the base
 * LED's colour, cursor, lit and selected state, or hold layout settings as plain stored values.
 */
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

		/// <summary>The lamp in a square of the LED's height at the left, its text right of it.</summary>
		protected override Rectangle LampBounds
		{
			// The square's side is the control height, so a 20-pixel-high LED keeps its lamp in
			// the 20x20 square at the origin.
			get { return new Rectangle(0, 0, Height, Height); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The base paints first; a placeholder keeps that base drawing but gets no caption.
			if (LayoutVisibility == LayoutVisibility.PlaceHolder)
				return;
			// With Height 20 and _LEDToTextHGap 4, the text box starts at x = 24 and spans Width -
			// 24, vertically centred, and is cut with an ellipsis when it is too long.
			int left = Height + _LEDToTextHGap;
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(left, 0, Width - left, Height), ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}

		/// <summary>As wide as its lamp and text.</summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			// proposedSize is ignored: the width is the lamp square plus the gap plus the measured
			// text width, and the height stays the current height.
			return new Size(Height + _LEDToTextHGap + TextRenderer.MeasureText(Text, Font).Width, Height);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// The parent is told to lay out again so a layout that uses GetPreferredSize sees the
			// new text width.
			if (Parent != null)
				Parent.PerformLayout(this, "Text");
			Invalidate();
		}
	}
}
