using System;
using SolvoTro.GSNet;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// The MarkerConditionBase class implements the IMarkerCondition interface
	/// and may be derived from to create new or custom marker conditions.
	/// A MarkerCondition may be assigned to a specific type of chart element
	/// and its associated LegendObject. This allows the marker fill to be
	/// checked and modified because of its associated legend display.
	/// </summary>
	public class MarkerConditionBase : IMarkerCondition
	{
		#region Private Data Members
		/// <summary>
		/// Name starts empty rather than null, so comparing names never meets a null.
		/// </summary>
		private string						propName="";
		/// <summary>
		/// The fill associated with the marker condition.
		/// </summary>
		protected Background				propBackground = new Background();
		#endregion
		#region Public Members
		/// <summary>
		/// Specifies the name of the marker condition. This can be assigned to the
		/// LegendObject to specify which condition to use for its symbol.
		/// </summary>
		public string	Name
		{
			get
			{
				return propName;
			}
			set
			{
				propName = value;
			}
		}

		/// <summary>
		/// Specifies the background fill associated with the marker condition.
		/// </summary>
		public virtual Background MarkerFill
		{
			get
			{
				return propBackground;
			}
			set
			{
				propBackground = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// MarkerConditionBase constructor.
		/// </summary>
		public MarkerConditionBase()
		{
		}
		#endregion

		#region IMarkerCondition
		/// <summary>
		/// Checks to see if the marker condition can be applied.
		/// </summary>
		/// <param name="series">
		/// The series the condition is being tested for.
		/// </param>
		/// <param name="dataPoint">
		/// The data point the check is occurring on.
		/// </param>
		/// <returns>
		/// True if the fill should be changed, false if the fill
		/// should not be changed.
		/// </returns>
		public virtual bool CheckCondition(SolvoTro.IxsaVex.SeriesData.Series series, int dataPoint, MarkerType markerType)
		{
			// The base condition never matches; subclasses override CheckCondition to decide when
			// MarkerFill replaces the normal fill.
			return false;
		}
		#endregion
	}

	/// <summary>
	/// The GreaterThanOrEqualYCheck class may be used to check
	/// the y value of a data point to see if it is greater than or equal to
	/// a specified value.
	/// </summary>
	public class GreaterThanOrEqualYCheck : MarkerConditionBase
	{
		#region Members
		/// <summary>
		/// The threshold defaults to 0, so a parameterless check matches any non-negative y value.
		/// </summary>
		internal double						propGreaterThanValue = 0.0;
		/// <summary>
		/// Specifies the value to compare the y value of the data point with.
		/// </summary>
		public double	GreaterThanValue
		{
			get
			{
				return propGreaterThanValue;
			}
			set
			{
				propGreaterThanValue = value;
			}
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// GreaterThanOrEqualYCheck constructor. 
		/// </summary>
		public GreaterThanOrEqualYCheck()
		{
		}

		/// <summary>
		/// GreaterThanOrEqualYCheck parameterized constructor.
		/// </summary>
		/// <param name="val">
		/// Double value used to compare a data points value with.
		/// </param>
		public GreaterThanOrEqualYCheck(double val)
		{
			propGreaterThanValue = val;
		}
		#endregion

		/// <summary>
		/// Check the condition.
		/// </summary>
		/// <param name="series">
		/// Series whose data point is being tested for.
		/// </param>
		/// <param name="dataPoint">
		/// Data point being tested for.
		/// </param>
		/// <returns>
		/// True if the data point value is greater than or equal to the
		/// specified value.
		/// </returns>
		public override bool CheckCondition(SolvoTro.IxsaVex.SeriesData.Series series, int dataPoint, MarkerType markerType)
		{
			bool result = false;
			
			try
			{
				// Series without a Y component never match.
				if( series.HasComponent( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y ) )
				{
					// Only bar, pie, bubble and funnel markers are tested; every other marker type
					// returns false.
					switch( markerType )
					{
						case MarkerType.Bar:
						case MarkerType.Pie:
						case MarkerType.Bubble:
						case MarkerType.Funnel:
							// A NaN y value fails every comparison, so it never matches.
							if( series.GetValue( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, dataPoint ) >= propGreaterThanValue )
							{
								result = true;
							}
						break;
					}
				}
			}
			catch
			{
			}
			return result;
		}
	}
	/// <summary>
	/// The GreaterThanYCheck class may be used to check
	/// the y value of a data point to see if it is greater than
	/// a specified value.
	/// </summary>
	public class GreaterThanYCheck : MarkerConditionBase
	{
		#region Member
		internal double						propGreaterThanValue = 0.0;
		/// <summary>
		/// Specifies the value to compare the y value of the data point with.
		/// </summary>
		public double	GreaterThanValue
		{
			get
			{
				return propGreaterThanValue;
			}
			set
			{
				propGreaterThanValue = value;
			}
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// GreaterThanYCheck constructor. 
		/// </summary>
		public GreaterThanYCheck()
		{
		}

		/// <summary>
		/// GreaterThanYCheck parameterized constructor.
		/// </summary>
		/// <param name="val">
		/// Double value used to compare a data points value with.
		/// </param>
		public GreaterThanYCheck(double val)
		{
			propGreaterThanValue = val;
		}
		#endregion

		/// <summary>
		/// Check the condition.
		/// </summary>
		/// <param name="series">
		/// Series whose data point is being tested for.
		/// </param>
		/// <param name="dataPoint">
		/// Data point being tested for.
		/// </param>
		/// <returns>
		/// True if the data point value is greater than the
		/// specified value.
		/// </returns>
		public override bool CheckCondition(SolvoTro.IxsaVex.SeriesData.Series series, int dataPoint, MarkerType markerType)
		{
			bool result = false;
			
			try
			{
				if( series.HasComponent( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y ) )
				{
					switch( markerType )
					{
						case MarkerType.Bar:
						case MarkerType.Pie:
						case MarkerType.Bubble:
						case MarkerType.Funnel:
							// Equality does not count: with a threshold of 10, a y value of
							// exactly 10 does not match.
							if( series.GetValue( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, dataPoint ) > propGreaterThanValue )
							{
								result = true;
							}
						break;
					}
				}
			}
			catch
			{
			}
			return result;
		}
	}
	/// <summary>
	/// The InsideRangeYCheck class may be used to check
	/// the y value of a data point to see if it is inside
	/// a specific range.
	/// </summary>
	public class InsideRangeYCheck : MarkerConditionBase
	{
		#region Members
		/// <summary>
		/// With both bounds at 0 the inclusive check matches only y == 0, and the exclusive check
		/// matches nothing.
		/// </summary>
		internal double						propMinRange = 0.0;
		internal double						propMaxRange = 0.0;
		internal bool						propInclusive = true;
		/// <summary>
		/// Specifies the value to compare with the y value of a data point
		/// as a minimum boundary.
		/// </summary>
		public double	MinRange
		{
			get
			{
				return propMinRange;
			}
			set
			{
				propMinRange = value;
			}
		}

		/// <summary>
		/// Specifies the value to compare with the y value of a data point
		/// as a maximum boundary.
		/// </summary>
		public double MaxRange
		{
			get
			{
				return propMaxRange;
			}
			set
			{
				propMaxRange = value;
			}
		}

		/// <summary>
		/// Specifies if the min and max value are part of the check.
		/// </summary>
		public bool Inclusive
		{
			get
			{
				return propInclusive;
			}
			set
			{
				propInclusive = value;
			}
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// InsideRangeYCheck constructor. 
		/// </summary>
		public InsideRangeYCheck()
		{
		}

		/// <summary>
		/// InsideRangeYCheck parameterized constructor.
		/// </summary>
		/// <param name="minVal">
		/// Specifies the value to compare with the y value of a data point
		/// as a minimum boundary.
		/// </param>
		/// <param name="maxVal">
		/// Specifies the value to compare with the y value of a data point
		/// as a maximum boundary.
		/// </param>
		/// <param name="inclusive">
		/// Specifies if the min and max value are part of the check.
		/// </param>
		public InsideRangeYCheck(double minVal, double maxVal, bool inclusive)
		{
			// The bounds are not ordered here; if MinRange is larger than MaxRange no value can
			// match.
			MinRange = minVal;
			MaxRange = maxVal;
			Inclusive = inclusive;

		}
		#endregion

		/// <summary>
		/// Check the condition.
		/// </summary>
		/// <param name="series">
		/// Series whose data point is being tested for.
		/// </param>
		/// <param name="dataPoint">
		/// Data point being tested for.
		/// </param>
		/// <returns>
		/// True if the data point value is inside the specified range.
		/// </returns>
		public override bool CheckCondition(SolvoTro.IxsaVex.SeriesData.Series series, int dataPoint, MarkerType markerType)
		{
			bool result = false;
			
			try
			{
				if( series.HasComponent( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y ) )
				{
					switch( markerType )
					{
						case MarkerType.Bar:
						case MarkerType.Pie:
						case MarkerType.Bubble:
						case MarkerType.Funnel:
							double value = series.GetValue( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, dataPoint );
							if( Inclusive )
							{
								// Inclusive with range 5 to 10 matches 5 and 10, while the
								// exclusive branch accepts only values strictly between them.
								if( value <= propMaxRange && value >= propMinRange )
								{
									result = true;
								}
							}
							else
							{
								if( value < propMaxRange && value > propMinRange )
								{
									result = true;
								}
							}
						break;
					}
				}
			}
			catch
			{
			}
			return result;
		}
	}

	/// <summary>
	/// The LessThanOrEqualYCheck class may be used to check
	/// the y value of a data point to see if it is less than or equal to
	/// a specified value.
	/// </summary>
	public class LessThanOrEqualYCheck : MarkerConditionBase
	{
		#region Member
		internal double						propLessThanValue = 0.0;
		/// <summary>
		/// Specifies the value to compare the y value of the data point with.
		/// </summary>
		public double	LessThanValue
		{
			get
			{
				return propLessThanValue;
			}
			set
			{
				propLessThanValue = value;
			}
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// LessThanOrEqualYCheck constructor. 
		/// </summary>
		public LessThanOrEqualYCheck()
		{
		}

		/// <summary>
		/// LessThanOrEqualYCheck parameterized constructor.
		/// </summary>
		/// <param name="val">
		/// Double value used to compare a data points value with.
		/// </param>
		public LessThanOrEqualYCheck(double val)
		{
			propLessThanValue = val;
		}
		#endregion

		/// <summary>
		/// Check the condition.
		/// </summary>
		/// <param name="series">
		/// Series whose data point is being tested for.
		/// </param>
		/// <param name="dataPoint">
		/// Data point being tested for.
		/// </param>
		/// <returns>
		/// True if the data point value is less than or equal to the
		/// specified value.
		/// </returns>
		public override bool CheckCondition(SolvoTro.IxsaVex.SeriesData.Series series, int dataPoint, MarkerType markerType)
		{
			bool result = false;
			
			try
			{
				if( series.HasComponent( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y ) )
				{
					switch( markerType )
					{
						case MarkerType.Bar:
						case MarkerType.Pie:
						case MarkerType.Bubble:
						case MarkerType.Funnel:
							// The threshold defaults to 0, so a parameterless check matches y
							// values of 0 and below.
							if( series.GetValue( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, dataPoint ) <= propLessThanValue )
							{
								result = true;
							}
						break;
					}
				}
			}
			catch
			{
			}
			return result;
		}
	}
	/// <summary>
	/// The LessThanYCheck class may be used to check
	/// the y value of a data point to see if it is less than
	/// a specified value.
	/// </summary>
	public class LessThanYCheck : MarkerConditionBase
	{
		#region Member
		internal double						propLessThanValue = 0.0;
		/// <summary>
		/// Specifies the value to compare the y value of the data point with.
		/// </summary>
		public double	LessThanValue
		{
			get
			{
				return propLessThanValue;
			}
			set
			{
				propLessThanValue = value;
			}
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// LessThanYCheck constructor. 
		/// </summary>
		public LessThanYCheck()
		{
		}

		/// <summary>
		/// LessThanYCheck parameterized constructor.
		/// </summary>
		/// <param name="val">
		/// Double value used to compare a data points value with.
		/// </param>
		public LessThanYCheck(double val)
		{
			propLessThanValue = val;
		}
		#endregion
		/// <summary>
		/// Check the condition.
		/// </summary>
		/// <param name="series">
		/// Series whose data point is being tested for.
		/// </param>
		/// <param name="dataPoint">
		/// Data point being tested for.
		/// </param>
		/// <returns>
		/// True if the data point value is less than the
		/// specified value.
		/// </returns>
		public override bool CheckCondition(SolvoTro.IxsaVex.SeriesData.Series series, int dataPoint, MarkerType markerType)
		{
			bool result = false;
			
			try
			{
				if( series.HasComponent( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y ) )
				{
					switch( markerType )
					{
						case MarkerType.Bar:
						case MarkerType.Pie:
						case MarkerType.Bubble:
						case MarkerType.Funnel:
							// Equality does not count: with a threshold of 10, a y value of
							// exactly 10 does not match.
							if( series.GetValue( SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, dataPoint ) < propLessThanValue )
							{
								result = true;
							}
						break;
					}
				}
			}
			catch
			{
			}
			return result;
		}
	}
}
