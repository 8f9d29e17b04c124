/*
 * Draws a panel with rounded corners over a vertical gradient of its BackGroundColor, and raises
 * RadioButtonsUpdated whenever a check box or radio button anywhere inside it, at any depth,
 * changes its checked state. The gradient is painted into a bitmap cached at the current size
 * together with its GDI handle, and both are rebuilt when the size or colour changes. Through
 * IBackground the group gives see-through children either that handle or, with a background image,
 * the painter's copy of the parent background. FreeBackground releases the bitmap and handle
 * together, on every change and on Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A rounded panel that groups controls over a vertical gradient of its BackGroundColor.
	/// RadioButtonsUpdated is raised when a check box or radio button inside it changes. Its
	/// background is handed on to the see-through controls inside it (IBackground): the gradient's
	/// bitmap, or with an image the parent's background (as PTransPanel).
	/// </summary>
	public class PTransGroupBox : Panel, IBackground
	{
		public enum BackColors
		{
			Aqua,
			BROWN,
			Black2,
			CHALK,
			ColorB,
			Dark,
			DarkGray,
			DarkGraySub,
			Default,
			Form,
			Gray3,
			Image,
			Light,
			LightBlue,
			LightGreen,
			NavyBlue,
			None,
			Normal,
			NotSet,
			OwnerDraw,
			Solid,
			Transparent,
			WINDOWS_BACK_COLOR,
			White,
			Yellow,
			blue_2
		}

		private BackColors m_backGroundColor = BackColors.LightGreen;
		private readonly BackgroundPainter m_painter;
		/// <summary>
		/// The cached gradient and its GDI handle always belong together: both are made in
		/// GetBackground and both released in FreeBackground.
		/// </summary>
		private Bitmap m_background;
		private IntPtr m_hBackground = IntPtr.Zero;

		public event EventHandler RadioButtonsUpdated;

		public PTransGroupBox()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint, true);
			m_painter = new BackgroundPainter(this);
		}

		[DefaultValue(BackColors.LightGreen)]
		public BackColors BackGroundColor
		{
			get { return m_backGroundColor; }
			// The cached gradient is dropped and the children repaint as well, because they copy
			// this background.
			set { m_backGroundColor = value; FreeBackground(); Invalidate(true); }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			Event_ControlAdded(this, e);
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			Event_ControlRemoved(this, e);
		}

		/// <summary>A control added at any depth inside (a table layout's radio buttons): its own and its children's changes are listened to.</summary>
		private void Event_ControlAdded(object sender, ControlEventArgs e)
		{
			// The else-if chain hooks at most one CheckedChanged subscription per control, and the
			// first matching type decides which.
			if (e.Control is PCommonControls.PCheckBox)
				((PCommonControls.PCheckBox)e.Control).CheckedChanged += Event_CheckedChanged;
			else if (e.Control is RadioButton)
				((RadioButton)e.Control).CheckedChanged += Event_CheckedChanged;
			else if (e.Control is CheckBox)
				((CheckBox)e.Control).CheckedChanged += Event_CheckedChanged;
			// The child's own add and remove events are hooked too, so controls added later deep
			// inside, such as a table layout's radio buttons, are hooked as well; the loop covers
			// the children that are already there.
			e.Control.ControlAdded += Event_ControlAdded;
			e.Control.ControlRemoved += Event_ControlRemoved;
			foreach (Control child in e.Control.Controls)
				Event_ControlAdded(e.Control, new ControlEventArgs(child));
		}

		private void Event_ControlRemoved(object sender, ControlEventArgs e)
		{
			if (e.Control is PCommonControls.PCheckBox)
				((PCommonControls.PCheckBox)e.Control).CheckedChanged -= Event_CheckedChanged;
			else if (e.Control is RadioButton)
				((RadioButton)e.Control).CheckedChanged -= Event_CheckedChanged;
			else if (e.Control is CheckBox)
				((CheckBox)e.Control).CheckedChanged -= Event_CheckedChanged;
			// Unhooks in the same way and recursively, so removing a container also releases
			// everything inside it.
			e.Control.ControlAdded -= Event_ControlAdded;
			e.Control.ControlRemoved -= Event_ControlRemoved;
			foreach (Control child in e.Control.Controls)
				Event_ControlRemoved(e.Control, new ControlEventArgs(child));
		}

		private void Event_CheckedChanged(object sender, EventArgs e)
		{
			// The sender passed on is the control that changed, not the group box.
			if (RadioButtonsUpdated != null)
				RadioButtonsUpdated(sender, e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			if (Width > 0 && Height > 0)
				Region = new Region(RoundedRectangles.CreateBorder(ClientRectangle, 20));
			base.OnSizeChanged(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (Width <= 0 || Height <= 0)
				return;
			// With an image, or in Image mode, no gradient is drawn; over an IBackground parent
			// the parent's background is copied first, then the image is stretched over it.
			if (BackgroundImage != null || m_backGroundColor == BackColors.Image)
			{
				if (!(Parent is IBackground))
					base.OnPaintBackground(e);
				else
				{
					// The image over a copy of the parent's background, which the controls inside copy too.
					m_painter.Paint(e.Graphics, null);
					if (BackgroundImage != null)
						e.Graphics.DrawImage(BackgroundImage, ClientRectangle);
				}
				return;
			}
			e.Graphics.DrawImage(GetBackground(), 0, 0);
		}

		/// <summary>The gradient of BackGroundColor at the group's size, drawn once per size.</summary>
		private Bitmap GetBackground()
		{
			// The bitmap is reused until the control size changes.
			if (m_background != null && m_background.Size == Size)
				return m_background;
			FreeBackground();
			Color top, bottom;
			// Only LightBlue gives a blue gradient; every other value, including the default
			// LightGreen, gives the green one.
			if (m_backGroundColor == BackColors.LightBlue)
			{
				top = ProjectColors.LightBlueBackFadeColor;
				bottom = ProjectColors.LightBlueBackColor;
			}
			else
			{
				top = ProjectColors.LightGreenBackFadeColor;
				bottom = ProjectColors.LightGreenBackColor;
			}
			m_background = new Bitmap(Width, Height);
			using (Graphics g = Graphics.FromImage(m_background))
			using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, top, bottom, LinearGradientMode.Vertical))
				g.FillRectangle(brush, ClientRectangle);
			// The GDI handle is made once per bitmap, so IBackground callers share it without
			// owning it.
			m_hBackground = m_background.GetHbitmap();
			return m_background;
		}

		private void FreeBackground()
		{
			if (m_hBackground != IntPtr.Zero)
				GDI.DeleteObject(m_hBackground);
			m_hBackground = IntPtr.Zero;
			if (m_background != null)
				m_background.Dispose();
			m_background = null;
		}

		IntPtr IBackground.GetBackgroundBitmap()
		{
			// In image mode or at zero size the painter's copy of the parent background is handed
			// on instead of the gradient.
			if (BackgroundImage != null || m_backGroundColor == BackColors.Image || Width <= 0 || Height <= 0)
				return m_painter.GetHBackgroundBitmap();
			// Makes sure the bitmap and its handle exist at the current size before the handle is
			// returned.
			GetBackground();
			return m_hBackground;
		}

		protected override void Dispose(bool disposing)
		{
			// The GDI handle and bitmap are released even when disposing is false, since the
			// handle is not released any other way.
			FreeBackground();
			if (disposing)
				m_painter.Dispose();
			base.Dispose(disposing);
		}
	}
}
