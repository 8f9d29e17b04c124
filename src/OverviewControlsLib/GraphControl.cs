using System;

namespace OverviewControlsLib
{
	public partial class GraphControl : TransPanel
	{
		#region Events
		
		public event EventHandler AlarmLevelChanged;
		public event EventHandler RightClick;
		public event EventHandler GridClick;
		
		/// <summary>
		/// Event raised right before a context menu is displayed.
		/// </summary>
		public event System.EventHandler<ContextMenuEventArgs> ContextMenuOpening;
		
		/// <summary>
		/// Event raised when the context menu changes.
		/// </summary>
		/// <remarks>
		/// This is useful in the event that the context menu is a child control and
		/// receives a drag drop event.  At this point the context menu in use can
		/// be detected and replaced if needed.
		/// </remarks>
		public event System.EventHandler<ContextMenuChangedEventArgs> ContextMenuChanged;
		
		public event System.EventHandler<BarClickEventArgs> BarDoubleClick;
		
		#endregion
		
#if false	// Another version of GraphDisplayed, GraphTypes and HorizontalAxisTypes; the code uses those in GraphControl.Types.cs.
		public enum GraphDisplayed
		{
			SystemOverview,
			StackedBarChart,
			SensorTrending
		}
		
		public enum GraphTypes
		{
			SystemOverviewDefect,
			SystemOverviewParts,
			VerticalBarPercent,
			Pareto,
			TrendDefectPercent,
			TrendDefectParts,
			VerticalBarMean,
			VerticalBarSTD,
			VerticalBarCPK,
			VerticalBarCount,
			Distribution,
			DistributionHistogram,
			SensorTrend,
			SensorXBar,
			SensorS,
			SensorCorrelation,
			/// <summary>
			/// Used by the VisualReview program instead of Bar Count.
			/// </summary>
			/// <remarks>
			/// Bar Count displays the Y axis as whole numbers.  This display the Y axis
			/// with two digits after the decimal.
			/// </remarks>
			VisualReview,
			SensorCorrelationValue
		}
		
		public enum HorizontalAxisTypes
		{
			Parts,
			Time
		}
		
#endif
		#region Controlled Field Values
		
		private int m_GraphDisplayCount = 8;
		
		private string m_currencyUnit;
		private const int MaxSeries = 8;
		private const int MaxSeriesPlus = 9;
		private const int MaxSeriesData = 1024;
		private const int MaxDataSize = 2880;
		
		private bool _ShowDataValues;
		private bool _ShowLegend;
		private bool _ShowAlarmLevel;
		
		private GraphTypes _GraphType;
		private GraphDisplayed _GraphDisplay;
		private bool _IsMultiBar;
		
		private HorizontalAxisTypes _HorizontalAxisType;
		
		private int _GridX;
		private int _GridY;
		private int _GridWidth;
		private int _GridHeight;
		
		private const int PointSize = 10;
		private const int AlarmTextWidth = 160;
		private const int AlarmTextHeight = 18;
		
		/// <summary>
		/// Each of the MaxSeriesPlus (9) series keeps a full trend buffer of MaxDataSize floats: 9
		/// × 2880 × 4 bytes = 103,680 bytes, allocated up front in the constructor.
		/// </summary>
		private float[][] _TrendDataValues = new float[MaxSeriesPlus][];
		private float[] _TrendAxisIncrement = new float[MaxSeriesPlus];
		
		private double[][] _SeriesDataValues = new double[MaxSeriesPlus][];
		private double[][] _SeriesAxisValues = new double[MaxSeriesPlus][];
		private bool[] _SeriesEnable = new bool[MaxSeriesPlus];
		private readonly bool[] _SeriesEmptyEnable = new bool[MaxSeriesPlus];
		private readonly bool[] _SeriesIsAxisPrime = new bool[MaxSeriesPlus];
		
		private SolvoTro.IxsaVex.SeriesData.Series[] _DataSeries = new SolvoTro.IxsaVex.SeriesData.Series[MaxSeriesPlus];
		
