using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Math.ScaleMapping;

namespace PopupDialogLib
{
	/// <summary>
	/// A slider with a number up-down beside it, both on the same value (MinValue to MaxValue).
	/// With a ScaleMapping the number shown is the mapped one (ScaledValue).
	/// </summary>
	public class ucHSlider : UserControl, ICanApplyAsControlTemplate
	{
		private readonly TrackBar m_track = new TrackBar();
		private readonly PNumericUpDownV2 m_upDown = new PNumericUpDownV2();
		private int m_sliderToUpDownGap = 10;
		private int m_upDownWidth;
		private bool m_syncing;
		private bool m_isTrackingOrSpinning;
		private readonly BackgroundPainter m_painter;

		public event EventHandler ValueChanged;
		public event EventHandler IsTrackingOrSpinningChanged;

		public ucHSlider()
		{
			m_track.TickStyle = TickStyle.None;
			m_track.ValueChanged += Event_Track_ValueChanged;
			m_track.MouseDown += (s, e) => SetTracking(true);
			m_track.MouseUp += (s, e) => SetTracking(false);
			m_upDown.ValueChanged += Event_UpDown_ValueChanged;
			m_upDown.IsSpinningChanged += (s, e) => SetTracking(m_upDown._IsSpinning);
			Controls.Add(m_track);
			Controls.Add(m_upDown);
			m_painter = new BackgroundPainter(this);
		}

		/// <summary>
		/// A row made from this slider (TableLayoutTemplate) takes its looks and the settings its designer sets
		/// (not _LayoutVisibility: it reads Visible, false while the form is not shown).
		/// </summary>
		public void ApplyAsControlTemplate(Control target)
		{
			ControlHelper.ApplyControlTemplate(this, target);
			ucHSlider slider = target as ucHSlider;
			if (slider == null) return;
			slider.MaxValue = MaxValue;
			slider.MinValue = MinValue;
			slider.Value = Value;
			slider._FastStep = _FastStep;
			slider._SlowStep = _SlowStep;
			slider._NumberOfDecimals = _NumberOfDecimals;
			slider._NumberStyle = _NumberStyle;
			slider._SliderToUpDownGap = _SliderToUpDownGap;
			slider._PinSliderWidth = _PinSliderWidth;
			slider._ShowBounds = _ShowBounds;
		}

