/*
 * Stores every value as a double and converts it back through typed on the way out. Mouse input
 * maps x positions to values with fromX and hands them to SetValue, which keeps left at or below
 * right and raises ValueChanged. OnPaint maps the values back to pixels with toX.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;

namespace RangeTrackbar
{
	/// <summary>
	/// Trackbar with two pins (Left and Right) on one scale from Minimum to Maximum; the left pin
	/// never passes the right one. Values are kept in the type of Minimum, on steps of Resolution.
	/// </summary>
	public class CDualPinTrackBar : Control, IRangeTrackBar
	{
		public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
		public event ValueChangedEventHandler ValueChanged;

		const int PinWidth = 7;
		double _min = 0, _max = 100, _resolution = 1, _smallChange = 1, _largeChange = 10, _left = 0, _right = 100;
		/// <summary>
		/// All getters return values in this type, and only the Minimum setter changes it.
		/// </summary>
		Type _valueType = typeof(double);
		TrackBarPin _dragged = TrackBarPin.None;

		public CDualPinTrackBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		/// <summary>
		/// For an integer type, Convert rounds to the nearest number, with halves going to the even
		/// one, so 2.5 reads as 2.
		/// </summary>
		object typed(double v) { return Convert.ChangeType(v, _valueType); }

		public object Minimum { get { return typed(_min); } set { _valueType = value.GetType(); _min = Convert.ToDouble(value); Invalidate(); } }
		public object Maximum { get { return typed(_max); } set { _max = Convert.ToDouble(value); Invalidate(); } }
		public object Resolution { get { return typed(_resolution); } set { _resolution = Convert.ToDouble(value); } }
		public object SmallChange { get { return typed(_smallChange); } set { _smallChange = Convert.ToDouble(value); } }
		public object LargeChange { get { return typed(_largeChange); } set { _largeChange = Convert.ToDouble(value); } }
		public object TickFrequency { get; set; }

		public object GetValue(TrackBarPin pin) { return typed(pin == TrackBarPin.Left ? _left : _right); }

		/// <summary>Throws ArgumentOutOfRangeException for a value outside Minimum..Maximum; a left value
		/// above the right pin pushes it along (and the other way round).</summary>
		public void SetValue(TrackBarPin pin, object value)
		{
			double v = Convert.ToDouble(value);
			if (v < _min || v > _max)
				throw new ArgumentOutOfRangeException("value", value, "The value must be between Minimum and Maximum.");
			if (pin == TrackBarPin.Left)
			{
				_left = v;
				// The pushed pin's event is raised before the event for the pin that was set, and
				// both fire even when the value did not change. For example, with left 20 and
				// right 30, SetValue(Left, 40) moves right to 40 as well.
				if (_right < v) { _right = v; OnValueChanged(new ValueChangedEventArgs(TrackBarPin.Right)); }
			}
			else
			{
				_right = v;
				if (_left > v) { _left = v; OnValueChanged(new ValueChangedEventArgs(TrackBarPin.Left)); }
			}
			OnValueChanged(new ValueChangedEventArgs(pin));
			Invalidate();
		}

		/// <summary>
		/// Only computes a clamped neighboring value; nothing is stored until SetValue is called
		/// with it. On 0..100, 95 plus a large change of 10 gives 100.
		/// </summary>
		object step(TrackBarPin pin, double delta)
		{
			return typed(Math.Max(_min, Math.Min(_max, Convert.ToDouble(GetValue(pin)) + delta)));
		}
		public object GetValueMinusSmallChange(TrackBarPin pin) { return step(pin, -_smallChange); }
		public object GetValuePlusSmallChange(TrackBarPin pin) { return step(pin, _smallChange); }
		public object GetValueMinusLargeChange(TrackBarPin pin) { return step(pin, -_largeChange); }
		public object GetValuePlusLargeChange(TrackBarPin pin) { return step(pin, _largeChange); }

		protected virtual void OnValueChanged(ValueChangedEventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		/// <summary>
		/// Half a pin is kept free at each end. With Width 107 the scale spans 100 pixels, so 50 on
		/// 0..100 maps to 3 + 50 = 53, and an empty range maps every value to the start.
		/// </summary>
		int toX(double v) { return PinWidth / 2 + (int)Math.Round((Width - PinWidth) * (_max > _min ? (v - _min) / (_max - _min) : 0)); }
		double fromX(int x)
		{
			// The inverse of toX, then snapped to whole steps of Resolution counted from Minimum
			// and clamped, so mouse input can't yield an out-of-range value and SetValue never
			// throws for it.
			double v = _min + (x - PinWidth / 2) * (_max - _min) / Math.Max(1, Width - PinWidth);
			if (_resolution > 0)
				v = _min + Math.Round((v - _min) / _resolution) * _resolution;
			return Math.Max(_min, Math.Min(_max, v));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			int mid = Height / 2;
			g.FillRectangle(SystemBrushes.ControlDark, PinWidth / 2, mid - 1, Width - PinWidth, 3);
			// The span between the pins is drawn highlighted over the full gray track.
			g.FillRectangle(SystemBrushes.Highlight, toX(_left), mid - 1, toX(_right) - toX(_left), 3);
			foreach (double v in new[] { _left, _right })
			{
				Rectangle pin = new Rectangle(toX(v) - PinWidth / 2, 2, PinWidth, Height - 4);
				g.FillRectangle(SystemBrushes.Control, pin);
				g.DrawRectangle(Focused ? SystemPens.Highlight : SystemPens.ControlDarkDark, pin);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			// The nearer pin is taken, with ties and any click left of the right pin going to
			// Left, while a click right of the right pin goes to Right, so stacked pins can be
			// pulled apart either way. The chosen pin jumps to the click at once.
			_dragged = Math.Abs(e.X - toX(_left)) <= Math.Abs(e.X - toX(_right)) && e.X <= toX(_right) ? TrackBarPin.Left : TrackBarPin.Right;
			SetValue(_dragged, typed(fromX(e.X)));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Only moves made with the left button held drag the pin chosen on mouse down.
			if (_dragged != TrackBarPin.None && e.Button == MouseButtons.Left)
				SetValue(_dragged, typed(fromX(e.X)));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_dragged = TrackBarPin.None;
			base.OnMouseUp(e);
		}
	}
}
