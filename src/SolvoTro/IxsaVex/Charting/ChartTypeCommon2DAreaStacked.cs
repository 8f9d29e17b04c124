/*
 * Sets up the stacked 2D area chart type. It reports its chart and default marker types and turns
 * off gap alignment on both X axes after the inherited axis setup. HandleAreaSeriesList sizes one
 * float array to the points in view and passes that same array to each series marker in list
 * order, so each marker sees what the earlier ones left in it. Subclasses override IsFloating and
 * AllocateStackedAreaSeriesMarker to change which marker is built and whether the first series is
 * shown.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DAreaStacked.
	/// </summary>
	internal class ChartTypeCommon2DAreaStacked : ChartTypeCommon2DStacked
	{
		public override ChartType GetChartType()
		{
			return ChartType.AreaStacked2D;
		}
		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Area;
		}
		/// <summary>
		/// The base call runs first so these settings win over whatever it set; either X axis may
		/// be absent from the map, hence the null checks.
		/// </summary>
		public override void ReconcileAxisProperties(Hashtable axisMap)
		{
			base.ReconcileAxisProperties(axisMap);

			AxisX axis = (AxisX) axisMap[AxisTypes.X];
			if (null != axis)
			{
				axis.IsGapAligned = false;
			}
			
			axis = (AxisX) axisMap[AxisTypes.XPrime];
			if (null != axis)
			{
				axis.IsGapAligned = false;
			}
		}
		protected override bool HandleAreaSeriesList(SolvoTro.GSNet.Charting.Grid grid, ArrayList areaList, Hashtable axisMap, ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			// find the max data points across each series to be plotted
			int points=0;
			// The longest series sets the point count; with an empty list points stays 0.
			foreach(SeriesDrawing seriesDrawing in areaList)
			{					
				if (points < seriesDrawing.MaxDataPoints)
				{ 
					points = seriesDrawing.MaxDataPoints;
				}
			}

			int startDataIndex=0;
			int endDataIndex=0;

			int pointsToShow=0;
			CalcDataPointRange(startDataPoint, endDataPoint, points,
				out startDataIndex, out endDataIndex, out pointsToShow);

			float[] stackPixelValues= new float[pointsToShow];
			for (int i=0; i < pointsToShow; i++)
			{
				stackPixelValues[i] = 0.0f;
			}
			
			int overlapSeriesCnt = 1;
			
			foreach(SeriesDrawing seriesDrawing in areaList)
			{					
				SeriesMarker2DAreaStacked areaMarker = AllocateStackedAreaSeriesMarker(grid, 
                    seriesDrawing, axisMap, overlapSeriesCnt, areaList.Count);

				// The marker is generated even for a floating chart's first series, so its values
				// still go into the shared stack array although it is not added for display.
				areaMarker.GenerateStackedDrawingObjects(stackPixelValues, startDataPoint, endDataPoint);

				// a floating chart does not draw its first series
				if(1!=overlapSeriesCnt || !IsFloating())
				{
					visualGridObjList.Add(areaMarker);
				}
				overlapSeriesCnt++;
			}
			return true;
		}
		
        protected virtual SeriesMarker2DAreaStacked AllocateStackedAreaSeriesMarker(
            Grid grid, SeriesDrawing seriesDrawing, Hashtable axisMap, int nthSeries, int totalSeries)
		{
            return new SeriesMarker2DAreaStacked(grid,
                    seriesDrawing, axisMap, nthSeries, totalSeries);
		}
		protected virtual bool IsFloating()
		{
			return false;
		}
		
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
            switch (seriesMarkerType)
			{
			case MarkerType.Area:
				return new MarkerIconAreaStacked(legendObjPtr);
			}

			return (base.CreateMarkerIcon(legendObjPtr, seriesMarkerType));
		}
	}
}
