using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Misc.Diagnostics;

namespace PopupDialogLib
{
	/// <summary>
	/// Base of the transparent user controls: like PTransPanel it paints a copy of its parent's
	/// background (UseParentImage) through a BackgroundPainter and hands that bitmap on to its
	/// children (IBackground). A derived control draws on top in OnAdditionalPaint, or starts a new
	/// background level of its own (_StartNewBackgroundLevel).
	/// </summary>
	public class ucTransControlBase : UserControl, IBackground
	{
		private readonly BackgroundPainter m_painter;
		private BackgroundMode m_backgroundMode = BackgroundMode.UseParentImage;
		private TextRenderingHint m_textRenderingHint = TextRenderingHint.ClearTypeGridFit;
		private bool disposed;

		public ucTransControlBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			m_painter = new BackgroundPainter(this);
			m_painter._StartNewBackgroundLevel = _StartNewBackgroundLevel;
		}

		/// <summary>Whether the control paints a background level of its own for its children.</summary>
		protected virtual bool _StartNewBackgroundLevel
		{
			get { return false; }
		}

		[DefaultValue(BackgroundMode.UseParentImage)]
		public BackgroundMode _BackgroundMode
		{
			get { return m_backgroundMode; }
			set { m_backgroundMode = value; Invalidate(); }
		}

		[DefaultValue(TextRenderingHint.ClearTypeGridFit)]
		public TextRenderingHint _TextRenderingHint
		{
			get { return m_textRenderingHint; }
			set
			{
				bool changed = m_textRenderingHint != value;
				m_textRenderingHint = value;
				if (changed)
					OnTextRenderingHintChanged();
			}
		}

		[DefaultValue(false)]
		public bool UserPaint { get; set; }

		/// <summary>Corner size of the rounded background, in pixels (0: square).</summary>
		public int _RoundedBackgroundRectangleCornerSize_pix { get; set; }

		protected virtual void OnTextRenderingHintChanged()
		{
			Invalidate();
		}

		protected virtual void OnAdditionalPaint(BackgroundPainter.AdditionalPaintInfo info)
		{
			// A new background (a new level's first, or after a resize): the children that copy it (and under Mono may
			// have painted before it) copy it again.
			if (info._IsNewBackground)
				foreach (Control child in Controls)
					child.Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (m_backgroundMode != BackgroundMode.UseParentImage)
				base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.TextRenderingHint = m_textRenderingHint;
			if (m_backgroundMode == BackgroundMode.UseParentImage)
			{
				m_painter._StartNewBackgroundLevel = _StartNewBackgroundLevel;
				m_painter.Paint(e.Graphics, OnAdditionalPaint);
				if (UserPaint)
					base.OnPaint(e);
			}
			else
			{
				base.OnPaint(e);
			}
		}

		IntPtr IBackground.GetBackgroundBitmap()
		{
			return m_painter.GetHBackgroundBitmap();
		}

		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
					m_painter.Dispose();
				disposed = true;
			}
			base.Dispose(disposing);
		}
	}
}
