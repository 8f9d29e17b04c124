/*
 * Maps each chart type value to a new chart object and holds the shared steps that check series
 * and axes against it. The factory hands out a fresh subclass instance, and SetSupportData stores
 * the series list and grid that the parameterless ActivateOptionalAxis later forwards. Series
 * checking runs in two passes: ReconcileSeriesDrawingList decides IsReconciled for every series,
 * then ReconcileDataForAll rechecks only those that passed, both through
 * ReconcileSeriesDataWithCheck. ActivateAxis switches on the required axes for the type, and the
 * virtual members give neutral defaults that subclasses override: no axes, no series accepted, no
 * coexisting markers and zero axis data.
 */
using System;
using System.Collections;

using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting {

	///<summary>The base class of all chart types; creates the chart type objects and reconciles series and axes.</summary>
	[CLSCompliant(true)]
	public class ChartTypeBase {
		/// <summary>
		/// Null until SetSupportData is called; the parameterless ActivateOptionalAxis passes it on
		/// as is.
		/// </summary>
		internal SeriesDrawingCollection	seriesDrawingList	= null;
		/// <summary>
		/// Also set only by SetSupportData; subclasses read it directly, as the pie type does for
		/// its pie axis when it builds legend entries.
		/// </summary>
		internal Grid						grid				= null;

		public ChartTypeBase() {
		}

		/// <summary>
		/// Call this before the parameterless ActivateOptionalAxis or any subclass code that reads
		/// the stored grid, or they see null.
		/// </summary>
		public void SetSupportData(SeriesDrawingCollection swl, Grid gr) {
			seriesDrawingList	= swl;
			grid				= gr;
		}

		// factory returning the chart type object for the requested chart type (null if unknown)
		public static ChartTypeBase CreateChartType(ChartType chartType) {
			// An unlisted chart type returns null, so callers must check the result.
			ChartTypeBase	result = null;

			// Each case builds a new object, so two charts of the same type share no chart type
			// state.
			switch (chartType) {
				case ChartType.Bar2D:
					result = new ChartTypeCommon2DBar();
					break;
				case ChartType.Line2D:
					result = new ChartTypeCommon2DLine();
					break;
				case ChartType.Area2D:
					result = new ChartTypeCommon2DArea();
					break;
				case ChartType.BarStacked2D:
					result = new ChartTypeCommon2DBarStacked();
					break;
				case ChartType.BarStackedPercent2D:
					result = new ChartTypeCommon2DBarStackedPercent();
					break;
				case ChartType.BarStackedFloating2D:
					result = new ChartTypeCommon2DBarStackedFloating();
					break;
				case ChartType.AreaStacked2D:
					result = new ChartTypeCommon2DAreaStacked();
					break;
				case ChartType.AreaStackedFloating2D:
					result = new ChartTypeCommon2DAreaStackedFloating();
					break;
				case ChartType.AreaStackedPercent2D:
					result = new ChartTypeCommon2DAreaStackedPercent();
					break;
				case ChartType.HighLow2D:
					result = new ChartTypeCommon2DHighLow();
					break;
				case ChartType.CandleStick2D:
					result = new ChartTypeCommon2DCandleStick();
					break;
				case ChartType.Bubble2D:
					result = new ChartTypeCommon2DBubble();
					break;
				case ChartType.Bar2DHorizontal:
					result = new ChartTypeCommon2DBarHorz();
					break;
				case ChartType.BarStacked2DHorizontal:
					result = new ChartTypeCommon2DBarStackedHorz();
					break;
				case ChartType.BarStackedPercent2DHorizontal:
					result = new ChartTypeCommon2DBarStackedPercentHorz();
					break;
				case ChartType.BarStackedFloating2DHorizontal:
					result = new ChartTypeCommon2DBarStackedFloatingHorz();
					break;
				case ChartType.BarZCluster3D:
					result = new ChartType3DBarZCluster();
					break;
				case ChartType.BarSimple3D:
					result = new ChartType3DBarSimple();
					break;
				case ChartType.Area3D:
					result = new ChartType3DArea();
					break;
				case ChartType.AreaStacked3D:
					result = new ChartType3DAreaStacked();
					break;
				case ChartType.AreaStackedPercent3D:
					result = new ChartType3DAreaStackedPercent();
					break;
				case ChartType.BarStacked3D:
					result = new ChartType3DBarStacked();
					break;
				case ChartType.BarSimple3DHorizontal:
					result = new ChartType3DBarSimpleHorz();
					break;
				case ChartType.BarStacked3DHorizontal:
					result = new ChartType3DBarStackedHorz();
					break;
				case ChartType.BarZCluster3DHorizontal:
					result = new ChartType3DBarZClusterHorz();
					break;
				case ChartType.BarStackedFloating3D:
					result = new ChartType3DBarStackedFloating();
					break;
				case ChartType.BarStackedFloating3DHorizontal:
					result = new ChartType3DBarStackedFloatingHorz();
					break;
				case ChartType.BarStackedPercent3D:
					result = new ChartType3DBarStackedPercent();
					break;
				case ChartType.BarStackedPercent3DHorizontal:
					result = new ChartType3DBarStackedPercentHorz();
					break;
				case ChartType.Gantt2D:
					result = new ChartTypeCommon2DGantt();
					break;
				case ChartType.Funnel:
					result = new ChartTypeFunnel();
					break;
				case ChartType.Scatter2D:
					result = new ChartTypeCommon2DScatter();
					break;
				case ChartType.Volume2D:
					result = new ChartTypeCommon2DVolume();
					break;
				case ChartType.Range2D:
					result = new ChartTypeCommon2DRange();
					break;
				case ChartType.Polar2D:
					result = new ChartType2DPolar();
					break;
				case ChartType.Pie2D:
					result = new ChartType2DPie();
					break;
				case ChartType.Line3D:
					result = new ChartType3DLine();
					break;
				case ChartType.Surface3D:
					result = new ChartType3DSurface();
					break;
				case ChartType.Pie3D:
					result = new ChartType3DPie();
					break;
				case ChartType.Scatter3D:
					result = new ChartType3DScatter();
					break;
				case ChartType.Radar2D:
					result = new ChartType2DRadar();
					break;
			}

			return result;
		}

		// an invalid or reversed range means the whole series is used
		public void CalcDataPointRange(int startDataPoint, int endDataPoint, int totalSeriesPoints,
									   out int startAt, out int endAt, out int totalPoints) {
			startAt	= 0;
			endAt	= 0;

			// Any negative bound or a reversed range selects every point; for example -1 and 5
			// with 10 points gives 0..9.
			if (startDataPoint<0 || endDataPoint<0 || endDataPoint<startDataPoint) {
				startAt	= 0;
				endAt	= totalSeriesPoints-1;
			}
			else {
				startAt	= startDataPoint;
				// The end is clamped to the last point, but the start is not, so a start past the
				// end yields zero or negative totalPoints.
				endAt	= Math.Min(endDataPoint, totalSeriesPoints-1);
			}

			// Inclusive count; for example 2..5 gives 4.
			totalPoints	= endAt-startAt+1;
		}

		/// <summary>
		/// The index advances for skipped series too, so it always matches the series' position in
		/// the collection. An exception stops the loop, and later series keep their previous
		/// IsReconciled value.
		/// </summary>
		public void ReconcileDataForAll(SeriesDrawingCollection seriesDrawingList) {
			try {
				int		index = 0;

				foreach (SeriesDrawing seriesDrawing in seriesDrawingList) {
					// Only series already reconciled are rechecked here, so a series that failed
					// once stays excluded.
					if (seriesDrawing.IsReconciled) {
						seriesDrawing.IsReconciled = ReconcileSeriesDataWithCheck(seriesDrawing, index);
					}
					index++;
				}
			}
			catch (Exception) {
			}
		}

		public virtual void InstantiateLegendObjects(Legend legend, SeriesDrawingCollection seriesDrawingList) {
			// Reverse order walks by index; forward order uses the collection's enumerator.
			if (legend.ReverseOrder) {
				// Walks from the last index down to 0, so legend entries come out in reverse
				// collection order.
				for (int nthSeries=seriesDrawingList.Count-1; nthSeries>=0; nthSeries--) {
					SeriesDrawing	seriesDrawing = seriesDrawingList.GetSeriesDrawing(nthSeries);

					if (seriesDrawing.IsReconciled && seriesDrawing.DisplayInLegend) {
						legend.AddLegendObject(new LegendObject(legend, seriesDrawing, this));
					}
				}
				return;
			}

			foreach (SeriesDrawing seriesDrawing in seriesDrawingList) {
				if (seriesDrawing.IsReconciled && seriesDrawing.DisplayInLegend) {
					legend.AddLegendObject(new LegendObject(legend, seriesDrawing, this));
				}
			}
		}

		/// <summary>
		/// Unlike ReconcileDataForAll, this pass can readmit a series that failed before. The
		/// marker check inside ReconcileSeriesDataWithCheck runs before the marker is reset below,
		/// so it sees the series' old marker.
		/// </summary>
		public void ReconcileSeriesDrawingList(SeriesDrawingCollection seriesDrawingList) {
			try {
				int		index = 0;

				foreach (SeriesDrawing seriesDrawing in seriesDrawingList) {
					// Every series is reconciled afresh, and each success also has its marker
					// reset to the chart's default.
					seriesDrawing.IsReconciled = ReconcileSeriesDataWithCheck(seriesDrawing, index);
					if (seriesDrawing.IsReconciled) {
						seriesDrawing.MarkerType = GetDefaultMarkerType();
					}
					index++;
				}
			}
			catch (Exception) {
			}
		}

		public void ActivateAxis(SeriesDrawingCollection seriesDrawingList, Grid grid) {
			// All axes are turned off first so only those required by this chart type remain
			// active before their properties are reconciled.
			grid.DeactivateAllAxis();

			ArrayList	requiredAxisTypes = GetRequiredAxisTypes();

			// Only required axes are switched on here; optional axes are handled separately
			// through ActivateOptionalAxis.
			grid.ActivateRequiredAxis(requiredAxisTypes);
			// Receives the grid's axis map after activation so subclasses can adjust the active
			// axes; the base version does nothing.
			ReconcileAxisProperties(grid.GetAxisMap());
		}

		public void ActivateOptionalAxis() {
			// Forwards the fields stored by SetSupportData.
			ActivateOptionalAxis(seriesDrawingList, grid);
		}

		public virtual void ActivateOptionalAxis(SeriesDrawingCollection seriesDrawingList, Grid grid) {
		}

		public virtual void ReconcileAxisProperties(Hashtable axisMap) {
		}

		public virtual ChartType GetChartType() {
			// Returns the enum's zero value; subclasses such as the pie type return their own
			// value.
			return default(ChartType);
		}

		public virtual MarkerType GetDefaultMarkerType() {
			// Subclasses that map CurChartType to a concrete marker call this, so a subclass that
			// does not override it leaves such markers unresolved.
			return MarkerType.CurChartType;
		}

		public virtual ArrayList GetRequiredAxisTypes() {
			return new ArrayList();
		}

		public virtual ArrayList GetOptionalAxisTypes() {
			return new ArrayList();
		}

		/// <summary>
		/// With the base ReconcileSeriesData every series fails, so no marker check runs unless a
		/// subclass accepts the data.
		/// </summary>
		public bool ReconcileSeriesDataWithCheck(SeriesDrawing seriesDrawing, int index) {
			// Marker conditions are checked only when the data reconciles.
			bool	ok = ReconcileSeriesData(seriesDrawing, index);

			if (ok) {
				seriesDrawing.CheckMarkerConditions(GetDefaultMarkerType());
			}

			return ok;
		}

		/// <summary>
		/// Unreconciled series are skipped, so their marker settings are left as they are.
		/// </summary>
		internal void ReconcileMarkerConditions(SeriesDrawing seriesDrawing) {
			if (seriesDrawing.IsReconciled) {
				seriesDrawing.CheckMarkerConditions(GetDefaultMarkerType());
			}
		}

		/// <summary>
		/// Same guard as the marker check: only reconciled series have their line settings checked.
		/// </summary>
		internal void ReconcileLineConditions(SeriesDrawing seriesDrawing) {
			if (seriesDrawing.IsReconciled) {
				seriesDrawing.CheckLineConditions();
			}
		}

		/// <summary>
		/// Overrides set seriesDrawing.MaxDataPoints and return whether the series is usable; the
		/// linear type, for example, takes the larger of the X and Y counts and rejects zero.
		/// </summary>
		public virtual bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index) {
			return false;
		}

		public virtual void ReconcileSeriesDrawingProperties(SeriesDrawing seriesDrawing) {
		}

		/// <summary>
		/// By default no marker may coexist; the pie type accepts only CurChartType and Pie.
		/// </summary>
		public virtual bool CanMarkerCoexist(MarkerType markerType) {
			return false;
		}

		public virtual void GenerateGridDrawingObjects(
			Grid grid, SeriesDrawingCollection seriesDrawingList, Hashtable axisMap, ArrayList visualGridObjList,
			int startDataPoint, int endDataPoint) {
		}

		/// <summary>
		/// All three outputs are zero, so an axis on a type that does not override this gets an
		/// empty range and no points.
		/// </summary>
		public virtual void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int minDataPoint, int maxDataPoint,
										out double minValue, out double maxValue, out int points) {
			minValue	= 0;
			maxValue	= 0;
			points		= 0;
		}

		public virtual bool DoesContainSideBySideBars(AxisBase axis, SeriesDrawingCollection seriesDrawingList) {
			return false;
		}

		/// <summary>
		/// The base gives a plain icon rather than null, but the pie override returns null for any
		/// marker other than Pie, so callers must allow for null.
		/// </summary>
		public virtual MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType) {
			return new MarkerIconBase();
		}

		/// <summary>
		/// Only when this returns true is a background expected from
		/// GenerateAxisBackgroundDrawingObjects; the linear type returns true and puts its
		/// background first in the list.
		/// </summary>
		public virtual bool DoesSupportAxisBackground() {
			return false;
		}

		public virtual void GenerateAxisBackgroundDrawingObjects(Grid grid, ArrayList visualGridObjList) {
		}
	}
}
