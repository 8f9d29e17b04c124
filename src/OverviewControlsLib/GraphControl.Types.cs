using System;
using System.Windows.Forms;
using System.Drawing;

using Misc.Intellispec;

namespace OverviewControlsLib
{
	public partial class GraphControl : TransPanel
	{
		#region Event related classes

#if false	// Another version of ContextMenuEventArgs and ContextMenuChangedEventArgs; GraphControl.cs holds the fuller one that it raises.
		public class ContextMenuEventArgs : EventArgs
		{
			public readonly ContextMenuStrip Menu;
			public readonly EventArgs MenuEventArgs;

			public ContextMenuEventArgs(ContextMenuStrip menu, EventArgs menuEventArgs)
			{
				Menu = menu;
				MenuEventArgs = menuEventArgs;
			}
		}

		public class ContextMenuChangedEventArgs : EventArgs
		{
			public readonly ContextMenuStrip OldMenu;
			public readonly ContextMenuStrip NewMenu;

			public ContextMenuChangedEventArgs(ContextMenuStrip oldMenu, ContextMenuStrip newMenu)
			{
				OldMenu = oldMenu;
				NewMenu = newMenu;
			}
		}

#endif
		public class BarClickEventArgs : EventArgs
		{
			public ChartBarTagBase _BarTag;

			public BarClickEventArgs(ChartBarTagBase tag)
			{
				_BarTag = tag;
			}
		}
        #endregion	//	Event related classes

		#region 	Show Value

		private void ShowValue( Graphics g )
		{
			try
			{
				using( SolidBrush fgBrush = new SolidBrush( ( Misc.GUI.ThemesHelper.Is6i ? Misc.GUI.ThemesHelper.PelbezoBlueText : Color.Black ) ) )
				{
					Font font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont8;

					if( _ShowDataValues )
					{
						// A negative valueOfBar hides the pop-up.
						if( _MouseOverDataView.valueOfBar >= 0 )
						{
							if( ( DateTime.Now - _MouseOverDataView.lastChange ).TotalSeconds < _MouseOverDataView.secondsToDisplay )
							{
								string valueString = Misc.Text.Number.Format( _MouseOverDataView.valueOfBar, "0.000" );
								SizeF sizeF = g.MeasureString( valueString, font );
								// The box sits 2 pixels right of and 20 above the cursor, padded
								// by 2 pixels on each side of the measured text.
								Rectangle r = new Rectangle( _MouseOverDataView.lastMouseLocation.X + 2,
															 _MouseOverDataView.lastMouseLocation.Y - 20,
															 ( int ) sizeF.Width + 4,
															 ( int ) sizeF.Height + 4 );

								// The white fill keeps the value from being drawn straight over
								// chart lines.
								g.FillRectangle( Brushes.White, r );

								g.DrawString( valueString,
											  font,
											  fgBrush,
											  r.Left + 2,
											  r.Y + 2 );
							}
						}
					}
				}
			}
			catch( Exception exc )
			{
				// The handler decides whether to rethrow, and a true result rethrows with the
				// original stack.
				if( Misc.Exceptions.DefaultExceptionHandler.Handle( exc ) )
				{
					throw;
				}
			}
		}
		#endregion	//	Show Value
		#region 	ChangeSize - Defines Grid Size

		private void ChangeSize()
		{
			if (_GSChart.Chart == null) return;  // no chart without the chart control's licence
			// A legend takes 100 pixels of width and SPC charts reserve 25 pixels of height.
			// Example: a 600 by 300 panel with legend and SPC gives a 500 by 275 chart.
			_GSChart.Size = new Size( _ShowLegend ? Width - 100 : Width, _IsSPC ? Height - 25 : Height );
			_GSChart.Chart.Grid.Size = new Size( _GSChart.Width, _GSChart.Height );

			_GridX = 52;
			_GridY = 4;
			// The grid starts 52 pixels in. With the legend on a 600-wide panel it is 398 wide,
			// and it is 39 pixels shorter than the chart, 236 in the example above.
			_GridWidth = Width - ( _ShowLegend ? 202 : 102 );
			_GridHeight = _GSChart.Height - 39;
		}
		#endregion	//	ChangeSize - Defines Grid Size
		private enum DualAxisSelection
		{
			Primary,
			Secondary,
			Both,
		}

		public enum GraphDisplayed
		{
			LaneParetoChart,
			LaneTrend,
			SensorTrend,
			SensorPareto,
			SensorTiming,
			SensorInspections,
            SPC,
            SystemOverview,
            // The first values that Lane_GUI's designer gives its charts (its graphs set the shown ones).
            StatisticsGrid,
            Defect,
            GraphsAndStatistics,
            // The name Lane_GUI's SPC chart gives its display.
            SensorStatisticalProcessControl = SPC,
		}

