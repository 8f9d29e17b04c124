/*
 * Wraps a borderless, read-only RichTextBox that fills a UserControl and passes the text,
 * selection and colour properties straight through to it, so a caller colours a range by setting
 * SelectionStart and SelectionLength and then SelectionColor. Whenever the size or the corner size
 * changes, the control's Region is rebuilt from RoundedRectangles.CreateBorder, which clips the
 * corners. Changes to the back colour and the font are copied onto the inner box, so it blends
 * into the rounded outline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// A help box with rounded corners that shows read-only text; parts of it can be coloured
	/// through the selection (SelectionStart, SelectionLength, SelectionColor, SelectedText) as in
	/// a rich text box.
	/// </summary>
	public class PTransHelpBoxV2 : UserControl
	{
		/// <summary>
		/// Holds all the text and selection state; every public text property reads and writes this
		/// box.
		/// </summary>
		private readonly RichTextBox m_text = new RichTextBox();
		private int m_cornerSize_pix = 20;

		public PTransHelpBoxV2()
		{
			m_text.ReadOnly = true;
			m_text.BorderStyle = BorderStyle.None;
			m_text.ScrollBars = RichTextBoxScrollBars.Vertical;
			m_text.Dock = DockStyle.Fill;
			m_text.BackColor = Color.White;
			// The box is skipped by the Tab key, so focus passes over the help text.
			m_text.TabStop = false;
			Controls.Add(m_text);
			BackColor = Color.White;
		}

		public override string Text
		{
			get { return m_text.Text; }
			set { m_text.Text = value; }
		}

		public bool Multiline
		{
			get { return m_text.Multiline; }
			set { m_text.Multiline = value; }
		}

		public int SelectionStart
		{
			get { return m_text.SelectionStart; }
			set { m_text.SelectionStart = value; }
		}

		public int SelectionLength
		{
			get { return m_text.SelectionLength; }
			set { m_text.SelectionLength = value; }
		}

		public Color SelectionColor
		{
			get { return m_text.SelectionColor; }
			set { m_text.SelectionColor = value; }
		}

		public string SelectedText
		{
			get { return m_text.SelectedText; }
			set { m_text.SelectedText = value; }
		}

		public ContentAlignment TextAlign
		{
			// Always reports TopLeft, whatever alignment was last set.
			get { return ContentAlignment.TopLeft; }
			set
			{
				// Selects everything so the alignment reaches every paragraph. Examples:
				// MiddleCenter matches the centre mask and gives Center, BottomRight gives Right,
				// and any left value gives Left.
				m_text.SelectAll();
				m_text.SelectionAlignment = (value & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0
					? HorizontalAlignment.Center
					: (value & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0
						? HorizontalAlignment.Right : HorizontalAlignment.Left;
				// Clears the selection afterwards and leaves the caret at the start.
				m_text.Select(0, 0);
			}
		}

		public int _CornerSize_pix
		{
			get { return m_cornerSize_pix; }
			// The new corner size takes effect at once.
			set { m_cornerSize_pix = value; UpdateRegion(); }
		}

		/// <summary>
		/// These values are only stored; nothing in this class reads them.
		/// </summary>
		public bool _AutoAdjustFontSize { get; set; }
		public BackgroundMode _BackgroundMode { get; set; }
		public float _LineSkip_em { get; set; }
		public ShowMode _ShowBorderOutline { get; set; }
		public ShowMode _ShowTextOutline { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UseEqualVerticalSpacing { get; set; }
		public bool _UserPaint { get; set; }

		private void UpdateRegion()
		{
			// Skips a zero-sized control and a corner size of 0 or less, which leaves the current
			// Region as it is.
			if (Width > 0 && Height > 0 && m_cornerSize_pix > 0)
				Region = new Region(RoundedRectangles.CreateBorder(ClientRectangle, m_cornerSize_pix));
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateRegion();
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			m_text.BackColor = BackColor;
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_text.Font = Font;
		}

		protected override void OnPaddingChanged(EventArgs e)
		{
			base.OnPaddingChanged(e);
			// Re-lays out the docked box inside the new padding.
			PerformLayout();
		}
	}
}
