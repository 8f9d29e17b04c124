/*
 * Stacked 2D bar chart type: X axes are made gap-aligned with no bar overlap, and
 * HandleBarSeriesList turns the bar series into stacked markers, one per series. A single float
 * array sized to the points in view is shared by every marker, passed in list order, so whatever a
 * marker leaves in it is what the next one receives. AllocateStackedBarSeriesMarker is the hook
 * the floating and horizontal subclasses override to build their own marker class.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for ChartTypeCommon2DBarStacked.
	/// </summary>
	internal class ChartTypeCommon2DBarStacked : ChartTypeCommon2DStacked
	{
		public ChartTypeCommon2DBarStacked()
		{
		}

		public override ChartType GetChartType()
		{
			return ChartType.BarStacked2D;
		}
		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Bar;
		}
		public override void ReconcileAxisProperties(Hashtable axisMap)
		{
			base.ReconcileAxisProperties(axisMap);

			AxisX axisX = (AxisX) axisMap[AxisTypes.X];
			if (null != axisX)
			{
				axisX.IsGapAligned = true;
				axisX.BarOverlap = 0;
			}
			
			axisX = (AxisX) axisMap[AxisTypes.XPrime];
			if (null != axisX)
			{
				axisX.IsGapAligned = true;
				axisX.BarOverlap = 0;
			}
		}

		protected override bool HandleBarSeriesList(SolvoTro.GSNet.Charting.Grid grid, ArrayList barList, System.Collections.Hashtable axisMap, System.Collections.ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			int points=0;
			// find the max data points across each series to be plotted
			foreach(SeriesDrawing seriesDrawing in barList)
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
			
			// Series are numbered from 1 in list order, and each marker also gets the list's total
			// count; for three series the markers get 1 of 3, 2 of 3 and 3 of 3.
			int overlapSeriesCnt = 1;
			
			foreach(SeriesDrawing seriesDrawing in barList)
			{					
				SeriesMarker2DBarStacked barMarker = AllocateStackedBarSeriesMarker(grid, 
                    seriesDrawing, axisMap, overlapSeriesCnt, barList.Count);

				barMarker.GenerateStackedDrawingObjects(stackPixelValues, startDataPoint, endDataPoint);

				visualGridObjList.Add(barMarker);

				overlapSeriesCnt++;
			}
			return true;
		}
		
		protected virtual SeriesMarker2DBarStacked AllocateStackedBarSeriesMarker(
            Grid grid, SeriesDrawing seriesDrawing, Hashtable axisMap, int nthSeries, int totalSeries)
		{
            return new SeriesMarker2DBarStacked(grid,
                    seriesDrawing, axisMap, nthSeries, totalSeries);
		}
		
		/// <summary>
		/// Only Bar markers get the stacked bar icon; any other marker type falls back to the
		/// inherited icon.
		/// </summary>
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			switch (seriesMarkerType)
			{
			case MarkerType.Bar:
				return new MarkerIconBarStacked(legendObjPtr);
			}

			return (base.CreateMarkerIcon(legendObjPtr, seriesMarkerType));
		}		
	}
}
