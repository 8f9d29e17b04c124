/*
 * Defines the two-dimensional polar chart type, which needs a radius axis and an angle axis and
 * draws each qualifying series with a polar marker. ReconcileSeriesData stores each series' point
 * count in MaxDataPoints. GetAxisData reads that count and merges the minimum and maximum of every
 * reconciled series on an axis. ReconcileSeriesDrawingProperties resets unsupported marker types
 * to the chart default and sets the line and symbol flags. GenerateGridDrawingObjects resolves the
 * same default, keeps only Polar series and builds one SeriesMarker2DPolar for each.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartType2DPolar.
	/// </summary>
	internal class ChartType2DPolar : ChartTypeBase
	{
		public ChartType2DPolar() {}
		public override ChartType GetChartType() {return ChartType.Polar2D;}
		public override MarkerType GetDefaultMarkerType() {return MarkerType.Polar;}
		public override ArrayList GetRequiredAxisTypes()
		{
			ArrayList requiredAxes = new ArrayList();
			requiredAxes.Add(AxisTypes.Radius);
			requiredAxes.Add(AxisTypes.Angle);
			return requiredAxes;
		}
		public override ArrayList GetOptionalAxisTypes() {ArrayList optAxis = new ArrayList(); return optAxis;}
		/// <summary>
		/// The point count is the longer of the radius and angle components, so 8 radius values and
		/// 5 angles give MaxDataPoints 8.
		/// </summary>
		public override bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index)
		{
			SeriesData.Series s = seriesDrawing.GetSeries();
			int r = s.DataPointCount(SeriesComponent.Radius);
			int t = s.DataPointCount(SeriesComponent.Angle);
			seriesDrawing.MaxDataPoints = Math.Max(r, t);
			return( true );
		}
		/// <summary>
		/// Merges the ranges of every reconciled series that belongs to the axis. The first such
		/// series sets minValue and maxValue, and later ones only widen them, so mins 2 and -1 with
		/// maxes 5 and 4 give -1 to 5. points holds the largest MaxDataPoints seen so far and is
		/// passed as the total to CalcDataPointRange, whose start and end bound the
		/// FindMinMaxValues scan. If no series qualifies, all three outputs stay 0.
		/// </summary>
		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint,
			out double minValue, out double maxValue, out int points)
		{
			minValue = 0;
			maxValue = 0;
			points = 0;
			try 
			{
				bool setLimits = true;
				foreach(SeriesDrawing seriesDrawing in seriesDrawingList)
				{
					if (seriesDrawing.IsReconciled && axis.DoesSeriesBelongToAxis(seriesDrawing))
					{
						if (points < seriesDrawing.MaxDataPoints)
						{
							points = seriesDrawing.MaxDataPoints;
						}
						SeriesData.Series s = seriesDrawing.GetSeries();
						if (s != null)
						{
							double seriesMin = 0;
							double seriesMax = 0;
							int dataPointStart = 0;
							int dataPointEnd = 0;
							int totalPoints = points;
							int numDataPointsInSeries = 0; // not currently needed here
							CalcDataPointRange(startDataPoint, endDataPoint, totalPoints,
								out dataPointStart, out dataPointEnd, out numDataPointsInSeries);
							s.FindMinMaxValues(axis.GetSeriesComponentType(), dataPointStart, dataPointEnd, out seriesMin, out seriesMax);
							// Seeding from the first series rather than from the initial 0 keeps
							// all-positive data, such as 3 to 9, from reporting a minimum of 0.
							if (setLimits)
							{
								minValue = seriesMin;
								maxValue = seriesMax;
								setLimits = false;
							}
							else
							{
								if (minValue > seriesMin)
								{
									minValue = seriesMin;
								}
								if (maxValue < seriesMax)
								{
									maxValue = seriesMax;
								}
							}
						}
					}
				}
			}
			catch (Exception) {}
		}
		/// <summary>
		/// CurChartType and Polar are accepted. Any other marker type returns false, which makes
		/// ReconcileSeriesDrawingProperties reset the series to CurChartType.
		/// </summary>
		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			bool result = false;
			switch (markerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.Polar:
					result = true;
					break;
			}
			return( result );
		}
		public override void GenerateGridDrawingObjects(Grid grid, SeriesDrawingCollection seriesDrawingList, Hashtable axisMap,
			ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			// if markerType is Polar, then add drawing object
			ArrayList seriesToDisplay = new ArrayList();
			// The first pass collects reconciled series whose marker resolves to Polar, with
			// CurChartType mapped to the default first. The count passed as totalSeries therefore
			// covers only the series that get markers.
			try 
			{
				foreach(SeriesDrawing seriesDrawing in seriesDrawingList)
				{
					if (seriesDrawing.IsReconciled)
					{
						MarkerType markerType = seriesDrawing.MarkerType;
						if (markerType == MarkerType.CurChartType)
						{
							markerType = GetDefaultMarkerType();
						}
						switch (markerType)
						{
							case MarkerType.Polar:
								seriesToDisplay.Add(seriesDrawing);
								break;
						}
					}
				}
			}
			catch (Exception) {}
			try
			{
				int nthSeries = 1;
				foreach(SeriesDrawing seriesDrawing in seriesToDisplay)
				{
					GenerateGridDrawingObjectForSeries(grid, axisMap, visualGridObjList, seriesDrawing, nthSeries++, seriesToDisplay.Count,
						startDataPoint, endDataPoint);
				}
			}
			catch (Exception) {}
		}
		/// <summary>
		/// A series whose marker is not Polar gets no marker object. Otherwise the marker builds
		/// its drawing objects for the requested point range before it is appended to
		/// visualGridObjList.
		/// </summary>
		protected virtual void GenerateGridDrawingObjectForSeries(Grid grid, Hashtable axisMap, ArrayList visualGridObjList,
			SeriesDrawing seriesDrawing, int nthSeries, int totalSeries, int startDataPoint, int endDataPoint)
		{
			try
			{
				MarkerType markerType = seriesDrawing.MarkerType;
				if (markerType == MarkerType.CurChartType)
				{
					markerType = GetDefaultMarkerType();
				}
				SeriesMarkerBase seriesMarker = null;
				switch (markerType)
				{
					case MarkerType.Polar:
						seriesMarker = new SeriesMarker2DPolar(grid, seriesDrawing, axisMap);
						break;
				}
				if (seriesMarker != null)
				{
					seriesMarker.GenerateDrawingObjects(startDataPoint, endDataPoint);
					visualGridObjList.Add(seriesMarker);
				}
			}
			catch (Exception) {}
		}
		public override void ReconcileSeriesDrawingProperties(SeriesDrawing seriesDrawing)
		{
			try 
			{
				MarkerType markerType = seriesDrawing.MarkerType;
				if (CanMarkerCoexist(markerType) == false)
				{
					seriesDrawing.MarkerType = MarkerType.CurChartType;
					markerType = MarkerType.CurChartType;
				}
				if (markerType == MarkerType.CurChartType)
				{
					markerType = GetDefaultMarkerType();
				}
				switch (markerType)
				{
					case MarkerType.Polar:
						// reset these values just in case this series was formerly a different chart type
						seriesDrawing.MarkerLabelsOn = false;
						seriesDrawing.LinesOn = true;
						seriesDrawing.SymbolsOn = true;
						seriesDrawing.SticksOn = false;
						break;
				}
			}
			catch (Exception) {}
		}
		/// <summary>
		/// Polar series use the scatter legend icon, and any other marker type returns null.
		/// </summary>
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			MarkerIconBase markerIcon = null;
			switch (seriesMarkerType)
			{
				case MarkerType.Polar:
					markerIcon = new MarkerIconScatter(legendObjPtr);
					break;
			}
			return( markerIcon );
		}
		// Axis Background
		public override bool DoesSupportAxisBackground() { return( true ); }
		/// <summary>
		/// Inserting at index 0 places the polar background ahead of every object already in the
		/// list.
		/// </summary>
		public override void GenerateAxisBackgroundDrawingObjects(Grid grid, ArrayList visualGridObjList)
		{
			visualGridObjList.Insert(0,new AxisBackgroundPolar(grid));
		}

	}
}
