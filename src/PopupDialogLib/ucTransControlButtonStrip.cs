using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// The row of control buttons at the foot of a dialog (Help, Legend, World, Undo, Redo, Apply,
	/// Cancel, OK, Enter, Close from left to right): _ShowButtons says which are there,
	/// _EnableButtons which of them can be pressed. A press raises ButtonClicked with the button.
	/// </summary>
	public class ucTransControlButtonStrip : UserControl, IBackground
	{
		private static readonly ControlButton[] s_order = {
			ControlButton.Help, ControlButton.Legend, ControlButton.World, ControlButton.Undo,
			ControlButton.Redo, ControlButton.Apply, ControlButton.Cancel, ControlButton.OK,
			ControlButton.Enter, ControlButton.Close };

		private readonly Dictionary<ControlButton, Control> m_buttons = new Dictionary<ControlButton, Control>();
		private ControlButtons m_showButtons = ControlButtons.OKCancel;
		private ControlButtons m_enableButtons = ControlButtons.All;
		private int m_buttonSize = 70;
		private int m_buttonGap = 10;
		private BackgroundMode m_backgroundMode = BackgroundMode.Transparent;
		private readonly BackgroundPainter m_painter;

		public event EventHandler<ControlButtonClickedEventArgs> ButtonClicked;

		public ucTransControlButtonStrip()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			m_painter = new BackgroundPainter(this);
			foreach (ControlButton button in s_order)
			{
				Control c = CreateButton(button);
				c.Tag = button;
				c.Click += Event_Button_Click;
				m_buttons[button] = c;
				Controls.Add(c);
			}
			UpdateButtons();
			// A press on a greyed button reaches the strip; where it made the button pressable (a number typed in a box is taken as the box loses the focus), it is that button's click.
			MouseUp += (s, e) => { Control c = GetChildAtPoint(PointToClient(MousePosition)); if (c != null && c.Enabled && c.Tag is ControlButton) Event_Button_Click(c, e); };
		}

		private static Control CreateButton(ControlButton button)
		{
			switch (button)
			{
				case ControlButton.OK: return new PTransOKButton();
				case ControlButton.Cancel: return new PTransCancelButton();
				case ControlButton.Undo: return new PTransUndoButton();
				default:
					PTransTextButtonV2 btn = new PTransTextButtonV2();
					btn.AutoSize = false;
					// Drawn over the parent's background (no face), in the picture buttons' colour.
					btn.ForeColor = SystemColors.ControlText;
					// A caption wider than the button ("Language") takes a smaller font, as it fits.
					btn._AutoAdjustFontSize = true;
					btn.Text = button == ControlButton.Help ? "?" : button.ToString();
					return btn;
			}
		}

		public ControlButtons _ShowButtons
		{
			get { return m_showButtons; }
			set { m_showButtons = value; UpdateButtons(); }
		}

		public ControlButtons _EnableButtons
		{
			get { return m_enableButtons; }
			set { m_enableButtons = value; UpdateButtons(); }
		}

		[DefaultValue(70)]
		public int _ButtonSize
		{
			get { return m_buttonSize; }
			set { m_buttonSize = value; UpdateButtons(); }
		}

		[DefaultValue(10)]
		public int _ButtonGap
		{
			get { return m_buttonGap; }
			set { m_buttonGap = value; UpdateButtons(); }
		}

		public BackgroundMode _BackgroundMode
		{
			get { return m_backgroundMode; }
			set
			{
				m_backgroundMode = value;
				if (value == BackgroundMode.Transparent || value == BackgroundMode.UseParentImage)
					BackColor = Color.Transparent;
			}
		}

		public TextRenderingHint _TextRenderingHint { get; set; }

		public bool _UserPaint { get; set; }

		public void EnableButton(ControlButton button, bool enable)
		{
			// Only the buttons of the strip have a bit.
			if (!m_buttons.ContainsKey(button))
				return;
			EnableButtons(ControlButtonsHelper.ButtonsFromButton(button), enable);
		}

		public void EnableButtons(ControlButtons buttons, bool enable)
		{
			_EnableButtons = enable ? (m_enableButtons | buttons) : (m_enableButtons & ~buttons);
		}

		public bool ButtonEnabled(ControlButton button)
		{
			if (!m_buttons.ContainsKey(button))
				return false;
			ControlButtons flag = ControlButtonsHelper.ButtonsFromButton(button);
			return (m_enableButtons & flag) == flag;
		}

		/// <summary>Shows, enables and places the buttons; the strip is as wide as they need.</summary>
		private void UpdateButtons()
		{
			int x = 0;
			foreach (ControlButton button in s_order)
			{
				Control c = m_buttons[button];
				ControlButtons flag = ControlButtonsHelper.ButtonsFromButton(button);
				bool shown = (m_showButtons & flag) == flag;
				c.Visible = shown;
				c.Enabled = (m_enableButtons & flag) == flag;
				if (!shown)
					continue;
				c.Bounds = new Rectangle(x, 0, m_buttonSize, m_buttonSize);
				x += m_buttonSize + m_buttonGap;
			}
			if (AutoSize)
				Size = GetPreferredSize(Size.Empty);
		}

		/// <summary>
		/// See-through over an IBackground parent, the strip copies its background and hands it on
		/// to its buttons, as the first commit's ucTransControlBase does.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (BackColor.A < 255 && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		IntPtr IBackground.GetBackgroundBitmap()
		{
			return m_painter.GetHBackgroundBitmap();
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			int count = ControlButtonsHelper.CountButtons(m_showButtons);
			int width = count == 0 ? 0 : count * m_buttonSize + (count - 1) * m_buttonGap;
			return new Size(width + Padding.Horizontal, m_buttonSize + Padding.Vertical);
		}

		private void Event_Button_Click(object sender, EventArgs e)
		{
			ControlButton button = (ControlButton)((Control)sender).Tag;
			if (!ButtonEnabled(button))
				return;
			if (ButtonClicked != null)
				ButtonClicked(this, new ControlButtonClickedEventArgs(button));
		}
	}
}
