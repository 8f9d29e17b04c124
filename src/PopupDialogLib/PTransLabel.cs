using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;
using Selmerix.Localization;

namespace PopupDialogLib
{
	/// <summary>
	/// A label over its parent's background (Transparent) or its own BackColor (Opaque). With
	/// _AutoAdjustFontSize the font shrinks until the text fits; _LineSkip_em adds space between
	/// lines, in ems. Given a table message (_Table) it shows that table instead of its Text.
	/// </summary>
	public class PTransLabel : Label
	{
		private BackgroundMode m_backgroundMode = BackgroundMode.Transparent;
		private bool m_autoAdjustFontSize;
		private float m_lineSkip_em;
		private readonly BackgroundPainter m_painter;
		private TableMsg.Formatter m_table;

		public PTransLabel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			m_painter = new BackgroundPainter(this);
		}

		/// <summary>
		/// See-through over a parent that paints its own background (IBackground), the label
		/// copies that background as the first commit's controls do (PTransLabelV2).
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (BackColor.A < 255 && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		[DefaultValue(BackgroundMode.Transparent)]
		public BackgroundMode _BackgroundMode
		{
			get { return m_backgroundMode; }
			set
			{
				m_backgroundMode = value;
				if (value == BackgroundMode.Transparent || value == BackgroundMode.UseParentImage)
					BackColor = Color.Transparent;
				else if (BackColor == Color.Transparent)
					BackColor = Parent != null ? Parent.BackColor : SystemColors.Control;
			}
		}

		[DefaultValue(false)]
		public bool _AutoAdjustFontSize
		{
			get { return m_autoAdjustFontSize; }
			set { m_autoAdjustFontSize = value; Invalidate(); }
		}

		[DefaultValue(0F)]
		public float _LineSkip_em
		{
			get { return m_lineSkip_em; }
			set { m_lineSkip_em = value; Invalidate(); }
		}

		/// <summary>
		/// A table message shown as a table, laid out and painted by its Formatter as ucTableText
		/// does (its plain-string form is no text); null: the label shows its Text.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TableMsg _Table
		{
			set
			{
				m_table = null;
				if (value != null)
				{
					value.Complete();
					m_table = new TableMsg.Formatter(value);
					m_table.TranslateTable();
				}
				Invalidate();
			}
		}

		/// <summary>With a maximum width the text wraps, and the label is as high as its lines.</summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			if (m_table != null)
			{
				using (Graphics g = CreateGraphics())
					m_table.MeasureTable(g, Font, LayoutHelper.WordWrap, (MaximumSize.Width > 0 ? MaximumSize.Width : Screen.PrimaryScreen.Bounds.Width) - Padding.Horizontal);
				return new Size(m_table.Width + Padding.Horizontal, m_table.Height + Padding.Vertical);
			}
			if (MaximumSize.Width <= 0)
				return base.GetPreferredSize(proposedSize);
			Size text = TextRenderer.MeasureText(Text, Font, new Size(MaximumSize.Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
			return new Size(Math.Min(text.Width + Padding.Horizontal, MaximumSize.Width), text.Height + Padding.Vertical);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_table != null)
			{
				m_table.PaintTable(new Point(Padding.Left, Padding.Top), e.Graphics, Font, TableMsg.Formatter.PaintWhat.Text, ForeColor);
				return;
			}
			if (!m_autoAdjustFontSize && m_lineSkip_em == 0F)
			{
				base.OnPaint(e);
				return;
			}
			Font font = Font;
			Rectangle bounds = new Rectangle(Padding.Left, Padding.Top,
				Width - Padding.Horizontal, Height - Padding.Vertical);
			TextFormatFlags flags = PTransTextButton.LabelTextFlags(TextAlign) | TextFormatFlags.WordBreak;
			if (m_autoAdjustFontSize)
			{
				// Steps down half a point at a time, to no less than 6 points.
				while (font.SizeInPoints > 6F &&
					TextRenderer.MeasureText(e.Graphics, Text, font, bounds.Size, flags).Height > bounds.Height)
				{
					Font smaller = new Font(font.FontFamily, font.SizeInPoints - 0.5F, font.Style);
					if (font != Font)
						font.Dispose();
					font = smaller;
				}
			}
			Color color = Enabled ? ForeColor : SystemColors.GrayText;
			if (m_lineSkip_em == 0F)
			{
				TextRenderer.DrawText(e.Graphics, Text, font, bounds, color, flags);
			}
			else
			{
				// Lines one by one, each font height plus the skip apart.
				int lineHeight = (int)Math.Ceiling(font.GetHeight(e.Graphics) * (1F + m_lineSkip_em));
				int y = bounds.Top;
				foreach (string line in Text.Split('\n'))
				{
					TextRenderer.DrawText(e.Graphics, line.TrimEnd('\r'), font,
						new Rectangle(bounds.Left, y, bounds.Width, lineHeight), color, flags & ~TextFormatFlags.WordBreak);
					y += lineHeight;
				}
			}
			if (font != Font)
				font.Dispose();
		}
	}
}