		public enum GraphTypes
		{
			TrendDefectPercent,
			TrendDefectCount,
            TrendDefectCost,
			TrendDualAxis,
			TrendValue,
			TrendMean,
			TrendSTD,
			TrendCPK,
			HorizontalBarPercent,
			HorizontalBarCount,
			VerticalBarPercent,
			VerticalBarMean,
			VerticalBarSTD,
			VerticalBarCPK,
			VerticalBarCount,
			SensorXBar,
			SensorR,
			SensorS,
            SensorTrend,
            Distribution,
            SensorCorrelation,
            SensorCorrelationValue,
            NoGraph,
            Line,
            XBars = SensorXBar,
            // The names Lane_GUI's SPC charts give these (its correlation chart plots values, or bars).
            XBar = SensorXBar, RBar = SensorR, SBar = SensorS, Trends = SensorTrend,
            PlotChart = SensorCorrelationValue, BarChart = SensorCorrelation,
		}
		public enum HorizontalAxisTypes
		{
			Parts,
			Time,
			PartsCount = Parts,
			PartCount = Parts,
			CurrentPhasePartCount
		}
	}

	class MouseOverDataView
	{
        public DateTime lastChange;
        public double valueOfBar;
        public Point lastMouseLocation;
        public double mouseOverValue;
        public int lastBarOver;
        public int secondsToDisplay;

        /// <summary>
        /// ShowValue compares secondsToDisplay with the time since lastChange.
        /// </summary>
        public MouseOverDataView()
		{
        	lastChange = DateTime.Now;
        	valueOfBar = 0;
        	lastMouseLocation = new Point( 0, 0 );
        	mouseOverValue = -1;
        	lastBarOver = -1;
        	secondsToDisplay = 5;
        }

    }

    class MarkerColorLimis : SolvoTro.IxsaVex.Charting.IMarkerCondition
	{
		#region properties color limit and threshhold
		private Color m_goodColor;
		public Color _GoodColor
		{
			get
			{
				return m_goodColor;
			}
			set
			{
				m_goodColor = value;
			}
		}
		private Color m_errorColor;
		public Color _ErrorColor
		{
			get
			{
				return m_errorColor;
			}
			set
			{
				m_errorColor = value;
			}
		}
		private Color m_warningColor;
		public Color _WarningColor
		{
			get
			{
				return m_warningColor;
			}
			set
			{
				m_warningColor = value;
			}
		}
		private double m_lowerLimit;
		public double _LowerLimit
		{
			get
			{
				return m_lowerLimit;
			}
			set
			{
				m_lowerLimit = value;
			}
		}
		private double m_upperLimit;
		public double _UpperLimit
		{
			get
			{
				return m_upperLimit;
			}
			set
			{
				m_upperLimit = value;
			}
		}
		private double m_lowerWarningLimit;
		public double _LowerWarningLimit
		{
			get
			{
				return m_lowerWarningLimit;
			}
			set
			{
				m_lowerWarningLimit = value;
			}
		}
		private double m_upperWarningLimit;
		public double _UpperWarningLimit
		{
			get
			{
				return m_upperWarningLimit;
			}
			set
			{
				m_upperWarningLimit = value;
			}
		}
		public string Name
		{
			get
			{
				return m_propName;
			}
			set
			{
				m_propName = value;
			}
		}
		#endregion properties color limit and threshhold
		private string m_propName = String.Empty;
		private SolvoTro.GSNet.Charting.Background m_MarkerBackground = new SolvoTro.GSNet.Charting.Background( 0, Color.Blue );
		public MarkerColorLimis()
		{
			_GoodColor = Color.ForestGreen;
			_ErrorColor = Color.Red;
			_WarningColor = Color.Goldenrod;
			_LowerWarningLimit = 0;
			_LowerLimit = 0;
			_UpperWarningLimit = 0;
			_UpperLimit = 0;
		}
		/// <summary>
		/// Always returns true, so every marker is drawn and only its fill changes. An upper limit
		/// of zero or less disables that upper check. The lower limit is always tested, so with the
		/// default 0 any negative value is an error. Error outranks warning, and warnings count
		/// only when WarningsOption._Enabled. Example: with upper 10 and upper warning 8, 9 is a
		/// warning and 11 an error.
		/// </summary>
		public bool CheckCondition( SolvoTro.IxsaVex.SeriesData.Series DataSeries, int DataPoint, SolvoTro.IxsaVex.Charting.MarkerType markerType )
		{
			bool result = true;
			bool err = false;
			bool warning = false;
			double testValue = DataSeries.GetValue( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, DataPoint );

			if( _UpperLimit > 0 )
			{
				if( testValue > _UpperLimit )
				{
					err = true;
				}
			}
			if( testValue < _LowerLimit )
			{
				err = true;
			}

			if( WarningsOption._Enabled )
			{
				if( _UpperWarningLimit > 0 )
				{
					if( testValue > _UpperWarningLimit )
					{
						warning = true;
					}
				}
				if( testValue < _LowerWarningLimit )
				{
					warning = true;
				}
			}
			if( err )
			{
				m_MarkerBackground.GradientStartColor = this._ErrorColor;
				m_MarkerBackground.Color = this._ErrorColor;
			}
			else if( warning )
			{
				m_MarkerBackground.GradientStartColor = this._WarningColor;
				m_MarkerBackground.Color = this._WarningColor;
			}
			else
			{
				m_MarkerBackground.GradientStartColor = this._GoodColor;
				m_MarkerBackground.Color = this._GoodColor;
			}

			return result;
		}
		/// <summary>
		/// The getter returns a fresh copy on each call, so edits to it do not reach the stored
		/// fill, while the setter keeps the passed object itself. The colours reflect the point
		/// most recently passed to CheckCondition, so the fill must be read after that point is
		/// checked.
		/// </summary>
		public SolvoTro.GSNet.Charting.Background MarkerFill
		{
			get
			{
				SolvoTro.GSNet.Charting.Background result = new SolvoTro.GSNet.Charting.Background();
				result.BackgroundType = m_MarkerBackground.BackgroundType;
				result.Color = m_MarkerBackground.Color;
				result.GradientEndColor = m_MarkerBackground.GradientEndColor;
				result.GradientStartColor = m_MarkerBackground.GradientStartColor;
				result.GradientStyle = m_MarkerBackground.GradientStyle;
				result.Transparency = m_MarkerBackground.Transparency;

				return result;
			}
			set
			{
				m_MarkerBackground = value;
			}
		}



	}

