using System;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Values of the active axes at the point of a mouse event (filled by Grid.GetAxisValues).
	/// Written from its callers.
	/// </summary>
	public class EventAxisValues
	{
		public double XValue;
		public double YValue;
		public double RadValue;
		public double AngValue;
	}

	/// <summary>
	/// Arguments of a chart mouse event: where and how the mouse acted, and the chart object
	/// (Sender) that the point falls in. Written from its callers (Chart's mouse handlers,
	/// IsPointInObject of the visual objects).
	/// </summary>
	public class ChartMouseEventArgs : EventArgs
	{
		public ChartMouseEventArgs() { }

		public ChartMouseEventArgs(EventType eventType, ButtonState buttonState, Point chartPoint,
			MouseButtons mouseButtons, int buttonClicks, int wheelDetents)
		{
			EventType = eventType;
			ButtonState = buttonState;
			ChartPoint = chartPoint;
			MouseButtons = mouseButtons;
			ButtonClicks = buttonClicks;
			WheelDetents = wheelDetents;
		}

		/// <summary>MouseClick, MouseMove, MouseHover or MouseWheel.</summary>
		public EventType EventType { get; set; }
		public ButtonState ButtonState { get; set; }
		/// <summary>The point in chart coordinates.</summary>
		public Point ChartPoint { get; set; }
		/// <summary>The point in grid coordinates.</summary>
		public Point GridPoint { get; set; }
		public MouseButtons MouseButtons { get; set; }
		public int ButtonClicks { get; set; }
		public int WheelDetents { get; set; }
		/// <summary>The chart object the point falls in; null when none.</summary>
		public PropertyObject Sender { get; set; }
		public Type SenderType { get; set; }
		public string ToolTipText { get; set; }

		private EventAxisValues propAxisValues = new EventAxisValues();
		/// <summary>The values of the active axes at the point.</summary>
		public EventAxisValues AxisValues { get { return propAxisValues; } }
	}

	/// <summary>
	/// Arguments of a marker mouse event: the chart mouse event plus the series and data point
	/// under the mouse and where its symbol is.
	/// </summary>
	public class MarkerMouseEventArgs : ChartMouseEventArgs
	{
		public MarkerMouseEventArgs() { }

		public MarkerMouseEventArgs(EventType eventType, ButtonState buttonState, Point chartPoint,
			MouseButtons mouseButtons, int buttonClicks, int wheelDetents)
			: base(eventType, buttonState, chartPoint, mouseButtons, buttonClicks, wheelDetents) { }

		public SeriesDrawing SeriesDrawing { get; set; }
		public int DataPoint { get; set; }
		public Point GridSymbolPoint { get; set; }
		public Point ChartSymbolPoint { get; set; }
	}

	/// <summary>Arguments of the chart-changed event: the area to repaint.</summary>
	public class ChartChangedEventArgs : EventArgs
	{
		public ChartChangedEventArgs() { }

		public bool Invalidate { get; set; }
		public Rectangle InvalidateRect { get; set; }
	}

	/// <summary>Arguments of the selection-changed event; the sender is the object.</summary>
	public class ChartSelectionChangedEventArgs : EventArgs
	{
		public ChartSelectionChangedEventArgs() { }

		public bool Selected { get; set; }
	}

	/// <summary>Arguments of the series-default-changed event: the default item that changed.</summary>
	internal class SeriesDefaultChangedEventArgs : EventArgs
	{
		public SeriesDefaultChangedEventArgs(SeriesDefaultItem item)
		{
			SeriesDefaultItem = item;
		}

		public SeriesDefaultItem SeriesDefaultItem { get; private set; }
	}
}
