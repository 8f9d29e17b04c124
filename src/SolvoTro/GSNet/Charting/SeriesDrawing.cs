namespace SolvoTro.GSNet.Charting 
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Design;
	using System.Windows.Forms.Design;
	using System.Web.UI;
	using GSNetGif;
	using SolvoTro.IxsaVex.SeriesData;
	using System.Xml;
	using SolvoTro.IxsaVex.Charting;


	/// <summary>
	/// This class holds drawing properties that are used for an individual series.
	/// </summary>
	[CLSCompliant(true)]
	[Description("Expand to see Series properties.")]
	[Browsable(true)]
	[TypeConverter(typeof(SolvoTro.GSNet.Charting.SeriesDrawingConverter))]
	public class SeriesDrawing : PropertyObject
	{
		////////////////////////
		#region Private Attributes
		////////////////////////

		// Controls whether the series is displayed in the legend
		internal bool propDisplayInLegend = true;

		// Contains marker outline properties
		internal Line propMarkerOutline = new Line();

		// Controls whether the radar area will be filled
		internal bool propRadarFillEnabled = false;

		// Controls whether marker outlines will be displayed
		internal bool propMarkerOutlineEnabled = false;

		// Contains marker line properties 
		internal Line propMarkerLine = new Line();

		// Contains marker fill/color properties
		internal Background propMarkerFill = new Background();

		// Contains open/high/low/close line properties
		internal MarkerLinesHighLow propMarkerHighLow = new MarkerLinesHighLow();

		// Contains marker fill properties for gantt completion
		internal Background propGanttCompletionFill = new Background();

		// Contains marker label properties
		internal TextPainterMarkerLabel propMarkerLabelProperties;

		// Specifies the gap between the marker and the marker label.
		internal int propMarkerLabelGap = 5;
		
		// Turn marker labels on and off
		internal bool propMarkerLabelsOn = false;
		
		// Width for the high tick on High/Low/Open/Close chart
		internal int propTickWidthHigh = 4;

		// Width for the low tick on High/Low/Open/Close chart
		internal int propTickWidthLow = 4;

		// Width for the open tick on High/Low/Open/Close chart
		internal int propTickWidthOpen = 4;

		// Width for the close tick on High/Low/Open/Close chart
		internal int propTickWidthClose = 4;

		// Width of candlestick front box
		internal int propCandleStickBoxWidth = 10;

		// Map To Y List index
		internal int propMapToYList = -1;

		// Map To Y Prime List index
		internal int propMapToYPrimeList = -1;

		// Map To X List index
		internal int propMapToXList = -1;

		// Map To X Prime List index
		internal int propMapToXPrimeList = -1;

		// Display name for the series...typically shows in the legend
		internal string propSeriesName = null;

		// Controls the size of a pie chart
		private int propPieSize = 80;

		// Controls the thickness of a doughnut - 100% mean it's not a doughnut
		private int propDoughnutThickness = 100;

		// Controls the offset from the pie to the smartlabels
		private int propPieSmartLabelOffset = 20;

		// Controls the min font size for a smartlabel type pie chart
		private float propPieSmartLabelMinFontSize = 5.0f;

		// Pie explode percent (0-100)
		private int propExplodePercent = 0;

		// Pie units can be expressed as data points or as percents
		private PieUnits propPieUnits = PieUnits.Percent;

		// Pie labels can be inside or outside the pie
		private PieLabelLocation propPieLabelLocation = PieLabelLocation.Inside;

		// Length of the line drawn from the pie wedge to an outside label
		private int propPieLabelLineLength = 10;

		// specifies how far to the inside of the pie for the smart label marker 0-100%
		private int propPieSmartLabelMidPoint = 50;

		// Contains line properties used to draw a pie label line
		private Line propPieLabelLine = new Line();
		
		// Wedge percentage below which an outside smart label is drawn radially
		private int propPieLabelThreshold = 4;

		// Controls the rotation of a 3D Pie chart
		private int propPie3DRotation = 30;

		// Controls the thickness of a 3D Pie chart
		private int propPie3DThickness = 30;

		// Contains the string that will supply the HREF value for this set of markers in the image map
		internal string propImageMapUrl = "";

		// Contains the extra string to be added to the imagemap for the given series
		internal string propImageMapExtraString = "";

		private bool mapToXPrime = false;

		private bool mapToYPrime = false;

		private bool isReconciled = false;

		private int maxDataPoints = 0;

		private bool symbolsOn = false;

		private bool linesOn = false;

		private bool sticksOn = false;

		// This is the series that stores all of the Y values
		internal Series series = null;

		// This hash table contains a background definition for individual
		// data points.  
		internal Hashtable dataPointBackgroundMap = new Hashtable();

		// This hash table contains a marker background definition for individual
		// data point that has a marker condition associated with it.  
		internal Hashtable markerConditionBackgroundMap = new Hashtable();

		internal Hashtable lineConditionLineMap = new Hashtable();

		// This hash table contains a boolean value for any data points whose
		// associated markers are to be hidden
		internal Hashtable hiddenDataPointMap = new Hashtable();

		// This hash table contains a value (percentage - 0-100) to explode the
		// separation of a given pie wedge
		internal Hashtable dataPointExplodeMap = new Hashtable();

		// This hash table contains a user supplied marker label.
		internal Hashtable markerLabelOverrideMap = new Hashtable();
		internal Hashtable markerUrlOverrideMap = new Hashtable();
		internal Hashtable markerToolTipOverrideMap = new Hashtable();
		internal Hashtable markerExtraStringOverrideMap = new Hashtable();
		
		// This hash table contains a symbol definition for individual
		// data points.  If a symbol is not found in the hash table, the
		// the default symbol is used.
		internal Hashtable dataPointSymbolMap = new Hashtable();

		// This class provides the helper methods for this chart type
		internal ChartTypeBase chartTypeHelper = null;

		private Color colorCloseHigher = Color.White;

		private Color colorCloseLower = Color.Red;

		// Symbol for this series
		private Symbol symbol = null;

		// Specifies whether this series will use symbols, connecting lines, or both.
		private MarkerType markerType = MarkerType.CurChartType;

		// Keep track of the statistics necessary to calc standard error
		internal double standardErrorX = 0;
		internal double standardDevErrorX = 0;
		internal double standardErrorY = 0;
		internal double standardDevErrorY = 0;

		// Keep track of any trend objects associated with this
		internal TrendCollection trendList = new TrendCollection();
		internal ArrayList markerConditionList = new ArrayList();
		internal ArrayList lineConditionList = new ArrayList();

		// provides a mechanism to reset back to the defaults
		internal SeriesDefaults seriesDefaults = null;

		#endregion


		////////////////////////
		#region Public Interfaces
		////////////////////////

		/// <summary>
		/// Sets or Gets whether the series is displayed in the legend
		/// </summary>
		[Description("Set and gets whether the series is displayed in the legend.")]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool DisplayInLegend
		{
			get{return propDisplayInLegend;}
			set
			{
				propDisplayInLegend = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property contains attributes used to control marker outline properties
		/// </summary>		
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Expand to see line properties used to draw marker outlines.")]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public Line MarkerOutline
		{
			get{return propMarkerOutline;}
		}

		/// <summary>
		/// This property should be used to turn on/off the region between radar points
		/// </summary>		
		[DefaultValue(false)]
		[Browsable(true)]
		[Description("Set to true to fill in the Radar graph area using the MarkerFill property.")]
		[NotifyParentProperty(true)]
		public bool RadarFillEnabled
		{
			get{return propRadarFillEnabled;}
			set
			{
				propRadarFillEnabled = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// This property should be used to turn on/off the marker outlines
		/// </summary>		
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Set to true to turn marker outlines on.")]
		[DefaultValue(false)]
		public bool MarkerOutlineEnabled
		{
			get{return propMarkerOutlineEnabled;}
			set
			{	
				propMarkerOutlineEnabled = value;
				FireChangedEvent();
			}
		}
		
		/// <summary>
		/// This property contains attributes used to control marker line properties
		/// </summary>		
		[ReadOnly(true)]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[Description("Expand to see line properties used to draw line markers.")]
		[Browsable(true)]
		public Line MarkerLine
		{
			get{return propMarkerLine;}
		}

		/// <summary>
		/// This property contains attributes used to control marker fill properties
		/// </summary>		
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[Description("Expand to see marker fill properties.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[ReadOnly(true)]
		[NotifyParentProperty(true)]
		public Background MarkerFill
		{
			get{return propMarkerFill;}
		}

		/// <summary>
		/// This property contains attributes used to control open/high/low/close markers
		/// </summary>		
		[Description("Expand to see Open-High-Low-Close line properties")]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[ReadOnly(true)]
		[NotifyParentProperty(true)]
		public MarkerLinesHighLow MarkerHighLow
		{
			get{return propMarkerHighLow;}
		}

		/// <summary>
		/// This property contains attributes used to control gantt completion fill properties.
		/// </summary>
		[Browsable(true)]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		[NotifyParentProperty(true)]
		[Description("Expand to see gantt completion fill properties.")]
		public Background GanttCompletionFill
		{
			get{return propGanttCompletionFill;}
		}

		/// <summary>
		/// This property contains attributes that control the font properties for the data
		/// point marker labels.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Expand to see marker label text properties.")]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[Browsable(true)]
		[ReadOnly(true)]
		[NotifyParentProperty(true)]
		public TextPainterMarkerLabel MarkerLabelProperties
		{
			get{return propMarkerLabelProperties;}
		}

		/// <summary>
		/// Specifies the gap between the marker and the marker label. Measured in pixels.
		/// </summary>
		[Browsable(true)]
		[Description("Specifies the gap between the marker and the marker label.")]
		[DefaultValue(5)]
		[NotifyParentProperty(true)]
		public int MarkerLabelGap
		{
			get{return propMarkerLabelGap;}
			set
			{
				propMarkerLabelGap = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property is used to turn marker labels on or off.
		/// </summary>
		[Description("Set to true to turn marker labels on.")]
		[DefaultValue(false)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public bool MarkerLabelsOn 
		{
			get{return propMarkerLabelsOn;}
			set
			{
				propMarkerLabelsOn = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property specifies the color to use when drawing the rectangle on a 
		/// High/Low/Open/Close chart when the close is higher than the open.
		/// </summary>
		[Description("Color to paint rectangle on a High/Low/Open/Close chart when close is higher than open.")]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		public Color ColorCloseHigher
		{
			get{return colorCloseHigher;}
			set
			{
				colorCloseHigher = value;
				FireChangedEvent();
			}
		}
		/// <summary>
		/// White is the default, so only a changed colour is written by the designer serializer.
		/// </summary>
		public bool ShouldSerializeColorCloseHigher()
		{
			if(Color.White == colorCloseHigher)
			{
				return false;
			}
			return true;
		}
		public void ResetColorCloseHigher()
		{
			colorCloseHigher = Color.White;
		}
		/// <summary>
		/// This property specifies the color to use when drawing the rectangle on a 
		/// High/Low/Open/Close chart when the close is lower than the open.
		/// </summary>
		[Description("Color to paint rectangle on a High/Low/Open/Close chart when close is lower than the open.")]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public Color ColorCloseLower
		{
			get{return colorCloseLower;}
			set
			{
				colorCloseLower = value;
				FireChangedEvent();
			}
		}
		/// <summary>
		/// Red is the default, so only a changed colour is written by the designer serializer.
		/// </summary>
		public bool ShouldSerializeColorCloseLower()
		{
			if(Color.Red == colorCloseLower)
			{
				return false;
			}
			return true;
		}
		public void ResetColorCloseLower()
		{
			colorCloseLower = Color.Red;
		}
		/// <summary>
		/// This property specifies the width for the high tick on a High/Low/Open/Close chart.
		/// The width is measured in pixels.
		/// </summary>
		[DefaultValue(4)]
		[NotifyParentProperty(true)]
		[Description("This number specifies the width of the High tick.")]
		[Browsable(true)]
		public int TickWidthHigh
		{
			get{return propTickWidthHigh;}
			set
			{
				propTickWidthHigh = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// This property specifies the width for the low tick on a High/Low/Open/Close chart.
		/// The width is measured in pixels.
		/// </summary>
		[Description("This number specifies the width of the Low tick.")]
		[DefaultValue(4)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public int TickWidthLow
		{
			get{return propTickWidthLow;}
			set
			{
				propTickWidthLow = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// This property specifies the width for the open tick on a High/Low/Open/Close chart.
		/// The width is measured in pixels.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(4)]
		[NotifyParentProperty(true)]
		[Description("This number specifies the width of the Open tick.")]
		public int TickWidthOpen
		{
			get{return propTickWidthOpen;}
			set
			{
				propTickWidthOpen = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// This property specifies the width of a tick for a close on a High/Low/Open/Close chart.
		/// The width is measured in pixels.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("This number specifies the width of the Close tick.")]
		[DefaultValue(4)]
		public int TickWidthClose
		{
			get{return propTickWidthClose;}
			set
			{
				propTickWidthClose = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// This property specifies the width for the candle stick's front box on a candlestick chart.
		/// The width is measured in pixels.
		/// </summary>
		[Browsable(true)]
		[Description("Controls the width of the box on a candlestick marker.")]
		[NotifyParentProperty(true)]
		[DefaultValue(10)]
		public int CandleStickBoxWidth
		{
			get{return propCandleStickBoxWidth;}
			set
			{
				propCandleStickBoxWidth = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property is used to turn symbols on or off.
		/// </summary>
		[Description("Turn symbols on and off.")]
		[DefaultValue(false)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public bool SymbolsOn 
		{
			get{return symbolsOn;}
			set
			{
				symbolsOn = value;
				FireChangedEvent();
			}
		}	

		/// <summary>
		/// This property is used to turn lines on or off.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[Description("Turn lines on and off.")]
		public bool LinesOn 
		{
			get{return linesOn;}
			set
			{
				linesOn = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// This property is used to turn sticks on or off.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[Description("Turn sticks on and off.")]
		public bool SticksOn 
		{
			get{return sticksOn;}
			set
			{
				sticksOn = value;
				FireChangedEvent();
			}
		}	

		/// <summary>
		/// Specifies the marker type to use when displaying the data points
		/// for a series.
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[Description("Specifies the marker type to use when displaying the data points for a series.")]
		[DefaultValue(MarkerType.CurChartType)]
		public MarkerType MarkerType
		{
			get{return markerType;}
			set
			{
				// With a helper, a marker type that can coexist with the chart type is reconciled
				// immediately. Otherwise the series stays unreconciled until a later check. In
				// every case the new value is stored.
				if(chartTypeHelper != null)
				{
					if(chartTypeHelper.CanMarkerCoexist(value))
					{
						markerType = value;
						// The reconcile check must run after markerType is assigned, because it
						// reads this object's current settings.
						isReconciled = chartTypeHelper.ReconcileSeriesDataWithCheck(this, -1);
						chartTypeHelper.ReconcileSeriesDrawingProperties(this);
					}
					else
					{
						markerType = value;
						isReconciled = false;
					}
					chartTypeHelper.ActivateOptionalAxis();
				}
				else
				{
					markerType = value;
					isReconciled = false;
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property contains attributes used to control the symbols used to denote
		/// the data points on a given series.
		/// </summary>
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[ReadOnly(true)]
		[Browsable(true)]
		[Description("Expand to see symbol properties.")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Symbol Symbol
		{
			get{return symbol;}
		}

		/// <summary>
		/// This property contains attributes used to specify the series mapping to the X Prime axis
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[Description("Map Series to X Prime axis.")]
		[DefaultValue(false)]
		public bool MapToXPrime
		{
			get{return mapToXPrime;}
			set
			{
				mapToXPrime = value;
				if(chartTypeHelper != null)
				{
					chartTypeHelper.ActivateOptionalAxis();
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property contains attributes used to specify the series mapping to the Y Prime axis
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[Description("Map Series to Y Prime axis.")]
		[DefaultValue(false)]
		public bool MapToYPrime
		{
			get{return mapToYPrime;}
			set
			{
				mapToYPrime = value;
				if(chartTypeHelper != null)
				{
					chartTypeHelper.ActivateOptionalAxis();
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property contains attributes used to specify which index within the Y List to map the series to.
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[Description("Map Series to the given index within the AxisYList.")]
		[DefaultValue(-1)]
		public int MapToYList
		{
			get{return propMapToYList;}
			set
			{
				propMapToYList = value;
				if(chartTypeHelper != null)
				{
					chartTypeHelper.ActivateOptionalAxis();
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property contains attributes used to specify which index within the YPrime List to map the series to.
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[Description("Map Series to the given index within the AxisYPrimeList.")]
		[DefaultValue(-1)]
		public int MapToYPrimeList
		{
			get{return propMapToYPrimeList;}
			set
			{
				propMapToYPrimeList = value;
				if(chartTypeHelper != null)
				{
					chartTypeHelper.ActivateOptionalAxis();
				}
				FireRecalcLayoutEvent();
			}
		}


		/// <summary>
		/// This property contains attributes used to specify which index within the X List to map the series to.
		/// </summary>
		[Browsable(true)]
		[Description("Map Series to the given index within the AxisXList.")]
		[NotifyParentProperty(true)]
		[DefaultValue(-1)]
		public int MapToXList
		{
			get{return propMapToXList;}
			set
			{
				propMapToXList = value;
				if(chartTypeHelper != null)
				{
					chartTypeHelper.ActivateOptionalAxis();
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property contains attributes used to specify which index within the X Prime List to map the series to.
		/// </summary>
		[Browsable(true)]
		[Description("Map Series to the given index within the AxisXPrimeList.")]
		[NotifyParentProperty(true)]
		[DefaultValue(-1)]
		public int MapToXPrimeList
		{
			get{return propMapToXPrimeList;}
			set
			{
				propMapToXPrimeList = value;
				if(chartTypeHelper != null)
				{
					chartTypeHelper.ActivateOptionalAxis();
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property specifies a display name for the given series.
		/// </summary>
		[Description("Display name for the series.  Typically shows in the legend.")]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		public string SeriesName
		{
			get
			{
				// With no explicit name, the name of the underlying series is used. This requires
				// a series to be attached.
				if(propSeriesName == null)
				{
					return GetSeries().SeriesName;
				}
				else
				{
					return propSeriesName;
				}
			}
			set
			{
				propSeriesName = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// This property returns the number of data points contained in the corresponding 
		/// series. It is simply a convenenience property to allow it to work with our JavaScript
		/// viewer.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int MaxDataPoints
		{
			get{return maxDataPoints;}
			set{maxDataPoints = value;}
		}


		/// <summary>
		/// This property returns whether the series has already been reconciled with the chart type and axis settings
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsReconciled
		{
			get{return isReconciled;}
			set{isReconciled = value;}
		}

		/// <summary>
		/// This property determines how much of the plot area the pie chart will use.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(80)]
		[Description("This property determines how large the pie chart will draw within the grid area")]
		public int PieSize
		{
			get{return propPieSize;}
			set
			{
				propPieSize = value;
				// Only zero is corrected at the low end. Negative sizes pass through unchanged,
				// and values above 100 are capped at 100.
				if(propPieSize == 0)
				{
					// If it's equal to 0, then JavaScript will fault due to dividing by 0 and it's silly to have 0 size
					propPieSize = 1;
				}
				else if(propPieSize > 100)
				{
					propPieSize = 100;
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Defines the thickness of the doughnut.  100% means pie chart is not a doughnut.
		/// </summary>
		[Description("Defines the thickness of the donut.  100% means the pie chart does not have a hole.")]
		[DefaultValue(100)]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		public int DoughnutThickness
		{
			get{return propDoughnutThickness;}
			set
			{
				propDoughnutThickness = value;
				// Zero and negative thicknesses become 1, which avoids a divide-by-zero in the
				// JavaScript viewer. 100 means a solid pie.
				if(propDoughnutThickness <= 0)
				{
					// If it's equal to 0, then JavaScript will fault due to dividing by 0 and it's silly to have 0 size
					propDoughnutThickness = 1;
				}
				else if(propDoughnutThickness > 100)
				{
					propDoughnutThickness = 100;
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property determines the offset of the smart labels from the pie's edge 
		/// when in smart marker mode.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Gets and sets the offset of the smart pie marker labels from the edge of the pie.")]
		[DefaultValue(20)]
		public int PieSmartLabelOffset
		{
			get{return propPieSmartLabelOffset;}
			set
			{
				propPieSmartLabelOffset = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property determines how small the pie smart labels can become before they
		/// try to place on multiple lines.
		/// </summary>
		[Description("Gets and sets the min font size for the smart label mode.")]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[DefaultValue(5.0f)]
		public float PieSmartLabelMinFontSize
		{
			get{return propPieSmartLabelMinFontSize;}
			set
			{
				propPieSmartLabelMinFontSize = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property is used to control the explode mode of a pie chart.  This 
		/// property determines how far from the pie's center 
		/// the pie will be exploded as a percent of the pie's radius
		/// </summary>
		[Description("Determines how far an exploded pie will be removed from center as a percentage of the Pie's radius.")]
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		public int PieExplodePercent
		{
			get{return propExplodePercent;}
			set
			{
				propExplodePercent = value;
				if(propExplodePercent <= 0)
				{
					propExplodePercent = 0;
				}
				else if(propExplodePercent > 100)
				{
					propExplodePercent = 100;
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Used to specify whether the Pie Labels should show as percentages or values.
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[Description("Pie units can be expressed as percent or as the data point value.")]
		[DefaultValue(PieUnits.Percent)]
		public PieUnits PieUnits
		{
			get{return propPieUnits;}
			set
			{
				propPieUnits = value;
				FireRecalcLayoutEvent();
			}
		}


		/// <summary>
		/// Used to specify whether the Pie Labels should draw inside or outside the pie wedges.
		/// </summary>
		[Description("Pie labels can be inside the or outside the pie wedges.")]
		[DefaultValue(PieLabelLocation.Inside)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public PieLabelLocation PieLabelLocation
		{
			get{return propPieLabelLocation;}
			set
			{
				propPieLabelLocation = value;
				FireRecalcLayoutEvent();
			}
		}


		/// <summary>
		/// Determines the length in pixels of the line draw from the pie wedge to the
		/// label when the label is outside the pie.  Setting this to 0 disables the
		/// line drawing.
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("This property specifies the length of the line that draws from the pie wedge to the label if the label is outside the pie")]
		[DefaultValue(10)]
		[Browsable(true)]
		public int PieLabelLineLength
		{
			get{return propPieLabelLineLength;}
			set
			{
				propPieLabelLineLength = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property specifies where the bend in the smart pie marker should occur.  This
		/// number represents the percent into the radius of the pie.  
		/// Example, 75 would mean the label should bend 3/4 of the way in towards the center of the pie.
		/// </summary>
		[Description("Gets and sets where the bend in the pie smart labels line will be.")]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[DefaultValue(50)]
		public int PieSmartLabelMidPoint
		{
			get{return propPieSmartLabelMidPoint;}
			set
			{
				propPieSmartLabelMidPoint = value;
				if(propPieSmartLabelMidPoint <= 0)
				{
					propPieSmartLabelMidPoint = 0;
				}
				else if(propPieSmartLabelMidPoint >= 100)
				{
					propPieSmartLabelMidPoint = 100;
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property contains attributes used to control the pie label line used for
		/// the outside pie label mode.
		/// </summary>		
		[NotifyParentProperty(true)]
		[Description("Expand to see line properties used to draw line markers.")]
		[Browsable(true)]
		[ReadOnly(true)]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Line PieLabelLine
		{
			get{return propPieLabelLine;}
		}

		/// <summary>
		/// Determines the lower percentage boundary for changing from a horizontal outside pie
		/// label to a radial outside pie label when in the smart labels mode.  A value of 4
		/// will make the pie label  be horizontal if the pie wedge is between 4% and 100%.  Between 0-4%
		/// the label will be radial.
		/// </summary>
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[Description("Determines if an outside pie marker label should be rotated such that it extends radially from the pie wedge.")]
		[DefaultValue(4)]
		public int PieLabelThreshold
		{
			get{return propPieLabelThreshold;}
			set
			{
				propPieLabelThreshold = value;
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property determines how far to rotate a 3D Pie marker back from vertical
		/// </summary>
		[DefaultValue(30)]
		[Description("Specifies how many degrees to rotate a 3D Pie back from vertical.")]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		public int Pie3DRotation
		{
			get{return propPie3DRotation;}
			set
			{
				propPie3DRotation = value;
				if(propPie3DRotation < 0)
				{
					propPie3DRotation = 0;
				}
				else if(propPie3DRotation >= 89)
				{
					propPie3DRotation = 89;
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property determines how thick to draw a 3D Pie marker
		/// </summary>
		[NotifyParentProperty(true)]
		[Description("Specifies how thick a 3D Pie chart should be.")]
		[DefaultValue(30)]
		[Browsable(true)]
		public int Pie3DThickness
		{
			get{return propPie3DThickness;}
			set
			{
				propPie3DThickness = value;
				// The thickness is kept within 1..100.
				if(propPie3DThickness < 1)
				{
					propPie3DThickness = 1;
				}
				else if(propPie3DThickness > 100)
				{
					propPie3DThickness = 100;
				}
				FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// This property returns holds the HREF for all pie markers on this series
		/// </summary>
		[Description("Indicates the URL to load when a marker in this series is clicked on.")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string ImageMapUrl
		{
			get{return propImageMapUrl;}
			set{propImageMapUrl = value;}
		}

		/// <summary>
		/// This property returns the extra string to be embedded into the image map.
		/// </summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Specifies an extra string to embed in the image map for elements of this series.")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ImageMapExtraString
		{
			get{return propImageMapExtraString;}
			set{propImageMapExtraString = value;}
		}


		/// <summary>
		/// This property returns the number of trends contained in this series
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int TrendCount
		{
			get{return TrendList.Count;}
		}

		/// <summary>
		/// This property returns the number of Marker Bands contained in this series
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int MarkerConditionCount
		{
			get{return markerConditionList.Count;}
		}

		/// <summary>
		/// Sets or gets the collection of trends that will be applied to this series
		/// </summary>
		[Browsable(false)]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		public TrendCollection TrendList
		{
			get{return trendList;}
		}
		#endregion


		////////////////////////
		#region Public Methods
		////////////////////////

		/// <summary>
		/// Creates a series drawing holding a sample series filled with random values
		/// </summary>
		public SeriesDrawing()
		{
			// The default constructor builds a five-point sample series, so a newly created object
			// can be shown in a designer before real data is attached.
			Series s = new Series();
			propSeriesName = "Series Name";
			series = s;
			// The short sleep spaces out time-seeded Random instances, so drawings created
			// back-to-back get different sample values.
			System.Threading.Thread.Sleep(10);
			System.Random rand = new  System.Random();

			// Fill the series with random values
			s.RandomizeComponent(SeriesComponent.Y, 5, 1, 100);
			for (int i = 0; i < 5; i++)
			{
				s.SetValue(SeriesComponent.X, i, (double)i);
				s.SetValue(SeriesComponent.Angle, i, i*90.0);
			}
			s.RandomizeComponent(SeriesComponent.Z, 5, 1, 100);	
			s.RandomizeComponent(SeriesComponent.Radius, 5, 1, 100);
			RandomizeHighLowOpenClose(s, 5, rand);

			// Do the rest of the initialization
			CommonConstructor();
			// The trend collection is replaced with one that is bound to this drawing. The
			// constructor that takes a series keeps the unbound field initializer.
			trendList = new TrendCollection(this);

		}


		/// <summary>
		/// This constructor takes a T style series
		/// </summary>
		/// <param name="s"></param>
		public SeriesDrawing(Series s)
		{
			series = s;
			CommonConstructor();
		}

		/// <summary>
		/// This method fills in the high, low, open and close arrays
		/// with random 2 digit numbers.
		/// </summary>
		/// <param name="s"></param>
		/// <param name="totalPoints"></param>
		/// <param name="random"></param>
		protected void RandomizeHighLowOpenClose(Series s, int totalPoints, Random random)
		{
			for(int j = 0; j < totalPoints; j++)
			{
				int a_high = random.Next(1, 100);
				int b_low = random.Next(1, 100);
				// High and low are the larger and smaller of two draws. Open and close are then
				// drawn inside that span. Random.Next excludes its upper bound, so open and close
				// never equal high unless high equals low.
				int o_full = System.Math.Max(a_high, b_low);
				int c_full = System.Math.Min(a_high, b_low);

				// Now we will pick Open and Close values that are within this range
				int o_body = random.Next(c_full, o_full);
				int c_body = random.Next(c_full, o_full);

				// Store values
				s.SetValue(SeriesComponent.High, j, o_full);
				s.SetValue(SeriesComponent.Low, j, c_full);
				s.SetValue(SeriesComponent.Open, j, o_body);
				s.SetValue(SeriesComponent.Close, j, c_body);					
			}
		}



		/// <summary>
		/// This method is called by the various constructors to do common initialization
		/// tasks.
		/// </summary>
		protected void CommonConstructor()
		{
			symbol = new Symbol();
			// The child objects' change events are forwarded, so an edit to a nested fill, line or
			// symbol raises this object's change event.
			symbol.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerLabelProperties = new TextPainterMarkerLabel();
			// Label property changes use their own handler, because when labels are visible the
			// change affects the layout.
			propMarkerLabelProperties.PropertyChangedEvent += new PropertyChangedEventHandler(PropChgHandlerForMarkerLabelProperties);
			propMarkerOutline.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerLine.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerFill.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propGanttCompletionFill.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propPieLabelLine.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerHighLow.PropertyChangedEvent += new PropertyChangedEventHandler(PropertyChangedHandler);
		}

		/// <summary>
		/// Destructor for removing event handlers
		/// </summary>
		~SeriesDrawing()
		{
			// This finalizer detaches the handlers that were attached in CommonConstructor.
			symbol.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerLabelProperties.PropertyChangedEvent -= new PropertyChangedEventHandler(PropChgHandlerForMarkerLabelProperties);
			propMarkerOutline.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerLine.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerFill.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			GanttCompletionFill.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			propPieLabelLine.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
			propMarkerHighLow.PropertyChangedEvent -= new PropertyChangedEventHandler(PropertyChangedHandler);
		}

		//--------------------------------------------------
		// Used to remove all the marker condition fills
		public void RemoveAllMarkerConditionFills()
		{
			markerConditionBackgroundMap.Clear();
		}

		//--------------------------------------------------
		// Used to get the marker condition fill for a given data point
		public Background GetMarkerConditionFill(int dataPoint)
		{
			Background ret = null;
			if(markerConditionBackgroundMap.Contains(dataPoint))
			{
				ret = (Background)markerConditionBackgroundMap[dataPoint];
			}
			return ret;
		}

		//--------------------------------------------------
		// Used to set the marker condition fill for a given data point
		protected void SetMarkerConditionFill(int dataPoint, Background dpBackground)
		{
			markerConditionBackgroundMap[dataPoint] = dpBackground;
		}

		protected void SetLineCondition(int dataPoint, Line line)
		{
			lineConditionLineMap[dataPoint] = line;
		}

		//--------------------------------------------------
		// Used to remove all the data point marker fills
		public void RemoveAllDataPointMarkerFill()
		{
			dataPointBackgroundMap.Clear();
		}




		//--------------------------------------------------
		// Used to remove all the hidden data points
		public void RemoveAllHiddenDataPoint()
		{
			hiddenDataPointMap.Clear();
		}




		//--------------------------------------------------
		// Used to remove all the data point explodes
		public void RemoveAllDataPointExplodes()
		{
			dataPointExplodeMap.Clear();
		}


		//--------------------------------------------------
		// Used to remove all the marker label overrides
		public void RemoveAllMarkerLabelOverrides()
		{
			markerLabelOverrideMap.Clear();
		}

		
		/// <summary>
		/// Used to remove all the marker label urls
		/// </summary>
		public void RemoveAllMarkerUrlOverrides()
		{
			markerUrlOverrideMap.Clear();
		}

		/// <summary>
		/// Used to remove all the marker tooltips
		/// </summary>
		public void RemoveAllMarkerToolTipOverrides()
		{
			markerToolTipOverrideMap.Clear();
		}

		/// <summary>
		/// Used to remove all the marker extra strings
		/// </summary>
		public void RemoveAllMarkerExtraStringOverrides()
		{
			markerExtraStringOverrideMap.Clear();
		}


		/// <summary>
		/// This method adds a trend object to this series.
		/// </summary>
		public int AddTrend(TrendBase trend)
		{
			// The trend is bound to this drawing before it is added, so that it can read the
			// series when it calculates.
			trend.SetSeriesDrawing(this);
			return TrendList.Add(trend);
		}

		/// <summary>
		/// This method removes a trend object from this series.
		/// </summary>
		public void RemoveTrend(int index)
		{
			try
			{
				// Negative indexes pass the bounds check. The exception that RemoveAt throws for
				// them is swallowed by the empty catch, so bad indexes are ignored silently.
				if(index < TrendList.Count)
				{
					TrendList.RemoveAt(index);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Used to remove all trends from this series
		/// </summary>
		public void RemoveAllTrends()
		{
			TrendList.RemoveRange(0, TrendList.Count);
		}

		/// <summary>
		/// Used to get a trend from this series
		/// </summary>
		public TrendBase GetTrend(int index)
		{
			if((index >= 0) && (index < TrendList.Count))
			{
				return (TrendBase)TrendList[index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// This method adds a marker condition to this series.
		/// </summary>
		public int AddMarkerCondition(IMarkerCondition markerCondition)
		{
			return markerConditionList.Add(markerCondition);
		}

		/// <summary>
		/// This method adds a line condition to this series.
		/// </summary>
		public int AddLineCondition(ILineCondition lineCondition)
		{
			return lineConditionList.Add(lineCondition);
		}

		/// <summary>
		/// This method removes a marker condition from this series.
		/// </summary>
		public void RemoveMarkerCondition(int index)
		{
			try
			{
				if(index < markerConditionList.Count)
				{
					markerConditionList.RemoveAt(index);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This method removes a ILineCondition from this series.
		/// </summary>
		public void RemoveLineCondition(int index)
		{
			try
			{
				if(index < this.lineConditionList.Count)
				{
					lineConditionList.RemoveAt(index);
				}
			}
			catch( System.Exception )
			{
			}
		}

		/// <summary>
		/// Used to remove all marker conditions from this series
		/// </summary>
		public void RemoveAllMarkerConditions()
		{
			markerConditionList.RemoveRange(0, markerConditionList.Count);
		}

		/// <summary>
		/// Removes all Line Conditions
		/// </summary>
		public void RemoveAllLineConditions()
		{
			lineConditionList.RemoveRange(0, lineConditionList.Count);
		}

		/// <summary>
		/// Used to get a marker condition from this series
		/// </summary>
		public IMarkerCondition GetMarkerCondition(int index)
		{
			if((index >= 0) && (index < markerConditionList.Count))
			{
				return (IMarkerCondition)markerConditionList[index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// This method gets the total marker condition count
		/// </summary>
		/// <returns></returns>
		public int GetMarkerConditionCount()
		{
			if(markerConditionList != null){return markerConditionList.Count;}
			else{return 0;}
		}

		/// <summary>
		/// Gets a Line condition in the series specified by the given index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ILineCondition GetLineCondition( int index )
		{
			if ( ( index >= 0 ) && ( index < lineConditionList.Count ) )
			{
				return (ILineCondition)lineConditionList[index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the number of defined line conditions
		/// </summary>
		/// <returns></returns>
		public int GetLineConditionCount()
		{
			if ( lineConditionList != null )
			{
				return lineConditionList.Count;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// This method calculates every trend of this series that has not been calculated yet.
		/// </summary>
		internal void VerifyTrendObjCalulations(int startDataPoint, int endDataPoint, AxisMode xAxisMode, double newXAdjust, double newYAdjust)
		{
			// Only trends that are not yet marked as calculated are recomputed. Trends that are
			// already marked keep their results for the new range.
			foreach(TrendBase trendObj in TrendList)
			{
				if(trendObj.IsCalculated == false)
				{
					trendObj.CalculateTrend(startDataPoint, endDataPoint, xAxisMode, newXAdjust, newYAdjust);
				}
			}
		}

		/// <summary>
		/// This method generates the drawing objects for every trend of this series.
		/// </summary>
		internal void GenerateTrendDrawingObjects(ArrayList visObjList, AxisX X, AxisY Y)
		{
			foreach(TrendBase trendObj in TrendList)
			{
				trendObj.GenerateDrawingObjects(visObjList, X, Y);
			}
		}

		/// <summary>
		/// This method is used to get the string from the label that the user
		/// replaced.
		/// </summary>
		public object GetUserMarkerLabel(int dataPoint)
		{
			object ret = null;
			if(markerLabelOverrideMap.Contains(dataPoint))
			{
				ret = markerLabelOverrideMap[dataPoint];
			}
			return ret;
		}

		/// <summary>
		/// This method is used to set the marker label for a given data point
		/// </summary>
		public void SetUserMarkerLabel(int dataPoint, object obj)
		{
			markerLabelOverrideMap[dataPoint] = obj;
		}

		/// <summary>
		/// This method is used to get the marker url override for a given data point if it
		/// has been defined.
		/// </summary>
		public object GetUserMarkerUrl(int dataPoint)
		{
			object ret = null;
			if(markerUrlOverrideMap.Contains(dataPoint))
			{
				ret = markerUrlOverrideMap[dataPoint];
			}
			return ret;
		}

		/// <summary>
		/// This method is used to get the marker tooltip override for a given data point if it
		/// has been defined.
		/// </summary>
		public object GetUserMarkerToolTip(int dataPoint)
		{
			object ret = null;
			if(markerToolTipOverrideMap.Contains(dataPoint))
			{
				ret = markerToolTipOverrideMap[dataPoint];
			}
			return ret;
		}
		/// <summary>
		/// This method is used to set the marker url for a given data point
		/// </summary>
		public void SetUserMarkerUrl(int dataPoint, object obj)
		{
			markerUrlOverrideMap[dataPoint] = obj;
		}
		/// <summary>
		/// This method is used to set the marker tooltip for a given data point
		/// </summary>
		public void SetUserMarkerToolTip(int dataPoint, object obj)
		{
			markerToolTipOverrideMap[dataPoint] = obj;
		}
		/// <summary>
		/// This method is used to get the marker extra string override for a given data point if it
		/// has been defined.
		/// </summary>
		public object GetUserMarkerExtraString(int dataPoint)
		{
			object ret = null;
			if(markerExtraStringOverrideMap.Contains(dataPoint))
			{
				ret = markerExtraStringOverrideMap[dataPoint];
			}
			return ret;
		}

		/// <summary>
		/// This method is used to set the marker extra string for a given data point
		/// </summary>
		public void SetUserMarkerExtraString(int dataPoint, object obj)
		{
			markerExtraStringOverrideMap[dataPoint] = obj;
		}


		/// <summary>
		/// This method returns the series that holds the values
		/// </summary>
		/// <returns></returns>
		public SolvoTro.IxsaVex.SeriesData.Series GetSeries()
		{
			return series;
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="s"></param>
		internal void ReplaceSeries(SolvoTro.IxsaVex.SeriesData.Series s)
		{
			series = s;
			// A new series invalidates any earlier reconciliation with the chart type.
			isReconciled = false;
		}


		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="chartTypeBase"></param>
		internal void SetChartTypeHelper(ChartTypeBase chartTypeBase)
		{
			chartTypeHelper = null;
			chartTypeHelper = chartTypeBase;
		}


		/// <summary>
		/// This method returns the current color setting.
		/// </summary>
		internal Color GetDataPointColor(int dataPoint, bool shaded)
		{
			Color ret = GetDataPointColor(dataPoint);
			if(shaded == true)
			{
				ret = DefaultColors.GetShadowColor(ret, MarkerFill.Shade3DAmount);
			}
			return ret;
		}


		/// <summary>
		/// This method returns the color to use for the marker
		/// </summary>
		internal Color GetDataPointColor(int dataPoint)
		{
			Color retC;
			// If the colour branch below does not assign alpha, the marker is drawn fully opaque.
			int retT = 255;// alpha: 0=transparent 255=opaque
			MarkerType mType = this.MarkerType;
			// If this is "CURRENT" then just use the default for the chart type...no need to "reconcile"
			if((mType == MarkerType.CurChartType) && (chartTypeHelper != null))
			{
				// Without a chartTypeHelper the marker type stays CurChartType, and the default
				// case below uses the marker line colour.
				mType = chartTypeHelper.GetDefaultMarkerType();
			}
			switch(mType)
			{
				case MarkerType.Bar:
				case MarkerType.Area:
				case MarkerType.Pie:
				case MarkerType.Bubble:
				case MarkerType.Gantt:
				case MarkerType.Funnel:
					switch(MarkerFill.BackgroundType)
					{
						case BackgroundType.Simple:
							retC = MarkerFill.Color;
							// Transparency is a percentage and is converted to an alpha byte.
							// Example: 25% transparency gives (75*255)/100 = 191, using integer
							// division.
							retT = ((100-MarkerFill.Transparency)*255)/100;
							// A negative dataPoint, as passed by GetMarkersPrimaryColor, skips the
							// per-point override and returns the series-wide colour.
							if((dataPoint>=0) && (dataPointBackgroundMap.Contains(dataPoint)))
							{
								retC = ((Background)dataPointBackgroundMap[dataPoint]).Color;
								retT = ((100-((Background)dataPointBackgroundMap[dataPoint]).Transparency)*255)/100;
							}
							break;
						case BackgroundType.Pattern:
							retC = MarkerFill.PatternForegroundColor;
							retT = ((100-MarkerFill.Transparency)*255)/100;
							if((dataPoint>=0) && (dataPointBackgroundMap.Contains(dataPoint)))
							{
								retC = ((Background)dataPointBackgroundMap[dataPoint]).PatternForegroundColor;
								retT = ((100-((Background)dataPointBackgroundMap[dataPoint]).Transparency)*255)/100;
							}
							break;
						case BackgroundType.Gradient:
							retC = MarkerFill.GradientEndColor;
							retT = ((100-MarkerFill.Transparency)*255)/100;
							if((dataPoint>=0) && (dataPointBackgroundMap.Contains(dataPoint)))
							{
								retC = ((Background)dataPointBackgroundMap[dataPoint]).GradientEndColor;
								retT = ((100-((Background)dataPointBackgroundMap[dataPoint]).Transparency)*255)/100;
							}
							break;
						case BackgroundType.Image:
						// Image and texture fills have no single colour, so black at full opacity
						// is returned.
						case BackgroundType.Texture:
							// Cannot apply transparency to an image or a texture
							retC = Color.Black;
							break;
						default:
							retC = Color.Black;
							break;
					}
					break;
				case MarkerType.Line:
				case MarkerType.Scatter:
				case MarkerType.Stick:
				case MarkerType.Range:
				case MarkerType.HighLow:
				case MarkerType.CandleStick:
				case MarkerType.Polar:
				case MarkerType.Radar:
					// Line-style markers take their colour from MarkerLine and are always opaque,
					// because retT keeps its initial value of 255.
					retC = MarkerLine.Color;
					break;
				default:
					retC = MarkerLine.Color;
					break;
			}
			// Only the RGB part of the chosen colour is kept. Its own alpha is replaced by the
			// computed transparency.
			return Color.FromArgb( retT, retC.R, retC.G, retC.B );
		}

		/// <summary>
		/// This method returns the current color setting.
		/// </summary>
		public Color GetMarkersPrimaryColor()
		{
			return GetDataPointColor(-1);
		}

		/// <summary>
		/// This method is used internally to set the marker fill color which is used as the default
		/// for all data points.
		/// </summary>
		internal void SetMarkersPrimaryColor(Color newColor)
		{
			MarkerFill.Color = newColor;
			MarkerLine.Color = newColor;
		}

		//--------------------------------------------------
		// This method checks to see if a the marker fill
		// for a given dataPoint has been specified.
		internal bool GetDataPointMarkerFillSpecified(int dataPoint)
		{
			bool ret = false;
			if(markerConditionBackgroundMap.Contains(dataPoint))
			{
				ret = true;
			}
			else if(dataPointBackgroundMap.Contains(dataPoint))
			{
				ret = true;
			}
			return ret;
		}

		internal bool GetDataPointLineSpecified(int dataPoint)
		{
			bool ret = false;
			if(lineConditionLineMap.Contains(dataPoint))
			{
				ret = true;
			}
			return ret;
		}

		//--------------------------------------------------
		// This method returns the marker fill for a given
		// data point.  It is up to the caller to make sure
		// one exists.
		public Background GetDataPointMarkerFill(int dataPoint)
		{
			// Condition fills take priority over per-point fills, and the series MarkerFill is the
			// fallback. The lookup order here must match GetDataPointMarkerFillSpecified.
			Background ret = MarkerFill;
			if(markerConditionBackgroundMap.Contains(dataPoint))
			{
				ret = (Background)markerConditionBackgroundMap[dataPoint];
			}
			else if(dataPointBackgroundMap.Contains(dataPoint))
			{
				ret = (Background)dataPointBackgroundMap[dataPoint];
			}
			return ret;
		}




		//--------------------------------------------------
		// This method returns the symbol for a given
		// data point.  If a symbol was assigned to the
		// given data point is is returned, otherwise
		// the default symbol is returned
		public Symbol GetDataPointSymbol(int dataPoint)
		{
			Symbol ret = Symbol;
			if(dataPointSymbolMap.Contains(dataPoint))
			{
				ret = (Symbol)dataPointSymbolMap[dataPoint];
			}
			return ret;
		}


		//--------------------------------------------------
		// This method returns the line for a given
		// data point.
		public Line GetDataPointLine(int dataPoint)
		{
			Line ret = MarkerLine;
			if(lineConditionLineMap.Contains(dataPoint))
			{
				ret = (Line)lineConditionLineMap[dataPoint];
			} 
			return ret;
		}

		//--------------------------------------------------
		// Used to set the background for a given data point
		public void SetDataPointMarkerFill(int dataPoint, Background dpBackground)
		{
			dataPointBackgroundMap[dataPoint] = dpBackground;
		}




		//--------------------------------------------------
		// Used to set the symbol for a given data point
		public void SetDataPointSymbol(int dataPoint, Symbol dpSymbol)
		{
			dataPointSymbolMap[dataPoint] = dpSymbol;
		}



		//--------------------------------------------------
		// Used to set the symbol for a given data point
		public void SetDataPointSymbol(int dataPoint, 
			SolvoTro.IxsaVex.Charting.SymbolShape dpShape, 
			Color dpColor)
		{
			// Create a new symbol
			Symbol newSymbol = new Symbol();
			newSymbol.Shape = dpShape;
			newSymbol.Background.BackgroundType = BackgroundType.Simple;
			newSymbol.Background.Color = dpColor;
			// The new symbol inherits size and outline settings from the series symbol, so only
			// the shape and colour differ per point.
			newSymbol.Size = this.symbol.Size;
			newSymbol.Outline.Color = this.symbol.Outline.Color;
			// The dash pattern is copied only when the source one is non-empty, which leaves the
			// new symbol's own default in place otherwise.
			if(symbol.Outline.DashPattern != null && symbol.Outline.DashPattern.Length > 0)
			{
                newSymbol.Outline.DashPattern = symbol.Outline.DashPattern;
			}
			newSymbol.Outline.DashStyle = this.symbol.Outline.DashStyle;
			newSymbol.Outline.Thickness = this.symbol.Outline.Thickness;
			newSymbol.Outline.Transparency = this.symbol.Outline.Transparency;
			newSymbol.OutlineEnabled = this.symbol.OutlineEnabled;
			newSymbol.LineThickness = this.symbol.LineThickness;
			newSymbol.Type = SymbolType.Shape;

			// Now set it
			SetDataPointSymbol(dataPoint, newSymbol);
		}




		//--------------------------------------------------
		// Used to set the symbol for a given data point
		public void SetDataPointSymbol(int dataPoint, 
			SolvoTro.IxsaVex.Charting.SymbolPattern dpPattern, 
			Color dpColor)
		{
			// Create a new symbol
			Symbol newSymbol = new Symbol();
			newSymbol.Pattern = dpPattern;
			newSymbol.PatternColor = dpColor;
			newSymbol.Size = this.symbol.Size;
			newSymbol.Outline.Color = this.symbol.Outline.Color;
			if(symbol.Outline.DashPattern != null && symbol.Outline.DashPattern.Length > 0)
			{
				newSymbol.Outline.DashPattern = symbol.Outline.DashPattern;
			}
			newSymbol.Outline.DashStyle = this.symbol.Outline.DashStyle;
			newSymbol.Outline.Thickness = this.symbol.Outline.Thickness;
			newSymbol.Outline.Transparency = this.symbol.Outline.Transparency;
			newSymbol.OutlineEnabled = this.symbol.OutlineEnabled;
			newSymbol.LineThickness = this.symbol.LineThickness;
			newSymbol.Type = SymbolType.Pattern;

			// Now set it
			SetDataPointSymbol(dataPoint, newSymbol);
		}


		//--------------------------------------------------
		// Used to get the percentage of explode for a specific data point
		//--------------------------------------------------
		public int GetDataPointExplode(int dataPoint)
		{
			// A per-point explode value overrides the series value. Per-point values are not
			// clamped to 0..100 the way PieExplodePercent is.
			int ret = propExplodePercent;
			if(dataPointExplodeMap.Contains(dataPoint))
			{
				ret = (int)dataPointExplodeMap[dataPoint];
			}
			return ret;
		}

		//--------------------------------------------------
		// Used to assign a specific percentage for a given data point
		// to explode from center as a percentage of the pie's radius
		//--------------------------------------------------
		public void SetDataPointExplode(int dataPoint, int explodePercent)
		{
			dataPointExplodeMap[dataPoint] = explodePercent;
		}




		//--------------------------------------------------
		// This method returns whether the marker for a
		// given data point is visible or not.
		public bool IsDataPointVisible(int dataPoint)
		{
			bool ret = true;
			if(hiddenDataPointMap.Contains(dataPoint))
			{
				ret = false;
			} 
			return ret;
		}


		//--------------------------------------------------
		// This method hids a given data point.
		public void HideDataPoint(int dataPoint)
		{
			// If this data point is already hidden, then do nothing
			if(!hiddenDataPointMap.Contains(dataPoint))
			{
				// Only the presence of a key matters, so a point is never added twice.
				hiddenDataPointMap.Add(dataPoint, true);
			}
		}




		//--------------------------------------------------
		// This method shows a given data point.
		public void ShowDataPoint(int dataPoint)
		{
			// If this data point does not exist, then do nothing
			if(hiddenDataPointMap.Contains(dataPoint))
			{
				hiddenDataPointMap.Remove(dataPoint);
			}
		}
		#endregion

		


		////////////////////////
		#region Private Methods
		////////////////////////

		protected void PropertyChangedHandler(object sender, PropertyEventArgs e)
		{
			FirePropertyChangedEvent(e);
		}


		protected void PropChgHandlerForMarkerLabelProperties(object sender, PropertyEventArgs e)
		{
			// While labels are shown, a font or text change can move them, so a full layout
			// recalculation is requested instead of a plain change notification.
			if(this.MarkerLabelsOn)
			{
				FireRecalcLayoutEvent();
			}
			else
			{
				FirePropertyChangedEvent(e);
			}
		}

		/// <summary>
		/// Used to calculate a valid starting and ending range of points based upon the ones set
		/// by the user.
		/// </summary>
		/// <returns></returns>
		internal void CalcDataPointRange(int startDataPoint, int endDataPoint, out int start, out int end, out int totalPoints)
		{
			start = 0;
			end = 0;
			// A negative bound or an inverted range falls back to the whole series. If
			// MaxDataPoints is 0 this yields end = -1 and totalPoints = 0, so the loops that use
			// it do not run.
			if((startDataPoint < 0) || (endDataPoint < 0) || (endDataPoint < startDataPoint))
			{
				start = 0;
				end = MaxDataPoints - 1;
			}
			else
			{
				start = startDataPoint;
				// The end is clipped to the last valid index. Example: with a request of 2..50 and
				// 10 points, the range is 2..9 and totalPoints is 8.
				end = System.Math.Min(endDataPoint, MaxDataPoints-1);
			}
			totalPoints = end - start + 1;
		}

		/// <summary>
		/// Called to clear all standard and standard deviation error values
		/// </summary>
		internal void ClearAllErrorValues()
		{
			this.standardDevErrorX = 0;
			this.standardDevErrorY = 0;
			this.standardErrorX = 0;
			this.standardErrorY = 0;
		}

		internal void GenerateStandardError(SeriesComponent comp, ChartTypeBase chartTypeHelper, int startDataPoint, int endDataPoint)
		{
			
			int totalSourcePoints = MaxDataPoints;
			int start = 0;
			int end = 0;
			int totalPoints = 0;
			int startValue = startDataPoint;
			int endValue = endDataPoint;			
			CalcDataPointRange(startValue, endValue, out start, out end, out totalPoints);
			// The deviation must be computed before the standard error, because the error divides
			// the freshly stored deviation by the square root of the visible count.
			GenerateStandardDeviationError(comp, chartTypeHelper, startDataPoint, endDataPoint);
			int totalCalculatedSeriesValues = 0;
			// The same visible-point count is repeated here, so hidden points are left out of n
			// exactly as they are left out of the deviation.
			for(int i = start; i <= end;i++)
			{
				// Only consider it if the data point is visible
				if(IsDataPointVisible(i)==true)
				{
					totalCalculatedSeriesValues ++;
				}
			}
			if(totalCalculatedSeriesValues > 0)
			{
				if(comp == SeriesComponent.X)
				{
					// Standard error is the deviation over Sqrt(n). Example: a deviation of 2 with
					// 4 visible points gives 1.
					standardErrorX = this.standardDevErrorX / System.Math.Sqrt(totalCalculatedSeriesValues);
				}
				else
				{
					standardErrorY = this.standardDevErrorY / System.Math.Sqrt(totalCalculatedSeriesValues);
				}
				return;
			}

			if(comp == SeriesComponent.X)
			{
				standardErrorX = 0;
			}
			else
			{
				standardErrorY = 0;
			}
		}

		internal void GenerateStandardDeviationError(SeriesComponent comp, ChartTypeBase chartTypeHelper, int startDataPoint, int endDataPoint)
		{
			int totalSourcePoints = MaxDataPoints;
			int start = 0;
			int end = 0;
			int totalPoints = 0;			
			CalcDataPointRange(startDataPoint, endDataPoint, out start, out end, out totalPoints);
			double sum = 0;
			double mean = 0;
			double compVariance = 0;
			int totalCalculatedSeriesValues = 0;
			ArrayList values = new ArrayList();
			// Any exception while reading values leaves compVariance at its value so far, which is
			// 0 unless the final square root was reached. That value is still stored below.
			try
			{
				for(int i = start; i <= end;i++)
				{
					// Only consider it if the data point is visible
					if(IsDataPointVisible(i)==true)
					{
						sum += GetSeries().GetValue(comp, i);
						totalCalculatedSeriesValues ++;
						values.Add(GetSeries().GetValue(comp, i));
					}
				}
				// With zero or one visible point the n-1 divisor would be zero or meaningless, so
				// the deviation is forced to 0.
				if(totalCalculatedSeriesValues > 1)
				{                
					mean = sum / totalCalculatedSeriesValues;
					sum =0;
					for(int j = 0; j < values.Count; j++)
					{
						// Each stored value is replaced by its squared deviation from the mean, so
						// the list holds the terms of the sum of squares. Example: values 2, 4, 6
						// give mean 4 and terms 4, 0, 4.
						values[j]    = System.Math.Pow((double)values[j] - mean, 2);
						sum += (double)values[j];
					}

					// Dividing by n-1 gives the sample standard deviation. With the terms 4, 0, 4
					// that is Sqrt(8/2) = 2.
					compVariance = System.Math.Sqrt(sum/(totalCalculatedSeriesValues-1));
				}
				else
				{
					compVariance = 0;
					mean =0;
				}		
			}
			catch (System.Exception)
			{
			}

			// Any component other than X is stored as the Y deviation.
			if(comp == SeriesComponent.X)
			{
				standardDevErrorX = compVariance;
			}
			else
			{
				standardDevErrorY= compVariance;
			}
		}



		//--------------------------
		internal double GetStandardDeviationErrorX()
		{
			return standardDevErrorX;
		}

		//--------------------------
		internal double GetStandardDeviationErrorY()
		{
			return standardDevErrorY;
		}

		//--------------------------
		internal double GetStandardErrorX()
		{
			return standardErrorX;
		}

		//--------------------------
		internal double GetStandardErrorY()
		{
			return standardErrorY;
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="flags"></param>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{				
				writer.WriteElementString("mapToXPrime", this.MapToXPrime.ToString());
				writer.WriteElementString("mapToYPrime", this.MapToYPrime.ToString());
				writer.WriteElementString("markerOutlineEnabled", this.MarkerOutlineEnabled.ToString());
				writer.WriteElementString("markerLabelGap", this.MarkerLabelGap.ToString());
				writer.WriteElementString("markerLabelsOn", this.MarkerLabelsOn.ToString());
				writer.WriteElementString("colorCloseHigher", this.ColorCloseHigher.ToArgb().ToString());
				writer.WriteElementString("colorCloseLower", this.ColorCloseLower.ToArgb().ToString());
				writer.WriteElementString("tickWidthHigh", this.TickWidthHigh.ToString());				
				writer.WriteElementString("tickWidthLow", this.TickWidthLow.ToString());
				writer.WriteElementString("tickWidthOpen", this.TickWidthOpen.ToString());
				writer.WriteElementString("tickWidthClose", this.TickWidthClose.ToString());
				writer.WriteElementString("candleStickBoxWidth", this.CandleStickBoxWidth.ToString());
				writer.WriteElementString("symbolsOn", this.SymbolsOn.ToString());
				writer.WriteElementString("linesOn", this.LinesOn.ToString());
				writer.WriteElementString("sticksOn", this.SticksOn.ToString());

				writer.WriteElementString("seriesName", this.SeriesName.ToString());

				writer.WriteElementString("pieSize", this.PieSize.ToString());
				writer.WriteElementString("doughnutThickness", this.DoughnutThickness.ToString());
				writer.WriteElementString("pieExplodePercent", this.PieExplodePercent.ToString());
				writer.WriteElementString("pieLabelLineLength", this.PieLabelLineLength.ToString());
				writer.WriteElementString("pieLabelThreshold", this.PieLabelThreshold.ToString());
				writer.WriteElementString("pieUnits", this.PieUnits.ToString());
				writer.WriteElementString("pieLabelLocation", this.PieLabelLocation.ToString());
				writer.WriteElementString("pie3DRotation", this.Pie3DRotation.ToString());
				writer.WriteElementString("pie3DThickness", this.Pie3DThickness.ToString());
								
				writer.WriteElementString("markerType", this.MarkerType.ToString());

				// Now serialize the Line, Background, Symbol
				this.MarkerOutline.SerializeToTemplate(writer, flags, "markerOutline");
				this.MarkerLine.SerializeToTemplate(writer, flags, "markerLine");
				this.MarkerFill.SerializeToTemplate(writer, flags, "markerFill");
				// This element name is shared with every reader and writer of marker label
				// properties, so it must stay exactly as written in all of them.
				this.MarkerLabelProperties.SerializeToTemplate(writer, flags, "markerLableProperties");
				Symbol.SerializeToTemplate(writer, flags, "symbol");
			}
			catch(System.Exception)
			{
			}

		}




		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="flags"></param>
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{	
			// These elements are read strictly in the order they are written by
			// SerializeToElement. A missing or reordered element throws, and the catch then
			// silently stops the load, leaving the remaining properties unchanged.
			try
			{				
				this.MapToXPrime = (System.Convert.ToBoolean(reader.ReadElementString("mapToXPrime")));
				this.MapToYPrime = (System.Convert.ToBoolean(reader.ReadElementString("mapToYPrime")));
				this.MarkerOutlineEnabled = (System.Convert.ToBoolean(reader.ReadElementString("markerOutlineEnabled")));
				this.MarkerLabelGap = (System.Convert.ToInt32(reader.ReadElementString("markerLabelGap")));
				this.MarkerLabelsOn = (System.Convert.ToBoolean(reader.ReadElementString("markerLabelsOn")));
				this.ColorCloseHigher = Color.FromArgb(System.Convert.ToInt32(reader.ReadElementString("colorCloseHigher")));
				this.ColorCloseLower = Color.FromArgb(System.Convert.ToInt32(reader.ReadElementString("colorCloseLower")));
				this.TickWidthHigh = (System.Convert.ToInt32(reader.ReadElementString("tickWidthHigh")));				
				this.TickWidthLow = (System.Convert.ToInt32(reader.ReadElementString("tickWidthLow")));
				this.TickWidthOpen = (System.Convert.ToInt32(reader.ReadElementString("tickWidthOpen")));
				this.TickWidthClose = (System.Convert.ToInt32(reader.ReadElementString("tickWidthClose")));
				this.CandleStickBoxWidth = (System.Convert.ToInt32(reader.ReadElementString("candleStickBoxWidth")));
				this.SymbolsOn = (System.Convert.ToBoolean(reader.ReadElementString("symbolsOn")));
				this.LinesOn = (System.Convert.ToBoolean(reader.ReadElementString("linesOn")));
				this.SticksOn = (System.Convert.ToBoolean(reader.ReadElementString("sticksOn")));

				this.SeriesName = (System.Convert.ToString(reader.ReadElementString("seriesName")));

				this.PieSize = (System.Convert.ToInt32(reader.ReadElementString("pieSize")));
				this.DoughnutThickness = (System.Convert.ToInt32(reader.ReadElementString("doughnutThickness")));
				this.PieExplodePercent = (System.Convert.ToInt32(reader.ReadElementString("pieExplodePercent")));
				this.PieLabelLineLength = (System.Convert.ToInt32(reader.ReadElementString("pieLabelLineLength")));
				this.PieLabelThreshold = (System.Convert.ToInt32(reader.ReadElementString("pieLabelThreshold")));
				this.PieUnits = (PieUnits)System.Enum.Parse(typeof(PieUnits), reader.ReadElementString("pieUnits"), true);
				this.PieLabelLocation = (PieLabelLocation)System.Enum.Parse(typeof(PieLabelLocation), reader.ReadElementString("pieLabelLocation"), true);
				this.Pie3DRotation = (System.Convert.ToInt32(reader.ReadElementString("pie3DRotation")));
				this.Pie3DThickness = (System.Convert.ToInt32(reader.ReadElementString("pie3DThickness")));


				// MarkerType is set after the axis mapping, so its setter reconciles with the
				// mapping flags that have already been loaded.
				this.MarkerType = (MarkerType)System.Enum.Parse(typeof(MarkerType), reader.ReadElementString("markerType"), true);

				// Now serialize the Line, Background, Symbol
				this.MarkerOutline.SerializeFromTemplate(reader, flags, "markerOutline");
				this.MarkerLine.SerializeFromTemplate(reader, flags, "markerLine");
				this.MarkerFill.SerializeFromTemplate(reader, flags, "markerFill");
				this.MarkerLabelProperties.SerializeFromTemplate(reader, flags, "markerLableProperties");
				Symbol.SerializeFromTemplate(reader, flags, "symbol");
			}
			catch(System.Exception)
			{
			}

		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="element"></param>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{				

				// Properties equal to their defaults are skipped when the flags say so, which
				// keeps templates small. The reader below treats a missing element as leaving the
				// current value.
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerType"))
					XmlHelper.WriteElementString(doc, element, "markerType", this.MarkerType.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MapToXPrime"))
					XmlHelper.WriteElementString(doc, element, "mapToXPrime", this.MapToXPrime.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MapToYPrime"))
					XmlHelper.WriteElementString(doc, element, "mapToYPrime", this.MapToYPrime.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "RadarFillEnabled"))
					XmlHelper.WriteElementString(doc, element, "radarFillEnabled", this.RadarFillEnabled.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "DisplayInLegend"))
					XmlHelper.WriteElementString(doc, element, "displayInLegend", this.DisplayInLegend.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerOutlineEnabled"))
					XmlHelper.WriteElementString(doc, element, "markerOutlineEnabled", this.MarkerOutlineEnabled.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerLabelGap"))
					XmlHelper.WriteElementString(doc, element, "markerLabelGap", this.MarkerLabelGap.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MarkerLabelsOn"))
					XmlHelper.WriteElementString(doc, element, "markerLabelsOn", this.MarkerLabelsOn.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "ColorCloseHigher"))
					XmlHelper.WriteElementColor(doc, element, "colorCloseHigher", this.ColorCloseHigher);
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "ColorCloseLower"))
					XmlHelper.WriteElementColor(doc, element, "colorCloseLower", this.ColorCloseLower);
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "TickWidthHigh"))
					XmlHelper.WriteElementString(doc, element, "tickWidthHigh", this.TickWidthHigh.ToString());				
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "TickWidthLow"))
					XmlHelper.WriteElementString(doc, element, "tickWidthLow", this.TickWidthLow.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "TickWidthOpen"))
					XmlHelper.WriteElementString(doc, element, "tickWidthOpen", this.TickWidthOpen.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "TickWidthClose"))
					XmlHelper.WriteElementString(doc, element, "tickWidthClose", this.TickWidthClose.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "CandleStickBoxWidth"))
					XmlHelper.WriteElementString(doc, element, "candleStickBoxWidth", this.CandleStickBoxWidth.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "SymbolsOn"))
					XmlHelper.WriteElementString(doc, element, "symbolsOn", this.SymbolsOn.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "LinesOn"))
					XmlHelper.WriteElementString(doc, element, "linesOn", this.LinesOn.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "SticksOn"))
					XmlHelper.WriteElementString(doc, element, "sticksOn", this.SticksOn.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "SticksOn"))
					XmlHelper.WriteElementString(doc, element, "sticksOn", this.SticksOn.ToString());

				// The series name can be excluded, so a template can be applied without renaming
				// the series.
				if((!flags.IgnoreSeriesName) && (!XmlHelper.IgnoreDefaultValue(flags, this, "SeriesName")))
					XmlHelper.WriteElementString(doc, element, "seriesName", this.SeriesName);

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieSize"))
					XmlHelper.WriteElementString(doc, element, "pieSize", this.PieSize.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "DoughnutThickness"))
					XmlHelper.WriteElementString(doc, element, "doughnutThickness", this.DoughnutThickness.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieExplodePercent"))
					XmlHelper.WriteElementString(doc, element, "pieExplodePercent", this.PieExplodePercent.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieSmartLabelMinFontSize"))
					XmlHelper.WriteElementString(doc, element, "pieSmartLabelMinFontSize", this.PieSmartLabelMinFontSize.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieSmartLabelOffset"))
					XmlHelper.WriteElementString(doc, element, "pieSmartLabelOffset", this.PieSmartLabelOffset.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieLabelLineLength"))
					XmlHelper.WriteElementString(doc, element, "pieLabelLineLength", this.PieLabelLineLength.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieLabelThreshold"))
					XmlHelper.WriteElementString(doc, element, "pieLabelThreshold", this.PieLabelThreshold.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieUnits"))
					XmlHelper.WriteElementString(doc, element, "pieUnits", this.PieUnits.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieLabelLocation"))
					XmlHelper.WriteElementString(doc, element, "pieLabelLocation", this.PieLabelLocation.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "Pie3DRotation"))
					XmlHelper.WriteElementString(doc, element, "pie3DRotation", this.Pie3DRotation.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "Pie3DThickness"))
					XmlHelper.WriteElementString(doc, element, "pie3DThickness", this.Pie3DThickness.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "Pie3DThickness"))
					XmlHelper.WriteElementString(doc, element, "pie3DThickness", this.Pie3DThickness.ToString());
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "PieSmartLabelMidPoint"))
					XmlHelper.WriteElementString(doc, element, "pieSmartLabelMidPoint", this.PieSmartLabelMidPoint.ToString());
				
				
				
				// Now serialize the Line, Background, Symbol
				XmlNode node = this.MarkerOutline.WriteProperties(doc, flags, "markerOutline");
				if(node != null)
				{
					element.AppendChild(node);
				}
				
				node = this.MarkerLine.WriteProperties(doc, flags, "markerLine");
				if(node != null)
				{
					element.AppendChild(node);
				}
				
				node = this.MarkerFill.WriteProperties(doc, flags, "markerFill");
				if(node != null)
				{
					element.AppendChild(node);
				}
				
				node = this.GanttCompletionFill.WriteProperties(doc, flags, "ganttCompletionFill");
				if(node != null)
				{
					element.AppendChild(node);
				}

				node = this.MarkerLabelProperties.WriteProperties(doc, flags, "markerLableProperties");
				if(node != null)
				{
					element.AppendChild(node);
				}

				node = this.Symbol.WriteProperties(doc, flags, "symbol");
				if(node != null)
				{
					element.AppendChild(node);
				}

				node = this.PieLabelLine.WriteProperties(doc, flags, "pieLabelLine");
				if(node != null)
				{
					element.AppendChild(node);
				}


				// Trends are written as "trend" children of one "trends" element, and only when at
				// least one trend exists.
				if(!flags.IgnoreTrends)
				{
					if(this.TrendCount > 0)
					{
						XmlElement trendListElement = doc.CreateElement("trends");
						element.AppendChild(trendListElement);

						for(int i = 0; i < this.TrendCount; i++)
						{
							TrendBase trend = GetTrend(i);
							if(trend != null)
							{
								node = trend.WriteProperties(doc, flags, "trend");
								if(node != null)
								{
									trendListElement.AppendChild(node);
								}
							}
						}
					}
				}

			}
			catch(System.Exception)
			{
			}
		}

		//--------------------------------------------------
		// This method checks all of the data points in this series to see if the point falls
		// within any of the defined marker conditions.  If so, it records the default marker
		// background for that point.
		internal void CheckMarkerConditions(MarkerType defaultMarkerType)
		{
			// Old condition results are cleared first, so a point that no longer matches falls
			// back to its normal fill.
			markerConditionBackgroundMap.Clear();
			if(markerConditionList.Count == 0)
			{
				return;
			}
			MarkerType mType = this.MarkerType;
			if(this.MarkerType == MarkerType.CurChartType)
			{
				mType = defaultMarkerType;
			}
			for(int i=0;i<maxDataPoints;i++)
			{
				foreach(IMarkerCondition markerCondition in markerConditionList)
				{
					// The first matching condition wins. Conditions added earlier take priority.
					if(markerCondition.CheckCondition(series, i, mType))
					{
						SetMarkerConditionFill(i, markerCondition.MarkerFill);
						break;
					}
				}
			}
		}

		internal void CheckLineConditions()
		{
			lineConditionLineMap.Clear();
			if( lineConditionList.Count == 0 )
			{
				return;
			}
			for ( int i = 0; i < maxDataPoints; i++ )
			{
				foreach ( ILineCondition lineCondition in lineConditionList )
				{
					// As with marker conditions, the first matching line condition wins for each
					// point.
					if ( lineCondition.CheckCondition( series, i ) )
					{
						SetLineCondition( i, lineCondition.Line );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="node"></param>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{				
				if(XmlHelper.DoesElementExist(node, "markerType"))
					this.MarkerType = (MarkerType)System.Enum.Parse(typeof(MarkerType), XmlHelper.ReadElementString(node, "markerType"), true);
				if(XmlHelper.DoesElementExist(node, "mapToXPrime"))
					this.MapToXPrime = (XmlHelper.ReadElementBoolean(node, "mapToXPrime"));
				if(XmlHelper.DoesElementExist(node, "mapToYPrime"))
					this.MapToYPrime = (XmlHelper.ReadElementBoolean(node, "mapToYPrime"));
				if(XmlHelper.DoesElementExist(node, "radarFillEnabled"))
					this.RadarFillEnabled = XmlHelper.ReadElementBoolean(node, "radarFillEnabled");
				if(XmlHelper.DoesElementExist(node, "displayInLegend"))
					this.DisplayInLegend = (XmlHelper.ReadElementBoolean(node, "displayInLegend"));
				if(XmlHelper.DoesElementExist(node, "markerOutlineEnabled"))
					this.MarkerOutlineEnabled = XmlHelper.ReadElementBoolean(node, "markerOutlineEnabled");
				if(XmlHelper.DoesElementExist(node, "markerLabelGap"))
					this.MarkerLabelGap = (XmlHelper.ReadElementInt(node, "markerLabelGap"));
				if(XmlHelper.DoesElementExist(node, "markerLabelsOn"))
					this.MarkerLabelsOn = (XmlHelper.ReadElementBoolean(node, "markerLabelsOn"));
				if(XmlHelper.DoesElementExist(node, "colorCloseHigher"))
					this.ColorCloseHigher = XmlHelper.ReadElementColor(node, "colorCloseHigher");
				if(XmlHelper.DoesElementExist(node, "colorCloseLower"))
					this.ColorCloseLower = XmlHelper.ReadElementColor(node, "colorCloseLower");
				if(XmlHelper.DoesElementExist(node, "tickWidthHigh"))
					this.TickWidthHigh = (XmlHelper.ReadElementInt(node, "tickWidthHigh"));				
				if(XmlHelper.DoesElementExist(node, "tickWidthLow"))
					this.TickWidthLow = (XmlHelper.ReadElementInt(node, "tickWidthLow"));
				if(XmlHelper.DoesElementExist(node, "tickWidthOpen"))
					this.TickWidthOpen = (XmlHelper.ReadElementInt(node, "tickWidthOpen"));
				if(XmlHelper.DoesElementExist(node, "tickWidthClose"))
					this.TickWidthClose = (XmlHelper.ReadElementInt(node, "tickWidthClose"));
				if(XmlHelper.DoesElementExist(node, "candleStickBoxWidth"))
					this.CandleStickBoxWidth = (XmlHelper.ReadElementInt(node, "candleStickBoxWidth"));
				if(XmlHelper.DoesElementExist(node, "symbolsOn"))
					this.SymbolsOn = (XmlHelper.ReadElementBoolean(node, "symbolsOn"));
				if(XmlHelper.DoesElementExist(node, "linesOn"))
					this.LinesOn = (XmlHelper.ReadElementBoolean(node, "linesOn"));
				if(XmlHelper.DoesElementExist(node, "sticksOn"))
					this.SticksOn = (XmlHelper.ReadElementBoolean(node, "sticksOn"));

				if((!flags.IgnoreSeriesName) && (XmlHelper.DoesElementExist(node, "seriesName")))
					this.SeriesName = XmlHelper.ReadElementString(node, "seriesName");

				if(XmlHelper.DoesElementExist(node, "pieSize"))
					this.PieSize = (XmlHelper.ReadElementInt(node, "pieSize"));
				if(XmlHelper.DoesElementExist(node, "doughnutThickness"))
					this.DoughnutThickness = (XmlHelper.ReadElementInt(node, "doughnutThickness"));
				if(XmlHelper.DoesElementExist(node, "pieExplodePercent"))
					this.PieExplodePercent = (XmlHelper.ReadElementInt(node, "pieExplodePercent"));
				if(XmlHelper.DoesElementExist(node, "pieSmartLabelMinFontSize"))
					this.PieSmartLabelMinFontSize = (XmlHelper.ReadElementSingle(node, "pieSmartLabelMinFontSize"));
				if(XmlHelper.DoesElementExist(node, "pieSmartLabelOffset"))
					this.PieSmartLabelOffset = (XmlHelper.ReadElementInt(node, "pieSmartLabelOffset"));
				if(XmlHelper.DoesElementExist(node, "pieLabelLineLength"))
					this.PieLabelLineLength = (XmlHelper.ReadElementInt(node, "pieLabelLineLength"));
				if(XmlHelper.DoesElementExist(node, "pieLabelThreshold"))
					this.PieLabelThreshold = (XmlHelper.ReadElementInt(node, "pieLabelThreshold"));
				if(XmlHelper.DoesElementExist(node, "pieUnits"))
					this.PieUnits = (PieUnits)System.Enum.Parse(typeof(PieUnits), XmlHelper.ReadElementString(node, "pieUnits"), true);
				if(XmlHelper.DoesElementExist(node, "pieLabelLocation"))
					this.PieLabelLocation = (PieLabelLocation)System.Enum.Parse(typeof(PieLabelLocation), XmlHelper.ReadElementString(node, "pieLabelLocation"), true);
				if(XmlHelper.DoesElementExist(node, "pie3DRotation"))
					this.Pie3DRotation = (XmlHelper.ReadElementInt(node, "pie3DRotation"));
				if(XmlHelper.DoesElementExist(node, "pie3DThickness"))
					this.Pie3DThickness = (XmlHelper.ReadElementInt(node, "pie3DThickness"));
				if(XmlHelper.DoesElementExist(node, "pieSmartLabelMidPoint"))
					this.PieSmartLabelMidPoint = (XmlHelper.ReadElementInt(node, "pieSmartLabelMidPoint"));

				
				
				
				// Now serialize the Line, Background, Symbol
				if(XmlHelper.DoesElementExist(node, "markerOutline"))
					this.MarkerOutline.ReadProperties(XmlHelper.GetChildNode(node, "markerOutline"), flags);
				if(XmlHelper.DoesElementExist(node, "markerLine"))
					this.MarkerLine.ReadProperties(XmlHelper.GetChildNode(node, "markerLine"), flags);
				if(XmlHelper.DoesElementExist(node, "markerFill"))
					this.MarkerFill.ReadProperties(XmlHelper.GetChildNode(node, "markerFill"), flags);
				if(XmlHelper.DoesElementExist(node, "ganttCompletionFill"))
					this.GanttCompletionFill.ReadProperties(XmlHelper.GetChildNode(node, "ganttCompletionFill"), flags);
				if(XmlHelper.DoesElementExist(node, "markerLableProperties"))
					this.MarkerLabelProperties.ReadProperties(XmlHelper.GetChildNode(node, "markerLableProperties"), flags);
				if(XmlHelper.DoesElementExist(node, "symbol"))
					Symbol.ReadProperties(XmlHelper.GetChildNode(node, "symbol"), flags);
				if(XmlHelper.DoesElementExist(node, "pieLabelLine"))
					this.PieLabelLine.ReadProperties(XmlHelper.GetChildNode(node, "pieLabelLine"), flags);

				if(!flags.IgnoreTrends)
				{
					XmlNode trendListNode = XmlHelper.GetChildNode(node, "trends");
					if(trendListNode != null)
					{
						XmlNodeList itemNodes = trendListNode.SelectNodes("trend");
						for(int i = 0; i < itemNodes.Count; i++)
						{                        
							XmlNode itemNode = itemNodes[i];

							// A trend element that cannot be turned into a trend yields null and
							// is skipped. Loaded trends are appended to the existing list without
							// replacing it.
							TrendBase newTrend = TrendBase.CreateTrendFromXML(itemNode, flags);
							if(newTrend != null)
							{
								this.AddTrend(newTrend);
							}
						}
					}
				}
			}
			catch(System.Exception)
			{
			}

		}
		#endregion

		#region Methods
		/// <summary>
		/// The displayed name falls back to the underlying series name when none has been set.
		/// </summary>
		public override string ToString()
		{
			return this.SeriesName;
		}
		#endregion

	}
}
