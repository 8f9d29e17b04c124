/*
 * Adds a caption, white by default, on top of PTransPictureButton. The caption's alignment is
 * turned into TextFormatFlags with word breaking. The text supplied is the pressed or unpressed
 * text to match IsPressed, or Text when that one is missing. A click in PressAndUnpress mode flips
 * IsPressed first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A picture button with a caption: the images of PTransPictureButton and a text drawn on top.
	/// A click raises ButtonPressed; with a Toggle-like behavior it also flips IsPressed and shows
	/// _PressedText or _UnpressedText.
	/// </summary>
	public class PTransTextButton : PTransPictureButton
	{
		private string m_pressedText;
		private string m_unpressedText;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;

		public PTransTextButton()
		{
			ForeColor = Color.White;
		}

		public ContentAlignment TextAlign
		{
			get { return m_textAlign; }
			set { m_textAlign = value; Invalidate(); }
		}

		public BackgroundMode _BackgroundMode { get; set; }

		public ButtonBehavior _Behavior { get; set; }

		public string _PressedText
		{
			get { return m_pressedText; }
			set { m_pressedText = value; Invalidate(); }
		}

		public string _UnpressedText
		{
			get { return m_unpressedText; }
			set { m_unpressedText = value; Invalidate(); }
		}

		protected override void OnClick(EventArgs e)
		{
			if (_Behavior == ButtonBehavior.PressAndUnpress)
				IsPressed = !IsPressed;
			base.OnClick(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override string CurrentText
		{
			get
			{
				string text = IsPressed ? m_pressedText : m_unpressedText;
				// A null or empty pressed or unpressed text falls back to Text.
				return string.IsNullOrEmpty(text) ? Text : text;
			}
		}

		protected override TextFormatFlags TextFlags
		{
			get { return LabelTextFlags(m_textAlign) | TextFormatFlags.WordBreak; }
		}

		/// <summary>
		/// Maps the nine ContentAlignment values to flags: BottomRight gives Right | Bottom, and
		/// TopLeft leaves Default only.
		/// </summary>
		internal static TextFormatFlags LabelTextFlags(ContentAlignment align)
		{
			TextFormatFlags flags = TextFormatFlags.Default;
			if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
				flags |= TextFormatFlags.HorizontalCenter;
			else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
				flags |= TextFormatFlags.Right;
			if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
				flags |= TextFormatFlags.VerticalCenter;
			else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				flags |= TextFormatFlags.Bottom;
			return flags;
		}
	}
}
