using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransHelpBoxV2 : PTransHelpBox
	{
		public bool Multiline { get; set; }
		public object SelectedText { get; set; }
		public object SelectionColor { get; set; }
		public int SelectionLength { get; set; }
		public object SelectionStart { get; set; }
		public System.Drawing.ContentAlignment TextAlign { get; set; }
		public bool _AutoAdjustFontSize { get; set; }
		public BackgroundMode _BackgroundMode { get; set; }
		public int _CornerSize_pix { get; set; }
		public float _LineSkip_em { get; set; }
		public ShowMode _ShowBorderOutline { get; set; }
		public ShowMode _ShowTextOutline { get; set; }
		public System.Drawing.Text.TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UseEqualVerticalSpacing { get; set; }
		public bool _UserPaint { get; set; }
	}
}
