using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IntellispecResources;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// The themed text button: the button face from the icon pool (unpressed, pressed, disabled)
	/// with the caption laid out by PTransLabelV2 on top. _Behavior says how a click changes
	/// _IsPressed: Click presses only while the mouse is down, Press presses on each click,
	/// PressAndUnpress toggles.
	/// </summary>
	public class PTransTextButtonV2 : PTransLabelV2
	{
		private ButtonBehavior m_behavior = ButtonBehavior.Click;
		private bool m_isPressed;
		private bool m_mouseDown;
		private string m_pressedText;
		private string m_unpressedText;
		private ShowMode m_showButton = ShowMode.DesignerAndRuntime;

		public event EventHandler<ButtonPressedChangedEventArgs> ButtonPressedChanged;

		public PTransTextButtonV2()
		{
			SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick | ControlStyles.Selectable, true);
			TextAlign = ContentAlignment.MiddleCenter;
			ForeColor = Color.White;
			Cursor = Cursors.Hand;
		}

		/// <summary>Gives the buttons of a column one width, that of the widest.</summary>
		public static void LayoutVerticalGroup(params PTransTextButtonV2[] buttons)
		{
			int width = 0;
			foreach (PTransTextButtonV2 b in buttons)
				width = Math.Max(width, b.GetPreferredSize(Size.Empty).Width);
			foreach (PTransTextButtonV2 b in buttons)
			{
				b.AutoSize = false;
				b.Width = width;
			}
		}

		/// <summary>2 for this version; a later version tells its own.</summary>
		protected virtual int _Version
		{
			get { return 2; }
		}

		public AutoSizeMode AutoSizeMode
		{
			get { return GetAutoSizeMode(); }
			set { SetAutoSizeMode(value); }
		}

		[DefaultValue(ButtonBehavior.Click)]
		public ButtonBehavior _Behavior
		{
			get { return m_behavior; }
			set { m_behavior = value; }
		}

		/// <summary>
		/// Pressed state; setting it raises ButtonPressedChanged with PropertySet as the source.
		/// </summary>
		[DefaultValue(false)]
		public bool _IsPressed
		{
			get { return m_isPressed; }
			set { SetPressed(value, ButtonPressedChangedSource.PropertySet, EventArgs.Empty); }
		}

		/// <summary>Caption while pressed (null: Text stays).</summary>
		public string _PressedText
		{
			get { return m_pressedText; }
			set { m_pressedText = value; ApplyStateText(); }
		}

		/// <summary>Caption while not pressed (null: Text stays).</summary>
		public string _UnpressedText
		{
			get { return m_unpressedText; }
			set { m_unpressedText = value; ApplyStateText(); }
		}

		/// <summary>
		/// A caption set while not pressed, or while pressed with no pressed caption, is also the
		/// caption it shows again when unpressed.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				if (!m_isPressed || string.IsNullOrEmpty(m_pressedText))
					m_unpressedText = value;
			}
		}

		public string _Text
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>Whether the button face is drawn.</summary>
		public ShowMode _ShowButton
		{
			get { return m_showButton; }
			set { m_showButton = value; Invalidate(); }
		}

		/// <summary>An image drawn instead of the pool's button face.</summary>
		public Image _BackgroundImage { get; set; }

		/// <summary>The pool image of the current state.</summary>
		protected PoolIcon _CurrentBackground
		{
			get
			{
				if (!Enabled)
					return PoolIcon.UiText22;
				return m_isPressed || m_mouseDown ? PoolIcon.UiText21 : PoolIcon.UiText20;
			}
		}

		private void SetPressed(bool pressed, ButtonPressedChangedSource source, EventArgs sourceArgs)
		{
			if (m_isPressed == pressed)
				return;
			m_isPressed = pressed;
			ApplyStateText();
			OnButtonStateChanged();
			if (ButtonPressedChanged != null)
				ButtonPressedChanged(this, new ButtonPressedChangedEventArgs(source, sourceArgs));
		}

		private void ApplyStateText()
		{
			string text = m_isPressed ? m_pressedText : m_unpressedText;
			if (!string.IsNullOrEmpty(text) && text != Text)
				Text = text;
		}

		protected virtual void OnButtonStateChanged()
		{
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			OnButtonStateChanged();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			m_mouseDown = true;
			if (m_behavior == ButtonBehavior.Press)
				SetPressed(true, ButtonPressedChangedSource.MouseDown, e);
			else
				OnButtonStateChanged();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!m_mouseDown)
				return;
			m_mouseDown = false;
			OnButtonStateChanged();
		}

		/// <summary>A toggle changes its state before Click is raised, so Click's handlers read the new state.</summary>
		protected override void OnClick(EventArgs e)
		{
			if (m_behavior == ButtonBehavior.PressAndUnpress)
				SetPressed(!m_isPressed, ButtonPressedChangedSource.MouseUp, e);
			base.OnClick(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (m_mouseDown)
			{
				m_mouseDown = false;
				OnButtonStateChanged();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
				OnClick(EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (IsShowing(m_showButton) && _BackgroundMode != BackgroundMode.UseParentImage)
			{
				// Paints the parent's background first so the rounded corners of the face blend.
				base.OnPaintBackground(e);
				Image face = _BackgroundImage ?? IconPool.GetImage(_CurrentBackground);
				if (face != null)
					e.Graphics.DrawImage(face, ClientRectangle);
			}
			base.OnPaint(e);
		}
	}
}
