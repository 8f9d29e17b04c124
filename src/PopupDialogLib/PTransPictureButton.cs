using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A button drawn from three images: unpressed, pressed (while the mouse is down, or for good
	/// when HoldDown is set) and disabled, with its Text (OK, Cancel …) over it. The area around
	/// the image shows the parent.
	/// </summary>
	public class PTransPictureButton : Control
	{
		private Image m_unpressedImage;
		private Image m_pressedImage;
		private Image m_disabledImage;
		private bool m_isPressed;
		private bool m_mouseDown;
		private readonly BackgroundPainter m_painter;

		/// <summary>Raised when the button is clicked.</summary>
		public event EventHandler ButtonPressed;

		public PTransPictureButton()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.Transparent;
			Cursor = Cursors.Hand;
			m_painter = new BackgroundPainter(this);
		}

		public Image UnpressedImage
		{
			get { return m_unpressedImage; }
			set { m_unpressedImage = value; Invalidate(); }
		}

		public Image PressedImage
		{
			get { return m_pressedImage; }
			set { m_pressedImage = value; Invalidate(); }
		}

		public Image DisabledImage
		{
			get { return m_disabledImage; }
			set { m_disabledImage = value; Invalidate(); }
		}

		/// <summary>When set, a click leaves the button pressed; the next click releases it.</summary>
		[DefaultValue(false)]
		public bool HoldDown { get; set; }

		[DefaultValue(false)]
		public bool IsPressed
		{
			get { return m_isPressed; }
			set { m_isPressed = value; Invalidate(); }
		}

		protected Image CurrentImage
		{
			get
			{
				if (!Enabled)
					return m_disabledImage ?? m_unpressedImage;
				if (m_isPressed || m_mouseDown)
					return m_pressedImage ?? m_unpressedImage;
				return m_unpressedImage;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				m_mouseDown = true;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_mouseDown)
			{
				m_mouseDown = false;
				if (HoldDown && ClientRectangle.Contains(e.Location))
					m_isPressed = !m_isPressed;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			m_mouseDown = false;
			Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (ButtonPressed != null)
				ButtonPressed(this, e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		/// <summary>The caption drawn over the image.</summary>
		protected virtual string CurrentText
		{
			get { return Text; }
		}

		protected virtual TextFormatFlags TextFlags
		{
			get { return TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak; }
		}

		/// <summary>Over an IBackground parent the area around the image is a copy of its background.</summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (BackColor.A < 255 && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Image image = CurrentImage;
			if (image != null)
				e.Graphics.DrawImage(image, ClientRectangle);
			TextRenderer.DrawText(e.Graphics, CurrentText, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFlags);
			base.OnPaint(e);
		}
	}
}
