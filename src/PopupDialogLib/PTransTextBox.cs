/*
 * TextBox that stores label-style settings such as alignment, outline, shadow, transparency and
 * word wrap as plain auto-properties. It otherwise behaves as a standard TextBox, and this class
 * reads none of these values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class PTransTextBox : TextBox
	{
		public PopupDialogLib.TransparencyAlignment _Alignment { get; set; }
		public PopupDialogLib.TransLabelAutoSizeDirection _AutoSizeDirection { get; set; }
		public bool _DrawOutLine { get; set; }
		public bool _FillBackground { get; set; }
		public object _FontSpecs { get; set; }
		public bool _OffsetFillBorders { get; set; }
		public bool _OffsetOutLine { get; set; }
		public System.Drawing.Color _ShadowColor { get; set; }
		public System.Drawing.Size _ShadowOffset { get; set; }
		public System.Drawing.ContentAlignment _TextAlign { get; set; }
		public PopupDialogLib.TransparencyMode _TransparentMode { get; set; }
		public bool _UseWordWrap { get; set; }
	}
}