		private int _PointCount;
		
		private float _AlarmLevel;
		private bool _IsTracking;
		
		private float _LowerControlLimit;
		private float _UpperControlLimit;
		private float _LowerRejectLimit;
		private float _UpperRejectLimit;
		private float _LowerWarningLimit;
		private float _UpperWarningLimit;
		
		private bool _TrendSlopeDisplay;
		private float _TrendSlope;
		private float _TrendIntercept;
		private float _XDoubleBar;
		private float _Sigma;
		private float _Minimum;
		private float _Maximum;
		private float _CP;
		private float _CPK;
		
		private readonly SolvoTro.IxsaVex.Charting.GalriRexChart _GSChart;
		
		private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
		
		private SolvoTro.IxsaVex.Charting.BorderLabel _XAxisLabel;
		private SolvoTro.IxsaVex.Charting.BorderLabel _YAxisLabel;
		
		private BarLabelGenerator _BarLabelGenerator;
		
		private XAxisLabelGenerator _XAxisLabelGenerator;
		private TrendXAxisLabelGenerator _TrendXAxisLabelGenerator;
		private YAxisLabelGenerator _YAxisLabelGenerator;
		private MarkerColorLimis _MarkerCondition;
		
		private bool _LegendIsFilledIn;
		
		private bool _IsSPC;
		private bool _SingleLimit;
		private int _LastTrendPoint;
		
		private int _SelectedBar;
		private bool _UseBestFitOnYaxis;
		
		private bool _SourceSensorIsEnabled;
		
		private bool disposed;
		
		// May be value above this on some legacy charts which (historically)
		// only has 10 pixels of unused space on the left.
		private readonly int m_minLeftMargin = 20;
		
		private readonly System.Collections.Generic.Dictionary<int,ChartBarTagBase> _dictBarTags
			= new System.Collections.Generic.Dictionary<int, ChartBarTagBase>();
		
		#endregion
		
		private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
		private readonly Misc.Intellispec.LanguageListener m_languageListener = new Misc.Intellispec.LanguageListener();
		
		private readonly PopupDialogLib.GalriRexChartHelpers.LabelInfo m_labelInfo = new PopupDialogLib.GalriRexChartHelpers.LabelInfo();
		
		private MouseOverDataView _MouseOverDataView = new MouseOverDataView();
		
		private readonly Misc.Intellispec.PermissionsListener m_permissionsListener = new Misc.Intellispec.PermissionsListener();
		
		#region Properties
		
		public GraphDisplayed GraphDisplay
		{
			get { return _GraphDisplay; }
			set { _GraphDisplay = value; }
		}
		