	public abstract class ChartBarTagBase
	{
		public readonly int _BarIndex;

		protected ChartBarTagBase( int barIndex )
		{
			_BarIndex = barIndex;
		}

		public override string ToString()
		{
			return "Bar #" + _BarIndex;
		}
	}

	class BarLabelGenerator : SolvoTro.IxsaVex.Charting.IAxisLabelGenerator
	{
		private const int MaxBars = 512;

		private int m_MaximumDisplayLength = 8;
		public int _MaximumDisplayLength
		{
			get
			{
				return m_MaximumDisplayLength;
			}
			set
			{
				m_MaximumDisplayLength = value;
			}
		}

		private int _NumberOfPoints;
		private readonly string[] _BarLabel;
		private int _Skip;

		/// <summary>
		/// SetSkip must run before this, since _Skip starts at 0 and the modulo would divide by
		/// zero. Ticks outside 0..511 fall back to the first label. Labels longer than
		/// _MaximumDisplayLength are cut, and a length of 0 turns the cut off.
		/// </summary>
		public virtual string GenerateLabel( double TickValue )
		{
			int tv = ( int ) TickValue;
			if( ( tv < 0 ) || ( tv > 511 ) )
			{
				tv = 0;
			}

			string retVal = "";
			if( tv == _NumberOfPoints - 1 )
			{
				retVal = _BarLabel[ tv ];
			}
			else
			{
				// A skip-aligned label that falls within _Skip of the last point is blanked so it
				// cannot crowd the last label, which is always shown. Example: 30 points with skip
				// 2 label 0, 2, ..., 26 and 29.
				if( ( _Skip > 1 ) && ( tv % _Skip == 0 ) && ( tv + _Skip > _NumberOfPoints - 1 ) )
				{
					retVal = "";
				}
				else if( tv % _Skip == 0 )
				{
					retVal = _BarLabel[ tv ];
				}
				else
				{
					retVal = "";
				}
			}

			if( ( _MaximumDisplayLength != 0 ) && ( retVal.Length > _MaximumDisplayLength ) )
			{
				retVal = retVal.Substring( 0, _MaximumDisplayLength );
			}

			return retVal;
		}

		public BarLabelGenerator()
		{
			_BarLabel = new string[ MaxBars ];
			SetConsecutiveBarLabels();
		}

