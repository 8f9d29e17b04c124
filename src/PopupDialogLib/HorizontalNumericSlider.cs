/*
 * A horizontal slider for decimal numbers stored as scaled integers. A docked TrackBar holds the
 * integer Value, and a label on its right shows the scaled-down number. Scale is 10 to the power
 * FixedPoint; every External property divides by it on read and multiplies and rounds on write, so
 * with FixedPoint 2 the number 3.14 is stored as 314. The explicit INumericInput members map the
 * interface's value, bounds, steps and decimal count onto these external numbers. Its change
 * events are forwarded to private events that the setters raise.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A horizontal slider over whole numbers (Minimum to Maximum, in steps of Increment) that
	/// stand for FixedPoint-decimal numbers outside (External*): with FixedPoint 1, Value 13 is
	/// ExternalValue 1.3. As an INumericInput it takes part in a NumericInputControlConnector with
	/// the external numbers.
	/// </summary>
	public class HorizontalNumericSlider : UserControl, INumericInput
	{
		private readonly TrackBar m_track = new TrackBar();
		private readonly Label m_value = new Label();
		private int m_fixedPoint;
		private BasicNumberStyle m_numberStyle;

		public event EventHandler ValueChanged;
		/// <summary>
		/// Private backing events for the INumericInput events; the setters raise them through
		/// Raise.
		/// </summary>
		private event EventHandler m_minValueChanged;
		private event EventHandler m_maxValueChanged;
		private event EventHandler m_numberStyleChanged;
		private event EventHandler m_numberOfDecimalsChanged;
		private event EventHandler m_slowStepChanged;
		private event EventHandler m_fastStepChanged;

		public HorizontalNumericSlider()
		{
			m_track.Dock = DockStyle.Fill;
			m_track.TickStyle = TickStyle.None;
			// Fires on every change of the track's value, whether from a drag or from the Value
			// setter, so ValueChanged covers both.
			m_track.ValueChanged += (s, e) => { ShowValue(); Raise(ValueChanged); };
			// The track fills the slider, so the release of a drag is the slider's own MouseUp.
			m_track.MouseUp += (s, e) => OnMouseUp(e);
			// The number, in the slider's font, right of the track.
			m_value.AutoSize = true;
			m_value.Dock = DockStyle.Right;
			m_value.TextAlign = ContentAlignment.MiddleCenter;
			// FixedPoint is still 0 here, so the label starts with the plain integer.
			ShowValue();
			Controls.Add(m_track);
			// The label is added last, so WinForms docks it first, and the Fill track takes the
			// space left of it.
			Controls.Add(m_value);
		}

		private void ShowValue()
		{
			// Uses decimal's own formatting, so the digits follow from the division: 13 / 10 shows
			// 1.3.
			m_value.Text = ExternalValue.ToString();
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Math.Pow works in double and the result is converted to decimal. FixedPoint 0 gives 1
		/// and FixedPoint 2 gives 100.
		/// </summary>
		private decimal Scale { get { return (decimal)Math.Pow(10, m_fixedPoint); } }

		public int Minimum
		{
			get { return m_track.Minimum; }
			// The TrackBar keeps its value inside the new range on its own; the label is refreshed
			// because the shown value may have moved.
			set { m_track.Minimum = value; ShowValue(); Raise(m_minValueChanged); }
		}

		public int Maximum
		{
			get { return m_track.Maximum; }
			set { m_track.Maximum = value; ShowValue(); Raise(m_maxValueChanged); }
		}

		public int Value
		{
			get { return m_track.Value; }
			// Clamped before it reaches the TrackBar, which throws on an out-of-range value. With
			// a range of 0 to 100, for example, 150 becomes 100.
			set { m_track.Value = Math.Max(m_track.Minimum, Math.Min(m_track.Maximum, value)); }
		}

		public int Increment
		{
			get { return m_track.SmallChange; }
			// The large step is always set to ten small ones, so Increment 5 gives 50; both step
			// events are raised because both change.
			set { m_track.SmallChange = value; m_track.LargeChange = value * 10; Raise(m_slowStepChanged); Raise(m_fastStepChanged); }
		}

		/// <summary>Decimals of the external numbers.</summary>
		public int FixedPoint
		{
			get { return m_fixedPoint; }
			// Only the scale changes, not the stored integers: with Value 13, FixedPoint 1 shows
			// 1.3 and FixedPoint 2 shows 0.13.
			set { m_fixedPoint = value; ShowValue(); Raise(m_numberOfDecimalsChanged); }
		}

		public int Precision { get; set; }

		/// <summary>
		/// Reads divide and writes multiply, then Math.Round rounds to even at .5. For example,
		/// with FixedPoint 1, 1.25 becomes 12.5, is stored as 12 and shows as 1.2. The Value setter
		/// then clamps the result to the range.
		/// </summary>
		public decimal ExternalValue { get { return Value / Scale; } set { Value = (int)Math.Round(value * Scale); } }
		/// <summary>
		/// A scaled bound beyond int's range makes the decimal-to-int cast throw OverflowException.
		/// </summary>
		public decimal ExternalMin { get { return Minimum / Scale; } set { Minimum = (int)Math.Round(value * Scale); } }
		public decimal ExternalMax { get { return Maximum / Scale; } set { Maximum = (int)Math.Round(value * Scale); } }
		/// <summary>
		/// Kept at least 1, so the track still moves: with FixedPoint 1, a step of 0.01 becomes
		/// Increment 1, that is 0.1.
		/// </summary>
		public decimal ExternalIncrement { get { return Increment / Scale; } set { Increment = Math.Max(1, (int)Math.Round(value * Scale)); } }
		public decimal ExternalPrecision { get { return Precision / Scale; } set { Precision = (int)Math.Round(value * Scale); } }

		public BackgroundMode _BackgroundMode { get; set; }
		public bool _Selected { get; set; }
		public ShowMode _ShowBounds { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }

		#region INumericInput: the external numbers
		/// <summary>
		/// The interface sees only external numbers; the scaled integers never reach interface
		/// callers.
		/// </summary>
		decimal INumericInput.Value { get { return ExternalValue; } set { ExternalValue = value; } }
		decimal INumericInput.MinValue { get { return ExternalMin; } set { ExternalMin = value; } }
		decimal INumericInput.MaxValue { get { return ExternalMax; } set { ExternalMax = value; } }
		decimal INumericInput._SlowStep { get { return ExternalIncrement; } set { ExternalIncrement = value; } }
		/// <summary>
		/// Maps straight onto LargeChange. A later Increment set resets it to ten times the small
		/// step.
		/// </summary>
		decimal INumericInput._FastStep
		{
			get { return m_track.LargeChange / Scale; }
			// Raises only the fast-step event and leaves SmallChange as it is.
			set { m_track.LargeChange = Math.Max(1, (int)Math.Round(value * Scale)); Raise(m_fastStepChanged); }
		}
		/// <summary>
		/// The unsigned count becomes FixedPoint, so 2 decimals give a Scale of 100.
		/// </summary>
		uint INumericInput._NumberOfDecimals { get { return (uint)FixedPoint; } set { FixedPoint = (int)value; } }
		BasicNumberStyle INumericInput._NumberStyle
		{
			get { return m_numberStyle; }
			// Stored and announced only; ShowValue doesn't use the style, so the label keeps
			// decimal's own formatting.
			set { m_numberStyle = value; Raise(m_numberStyleChanged); }
		}

		/// <summary>
		/// Each interface event adds to or removes from an event the matching setter raises.
		/// Subscribers therefore hear changes made through both the class members and the interface
		/// members.
		/// </summary>
		event EventHandler INumericInput.MinValueChanged { add { m_minValueChanged += value; } remove { m_minValueChanged -= value; } }
		event EventHandler INumericInput.MaxValueChanged { add { m_maxValueChanged += value; } remove { m_maxValueChanged -= value; } }
		event EventHandler INumericInput.ValueChanged { add { ValueChanged += value; } remove { ValueChanged -= value; } }
		event EventHandler INumericInput.NumberStyleChanged { add { m_numberStyleChanged += value; } remove { m_numberStyleChanged -= value; } }
		event EventHandler INumericInput.NumberOfDecimalsChanged { add { m_numberOfDecimalsChanged += value; } remove { m_numberOfDecimalsChanged -= value; } }
		event EventHandler INumericInput.SlowStepChanged { add { m_slowStepChanged += value; } remove { m_slowStepChanged -= value; } }
		event EventHandler INumericInput.FastStepChanged { add { m_fastStepChanged += value; } remove { m_fastStepChanged -= value; } }
		#endregion
	}
}