		/// <summary>
		/// See-through over an IBackground parent, the slider copies that background as the other
		/// see-through controls do (under Mono the parent painted it at the parent's own offset).
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (BackColor.A < 255 && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		public decimal MinValue
		{
			get { return Unscaled(m_upDown.MinValue); }
			set { m_upDown.MinValue = Scaled(value); UpdateTrack(); }
		}

		public decimal MaxValue
		{
			get { return Unscaled(m_upDown.MaxValue); }
			set { m_upDown.MaxValue = Scaled(value); UpdateTrack(); }
		}

		public decimal Value
		{
			get { return Unscaled(m_upDown.Value); }
			set { m_upDown.Value = Scaled(value); }
		}

		private IScaleMapping m_scaleMapping;

		/// <summary>The up-down holds the mapped numbers: set, it maps the limits, steps and value (set before) anew.</summary>
		public IScaleMapping ScaleMapping
		{
			get { return m_scaleMapping; }
			set
			{
				decimal min = MinValue, max = MaxValue, slow = _SlowStep, fast = _FastStep, v = Value;
				m_scaleMapping = value;
				MaxValue = max; MinValue = min; _SlowStep = slow; _FastStep = fast; Value = v;
			}
		}

		/// <summary>The value as the mapping shows it (the value itself without a mapping).</summary>
		public decimal ScaledValue
		{
			get { return ScaleMapping != null ? ScaleMapping.GetUnscaledToScaled(Value) : Value; }
			set { Value = ScaleMapping != null && ScaleMapping.CanGetScaledToUnscaled(value) ? ScaleMapping.GetScaledToUnscaled(value) : value; }
		}

		private decimal Scaled(decimal v) { return m_scaleMapping != null ? m_scaleMapping.GetUnscaledToScaled(v) : v; }
		private decimal Unscaled(decimal v) { return m_scaleMapping != null && m_scaleMapping.CanGetScaledToUnscaled(v) ? m_scaleMapping.GetScaledToUnscaled(v) : v; }

		public decimal _SlowStep { get { return Unscaled(m_upDown._SlowStep); } set { m_upDown._SlowStep = Scaled(value); UpdateTrack(); } }
		public decimal _FastStep { get { return Unscaled(m_upDown._FastStep); } set { m_upDown._FastStep = Scaled(value); } }
		public uint _NumberOfDecimals { get { return m_upDown._NumberOfDecimals; } set { m_upDown._NumberOfDecimals = value; UpdateTrack(); } }
		public BasicNumberStyle _NumberStyle { get { return m_upDown._NumberStyle; } set { m_upDown._NumberStyle = value; } }

		public bool _IsTrackingOrSpinning
		{
			get { return m_isTrackingOrSpinning; }
		}

		public int _SliderToUpDownGap { get { return m_sliderToUpDownGap; } set { m_sliderToUpDownGap = value; PerformLayout(); } }

		/// <summary>Width of the up-down; 0 takes AutomaticUpDownWidth.</summary>
		public int _UpDownWidth { get { return m_upDownWidth; } set { m_upDownWidth = value; PerformLayout(); } }

		/// <summary>The width the up-down needs for the widest number.</summary>
		public int AutomaticUpDownWidth
		{
			get
			{
				string widest = m_upDown.MaxValue.ToString("F" + _NumberOfDecimals);
				string low = m_upDown.MinValue.ToString("F" + _NumberOfDecimals);
				if (low.Length > widest.Length)
					widest = low;
				return TextRenderer.MeasureText(widest + "0", Font).Width + 2 * 36 + 8;   // (room for its buttons: the width two buttons side by side took, so the sliders keep their length)
			}
		}

		public bool _PinSliderWidth { get; set; }
		public BackgroundMode _BackgroundMode { get; set; }
		public ShowMode _ShowBounds { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }

		public LayoutVisibility _LayoutVisibility
		{
			get { return Visible ? LayoutVisibility.Show : LayoutVisibility.Hide; }
			set { Visible = value != LayoutVisibility.Hide && value != LayoutVisibility.Hidden; }
		}

		public ShowMode _ShowControl
		{
			get { return Visible ? ShowMode.DesignerAndRuntime : ShowMode.DontShow; }
			set { Visible = value != ShowMode.DontShow; }
		}

		/// <summary>The track counts in slow steps from MinValue.</summary>
		private decimal Step { get { return _SlowStep > 0 ? _SlowStep : 1; } }

		private void UpdateTrack()
		{
			m_syncing = true;
			m_track.Minimum = 0;
			m_track.Maximum = (int)Math.Max(0, Math.Ceiling((MaxValue - MinValue) / Step));
			m_track.Value = Math.Max(0, Math.Min(m_track.Maximum, (int)Math.Round((Value - MinValue) / Step)));
			m_syncing = false;
		}

		private void SetTracking(bool tracking)
		{
			if (m_isTrackingOrSpinning == tracking)
				return;
			m_isTrackingOrSpinning = tracking;
			if (IsTrackingOrSpinningChanged != null)
				IsTrackingOrSpinningChanged(this, EventArgs.Empty);
		}

		private void Event_Track_ValueChanged(object sender, EventArgs e)
		{
			if (!m_syncing)
				Value = MinValue + m_track.Value * Step;
		}

		private void Event_UpDown_ValueChanged(object sender, EventArgs e)
		{
			UpdateTrack();
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_upDown.Font = Font;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int upDownWidth = m_upDownWidth > 0 ? m_upDownWidth : AutomaticUpDownWidth;
			int h = ClientSize.Height;
			m_upDown.Bounds = new Rectangle(ClientSize.Width - upDownWidth, 0, upDownWidth, h);
			m_track.Bounds = new Rectangle(0, 0, Math.Max(0, ClientSize.Width - upDownWidth - m_sliderToUpDownGap), h);
		}
	}
}
