/*
 * Supplies the funnel chart type's behaviour to the charting engine: it names the funnel chart
 * type, marker and single required axis, and limits data handling to the first series.
 * ReconcileSeriesData stores each series' Y point count in MaxDataPoints, which GetAxisData then
 * uses to bound its min/max scan. GenerateGridDrawingObjects turns a reconciled funnel series into
 * a SeriesMarkerFunnel added to the visual object list. Legend entries are built for every
 * reconciled series shown in the legend, one per marker condition. Exceptions in the data and
 * drawing paths are swallowed, so a failure yields default values or draws nothing.
 */
using System;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	internal class ChartTypeFunnel : ChartTypeBase
	{
		public ChartTypeFunnel()
		{
		}
		public override ChartType GetChartType()
		{
			return ChartType.Funnel;
		}
		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Funnel;
		}
		/// <summary>
		/// Exactly one axis, the funnel axis, is required, and a new list is built on each call.
		/// </summary>
		public override ArrayList GetRequiredAxisTypes()
		{
			ArrayList requiredAxisTypes = new ArrayList();
			requiredAxisTypes.Add(SolvoTro.IxsaVex.Charting.AxisTypes.Funnel);
			return requiredAxisTypes;
		}
		public override ArrayList GetOptionalAxisTypes()
		{	
			return new ArrayList();  // none
		}
		/// <summary>
		/// MaxDataPoints is set from the Y component count for every series, but only index 0
		/// reports success, so any later series is rejected.
		/// </summary>
		public override bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index)
		{
			// Only the first series is used by a funnel chart.
			SolvoTro.IxsaVex.SeriesData.Series series = seriesDrawing.GetSeries();
			seriesDrawing.MaxDataPoints = series.DataPointCount(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y);
			if (index > 0)
				return false;
			return true;
		}
		/// <summary>
		/// Only the first entry of seriesDrawingList is examined, because every path through the
		/// loop ends in break. The result stays 0, 0 and 0 when that entry is unreconciled, is not
		/// on this axis, has no Series, or throws.
		/// </summary>
		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint, out double minValue, out double maxValue, out int points)
		{
			// an internal function to get the min & max values of a specific axis
			minValue = maxValue = 0;
			points = 0;

			try{

				bool first = true;
				foreach(SeriesDrawing seriesDrawing in seriesDrawingList)
				{
					if (seriesDrawing.IsReconciled == false)
						break; // data is bad, no processing
					if (axis.DoesSeriesBelongToAxis(seriesDrawing) == false)
						break; // no processing

					// points takes the series' MaxDataPoints, so 12 Y values make it 12, the upper
					// bound passed to CalcDataPointRange below.
					if (points < seriesDrawing.MaxDataPoints)
						points = seriesDrawing.MaxDataPoints;

					SolvoTro.IxsaVex.SeriesData.Series series = seriesDrawing.GetSeries();
					if (series == null)
						break; // no processing

					double indivMinValue = 0, indivMaxValue = 0;
					int startDPoint = 0, endDPoint = 0;

					int startDPParam = startDataPoint;
					int endDPParam = endDataPoint;
					int maxDPrParam = points;
					int maxDPrStored = 0;
					CalcDataPointRange(startDPParam, endDPParam, maxDPrParam, out startDPoint, out endDPoint, out maxDPrStored);

					// The min and max are taken for the component this axis plots, over the range
					// CalcDataPointRange produced rather than over the raw arguments.
					series.FindMinMaxValues(axis.GetSeriesComponentType(), startDPoint, endDPoint, out indivMinValue, out indivMaxValue);
					if (first)
					{
						minValue = indivMinValue;
						maxValue = indivMaxValue;
						first = false;
					}
					else
					{
						if (minValue > indivMinValue)
							minValue = indivMinValue;
						if (maxValue < indivMaxValue)
							maxValue = indivMaxValue;
					}
					break;
				}
				
			}
			catch(Exception)
			{
			}
		}
		
		/// <summary>
		/// Only CurChartType and Funnel are accepted; ReconcileSeriesDrawingProperties relies on
		/// this to reset any other marker type.
		/// </summary>
		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			bool canCoexist = false;
			switch(markerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.Funnel:
					canCoexist = true;
					break;
			}
			return canCoexist;
		}

		public override void GenerateGridDrawingObjects(Grid grid, SeriesDrawingCollection seriesDrawingList, Hashtable axisMap, ArrayList visualGridObjList, int startDataPoint, int endDataPoint)
		{
			// Stage one collects at most the first series, and only if it is reconciled and its
			// marker, with CurChartType resolved to Funnel, is Funnel. Each stage has its own
			// catch, so the second stage still runs after a failure in the first.
			ArrayList runtimeSeriesDrawingList = new ArrayList();
			try{
				foreach(SeriesDrawing series in seriesDrawingList)
				{
					if (series.IsReconciled == false)
						break;
					MarkerType effectiveMarkerType = series.MarkerType;
					if (effectiveMarkerType == MarkerType.CurChartType)
						effectiveMarkerType = GetDefaultMarkerType();
					switch(effectiveMarkerType)
					{
						case MarkerType.Funnel:
                            //always add in chart control as default series can ba added in chart  
                                runtimeSeriesDrawingList.Add(series);
							break;
					}
					break;
				}
			}
			catch(Exception)
			{
			}

			try{
				// nthSeries counts from 1 and is passed with the collected count, which is 0 or 1
				// here.
				int nthSeries = 1;
				foreach(SeriesDrawing series in runtimeSeriesDrawingList)
				{
					GenerateGridDrawingObjectForSeries(grid,axisMap,visualGridObjList,series,nthSeries,runtimeSeriesDrawingList.Count,startDataPoint,endDataPoint);
					nthSeries++;
				}
			}
			catch(Exception)
			{
			}
		}

		protected virtual void GenerateGridDrawingObjectForSeries(Grid grid, Hashtable axisMap, ArrayList visualGridObjList, SeriesDrawing seriesDrawing, int nthSeries, int totalSeries, int startDataPoint, int endDataPoint)
		{
			try{
				MarkerType markerType = seriesDrawing.MarkerType;
				if (markerType == MarkerType.CurChartType)
					markerType = GetDefaultMarkerType();
				SeriesMarkerBase seriesMarker = null;
				switch(markerType)
				{
					case MarkerType.Funnel:
						seriesMarker = new SeriesMarkerFunnel(grid,seriesDrawing,axisMap);
						break;
				}
				// The marker joins visualGridObjList only after GenerateDrawingObjects returns, so
				// a throw during generation keeps it out of the list.
				if (seriesMarker != null)
				{
					seriesMarker.GenerateDrawingObjects(startDataPoint,endDataPoint);
					visualGridObjList.Add(seriesMarker);
				}
			}
			catch(Exception)
			{
			}
		}


		/// <summary>
		/// A marker type this chart cannot show is written back as CurChartType, which later
		/// drawing resolves to Funnel through GetDefaultMarkerType.
		/// </summary>
		public override void ReconcileSeriesDrawingProperties(SeriesDrawing seriesDrawing)
		{
			try{
				MarkerType markerType = seriesDrawing.MarkerType;
				if (CanMarkerCoexist(markerType) == false)
				{
					seriesDrawing.MarkerType = MarkerType.CurChartType;
					markerType = MarkerType.CurChartType; // get substituted
				}
				if (markerType == MarkerType.CurChartType)
					markerType = GetDefaultMarkerType();
				switch(markerType)
				{
					case MarkerType.Funnel:
						break;
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// seriesMarkerType is not consulted, so every legend entry gets a funnel icon.
		/// </summary>
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			MarkerIconBase markerIcon= null;
			markerIcon = new MarkerIconFunnel(legendObjPtr);
			return markerIcon;
		}

		public override bool DoesSupportAxisBackground()
		{
			return false;
		}

		public override void InstantiateLegendObjects(Legend legend, SeriesDrawingCollection seriesDrawingList)
		{
			foreach(SeriesDrawing series in seriesDrawingList)
			{
				if ((series.IsReconciled)&&(series.DisplayInLegend))
				{
					// A series without marker conditions gets one legend object, otherwise it gets
					// one per condition. When legend.ReverseOrder is set the conditions are walked
					// from last to first, so conditions 0, 1, 2 appear as 2, 1, 0.
					if (series.markerConditionList.Count <=0)
						legend.AddLegendObject(new LegendObjectFunnel(legend,series,this));
					else if (legend.ReverseOrder)
					{
						for (int i = series.markerConditionList.Count-1; i >=0 ; i--)
						{
							IMarkerCondition condition = (IMarkerCondition)series.markerConditionList[i];
							legend.AddLegendObject(new LegendObjectFunnel(legend,series,this,condition));
						}
					}
					else
					{
						foreach(IMarkerCondition condition in series.markerConditionList)
							legend.AddLegendObject(new LegendObjectFunnel(legend,series,this,condition));
					}
				}
			}

		}


	}
}