		/// <summary>
		/// Restores the one-based labels "1" to "512".
		/// </summary>
		public void SetConsecutiveBarLabels()
		{
			for( int i = 0; i < MaxBars; i++ )
			{
				_BarLabel[ i ] = ( i + 1 ).ToString();
			}
		}
		/// <summary>
		/// Indices at or above MaxBars are ignored.
		/// </summary>
		public void SetBarLabel( int Index, string Label )
		{
			if( Index >= MaxBars )
			{
				return;
			}
			_BarLabel[ Index ] = Label;
		}

		public void SetSkip( int NumberOfPoints )
		{
			_Skip = 1;
			// Example: 120 points label every fifth bar, and 20 or fewer label every bar.
			if( NumberOfPoints > 499 )
			{
				_Skip = 30;
			}
			else if( NumberOfPoints > 449 )
			{
				_Skip = 25;
			}
			else if( NumberOfPoints > 399 )
			{
				_Skip = 20;
			}
			else if( NumberOfPoints > 349 )
			{
				_Skip = 15;
			}
			else if( NumberOfPoints > 299 )
			{
				_Skip = 12;
			}
			else if( NumberOfPoints > 249 )
			{
				_Skip = 10;
			}
			else if( NumberOfPoints > 199 )
			{
				_Skip = 8;
			}
			else if( NumberOfPoints > 149 )
			{
				_Skip = 6;
			}
			else if( NumberOfPoints > 99 )
			{
				_Skip = 5;
			}
			else if( NumberOfPoints > 65 )
			{
				_Skip = 4;
			}
			else if( NumberOfPoints > 40 )
			{
				_Skip = 3;
			}
			else if( NumberOfPoints > 20 )
			{
				_Skip = 2;
			}
			_NumberOfPoints = NumberOfPoints;
		}
	}

	class XAxisLabelGenerator : SolvoTro.IxsaVex.Charting.IAxisLabelGenerator
	{
		private string _Format;
		private int _NumberOfPoints;
		private int _Skip;
		private double _AxisMin;
		private double _Maximum;
		private double _Minimum;
		private int _PointCount;
		private int _LastTick;
		private int _Skipped;

		public virtual string GenerateLabel( double TickValue )
		{
			// t counts ticks from AxisMin, so skip alignment starts at the axis minimum rather
			// than at zero.
			int t = ( int ) ( TickValue - _AxisMin );
			int skip = _Skip;
			if( skip == 1 )
			{
				return Misc.Text.Number.Format( TickValue, _Format );
			}
			switch( _Format )
			{
				case "0.00":
				case "0.0":
					if( ( TickValue > 0 ) && ( t % skip == 0 ) )
					{
						return Misc.Text.Number.Format( TickValue, _Format );
					}
					return "";

				// The tick becomes the centre of its bin. With Minimum 0, Maximum 10 and
				// PointCount 5 each bin is 2 wide, so tick 1 reads 3.000. The last bin is always
				// labelled, and other bins only when more than skip ticks before it.
				case "0.000":
					skip = _Skip + 1;
					if( ( ( TickValue > 0 ) && ( ( t - 1 ) % skip == 0 ) &&
						  ( t + 1 - _PointCount + skip < 0 ) ) ||
						( TickValue + 1 == _PointCount ) )
					{
						double halfInterval = ( 0.5 * ( _Maximum - _Minimum ) / _PointCount );
						double value = ( ( _Maximum - _Minimum ) / _PointCount * TickValue )
							+ _Minimum + halfInterval;
						return Misc.Text.Number.Format( value, _Format );
					}
					return "";

				// This is stateful: every call advances _Skipped, so labels depend on the order
				// and number of calls the chart makes. Only ticks within 0.1 above a whole number
				// can be labelled, and the whole number labelled last is not repeated.
				case "0":
					if( ( _Skipped + 1 ) % skip == 0 )
					{
						if( ( int ) ( TickValue + .9 ) == ( int ) TickValue )
						{
							if( _LastTick != ( int ) TickValue )
							{
								_LastTick = ( int ) TickValue;
								_Skipped = 0;
								int value = ( int ) TickValue;
								return Misc.Text.Number.Format( value, _Format );
							}
							_Skipped++;
							return "";
						}
						return "";
					}
					_Skipped++;
					return "";

				// Any other format yields no labels once skip exceeds 1.
				default:
					return "";
			}
		}

		public XAxisLabelGenerator()
		{
			_Skip = 1;
			_AxisMin = 0D;
		}
		public double AxisMin
		{
			set
			{
				_AxisMin = value;
			}
		}

