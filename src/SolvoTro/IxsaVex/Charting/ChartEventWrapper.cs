/*
 * Holds eight switches for the chart's mouse events: click, move, hover and wheel, once for the
 * whole chart and once for markers. All of them start off. The setters only store the value and
 * raise no change event, so a new setting is seen only when the flag is next read. The fields are
 * internal, so code in the same assembly can read them directly instead of going through the
 * properties.
 */
using System.ComponentModel;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// The chart mouse and marker mouse events that the chart fires; each is off until enabled.
	/// As the widget's WidgetEventWrapper, written from the chart's callers.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Description("Expand to see possible Chart events.")]
	public class ChartEventWrapper : PropertyObject
	{
		/// <summary>
		/// The DefaultValue(false) on the matching property agrees with this initial value, so a
		/// designer treats false as unchanged and does not serialize it.
		/// </summary>
		internal bool propEnableChartMouseClickEvent = false;

		[Browsable(true), NotifyParentProperty(true), DefaultValue(false),
		Description("This event is fired when a mouse click occurs anywhere in the Chart.")]
		public bool EnableChartMouseClickEvent
		{
			get { return propEnableChartMouseClickEvent; }
			// Unlike the PropertyObject settings that call FireChangedEvent, this setter notifies
			// no one of the change.
			set { propEnableChartMouseClickEvent = value; }
		}

		internal bool propEnableChartMouseMoveEvent = false;

		[Browsable(true), NotifyParentProperty(true), DefaultValue(false),
		Description("This event is fired when the mouse moves anywhere in the Chart.")]
		public bool EnableChartMouseMoveEvent
		{
			get { return propEnableChartMouseMoveEvent; }
			set { propEnableChartMouseMoveEvent = value; }
		}

		internal bool propEnableChartMouseHoverEvent = false;

		[Browsable(true), NotifyParentProperty(true), DefaultValue(false),
		Description("This event is fired when the mouse hovers anywhere in the Chart.")]
		public bool EnableChartMouseHoverEvent
		{
			get { return propEnableChartMouseHoverEvent; }
			set { propEnableChartMouseHoverEvent = value; }
		}

		internal bool propEnableChartMouseWheelEvent = false;

		[Browsable(true), NotifyParentProperty(true), DefaultValue(false),
		Description("This event is fired when the mouse wheel turns anywhere in the Chart.")]
		public bool EnableChartMouseWheelEvent
		{
			get { return propEnableChartMouseWheelEvent; }
			set { propEnableChartMouseWheelEvent = value; }
		}

		/// <summary>
		/// The marker switches follow the same pattern as the chart-wide ones, so marker events can
		/// be enabled on their own.
		/// </summary>
		internal bool propEnableMarkerMouseClickEvent = false;

		[Browsable(true), NotifyParentProperty(true), DefaultValue(false),
		Description("This event is fired when a mouse click occurs on a marker.")]
		public bool EnableMarkerMouseClickEvent
		{
			get { return propEnableMarkerMouseClickEvent; }
			set { propEnableMarkerMouseClickEvent = value; }
		}

		internal bool propEnableMarkerMouseMoveEvent = false;

		[Browsable(true), NotifyParentProperty(true), DefaultValue(false),
		Description("This event is fired when the mouse moves over a marker.")]
		public bool EnableMarkerMouseMoveEvent
		{
			get { return propEnableMarkerMouseMoveEvent; }
			set { propEnableMarkerMouseMoveEvent = value; }
		}

		internal bool propEnableMarkerMouseHoverEvent = false;

		[Browsable(true), NotifyParentProperty(true), DefaultValue(false),
		Description("This event is fired when the mouse hovers over a marker.")]
		public bool EnableMarkerMouseHoverEvent
		{
			get { return propEnableMarkerMouseHoverEvent; }
			set { propEnableMarkerMouseHoverEvent = value; }
		}

		internal bool propEnableMarkerMouseWheelEvent = false;

		[Browsable(true), NotifyParentProperty(true), DefaultValue(false),
		Description("This event is fired when the mouse wheel turns over a marker.")]
		public bool EnableMarkerMouseWheelEvent
		{
			get { return propEnableMarkerMouseWheelEvent; }
			set { propEnableMarkerMouseWheelEvent = value; }
		}

	}
}
