using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Text;

namespace PopupDialogLib
{
	/// <summary>
	/// A text box for a number: each change of the text is validated against the number type and
	/// the limits. _LastValidationResult tells the outcome and _InputValue the number when it is OK.
	/// </summary>
	public class ucValidatedNumberEntry : UserControl, ICanApplyAsControlTemplate
	{
		private readonly TextBox m_textBox = new TextBox();
		private ValidationResult m_lastValidationResult = ValidationResult.OK;
		private decimal m_inputValue;
		private decimal m_min = decimal.MinValue;
		private decimal m_max = decimal.MaxValue;
		private SelectableNumberType m_numberType = SelectableNumberType.DecimalT;
		private Control m_infoTextControl;
		private readonly ToolTip m_toolTip = new ToolTip();

		public event EventHandler ValidationResultChanged;
		/// <summary>Enter was pressed in the box, or the box lost the focus.</summary>
		public event EventHandler EnterPressedOrLostFocus;

		public ucValidatedNumberEntry()
		{
			m_textBox.Dock = DockStyle.Fill;
			m_textBox.TextChanged += Event_TextBox_TextChanged;
			m_textBox.Click += Event_TextBox_Click;
			m_textBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && EnterPressedOrLostFocus != null) EnterPressedOrLostFocus(this, EventArgs.Empty); };
			m_textBox.LostFocus += (s, e) => { if (EnterPressedOrLostFocus != null) EnterPressedOrLostFocus(this, EventArgs.Empty); };
			Controls.Add(m_textBox);
		}

		/// <summary>The text box itself, for a keypad to type into.</summary>
		public TextBox GetTextInputBox()
		{
			return m_textBox;
		}

		public string _InputText
		{
			get { return m_textBox.Text; }
			set { m_textBox.Text = value; }
		}

		/// <summary>The number entered; meaningful while _LastValidationResult is OK.</summary>
		public decimal _InputValue
		{
			get { return m_inputValue; }
			set { m_textBox.Text = value.ToString(CultureInfo.CurrentCulture); }
		}

		public ValidationResult _LastValidationResult
		{
			get { return m_lastValidationResult; }
		}

		/// <summary>Whether the text is a number (in or out of the limits).</summary>
		public bool _IsNumeric
		{
			get
			{
				decimal value;
				return decimal.TryParse(m_textBox.Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out value);
			}
		}

		/// <summary>The number as an int while it is valid, otherwise defaultValue.</summary>
		public int GetValidInputAsInt(int defaultValue)
		{
			return m_lastValidationResult.IsOK() ? (int)m_inputValue : defaultValue;
		}

		public decimal _Min
		{
			get { return m_min; }
			set { m_min = value; ForceValidate(); }
		}

		public decimal _Max
		{
			get { return m_max; }
			set { m_max = value; ForceValidate(); }
		}

		public BasicNumberStyle _NumberStyle { get; set; }

		public SelectableNumberType _NumberType
		{
			get { return m_numberType; }
			set { m_numberType = value; ForceValidate(); }
		}

		/// <summary>The next click into the box selects all its text.</summary>
		public bool _SelectAllOnNextClick { get; set; }

		/// <summary>Shows the validation message as the box's tool tip.</summary>
		public bool _ShowInfoToolTip { get; set; }

		public HorizontalAlignment TextAlign
		{
			get { return m_textBox.TextAlign; }
			set { m_textBox.TextAlign = value; }
		}

		/// <summary>A row made from this entry (TableLayoutTemplate) takes its looks and its number type, limits and style.</summary>
		public void ApplyAsControlTemplate(Control target)
		{
			ControlHelper.ApplyControlTemplate(this, target);
			ucValidatedNumberEntry entry = target as ucValidatedNumberEntry;
			if (entry == null) return;
			entry._NumberStyle = _NumberStyle;
			entry.TextAlign = TextAlign;
			entry._SelectAllOnNextClick = _SelectAllOnNextClick;
			entry._ShowInfoToolTip = _ShowInfoToolTip;
			entry.m_min = m_min;
			entry.m_max = m_max;
			entry._NumberType = m_numberType;   // (validates its text against them)
		}

		/// <summary>A control whose text shows the validation message.</summary>
		public void SetInfoTextControl(Control control)
		{
			m_infoTextControl = control;
			ShowInfo();
		}

		private bool IsIntegral
		{
			get
			{
				string name = m_numberType.ToString();
				return !(name.StartsWith("Double") || name.StartsWith("Float") || name.StartsWith("Decimal"));
			}
		}

		/// <summary>The whole-number types' limits, SByteT to UInt64T in their order: a number beyond them doesn't fit the field.
		/// Whole numbers of another type (POSITIVE) are read as an int (GetValidInputAsInt): they take Int32T's.</summary>
		private static readonly decimal[,] s_integralLimits = { { sbyte.MinValue, sbyte.MaxValue }, { short.MinValue, short.MaxValue },
			{ int.MinValue, int.MaxValue }, { long.MinValue, long.MaxValue }, { byte.MinValue, byte.MaxValue }, { ushort.MinValue, ushort.MaxValue },
			{ uint.MinValue, uint.MaxValue }, { ulong.MinValue, ulong.MaxValue } };

		private bool IsIntegralType
		{
			get { return m_numberType >= SelectableNumberType.SByteT && m_numberType <= SelectableNumberType.UInt64T; }
		}

		private decimal IntegralLimit(int maximum)
		{
			return s_integralLimits[IsIntegralType ? m_numberType - SelectableNumberType.SByteT : SelectableNumberType.Int32T - SelectableNumberType.SByteT, maximum];
		}

		public void ForceValidate()
		{
			ValidationResult result;
			decimal value;
			string text = m_textBox.Text.Trim();
			if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) &&
				!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
			{
				result = new ValidationResult(ValidationResult.Value.Error, "Not a number");
			}
			else if (IsIntegral && decimal.Truncate(value) != value)
			{
				result = new ValidationResult(ValidationResult.Value.Error, "Whole numbers only");
			}
			else if (IsIntegral && (value < IntegralLimit(0) || value > IntegralLimit(1)))
			{
				result = new ValidationResult(ValidationResult.Value.Error,
					string.Format(CultureInfo.CurrentCulture, "From {0} to {1}", IntegralLimit(0), IntegralLimit(1)));
			}
			else if (m_min != m_max && (value < m_min || value > m_max))  // equal limits (the designers' 0 and 0): none
			{
				result = new ValidationResult(ValidationResult.Value.Error,
					string.Format(CultureInfo.CurrentCulture, "From {0} to {1}", m_min, m_max));
			}
			else
			{
				m_inputValue = value;
				result = ValidationResult.OK;
			}
			bool changed = !result.Equals(m_lastValidationResult);
			m_lastValidationResult = result;
			m_textBox.ForeColor = result.IsError() ? Color.Red : SystemColors.WindowText;
			ShowInfo();
			if (changed && ValidationResultChanged != null)
				ValidationResultChanged(this, EventArgs.Empty);
		}

		private void ShowInfo()
		{
			if (m_infoTextControl != null)
				m_infoTextControl.Text = m_lastValidationResult._Text;
			if (_ShowInfoToolTip)
				m_toolTip.SetToolTip(m_textBox, m_lastValidationResult._Text);
		}

		private void Event_TextBox_TextChanged(object sender, EventArgs e)
		{
			ForceValidate();
			OnTextChanged(e);
		}

		private void Event_TextBox_Click(object sender, EventArgs e)
		{
			if (_SelectAllOnNextClick)
			{
				_SelectAllOnNextClick = false;
				m_textBox.SelectAll();
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_textBox.Font = Font;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
