using System;
using System.Collections;

using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting {
	///<summary>The 2D Pie chart type</summary>
	internal class ChartType2DPie : ChartTypeBase {
		public ChartType2DPie() : base() {
		}

		public override ChartType GetChartType() {
			return ChartType.Pie2D;
		}

		public override MarkerType GetDefaultMarkerType() {
			return MarkerType.Pie;
		}

		public override ArrayList GetRequiredAxisTypes() {
			// create an empty array
			ArrayList arrayList = new ArrayList();

			// append Pie Axes as necessary
			arrayList.Add(AxisTypes.Pie);

			return arrayList;
		}

		public override ArrayList GetOptionalAxisTypes() {
			return new ArrayList();
		}

		public override bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index) {
			Series	series = seriesDrawing.GetSeries();

			// A pie series counts only its Y values, and is always accepted, even with no points.
			seriesDrawing.MaxDataPoints = series.DataPointCount(SeriesComponent.Y);

			return true;
		}

		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint,
										 out double minValue, out double maxValue, out int points) {
			// The pie axis takes no min, max or point count from the data.
			minValue	= 0;
			maxValue	= 0;
			points		= 0;
		}

		public override bool CanMarkerCoexist(MarkerType markerType) {
			bool	ok = false;

			switch (markerType) {
				case MarkerType.CurChartType:
				case MarkerType.Pie:
					ok = true;
					break;
			}

			return ok;
		}

		// The process: look through the series, see how many have Pie markers enabled.  Enumerate
		// through the list of series that have Pie markers enabled and call the function below for each.
		public override void GenerateGridDrawingObjects(
			Grid grid, SeriesDrawingCollection seriesDrawingList, Hashtable axisMap, ArrayList visualGridObjList,
			int startDataPoint, int endDataPoint) {

			ArrayList	seriesDrawings = new ArrayList();

			// make a list of all the series with Pie marker indicated for painting (maybe none or many)
			try {
				foreach (SeriesDrawing seriesDrawing in seriesDrawingList) {
					if (seriesDrawing.IsReconciled) {
						MarkerType	seriesMarkerType = seriesDrawing.MarkerType;

						// A series left on the chart default is treated as a pie.
						if (MarkerType.CurChartType == seriesMarkerType) {
							seriesMarkerType = GetDefaultMarkerType();
						}

						switch (seriesMarkerType) {
							case MarkerType.Pie:
								seriesDrawings.Add(seriesDrawing);
								break;
						}
					}
				}
			}
			catch (Exception) {
			}

			// for the series that are Pie enabled, iterate through them painting them with marker drawings
			//
			// <vital> this is NOT a one to one operation of marker to series, the pie is special and bound to
			// SeriesComponent.X coordinates, while they may be present, they are irrelevant unless they define
			// the slice boundary</vital>
			try {
				// Series numbering is 1-based and counts only pie series, so it can differ from
				// the series index.
				int nthSeries = 1;

				foreach (SeriesDrawing seriesDrawing in seriesDrawings) {
					GenerateGridDrawingObjectForSeries(
						grid,
						axisMap, visualGridObjList, seriesDrawing, nthSeries, seriesDrawings.Count,
						startDataPoint, endDataPoint);
					nthSeries++;
				}
			}
			catch (Exception) {
			}
		}

		// Substantially different from other markers... generates drawing objects for a marker for
		// this chart type.  Given a specific series, the list of drawing objects that are added to the visual queue
		// is done within this function - in the specific sub class that is marker type specific.
		protected virtual void GenerateGridDrawingObjectForSeries(
			Grid grid, Hashtable axisMap, ArrayList visualGridObjList, SeriesDrawing seriesDrawing, int nthSeries, int totalSeries,
			int startDataPoint, int endDataPoint) {

			// create a session (watercolor process) with the marker drawing objects and let them decide
			// the terms/association of data
			try {
				MarkerType	seriesMarkerType = seriesDrawing.MarkerType;

				if (MarkerType.CurChartType == seriesMarkerType) {
					seriesMarkerType = GetDefaultMarkerType();
				}

				SeriesMarkerBase	markerSession = null;
			
				switch (seriesMarkerType) {
					case MarkerType.Pie:
						markerSession = new SeriesMarker2DPie(grid, seriesDrawing, axisMap);
						break;
				}

				if (null != markerSession) {
					markerSession.GenerateDrawingObjects(startDataPoint, endDataPoint);
					visualGridObjList.Add(markerSession);
				}
			}
			catch (Exception) {
			}
		}

		// BUT we need to special case this for the pied series... this function is only called
		// if there is a Pie marker and in this case every data point of the first series gets a legend entry.
		public override void InstantiateLegendObjects(Legend legend, SeriesDrawingCollection seriesDrawingList) {
			for (int nthSeries=0; nthSeries<seriesDrawingList.Count; nthSeries++) {
				SeriesDrawing	seriesDrawing = (SeriesDrawing) seriesDrawingList[nthSeries];

				if (seriesDrawing.IsReconciled && seriesDrawing.DisplayInLegend) {
					// Only the first reconciled series shown in the legend gets entries, one per Y
					// data point.
					if (legend.ReverseOrder) {
						for (int nthPlace=(seriesDrawing.GetSeries().DataPointCount(SeriesComponent.Y)-1); nthPlace>=0; nthPlace--) {
							legend.AddLegendObject(new LegendObjectSingleSeries(legend, seriesDrawing, this, nthPlace, grid.AxisPie));
						}
					}
					else {
						for (int nthPlace=0; nthPlace<seriesDrawing.GetSeries().DataPointCount(SeriesComponent.Y); nthPlace++) {
							legend.AddLegendObject(new LegendObjectSingleSeries(legend, seriesDrawing, this, nthPlace, grid.AxisPie));
						}
					}

					// Stops after that first series, so later series never appear in the legend.
					break;		// only series 1 is painted...
				}
			}
		}

		// called when a series, though reconciled, has marker type done (or user defaults)
		// and it needs to be tweaked up... usually due to lack of coexistence of marker types (so you at least
		// get the picture.
		// 
		// NOTE: This function assumes the Y Series' DataPoints are colored individually by the
		// color vectors for the series.				
		public override void ReconcileSeriesDrawingProperties(SeriesDrawing seriesDrawing) {
			try {
				MarkerType	markerType = seriesDrawing.MarkerType;

				// A marker that cannot live on a pie falls back to the chart default before its
				// labels and symbols are set.
				if (!CanMarkerCoexist(markerType)) {
					seriesDrawing.MarkerType	= MarkerType.CurChartType;
					markerType					= MarkerType.CurChartType;
				}

				if (MarkerType.CurChartType == markerType) {
					markerType = GetDefaultMarkerType();
				}

				switch (markerType) {
					case MarkerType.Pie:
						// Pie slices show labels and no symbols.
						seriesDrawing.MarkerLabelsOn	= true;
						seriesDrawing.SymbolsOn			= false;
						break;
				}
			}
			catch (Exception) {
			}
		}

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType) {
			// Any marker other than Pie gives null, not a base icon.
			MarkerIconBase result = null;

			switch (seriesMarkerType) {
				case MarkerType.Pie:
					result = new MarkerIconPie(legendObjPtr);
					break;
			}

			return result;
		}
	}
}
