using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IntellispecResources;
using Misc.GUI;

namespace PopupDialogLib.PCommonControls
{
	/// <summary>
	/// A transparent check box: the state image from the icon pool at the left, the caption laid out
	/// by PTransLabelV2 inside the Padding. In RadioButton mode a click only checks, and the handler
	/// (or the siblings of the same mode) unchecks the others.
	/// </summary>
	public class PCheckBox : PTransLabelV2, IRadioButtonCheckBox
	{
		public enum State
		{
			Auto,
			Checked,
			CheckedEnabled,
			Disabled,
			TrueChecked,
			Unchecked,
			UncheckedDisabled,
			UncheckedEnabled,
			Unchecked_Enabled
		}

		private bool m_checked;
		private CheckBoxMode m_mode = CheckBoxMode.CheckBox;
		private IRadioButtonHandler m_radioButtonHandler;
		private State m_designDisplayState = State.Auto;
		private int m_checkboxSize = 41;
		private int m_boxToTextGap = 5;

		public event EventHandler CheckedChanged;

		public PCheckBox()
		{
			SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
			_BackgroundImage_CheckedEnabled = PoolIcon.Checkbox_Checked;
			_BackgroundImage_CheckedDisabled = PoolIcon.Checkbox_Checked_Disabled;
			_BackgroundImage_UncheckedEnabled = PoolIcon.Checkbox_Unchecked;
			_BackgroundImage_UncheckedDisabled = PoolIcon.Checkbox_Unchecked_Disabled;
		}

		[DefaultValue(false)]
		public bool Checked
		{
			get { return m_checked; }
			set
			{
				if (m_checked == value)
					return;
				m_checked = value;
				Invalidate();
				OnCheckedChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Never smaller than the box with the Padding: sized by itself (AutoSize), a box without a
		/// text is the box.
		/// </summary>
		public override Size MinimumSize
		{
			get
			{
				Size size = base.MinimumSize;
				return new Size(Math.Max(size.Width, m_checkboxSize + Padding.Horizontal), Math.Max(size.Height, m_checkboxSize + Padding.Vertical));
			}
			set { base.MinimumSize = value; }
		}

		public AutoSizeMode AutoSizeMode
		{
			get { return GetAutoSizeMode(); }
			set { SetAutoSizeMode(value); }
		}

		public virtual CheckBoxMode _Mode
		{
			get { return m_mode; }
			set { m_mode = value; Invalidate(); }
		}

		public PoolIcon _BackgroundImage_CheckedEnabled { get; set; }
		public PoolIcon _BackgroundImage_CheckedDisabled { get; set; }
		public PoolIcon _BackgroundImage_UncheckedEnabled { get; set; }
		public PoolIcon _BackgroundImage_UncheckedDisabled { get; set; }

		/// <summary>
		/// The state drawn: Auto follows Checked and Enabled; another value shows that state (the
		/// designer uses it to preview the images).
		/// </summary>
		public State _ButtonState
		{
			get
			{
				if (m_designDisplayState != State.Auto)
					return m_designDisplayState;
				if (m_checked)
					return Enabled ? State.CheckedEnabled : State.Checked;
				return Enabled ? State.UncheckedEnabled : State.UncheckedDisabled;
			}
			set { _DesignDisplayState = value; }
		}

		[DefaultValue(State.Auto)]
		public State _DesignDisplayState
		{
			get { return m_designDisplayState; }
			set { m_designDisplayState = value; Invalidate(); }
		}

		/// <summary>Side of the square state image, in pixels.</summary>
		[DefaultValue(41)]
		public int _CheckboxSize
		{
			get { return m_checkboxSize; }
			set { m_checkboxSize = value; PerformLayout(); Invalidate(); }
		}

		[DefaultValue(5)]
		public int _BoxToTextGap
		{
			get { return m_boxToTextGap; }
			set { m_boxToTextGap = value; PerformLayout(); Invalidate(); }
		}

		public void SetRadioButtonHandler(IRadioButtonHandler handler)
		{
			m_radioButtonHandler = handler;
		}

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			if (m_checked && m_mode == CheckBoxMode.RadioButton)
			{
				if (m_radioButtonHandler != null)
				{
					m_radioButtonHandler.CheckBoxChecked(this);
				}
				else if (Parent != null)
				{
					foreach (Control c in Parent.Controls)
					{
						PCheckBox other = c as PCheckBox;
						if (other != null && other != this && other._Mode == CheckBoxMode.RadioButton)
							other.Checked = false;
					}
				}
			}
			if (CheckedChanged != null)
				CheckedChanged(this, e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (m_mode == CheckBoxMode.RadioButton)
				Checked = true;
			else
				Checked = !Checked;
			base.OnClick(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Space)
				OnClick(EventArgs.Empty);
		}

		protected PoolIcon GetStateImage()
		{
			switch (_ButtonState)
			{
				case State.Checked:
				case State.TrueChecked:
					return _BackgroundImage_CheckedDisabled;
				case State.CheckedEnabled:
					return _BackgroundImage_CheckedEnabled;
				case State.Disabled:
				case State.UncheckedDisabled:
					return _BackgroundImage_UncheckedDisabled;
				default:
					return _BackgroundImage_UncheckedEnabled;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Image image = IconPool.GetImage(GetStateImage());
			if (image != null)
			{
				int size = Math.Min(m_checkboxSize, Height);
				e.Graphics.DrawImage(image, new Rectangle(0, (Height - size) / 2, size, size));
			}
		}
	}
}
