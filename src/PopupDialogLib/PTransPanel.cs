/*
 * A panel that, in its default UseParentImage mode, paints itself entirely through a
 * BackgroundPainter created for it, skips the normal background erase, and exposes the painter's
 * bitmap handle through IBackground. In other modes it falls back to standard Panel painting, and
 * the control styles are switched through ApplyBackgroundMode whenever the mode is set. After the
 * painter runs, UserPaint and _ShowBorder decide whether Paint handlers are raised and whether a
 * black frame is drawn. The painter is disposed together with the panel.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Misc;
using Misc.Diagnostics;
using Misc.GUI;
using System.Windows.Forms;
using System.Drawing;

namespace PopupDialogLib
{
	public class PTransPanel : System.Windows.Forms.Panel, IBackground
	{

		private BackgroundMode m_backgroundMode = BackgroundMode.UseParentImage;
		private ShowMode m_showBorder;

		public PTransPanel()
		{
			this.DoubleBuffered = true;
            // Opaque and AllPaintingInWmPaint suppress a separate background erase, so in
            // UseParentImage mode the painter alone covers every pixel.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
			m_painter = new BackgroundPainter(this);
		}

		[DefaultValue(BackgroundMode.UseParentImage)]
		public BackgroundMode _BackgroundMode
		{
			get
			{
				return m_backgroundMode;
			}
			set
			{
				m_backgroundMode = value;
				// Unsetting comes after setting, so a style returned by both helpers ends up off.
				SetStyle(ApplyBackgroundMode.GetSetStyles(value), true);
				SetStyle(ApplyBackgroundMode.GetUnsetStyles(value), false);
				//This also causes Invalidate() to be called:
				UpdateStyles();
				// Refresh repaints at once, so the new mode is visible without waiting for the
				// next paint.
				Refresh();
			}
		}


		/// <summary>
		/// Consulted only in UseParentImage mode; in other modes base.OnPaint, and with it the
		/// Paint event, always runs.
		/// </summary>
		[DefaultValue(false), Description("When set to true any registered handler of the Paint event will be notified. Note that the control will always be painted regardless of this setting.")]
		public bool UserPaint { get; set; } = false;

		[DefaultValue(ShowMode.DontShow)]
		public ShowMode _ShowBorder
		{
			get { return m_showBorder; }
			set
			{
				// Compared before storing, so assigning the current value causes no repaint.
				bool invalidate = _ShowBorder != value;
				m_showBorder = value;
				if (invalidate)
					Refresh();
			}
		}

		private readonly BackgroundPainter m_painter;

		protected override void Dispose(bool disposing)
		{
			// The flag makes the painter be disposed once even if Dispose runs repeatedly; a call
			// with disposing false leaves it alone, and base.Dispose is always reached.
			if (!disposed)
			{
				if (disposing && m_painter != null)
					m_painter.Dispose();
				disposed = true;
			}
			base.Dispose(disposing);
		}

		private bool disposed;

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			// Nothing is erased here in UseParentImage mode, because OnPaint's painter fills the
			// surface.
			if (_BackgroundMode != BackgroundMode.UseParentImage)
			{
				base.OnPaintBackground(e);
			}
		}

		/// <summary>
		/// Passed to the painter as a callback; it is empty here, so subclasses override it to draw
		/// extra content using the supplied AdditionalPaintInfo.
		/// </summary>
		protected virtual void OnAdditionalPaint(BackgroundPainter.AdditionalPaintInfo info)
		{ }

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if (_BackgroundMode != BackgroundMode.UseParentImage)
			{
				base.OnPaint(e);
				return;
			}

			m_painter.Paint(e.Graphics, OnAdditionalPaint);

			if (UserPaint)
				base.OnPaint(e);

			if (IsShowing(_ShowBorder))
			{
				// DrawRectangle's outline is one pixel wider and taller than its size. Shrinking
				// by one keeps it inside, so a 100x50 panel gets edges at x=0, x=99, y=0 and y=49.
				e.Graphics.DrawRectangle(Pens.Black, new Rectangle(Point.Empty, new Size(Width - 1, Height - 1)));
			}
		}

		protected static bool IsShowing(ShowMode mode)
		{
			switch (mode)
			{
				case ShowMode.DontShow:
					return false;
				case ShowMode.DesignerOnly:
					return RuntimeUtils.IsDesignTime();
				case ShowMode.RuntimeOnly:
					return !RuntimeUtils.IsDesignTime();
				case ShowMode.DesignerAndRuntime:
				// Any value not listed also falls here and shows the border.
				default:
					return true;
			}
		}

		#region IBackground Members

		IntPtr IBackground.GetBackgroundBitmap()
		{
			return m_painter.GetHBackgroundBitmap();
		}

		#endregion

    }
}