		public GraphTypes GraphType
		{
			get { return _GraphType; }
			// Setting the type also decides whether data values are shown, and overwrites any
			// earlier choice. Types not listed here, such as Pareto, DistributionHistogram and the
			// trend types, fall to the default and hide values.
			set
			{
				_GraphType = value;
				switch (_GraphType)
				{
					case GraphTypes.VerticalBarPercent:
					case GraphTypes.VerticalBarMean:
					case GraphTypes.VerticalBarSTD:
					case GraphTypes.VerticalBarCPK:
					case GraphTypes.VerticalBarCount:
					case GraphTypes.Distribution:
					case GraphTypes.SensorCorrelation:
					case GraphTypes.SensorCorrelationValue:
						_ShowDataValues = true;
						break;
					case GraphTypes.SensorXBar:
					case GraphTypes.SensorS:
					case GraphTypes.SensorTrend:
					default:
						_ShowDataValues = false;
						break;
				}
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public string _CurrencyUnit
		{
			get { return m_currencyUnit; }
			// Null is stored as an empty string, so readers never see null.
			set { m_currencyUnit = value ?? String.Empty; }
		}
		
		public bool IsMultiBar
		{
			set { _IsMultiBar = value; }
		}
		
		/// <summary>
		/// Unlike ShowLegend, this resizes and repaints on every assignment, even when the value
		/// does not change.
		/// </summary>
		public bool IsSPC
		{
			set
			{
				_IsSPC = value;
				this.ChangeSize();
				this.Invalidate();
			}
		}
		
		public bool SingleLimit
		{
			set { _SingleLimit = value; }
		}
		
		public bool UseBestFitOnYaxis
		{
			set { _UseBestFitOnYaxis = value; }
		}
		
		public HorizontalAxisTypes HorizontalAxisType
		{
			get { return _HorizontalAxisType; }
			set { _HorizontalAxisType = value; }
		}
		
		/// <summary>
		/// Resizes and repaints only when the value actually changes, so repeated assignments cost
		/// nothing.
		/// </summary>
		public bool ShowLegend
		{
			get { return _ShowLegend; }
			set
			{
				if (value != _ShowLegend)
				{
					_ShowLegend = value;
					this.ChangeSize();
					this.Invalidate();
				}
			}
		}
		
		public float LowerControlLimit
		{
			get { return _LowerControlLimit; }
			set { _LowerControlLimit = value; }
		}
		
		public float UpperControlLimit
		{
			get { return _UpperControlLimit; }
			set { _UpperControlLimit = value; }
		}
		
		/// <summary>
		/// Reject and warning limits are copied into the marker condition that colours the points.
		/// Control limits are not copied, so changing them does not alter marker colours.
		/// </summary>
		public float LowerRejectLimit
		{
			get { return _LowerRejectLimit; }
			set
			{
				_LowerRejectLimit = value;
				if (_MarkerCondition != null)
					_MarkerCondition._LowerLimit = _LowerRejectLimit;
			}
		}
		
		public float UpperRejectLimit
		{
			get { return _UpperRejectLimit; }
			set
			{
				_UpperRejectLimit = value;
				if (_MarkerCondition != null)
					_MarkerCondition._UpperLimit = _UpperRejectLimit;
			}
		}
		
		public float LowerWarningLimit
		{
			get { return _LowerWarningLimit; }
			set
			{
				_LowerWarningLimit = value;
				if (_MarkerCondition != null)
					_MarkerCondition._LowerWarningLimit = _LowerWarningLimit;
			}
		}
		
		public float UpperWarningLimit
		{
			get { return _UpperWarningLimit; }
			set
			{
				_UpperWarningLimit = value;
				if (_MarkerCondition != null)
					_MarkerCondition._UpperWarningLimit = _UpperWarningLimit;
			}
		}
		
		public bool TrendSlopeDisplay
		{
			get { return _TrendSlopeDisplay; }
			set { _TrendSlopeDisplay = value; }
		}
		
		public float TrendSlope
		{
			set { _TrendSlope = value; }
		}
		
		public float TrendIntercept
		{
			set { _TrendIntercept = value; }
		}
		
		public float XDoubleBar
		{
			set { _XDoubleBar = value; }
		}
		
		public float Sigma
		{
			set { _Sigma = value; }
		}
		
		public float Minimum
		{
			set { _Minimum = value; }
		}
		
		public float Maximum
		{
			set { _Maximum = value; }
		}
		
		public float CP
		{
			set { _CP = value; }
		}
		
		public float CPK
		{
			set { _CPK = value; }
		}
		
		public int LastTrendPoint
		{
			get { return _LastTrendPoint; }
		}
		
		/// <summary>
		/// Trend data is kept as a rolling window of MaxDataSize (2880) points, so the axis starts
		/// at 0 until the last point reaches 2880. After that it starts at the oldest point still
		/// held. For example, with _LastTrendPoint = 3000 the minimum is 3000 - 2880 + 1 = 121, and
		/// 121..3000 spans exactly 2880 points.
		/// </summary>
		public int TrendAxisMinimum
		{
			get
			{
				if (_LastTrendPoint < MaxDataSize)
					return 0;
				return _LastTrendPoint - MaxDataSize + 1;
			}
		}
		
		/// <summary>
		/// This is the newest point in the window whose start is TrendAxisMinimum.
		/// </summary>
		public int TrendAxisMaximum
		{
			get { return _LastTrendPoint; }
		}
		
		public int SelectedBar
		{
			get { return _SelectedBar; }
		}
		
		public bool _CategoryLabelsOnTopOfBar { get; set; }
		
		/// <summary>
		/// Setting the count also moves _Maximum so the axis spans PointCount values from _Minimum.
		/// For example, 12 points from a minimum of 1 give a maximum of 12 - 1 + 1 = 12. Set
		/// Minimum before PointCount, because a later Minimum change does not update _Maximum.
		/// </summary>
		public int PointCount
		{
			get { return _PointCount; }
			set
			{
				_PointCount = value;
				_Maximum = _PointCount - 1 + _Minimum;
				_TrendXAxisLabelGenerator.PointCount = _PointCount;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public string HorizontalAxisLabel
		{
			get
			{
				// Null is returned as an empty string, so callers can always use the text.
				if (object.ReferenceEquals(_XAxisLabel, null))
					return String.Empty;
				return _XAxisLabel.Text;
			}
			set { if (_GSChart.Chart != null) _XAxisLabel.Text = value; }  // no chart without the chart control's licence
		}
		
		[System.ComponentModel.Browsable(false)]
		public string VerticalAxisLabel
		{
			get
			{
				if (object.ReferenceEquals(_YAxisLabel, null))
					return String.Empty;
				return _YAxisLabel.Text;
			}
			// The text is wrapped to the chart height, measured with the chart's own font and
			// window. The same wrapped text goes to the Y axis label generator, so both show
			// identical line breaks. Creating Graphics from the handle needs the chart's window
			// handle.
			set
			{
				if (_GSChart.Chart == null) return;  // no chart without the chart control's licence
				using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(_GSChart.Handle))
				{
					value = Misc.GUI.LayoutHelper.WordWrap(graphics, value, _YAxisLabel.TextFormat.Font, _GSChart.Chart.Size.Height);
				}
				_YAxisLabel.Text = value;
				_YAxisLabelGenerator.AxisLabel = value;
			}
		}
		
		public bool ShowAlarmLevel
		{
			set { _ShowAlarmLevel = value; }
		}
		
		public float AlarmLevel
		{
			get { return _AlarmLevel; }
			set { _AlarmLevel = value; }
		}
		
		private bool _AllowMovingLimits { get; set; }
		
		public bool SourceSensorIsEnabled
		{
			get { return _SourceSensorIsEnabled; }
			set { _SourceSensorIsEnabled = value; }
		}
		
		#endregion
		
		public void SetBarLabel(int Index, string Label)
		{
			_BarLabelGenerator.SetBarLabel(Index, Label);
		}
		
		/// <summary>
		/// Each bar index holds at most one tag, and a later call replaces the earlier tag for that
		/// index.
		/// </summary>
		public void SetBarTag(int Index, ChartBarTagBase chartBarTagObject)
		{
			if (!_dictBarTags.ContainsKey(Index))
				_dictBarTags.Add(Index, chartBarTagObject);
			else
				_dictBarTags[Index] = chartBarTagObject;
		}
		
		/// <summary>
		/// Removes only the bar tags. Bar labels in _BarLabelGenerator are left unchanged.
		/// </summary>
		public void ClearBarTags()
		{
			_dictBarTags.Clear();
		}
		
		/// <summary>
		/// SeriesIndex must be 0..MaxSeriesPlus - 1 (0..8); anything else throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void SetSeriesName(int SeriesIndex, string Name)
		{
			_DataSeries[SeriesIndex].SeriesName = Name;
		}
		
		public GraphControl()
		{
			// A language change re-runs the text setup through ReSetText.
			this.m_languageListener.LanguageSettingsChanged += this.Event_LanguageSettingsChanged;
			
			SourceSensorIsEnabled = true;
			
			this.BackColor = GUIElementsLib.ProjectColors.LightBlueBackColor;
			
			_ShowDataValues = false;
			_ShowLegend     = false;
			_ShowAlarmLevel = false;
			
			for (int i = 0; i < MaxSeriesPlus; i++)
			{
				_TrendDataValues[i]   = new float[MaxDataSize];
				_TrendAxisIncrement[i] = 1000.0f;
				_SeriesDataValues[i]  = new double[PointSize];
				_SeriesAxisValues[i]  = new double[PointSize];
				_DataSeries[i] = new SolvoTro.IxsaVex.SeriesData.Series();
			}
			
			for (int Series = 0; Series < MaxSeriesPlus; Series++)
			{
				_SeriesEnable[Series] = false;
				for (int Point = 0; Point < PointSize; Point++)
				{
					_SeriesDataValues[Series][Point] = 0.0;
					_SeriesAxisValues[Series][Point] = 0.0;
				}
			}
			
			_HorizontalAxisType = HorizontalAxisTypes.Parts;
			// The type was set to Parts on the line above, so every series starts with an
			// increment of 1000. Time would give 60.
			float TrendAxisIncrement = (_HorizontalAxisType == HorizontalAxisTypes.Parts) ? 1000 : 60;
			for (int index = 0; index < MaxSeriesPlus; index++)
			{
				_TrendAxisIncrement[index] = TrendAxisIncrement;
			}
			
			_PointCount = 12;
			_GraphDisplay = GraphDisplayed.SystemOverview;
			_GraphType = GraphTypes.TrendDefectPercent;
			
			_IsMultiBar = false;
			
			_AlarmLevel = 0;
			_IsTracking = false;
			
			_LowerControlLimit	= 0f;
			_UpperControlLimit	= 0f;
			_LowerRejectLimit	= 0f;
			_UpperRejectLimit	= 0f;
			_LowerWarningLimit	= 0f;
			_UpperWarningLimit	= 0f;
			
			_TrendSlopeDisplay	= false;
			_TrendSlope			= 0f;
			_TrendIntercept		= 0f;
			_XDoubleBar			= 0f;
			_Sigma				= 0f;
			_Minimum			= 1f;
			// This matches the PointCount rule with _Minimum = 1: 12 - 1 + 1 = 12.
			_Maximum			= _PointCount;
			_CP					= 0f;
			_CPK				= 0f;
			
			_BarLabelGenerator = new BarLabelGenerator();
			_BarLabelGenerator._MaximumDisplayLength = 8;
			
			_XAxisLabelGenerator = new XAxisLabelGenerator();
			_TrendXAxisLabelGenerator = new TrendXAxisLabelGenerator();
			_YAxisLabelGenerator = new YAxisLabelGenerator();
			_MarkerCondition = new MarkerColorLimis();
			_MarkerCondition._ErrorColor   = System.Drawing.Color.Red;
			_MarkerCondition._GoodColor    = System.Drawing.Color.ForestGreen;
			_MarkerCondition._WarningColor = System.Drawing.Color.Goldenrod;
			
			_LegendIsFilledIn = false;
			
			_ShowLegend = false;
			
			_IsSPC = false;
			_SingleLimit = false;
			_LastTrendPoint = 0;
			
			_UseBestFitOnYaxis = false;
			
			//Create a WinChart
			_GSChart = new SolvoTro.IxsaVex.Charting.GalriRexChart();
			// Without its licence file the chart control holds no chart (026): the graph stays empty.
			if (_GSChart.Chart == null) return;
			
			// Do not use default menu items
			_GSChart.Chart.RunTimeProperties.ContextMenuItems = SolvoTro.IxsaVex.Charting.ContextMenuItem.None;
			
			_GSChart.Location = new System.Drawing.Point(0, 0);
			
			// Called only after _GSChart has been created, because the constructor's later chart
			// setup relies on that field.
			this.ChangeSize();
			
			_GSChart.Chart.Background.Transparency = Misc.GUI.ThemesHelper.Is6i ? 0 : 100;
			_GSChart.Chart.Background.TransparentColor = System.Drawing.Color.Salmon;
			
			_GSChart.Chart.ChartTitle.Size = new System.Drawing.Size(0,0);
			_GSChart.Chart.Background.Color = System.Drawing.Color.Yellow;
			_GSChart.Chart.Legend.TextFormat.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont10;
			_GSChart.Chart.Legend.TextFormat.DrawShadow = false;
			_GSChart.Chart.Legend.TextFormat.TextRenderingMode = System.Drawing.Text.TextRenderingHint.SystemDefault;
			
			System.Drawing.Color ColorResource = Misc.GUI.ThemesHelper.Is6i ? Misc.GUI.ThemesHelper.PelbezoBlueText : System.Drawing.Color.Black;
			
			_GSChart.Chart.Grid.AxisX.GridLineProperties.Color = ColorResource;
			_GSChart.Chart.Grid.AxisX.GridLineProperties.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			(_GSChart.Chart.Grid.AxisX).LabelOffset = 1;
			(_GSChart.Chart.Grid.AxisX).LabelProperties.Color = ColorResource;
			(_GSChart.Chart.Grid.AxisX).LabelProperties.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont8;
			(_GSChart.Chart.Grid.AxisX).LabelProperties.DrawShadow = false;
			(_GSChart.Chart.Grid.AxisX).LabelProperties.TextRenderingMode = System.Drawing.Text.TextRenderingHint.SystemDefault;
			
			(_GSChart.Chart.Grid.AxisX).Color = ColorResource;
			
			_GSChart.Chart.Grid.AxisY.GridLineProperties.Color = ColorResource;
			_GSChart.Chart.Grid.AxisY.GridLineProperties.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			_GSChart.Chart.Grid.AxisY.LabelOffset = 1;
			(_GSChart.Chart.Grid.AxisY).LabelProperties.Color = ColorResource;
			(_GSChart.Chart.Grid.AxisY).LabelProperties.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont8;
			(_GSChart.Chart.Grid.AxisY).LabelProperties.DrawShadow = false;
			(_GSChart.Chart.Grid.AxisY).LabelProperties.TextRenderingMode = System.Drawing.Text.TextRenderingHint.SystemDefault;
			(_GSChart.Chart.Grid.AxisY).TickSize = 2;
			(_GSChart.Chart.Grid.AxisY).Color = ColorResource;
			
			_GSChart.Chart.Grid.Location = new System.Drawing.Point(0, 0);
			_GSChart.Chart.Grid.Size = new System.Drawing.Size(this.Width, this.Height);
			_GSChart.Chart.Grid.MarginAxisTop = 5;
			_GSChart.Chart.Grid.MarginAxisLeft = this.m_minLeftMargin;
			_GSChart.Chart.Grid.MarginAxisRight = 50;
			_GSChart.Chart.Grid.MarginAxisBottom = 35;
			_GSChart.Chart.Grid.Background.Transparency = Misc.GUI.ThemesHelper.Is6i ? 0 : 100;
			_GSChart.Chart.Grid.Background.TransparentColor = System.Drawing.Color.Salmon;
			
			_XAxisLabel = new SolvoTro.IxsaVex.Charting.BorderLabel("_XAxisLabel");
			_XAxisLabel.Text = String.Empty;
			_XAxisLabel.TextFormat.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont10;
			_XAxisLabel.TextFormat.DrawShadow = false;
			_XAxisLabel.TextFormat.TextRenderingMode = System.Drawing.Text.TextRenderingHint.SystemDefault;
			_XAxisLabel.RelativeLocation = SolvoTro.IxsaVex.Charting.RelativeLocation.BottomMiddle;
			_XAxisLabel.OffsetTopBottom = 0;
			_GSChart.Chart.Grid.BorderLabelList.Add(_XAxisLabel);
			
			_YAxisLabel = new SolvoTro.IxsaVex.Charting.BorderLabel("_YAxisLabel");
			_YAxisLabel.Text = @"@@TEST@@";
			_YAxisLabel.TextFormat.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont10;
			_YAxisLabel.TextFormat.DrawShadow = false;
			_YAxisLabel.TextFormat.TextRenderingMode = System.Drawing.Text.TextRenderingHint.SystemDefault;
			_YAxisLabel.RelativeLocation = SolvoTro.IxsaVex.Charting.RelativeLocation.TopLeft;
			_YAxisLabel.OffsetTopBottom = 0;
			_YAxisLabel.OffsetLeftRight = 150;
			_GSChart.Chart.Grid.BorderLabelList.Add(_YAxisLabel);
			
			_GSChart.EnableCopyButton = false;
			_GSChart.EnablePrintButton = false;
			_GSChart.EnableSaveButton = false;
			_GSChart.EnableDesignTimeDragResize = false;
			_GSChart.AllowDrop = false;
			
			_GSChart.InDesignTime = false;
			_GSChart.LockChartObjects = true;
			
			_GSChart.Chart.Legend.IsVisible = false;
			
			_GSChart.Chart.OnPrePaintEvent  += this.Event_PrePaint;
			_GSChart.Chart.OnPostPaintEvent += this.Event_PostPaint;
			
			_GSChart.Chart.MouseClickChartEvent += Event_MouseClickChartEvent;
			_GSChart.Chart.MouseMoveChartEvent  += Event_MouseMoveChartEvent;
			
			_GSChart.Chart.ChartEventsToEnable.EnableChartMouseClickEvent = true;
			_GSChart.Chart.ChartEventsToEnable.EnableChartMouseMoveEvent = true;
			
			_GSChart.ContextMenuStripChanged += Event_GSChart_ContextMenuStripChanged;
			
			this.Controls.Add(_GSChart);
			
			if (!Misc.Diagnostics.RuntimeUtils.IsDesignTime())
			{
				// GalriRexChart doesn't really support design-time use
				Misc.Intellispec.PermissionsState.Instance().AddListener(m_permissionsListener);
				m_permissionsListener.PermissionsChanged += this.Event_PermissionsChanged;
				// Applies the current permissions at once, so the control does not wait for the
				// first PermissionsChanged event.
				this.UpdatePermissions();
			}
			
			if (Misc.GUI.ThemesHelper.Is6i)
			{
				_YAxisLabel.TextFormat.Color = Misc.GUI.ThemesHelper.PelbezoBlueText;
				_XAxisLabel.TextFormat.Color = Misc.GUI.ThemesHelper.PelbezoBlueText;
				_GSChart.Chart.Legend.TextFormat.Color = Misc.GUI.ThemesHelper.PelbezoBlueText;
			}
			
			// Runs after all labels, chart settings and listeners are set up.
			this.SetText();
			
		}
		
        #region ContextMenu Display
        
		/// <summary>
		/// Moves the Opening subscription from the previous menu to the new one, so only the menu
		/// currently on the chart raises ContextMenuOpening. m_contextMenuStrip records which menu
		/// is hooked; if it got out of step, the old menu would stay subscribed or the new one
		/// would never be unsubscribed. Either menu may be null when one is added or removed.
		/// </summary>
		private void Event_GSChart_ContextMenuStripChanged(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.ContextMenuStrip oldContextMenu = this.m_contextMenuStrip;
				System.Windows.Forms.ContextMenuStrip newContextMenu = this._GSChart.ContextMenuStrip;
				bool wasChanged = ! object.ReferenceEquals(oldContextMenu, newContextMenu);
				
				if (wasChanged)
				{
					if (! object.ReferenceEquals(oldContextMenu, null))
						oldContextMenu.Opening -= this.Event_ContextMenuStrip_Opening;
					
					if (! object.ReferenceEquals(newContextMenu, null))
						newContextMenu.Opening += this.Event_ContextMenuStrip_Opening;
					
					this.m_contextMenuStrip = newContextMenu;
					
					if (ContextMenuChanged != null)
						this.ContextMenuChanged(this, new ContextMenuChangedEventArgs(oldContextMenu, newContextMenu));
				}
			}
			catch (Exception ex)
			{
				// Rethrows only when the default handler asks for it. Otherwise the exception ends
				// here and does not reach the Windows Forms event loop.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) { throw; }
			}
		}
		
		/// <summary>
		/// The event is forwarded only while this control is enabled and visible, and only when the
		/// menu's top-left screen corner falls inside this control's screen rectangle. Handlers
		/// receive the original CancelEventArgs, so setting Cancel stops the menu from opening.
		/// </summary>
		private void Event_ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if ( this.Enabled && this.Visible )
				{
					// The cast holds because this handler is attached only to ContextMenuStrip
					// instances in Event_GSChart_ContextMenuStripChanged.
					System.Windows.Forms.ContextMenuStrip contextMenu = (System.Windows.Forms.ContextMenuStrip) sender;
					
					System.Drawing.Point menuCornerScreen = contextMenu.PointToScreen(System.Drawing.Point.Empty);
					System.Drawing.Rectangle controlScreen = this.RectangleToScreen(new System.Drawing.Rectangle(System.Drawing.Point.Empty, this.Size));
					bool menuBelongsToThis = controlScreen.Contains(menuCornerScreen);
					
					if (menuBelongsToThis && ContextMenuOpening != null)
						this.ContextMenuOpening(this, new ContextMenuEventArgs(contextMenu, e));
				}
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) { throw; }
			}
		}
        #endregion
		