		/// <summary>
		/// Example: 50 points step by 4, and 15 or fewer label every tick.
		/// </summary>
		public void SetSkip( int NumberOfPoints )
		{
			_Skip = 1;
			if( NumberOfPoints > 90 )
			{
				_Skip = 6;
			}
			else if( NumberOfPoints > 60 )
			{
				_Skip = 5;
			}
			else if( NumberOfPoints > 45 )
			{
				_Skip = 4;
			}
			else if( NumberOfPoints > 30 )
			{
				_Skip = 3;
			}
			else if( NumberOfPoints > 15 )
			{
				_Skip = 2;
			}
			_NumberOfPoints = NumberOfPoints;
		}

		public string Format
		{
			set
			{
				_Format = value;
			}
		}

		public double Maximum
		{
			set
			{
				_Maximum = value;
			}
		}

		public double Minimum
		{
			set
			{
				_Minimum = value;
			}
		}

		public int PointCount
		{
			set
			{
				_PointCount = value;
			}
		}
	}

	class Formats
	{
		public const string TIME_FORMAT = "M/d HH:mm";

		private static string s_timeFormat;
		public static string TimeFormat
		{
			get
			{
				if( s_timeFormat == null )
				{
					// Built once and cached, and later calls reuse it.
					s_timeFormat = Selmerix.Localization.Msg.F( Selmerix.Localization.Str.M_d_HH_mm.DateTimeFormatPattern ).ToEnglishString();
				}
				return s_timeFormat;
			}
		}
	}

	class TrendXAxisLabelGenerator : SolvoTro.IxsaVex.Charting.IAxisLabelGenerator
	{
		private DateTime _LastDataResetTime = DateTime.Now;

		private string _Format;
		private int _NumberOfPoints;
		private int _Skip;
		private double _AxisMin;
		private double _Maximum;
		private double _Minimum;
		private int _PointCount;
		private int _LastTick;
		private int _Skipped;


		public virtual string GenerateLabel( double TickValue )
		{
			int skip = _Skip;

			switch( _Format )
			{
				case "0.000":
				case "0.00":
				case "0.0":
					int t = ( int ) ( TickValue - _AxisMin );
					// Decimal formats step by _Skip + 1, so 1 to 20 points label every fourth
					// tick.
					skip = _Skip + 1;
					if( ( TickValue > 0 ) && ( ( t - 1 ) % skip == 0 )
						)
					{
						// Here points span PointCount - 1 intervals. Example: Minimum 0, Maximum
						// 10 and PointCount 6 give intervals of 2, so tick 2 reads 5.0. A
						// PointCount of 1 divides by zero, which for doubles gives Infinity or NaN
						// rather than an exception.
						double halfInterval = ( 0.5 * ( _Maximum - _Minimum ) / ( _PointCount - 1 ) );
						double value = ( ( _Maximum - _Minimum ) / ( _PointCount - 1 ) * TickValue )
							+ _Minimum + halfInterval;
						return Misc.Text.Number.Format( value, _Format );
					}
					break;

				case "0":
					if( ( _Skipped + 1 ) % skip == 0 )
					{
						if( ( int ) ( TickValue + .9 ) == ( int ) TickValue )
						{
							if( _LastTick != ( int ) TickValue )
							{
								_LastTick = ( int ) TickValue;
								_Skipped = 0;
								int value = ( int ) TickValue;
								return Misc.Text.Number.Format( value, _Format );
							}
							_Skipped++;
							return "";
						}
						return "";
					}
					_Skipped++;
					return "";

				// _Format must equal TIME_FORMAT exactly for time labels, and any other text falls
				// through to an empty label.
				case Formats.TIME_FORMAT:
					if( ( _Skipped + 1 ) % skip == 0 )
					{
						if( ( int ) ( TickValue + .9 ) == ( int ) TickValue )
						{
							if( _LastTick != ( int ) TickValue )
							{
								_LastTick = ( int ) TickValue;
								_Skipped = 0;

								// Ticks are minutes after _LastDataResetTime, so tick 90 reads one
								// hour thirty past the reset.
								DateTime date = _LastDataResetTime.AddMinutes( TickValue );
								return Misc.Text.TimeAndDate.Format( date, FormatPatterns.DateTimeFormatTemplate.ShortDateTime );
							}
							_Skipped++;
							return "";
						}
						return "";
					}
					_Skipped++;
					return "";
			}
			return "";
		}

		public TrendXAxisLabelGenerator()
		{
			_Skip = 1;
			_AxisMin = 0D;
		}
		public double AxisMin
		{
			set
			{
				_AxisMin = value;
			}
		}

