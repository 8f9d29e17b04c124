/*
 * Defines the two-dimensional radar chart type, which needs only a radar axis and draws qualifying
 * series with radar markers. ReconcileSeriesData stores each series' Y point count in
 * MaxDataPoints. GetAxisData reads that count while merging the value range of reconciled series
 * on the axis. ReconcileSeriesDrawingProperties resets unsupported marker types to the chart
 * default and keeps at least one visible element switched on. GenerateGridDrawingObjects builds
 * one SeriesMarker2DRadar for each reconciled series whose marker resolves to Radar.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartType2DRadar.
	/// </summary>
	internal class ChartType2DRadar : ChartTypeBase
	{
		public ChartType2DRadar() {}
		public override ChartType GetChartType() {return ChartType.Radar2D;}
		public override MarkerType GetDefaultMarkerType() {return MarkerType.Radar;}
		public override ArrayList GetRequiredAxisTypes()
		{
			ArrayList requiredAxes = new ArrayList();
			requiredAxes.Add(AxisTypes.Radar);
			return requiredAxes;
		}
		public override ArrayList GetOptionalAxisTypes() {ArrayList optAxis = new ArrayList(); return optAxis;}
		/// <summary>
		/// Only the Y component is counted, so a series with 12 Y values gets MaxDataPoints 12
		/// whatever its other components hold.
		/// </summary>
		public override bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index)
		{
			SeriesData.Series s = seriesDrawing.GetSeries();
			seriesDrawing.MaxDataPoints = s.DataPointCount(SeriesComponent.Y);
			return( true );
		}
		/// <summary>
		/// points grows to the largest MaxDataPoints among qualifying series and is passed as the
		/// total to CalcDataPointRange. The first series found sets minValue and maxValue, and
		/// later series only widen them, so ranges 0 to 7 and 3 to 10 merge into 0 to 10. An
		/// exception inside the loop leaves whatever was gathered before it, and with no qualifying
		/// series all outputs stay 0.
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
		/// CurChartType and Radar are accepted. Any other type returns false and is reset to
		/// CurChartType by ReconcileSeriesDrawingProperties.
		/// </summary>
		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			bool result = false;
			switch (markerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.Radar:
					result = true;
					break;
			}
			return( result );
		}
		public override void GenerateGridDrawingObjects(Grid grid, SeriesDrawingCollection seriesDrawingList, Hashtable axisMap,
			ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			// if markerType is Radar, then add drawing object
			ArrayList seriesToDisplay = new ArrayList();
			// Only series resolving to Radar are queued, with CurChartType mapped to Radar first.
			// seriesToDisplay.Count therefore counts just the series that get markers, and
			// nthSeries numbers them from 1.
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
							case MarkerType.Radar:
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
		/// The marker builds its drawing objects for startDataPoint to endDataPoint before it joins
		/// visualGridObjList, and a non-Radar type adds nothing.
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
					case MarkerType.Radar:
						seriesMarker = new SeriesMarker2DRadar(grid, seriesDrawing, axisMap);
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
					case MarkerType.Radar:
						// Lines are switched on only when fill, lines, symbols and sticks are all
						// off. This keeps at least one visible element and leaves any other
						// combination the series already has untouched.
						if(! seriesDrawing.RadarFillEnabled && 
							!seriesDrawing.LinesOn &&
							!seriesDrawing.SymbolsOn &&
							!seriesDrawing.SticksOn)
						{
							seriesDrawing.LinesOn = true;
						}
						break;
				}
			}
			catch (Exception) {}
		}
		/// <summary>
		/// Radar series get the radar legend icon, and other types return null.
		/// </summary>
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			MarkerIconBase markerIcon = null;
			switch (seriesMarkerType)
			{
				case MarkerType.Radar:
					markerIcon = new MarkerIconRadar(legendObjPtr);
					break;
			}
			return( markerIcon );
		}
		// Axis Background
		public override bool DoesSupportAxisBackground() { return( true ); }
		/// <summary>
		/// Index 0 puts the radar background before every object already in the list.
		/// </summary>
		public override void GenerateAxisBackgroundDrawingObjects(Grid grid, ArrayList visualGridObjList)
		{
			visualGridObjList.Insert(0,new AxisBackgroundRadar(grid));
		}


	}
}
