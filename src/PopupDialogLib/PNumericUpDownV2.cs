using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A number with up and down buttons: the number is typed into a validated entry (or, with
	/// _AllowKeypad, entered on the keypad that opens on a click), or stepped with the buttons by
	/// _SlowStep (held down: by _FastStep after the first steps). At the limits it stops or wraps
	/// (_BoundaryBehavior).
	/// </summary>
	public class PNumericUpDownV2 : UserControl, INumericInput, ISupportInitialize
	{
		/// <summary>The designers bracket its settings with these (ISupportInitialize); nothing waits for them.</summary>
		public void BeginInit() { }
		public void EndInit() { }

		private const int FastAfterSteps = 5;

		private readonly ucValidatedNumberEntry m_entry = new ucValidatedNumberEntry();
		private readonly PTransTextButtonV2 m_btnUp = new PTransTextButtonV2();
		private readonly PTransTextButtonV2 m_btnDown = new PTransTextButtonV2();
		private readonly Timer m_spinTimer = new Timer();
		private decimal m_value;
		private decimal m_minValue;
		private decimal m_maxValue = 100;
		private decimal m_slowStep = 1;
		private decimal m_fastStep = 10;
		private uint m_numberOfDecimals;
		private BasicNumberStyle m_numberStyle;
		private bool m_readOnly;
		private bool m_isSpinning;
		private int m_spinDirection;
		private int m_spinSteps;

		public event EventHandler MinValueChanged;
		public event EventHandler MaxValueChanged;
		public event EventHandler ValueChanged;
		public event EventHandler NumberStyleChanged;
		public event EventHandler NumberOfDecimalsChanged;
		public event EventHandler SlowStepChanged;
		public event EventHandler FastStepChanged;
		public event EventHandler ValidationResultChanged;
		public event EventHandler IsSpinningChanged;
		public event EventHandler DropDownClosed;

		public PNumericUpDownV2()
		{
			m_btnUp.Text = "\u25B2";
			m_btnDown.Text = "\u25BC";
			foreach (PTransTextButtonV2 btn in new[] { m_btnUp, m_btnDown })
			{
				btn.AutoSize = false;
				btn._AutoAdjustFontSize = true;   // (the arrow shrinks to its button)
				btn.MouseDown += Event_Button_MouseDown;
				btn.MouseUp += Event_Button_MouseUp;
				Controls.Add(btn);
			}
			m_entry.ValidationResultChanged += Event_Entry_ValidationResultChanged;
			m_entry.EnterPressedOrLostFocus += Event_Entry_EnterPressedOrLostFocus;
			m_entry.GetTextInputBox().Click += Event_Entry_Click;
			Controls.Add(m_entry);
			m_spinTimer.Interval = 150;
			m_spinTimer.Tick += Event_SpinTimer_Tick;
			UpdateEntry();
		}

		public decimal Value
		{
			get { return m_value; }
			set
			{
				decimal v = Math.Max(m_minValue, Math.Min(m_maxValue, Math.Round(value, (int)m_numberOfDecimals)));
				bool changed = v != m_value;
				m_value = v;
				UpdateEntry();
				if (changed && ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		public decimal MinValue
		{
			get { return m_minValue; }
			set
			{
				m_minValue = value;
				m_entry._Min = value;
				Raise(MinValueChanged);
				if (m_value < value)
					Value = value;
			}
		}

		public decimal MaxValue
		{
			get { return m_maxValue; }
			set
			{
				m_maxValue = value;
				m_entry._Max = value;
				Raise(MaxValueChanged);
				if (m_value > value)
					Value = value;
			}
		}

		public decimal _SlowStep
		{
			get { return m_slowStep; }
			set { m_slowStep = value; Raise(SlowStepChanged); }
		}

		public decimal _FastStep
		{
			get { return m_fastStep; }
			set { m_fastStep = value; Raise(FastStepChanged); }
		}

		public uint _NumberOfDecimals
		{
			get { return m_numberOfDecimals; }
			set
			{
				m_numberOfDecimals = value;
				m_entry._NumberType = value == 0 ? Misc.Text.SelectableNumberType.Int64T : Misc.Text.SelectableNumberType.DecimalT;
				UpdateEntry();
				Raise(NumberOfDecimalsChanged);
			}
		}

		public BasicNumberStyle _NumberStyle
		{
			get { return m_numberStyle; }
			set { m_numberStyle = value; m_entry._NumberStyle = value; Raise(NumberStyleChanged); }
		}

		[DefaultValue(AutoIncrementBoundaryBehavior.Stop)]
		public AutoIncrementBoundaryBehavior _BoundaryBehavior { get; set; }

		/// <summary>A click on the number opens the keypad.</summary>
		public bool _AllowKeypad { get; set; }

		/// <summary>At design time, shows the entry box instead of the number.</summary>
		public bool _DesignShowValidatedNumberEntry { get; set; }

		/// <summary>Maps the shown number to another scale (null: none).</summary>
		public Misc.Math.ScaleMapping.IScaleMapping ScaleMapping { get; set; }

		public bool ReadOnly
		{
			get { return m_readOnly; }
			set
			{
				m_readOnly = value;
				m_entry.GetTextInputBox().ReadOnly = value;
				m_btnUp.Enabled = m_btnDown.Enabled = !value;
			}
		}

		public ValidationResult _LastValidationResult
		{
			get { return m_entry._LastValidationResult; }
		}

		/// <summary>True while an up or down button is held down.</summary>
		public bool _IsSpinning
		{
			get { return m_isSpinning; }
		}

		/// <summary>True while the keypad is open.</summary>
		public bool _IsUpDownOpen { get; private set; }

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void UpdateEntry()
		{
			m_entry._InputText = m_value.ToString("F" + m_numberOfDecimals, CultureInfo.CurrentCulture);
		}

		/// <summary>One step up (+1) or down (-1), stopping or wrapping at the limits.</summary>
		public void Step(int direction, bool fast)
		{
			decimal v = m_value + direction * (fast ? m_fastStep : m_slowStep);
			bool wrap = _BoundaryBehavior == AutoIncrementBoundaryBehavior.WrapAround;
			if (v > m_maxValue)
				v = wrap ? m_minValue : m_maxValue;
			else if (v < m_minValue)
				v = wrap ? m_maxValue : m_minValue;
			Value = v;
		}

		private void SetSpinning(bool spinning)
		{
			if (m_isSpinning == spinning)
				return;
			m_isSpinning = spinning;
			Raise(IsSpinningChanged);
		}

		private void Event_Button_MouseDown(object sender, MouseEventArgs e)
		{
			if (m_readOnly || !Enabled)
				return;
			m_spinDirection = sender == m_btnUp ? 1 : -1;
			m_spinSteps = 0;
			Step(m_spinDirection, false);
			SetSpinning(true);
			m_spinTimer.Start();
		}

		private void Event_Button_MouseUp(object sender, MouseEventArgs e)
		{
			m_spinTimer.Stop();
			SetSpinning(false);
		}

		private void Event_SpinTimer_Tick(object sender, EventArgs e)
		{
			m_spinSteps++;
			Step(m_spinDirection, m_spinSteps > FastAfterSteps);
		}

		/// <summary>Enter, or the box left: the number typed is taken (one ValueChanged); a number past a limit, or no number, is refused as a whole (the value comes back). While it is typed, nothing is taken.</summary>
		private void Event_Entry_EnterPressedOrLostFocus(object sender, EventArgs e)
		{
			Value = m_entry._LastValidationResult.IsOK() ? m_entry._InputValue : m_value;
		}

		private void Event_Entry_ValidationResultChanged(object sender, EventArgs e)
		{
			Raise(ValidationResultChanged);
		}

		private void Event_Entry_Click(object sender, EventArgs e)
		{
			if (!_AllowKeypad || m_readOnly)
				return;
			using (KeypadPopup keypad = new KeypadPopup())
			{
				keypad._Title = FindForm().Text;   // (the window's title names the number)
				keypad.SetLimitsAndCurrent(m_minValue, m_maxValue, m_value, m_numberStyle);
				keypad.SetClearOnNextKey(true);   // (the first key typed replaces the value, as the other keypads' callers set)
				_IsUpDownOpen = true;
				if (keypad.ShowDialog(FindForm()) == DialogResult.OK)
					Value = (decimal)keypad.GetValueAsDouble();
				_IsUpDownOpen = false;
			}
			Raise(DropDownClosed);
		}

		/// <summary>The number, and at its right the up button over the down one, in a column a quarter of the box's height wide (as an up-down box has them).</summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			Size size = ClientSize;
			int w = size.Height / 4, h = Math.Min(size.Height, m_entry.GetTextInputBox().PreferredHeight);   // (beside the number's text)
			m_entry.SetBounds(0, 0, size.Width - w, size.Height);
			m_btnUp.SetBounds(size.Width - w, 0, w, h / 2);
			m_btnDown.SetBounds(size.Width - w, h / 2, w, h - h / 2);
		}

		/// <summary>(AutoSize) as wide as it is set, as high as its entry's text.</summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			return new Size(Width, m_entry.GetTextInputBox().PreferredHeight);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_entry.Font = Font;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_spinTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}