		/// <summary>
		/// Format must be set first, since the thresholds depend on it. For "0", up to 30 points
		/// keep every tick. For other formats, more than 60 points or none keep _Skip at 1.
		/// </summary>
		public void SetSkip( int NumberOfPoints )
		{
			_Skip = 1;
			if( _Format == "0" )
			{
				if( NumberOfPoints > 45 )
				{
					_Skip = 3;
				}
				else if( NumberOfPoints > 30 )
				{
					_Skip = 2;
				}
			}
			else
			{
				if( NumberOfPoints > 0 && NumberOfPoints <= 20 )
				{
					_Skip = 3;
				}
				else if( NumberOfPoints > 20 && NumberOfPoints <= 30 )
				{
					_Skip = 4;
				}
				else if( NumberOfPoints > 30 && NumberOfPoints <= 40 )
				{
					_Skip = 5;
				}
				else if( NumberOfPoints > 40 && NumberOfPoints <= 50 )
				{
					_Skip = 6;
				}
				else if( NumberOfPoints > 50 && NumberOfPoints <= 60 )
				{
					_Skip = 7;
				}
			}
			_NumberOfPoints = NumberOfPoints;
		}

		/// <summary>
		/// Presets the counter that the "0" and time formats advance on every call.
		/// </summary>
		public void SetSkipped( int skippedIntervals )
		{
			_Skipped = skippedIntervals;
		}

		public string Format
		{
			set
			{
				_Format = value;
			}
		}

		public double Maximum
		{
			set
			{
				_Maximum = value;
			}
		}

		public double Minimum
		{
			set
			{
				_Minimum = value;
			}
		}

		public int PointCount
		{
			set
			{
				_PointCount = value;
			}
		}

		public DateTime LastDataResetTime
		{
			set
			{
				_LastDataResetTime = value;
			}
		}
	}

	class YAxisLabelGenerator : SolvoTro.IxsaVex.Charting.IAxisLabelGenerator
	{
		private double _AxisMaximum;
		private string _AxisLabel;
		private string _Format;

		public virtual string GenerateLabel( double TickValue )
		{
			// This is an exact comparison: the top tick is blank only when it equals AxisMaximum
			// precisely.
			if( TickValue == _AxisMaximum )
			{
				return "";
			}

			string formattedString = Misc.Text.Number.Format( TickValue, _Format );
			// Formats ending in '#' and longer than four characters are padded with en spaces to
			// the format's length, so labels keep a steady width. Example: a three-character
			// result under "0.0##" gains two en spaces.
			if( _Format.EndsWith( "#" ) )
			{
				int formattedStringLength = _Format.Length;
				if( formattedStringLength > 4 )
				{
					formattedString = formattedString.PadRight( formattedStringLength, '\u2002' );
				}
			}

			return formattedString;
		}

		public string GetFormattedTestValue( double TickValue )
		{
			// We use '#' to create spaces on the axis labels - these
			// characters will not print however, so we need to convert them
			// to '0' - since we're actually formatting.
			string formattedString = _Format.Replace( '#', '0' );

			return Misc.Text.Number.Format( TickValue, formattedString );
		}

		public YAxisLabelGenerator()
		{
			_AxisMaximum = 0D;
			_AxisLabel = "";
			_Format = "0";
		}

		public double AxisMaximum
		{
			get
			{
				return _AxisMaximum;
			}
			set
			{
				_AxisMaximum = value;
			}
		}

		public string AxisLabel
		{
			get
			{
				return _AxisLabel;
			}
			set
			{
				_AxisLabel = value;
			}
		}

		public string Format
		{
			set
			{
				_Format = value;
			}
			get
			{
				return _Format;
			}
		}
	}

	public class TransPictureBox : PictureBox
	{
		#region *** ctor and dtor ***
		public TransPictureBox()
		{
			_OffsetX = 0;
			_OffsetY = 0;
			_IsPainted = false;
		}
		#endregion

		private int _OffsetX;
		private int _OffsetY;
		private bool _IsPainted;
		public void SetOffset( int x, int y )
		{
			// Set the style on the control so we can draw our own
			// background - otherwise, it will draw the backround color
			// then allow us to draw on top.
			SetStyle( ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true );

			_OffsetX = x;
			_OffsetY = y;

			// Ensure the control isn't being painted for the first 
			// time as local coordinates return incorrect values in that case.
			if( _IsPainted )
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Copies the matching part of the shared background bitmap, taken at the control's
		/// Location plus the offset, so the control appears to sit transparently on it. The old
		/// bitmap is selected back before DeleteDC, and the HDC is released before DrawImage, since
		/// the Graphics cannot draw while its HDC is held.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			// Get the device context for the picturebox to paint on.
			IntPtr hdcPictureBox = e.Graphics.GetHdc();

			IntPtr hdcMemory = Misc.GUI.GDI.CreateCompatibleDC( hdcPictureBox );
			IntPtr hBitmapOld = Misc.GUI.GDI.SelectObject( hdcMemory, ImageLib.Bitmaps.hUniversal_Background );

			Misc.GUI.GDI.BitBlt( hdcPictureBox,
								0,
								0,
								Width,
								Height,
								hdcMemory,
								Location.X + _OffsetX,
								Location.Y + _OffsetY,
								Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY );

			Misc.GUI.GDI.SelectObject( hdcMemory, hBitmapOld );
			Misc.GUI.GDI.DeleteDC( hdcMemory );

			e.Graphics.ReleaseHdc();

			if( Image != null )
			{
				e.Graphics.DrawImage( Image, 0, 0 );
			}

			_IsPainted = true;
		}