		/// <summary>
		/// The disposed flag makes the managed clean-up run only once. base.Dispose is still called
		/// on every call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing && this._GSChart.Chart != null)
				{
					this._GSChart.Chart.RunTimeProperties.ContextMenuItems =
						SolvoTro.IxsaVex.Charting.ContextMenuItem.None;
				}
				
				this.disposed = true;
			}

			base.Dispose(disposing);
		}
		
		private void Event_LanguageSettingsChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.ReSetText();
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) { throw; }
			}
		}
		
        #pragma warning disable 0693		
		/// <summary>
		/// Both arguments are required; a null menu or null CancelEventArgs throws
		/// ArgumentNullException.
		/// </summary>
		public class ContextMenuEventArgs : EventArgs
		{
			public ContextMenuEventArgs(System.Windows.Forms.ContextMenuStrip contextMenu,
			                            System.ComponentModel.CancelEventArgs cancelEventArgs)
			{
				if (contextMenu == null) { throw new ArgumentNullException("contextMenu"); }
				if (cancelEventArgs == null) { throw new ArgumentNullException("cancelEventArgs"); }
				this.m_contextMenu = contextMenu;
				this.m_cancelEventArgs = cancelEventArgs;
			}
			
			private readonly System.Windows.Forms.ContextMenuStrip m_contextMenu;
			private readonly System.ComponentModel.CancelEventArgs m_cancelEventArgs;
			public System.Windows.Forms.ContextMenuStrip ContextMenu { get { return this.m_contextMenu; } }
			public System.ComponentModel.CancelEventArgs CancelEventArgs { get { return this.m_cancelEventArgs; } }
		}
		
		/// <summary>
		/// Either menu may be null. A null old menu means a menu was added, and a null new menu
		/// means it was removed.
		/// </summary>
		public class ContextMenuChangedEventArgs : EventArgs
		{
			public ContextMenuChangedEventArgs(System.Windows.Forms.ContextMenuStrip oldContextMenu,
			                                   System.Windows.Forms.ContextMenuStrip newContextMenu)
			{
				this.m_oldContextMenu = oldContextMenu;
				this.m_newContextMenu = newContextMenu;
			}
			
			private readonly System.Windows.Forms.ContextMenuStrip m_oldContextMenu;
			private readonly System.Windows.Forms.ContextMenuStrip m_newContextMenu;
			public System.Windows.Forms.ContextMenuStrip OldContextMenu { get { return this.m_oldContextMenu; } }
			public System.Windows.Forms.ContextMenuStrip NewContextMenu { get { return this.m_newContextMenu; } }
		}
		#pragma warning restore 0693
	}
}
