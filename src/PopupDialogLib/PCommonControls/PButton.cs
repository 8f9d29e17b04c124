/*
 * Draws a button from icon-pool images, choosing the disabled, pressed or unpressed picture, and
 * draws the optional caption over it. The picture comes from the designer state in design mode and
 * from _ButtonState at run time, and holding the left mouse button down shows the pressed picture
 * in any mode. Releasing the button inside the control flips the state only in Toggle and Latch
 * mode. BeginUpdate and EndUpdate gather repaints into one; over an IBackground parent, a
 * see-through back colour is filled with a copy of the parent's background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;
using IntellispecResources;

namespace PopupDialogLib.PCommonControls
{
	/// <summary>
	/// A picture button of the icon pool: one image for unpressed, pressed and disabled, and an
	/// optional caption. _OperationMode says how a click changes _ButtonState: Normal presses
	/// while the mouse is down, Toggle and Latch keep the state until the next click.
	/// </summary>
	public class PButton : Control
	{
		/// <summary>
		/// Only Pressed and Down count as pressed and only Disabled as disabled; every other value
		/// shows the unpressed image.
		/// </summary>
		public enum ButtonState
		{
			Alternate1,
			Disabled,
			Down,
			Inactiva,
			Normal,
			NotPressed,
			Off,
			Pressed,
			Regular,
			Unpressed,
			Up
		}

		public enum OperationMode
		{
			Immediate,
			Latch,
			Normal,
			Toggle
		}

		private ButtonState m_buttonState = ButtonState.Unpressed;
		private ButtonState m_designDisplay = ButtonState.Unpressed;
		private OperationMode m_operationMode = OperationMode.Normal;
		/// <summary>
		/// True from a left-button press inside the control until release or mouse leave; it forces
		/// the pressed image whatever the state.
		/// </summary>
		private bool m_mouseDown;
		/// <summary>
		/// Nesting depth of BeginUpdate; Repaint does nothing while it is above zero.
		/// </summary>
		private int m_updateLevel;
		private readonly BackgroundPainter m_painter;

		public PButton()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.Transparent;
			BackgroundImageLayout = ImageLayout.Stretch;
			Cursor = Cursors.Hand;
			m_painter = new BackgroundPainter(this);
		}

		public PoolIcon _BackgroundImage_Unpressed { get; set; }
		public PoolIcon _BackgroundImage_Pressed { get; set; }
		public PoolIcon _BackgroundImage_Disabled { get; set; }

		public BackgroundMode _BackgroundMode { get; set; }

		public Padding _TextPadding { get; set; }

		[DefaultValue(false)]
		public bool _AutoCenterText { get; set; }

		public OperationMode _OperationMode
		{
			get { return m_operationMode; }
			set { m_operationMode = value; }
		}

		public ButtonState _ButtonState
		{
			get { return m_buttonState; }
			set { m_buttonState = value; Repaint(); }
		}

		/// <summary>The state shown in the designer.</summary>
		public ButtonState _DesignDisplay
		{
			get { return m_designDisplay; }
			set { m_designDisplay = value; Repaint(); }
		}

		private bool IsPressedState(ButtonState state)
		{
			return state == ButtonState.Pressed || state == ButtonState.Down;
		}

		/// <summary>Holds back repaints until EndUpdate.</summary>
		public void BeginUpdate()
		{
			m_updateLevel++;
		}

		public void EndUpdate()
		{
			// An EndUpdate with no open BeginUpdate is ignored; the last one repaints once.
			if (m_updateLevel > 0 && --m_updateLevel == 0)
				Invalidate();
		}

		private void Repaint()
		{
			if (m_updateLevel == 0)
				Invalidate();
		}

		protected PoolIcon CurrentImage
		{
			get
			{
				ButtonState state = DesignMode ? m_designDisplay : m_buttonState;
				// Being disabled wins over being held down or in a pressed state.
				if (!Enabled || state == ButtonState.Disabled)
					return _BackgroundImage_Disabled;
				if (m_mouseDown || IsPressedState(state))
					return _BackgroundImage_Pressed;
				return _BackgroundImage_Unpressed;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			m_mouseDown = true;
			Repaint();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// A release with no left-button press recorded, such as one after OnMouseLeave has
			// cleared it, changes nothing.
			if (!m_mouseDown)
				return;
			m_mouseDown = false;
			// A release outside the control only ends the pressed look; Normal and Immediate modes
			// never change _ButtonState here.
			if (ClientRectangle.Contains(e.Location) &&
				(m_operationMode == OperationMode.Toggle || m_operationMode == OperationMode.Latch))
			{
				// Pressed or Down becomes Unpressed, and any other state becomes Pressed.
				m_buttonState = IsPressedState(m_buttonState) ? ButtonState.Unpressed : ButtonState.Pressed;
			}
			Repaint();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (m_mouseDown)
			{
				m_mouseDown = false;
				Repaint();
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Repaint();
		}

		/// <summary>Over an IBackground parent the area around the image is a copy of its background.</summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The copied parent background is used only for a back colour that is not fully
			// opaque.
			if (BackColor.A < 255 && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The pool image is preferred, then BackgroundImage, stretched over the client area;
			// with neither, only the caption is drawn.
			Image image = IconPool.GetImage(CurrentImage) ?? BackgroundImage;
			if (image != null)
				e.Graphics.DrawImage(image, ClientRectangle);
			if (!string.IsNullOrEmpty(Text))
			{
				Padding p = _TextPadding;
				// Padding 5 on all sides of a 100x40 button gives the text box (5, 5, 90, 30).
				Rectangle r = new Rectangle(p.Left, p.Top, Width - p.Horizontal, Height - p.Vertical);
				TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak |
					(_AutoCenterText ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
				TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, flags);
			}
			base.OnPaint(e);
		}
	}
}