		protected override void OnPaintBackground( PaintEventArgs e )
		{
			// The background is painted in OnPaint.
		}
	}

	public delegate bool ConfirmGoOnOrOffLine( object sender, bool goingOnline );

	public class TrafficLight : TransPictureBox
	{
		public enum ImageSizes
		{
			Small,
			Large,
			ExtraLarge,
			Medium = Large, // the name System_Overview (051) gives the middle size
		}

		public event EventHandler GoOnline;
		public event EventHandler GoOffline;
		public event EventHandler PermissionNeeded;
		public event ConfirmGoOnOrOffLine ConfirmGoOnOrOffLine;
		// Validation
		private bool UserConfirmChangeState()
		{
			// Any state other than Online, including GoingOffline, counts as going online.
			bool goingOnline = ( m_onlineState != OnlineState.Online );

			// With no subscriber the change counts as confirmed. With several subscribers only the
			// last handler's return value is used.
			return ( ConfirmGoOnOrOffLine == null ) || ConfirmGoOnOrOffLine( this, goingOnline );
		}

		private OnlineState m_onlineState = OnlineState.Offline;
		/// <summary>
		/// Setting the state only traces and swaps the image. It never raises GoOnline or
		/// GoOffline, so the owner must set OnLineState itself after acting on those events.
		/// </summary>
		public OnlineState OnLineState
		{
			get
			{
				return m_onlineState;
			}
			set
			{
				if( m_onlineState != value )
				{
					if( Tag != null )
					{
						TraceLine( TracingFlags.TRAFFIC_LIGHT, "{0} Now: {1}", Tag, value );
					}
					else
					{
						TraceLine( TracingFlags.TRAFFIC_LIGHT, "Now: {0}", value );
					}
					m_onlineState = value;
					ChangeImage();
				}
			}
		}

		#region *** ctor and dtor ***
		public TrafficLight()
		{
			_MouseIsDown = false;
			_OnlineEnable = true;
			_OfflineEnable = true;
			// Setting ImageSize also loads the image, reading m_onlineState, which the field
			// initialiser has already set to Offline.
			ImageSize = ImageSizes.Large;
			m_onlineState = OnlineState.Offline;
		}
		#endregion

		private bool _MouseIsDown;
		private bool _OnlineEnable;
		private bool _OfflineEnable;
		private bool m_isChangingState = false;

		public override Cursor Cursor
		{
			get
			{
				return Misc.GUI.PCursors.Clickable();
			}
		}

		public bool OnlineEnable
		{
			set
			{
				_OnlineEnable = value;
			}
		}

		public bool OfflineEnable
		{
			set
			{
				_OfflineEnable = value;
			}
		}

		private ImageSizes _ImageSize;
		public ImageSizes ImageSize
		{
			set
			{
				_ImageSize = value;

				switch( value )
				{
					case ImageSizes.Small:
						Size = new Size( 47, 95 );
						break;

					case ImageSizes.Large:
						Size = new Size( 65, 127 );
						break;

					case ImageSizes.ExtraLarge:
						Size = new Size( 95, 189 );
						break;
				}
				ChangeImage();
			}

			get
			{
				return _ImageSize;
			}
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			try
			{
				if( e.Button == MouseButtons.Left )
				{
					// In GoingOffline neither transition is enabled here, so a press only raises
					// PermissionNeeded.
					if( ( _OnlineEnable && m_onlineState == OnlineState.Offline ) ||
						( _OfflineEnable && m_onlineState == OnlineState.Online ) )
					{
						_MouseIsDown = true;
						ChangeImage();
						Invalidate();
					}
					else if( PermissionNeeded != null )
					{
						PermissionNeeded( this, new EventArgs() );
					}
				}
			}
			catch( Exception exc )
			{
				if( Misc.Exceptions.DefaultExceptionHandler.Handle( exc ) )
				{
					throw;
				}
			}
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			try
			{
				if( e.Button == MouseButtons.Left )
				{
					ChangeState();
				}
			}
			catch( Exception exc )
			{
				if( Misc.Exceptions.DefaultExceptionHandler.Handle( exc ) )
				{
					throw;
				}
			}
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			try
			{
				// Leaving the control with the button still pressed completes the action just as a
				// release would, because ChangeState acts on _MouseIsDown.
				ChangeState();
			}
			catch( Exception exc )
			{
				if( Misc.Exceptions.DefaultExceptionHandler.Handle( exc ) )
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Re-entry while a change is in progress only repaints, so one press raises at most one
		/// GoOnline or GoOffline. _MouseIsDown is cleared whether or not the change was confirmed,
		/// which restores the unpressed image.
		/// </summary>
		private void ChangeState()
		{
			if( m_isChangingState )
			{
				Refresh();
				return;
			}

			m_isChangingState = true;
			try
			{
				if( _MouseIsDown )
				{
					if( UserConfirmChangeState() )
					{
						if( OnLineState == OnlineState.Online )
						{
							if( GoOffline != null )
							{
								GoOffline( this, new EventArgs() );
							}
						}
						else
						{
							if( GoOnline != null )
							{
								GoOnline( this, new EventArgs() );
							}
						}
					}
					_MouseIsDown = false;
					ChangeImage();
					Update();
				}
			}
			catch( Exception exc )
			{
				if( Misc.Exceptions.DefaultExceptionHandler.Handle( exc ) )
				{
					throw;
				}
			}
			finally
			{
				m_isChangingState = false;
			}
		}

		private void ChangeImage()
		{
			try
			{
				switch( m_onlineState )
				{
					case OnlineState.Online:
						switch( _ImageSize )
						{
							case ImageSizes.Small:
								Image = _MouseIsDown ? OverviewBitmaps.Online_SM_pressed : OverviewBitmaps.Online_SM;
								break;

							case ImageSizes.Large:
								Image = _MouseIsDown ? OverviewBitmaps.Online_LG_pressed : OverviewBitmaps.Online_LG;
								break;

							case ImageSizes.ExtraLarge:
								Image = _MouseIsDown ? OverviewBitmaps.Online_XL_pressed : OverviewBitmaps.Online_XL;
								break;
						}
						break;

					case OnlineState.TransitionToOffline:
						switch( _ImageSize )
						{
							case ImageSizes.Small:
								Image = OverviewBitmaps.GoingOffline_SM;
								break;

							case ImageSizes.Large:
								Image = OverviewBitmaps.GoingOffline_LG;
								break;

							case ImageSizes.ExtraLarge:
								Image = OverviewBitmaps.GoingOffline_XL;
								break;
						}
						break;

					// Any unlisted state shows the offline images. GoingOffline has no pressed
					// variant.
					case OnlineState.Offline:
					default:
						switch( _ImageSize )
						{
							case ImageSizes.Small:
								Image = _MouseIsDown ? OverviewBitmaps.Offline_SM_pressed : OverviewBitmaps.Offline_SM;
								break;
							case ImageSizes.Large:
								Image = _MouseIsDown ? OverviewBitmaps.Offline_LG_pressed : OverviewBitmaps.Offline_LG;
								break;

							case ImageSizes.ExtraLarge:
								Image = _MouseIsDown ? OverviewBitmaps.Offline_XL_pressed : OverviewBitmaps.Offline_XL;
								break;
						}
						break;
				}
				// Under 6i the image is rescaled to the control, so ImageSize must set Size before
				// calling ChangeImage. A new Bitmap is created on each call.
				if( Misc.GUI.ThemesHelper.Is6i )
				{
					Image = new Bitmap( Image, this.Width, this.Height );
				}
			}
			catch( Exception exc )
			{
				if( Misc.Exceptions.DefaultExceptionHandler.Handle( exc ) )
				{
					throw;
				}
			}
			Invalidate();
		}


		private void TraceLine( string fmt, params object[] args )
		{
			TraceLine( TracingFlags.INFORMATIONAL, fmt, args );
		}

		private void TraceLine_Forced( string fmt, params object[] args )
		{
			TraceLine( TracingFlags.FORCED, fmt, args );
		}

		private void TraceLine( TracingFlags flags, string fmt, params object[] args )
		{
			// FORCED messages are written regardless of which flags are enabled.
			if( Tracing.FlagsSet( flags ) || flags == TracingFlags.FORCED )
			{
				DebugOut.TraceLine( "TrafficLight", fmt, args );
			}
		}
	}
}
