/*
 * Sets up the 2D linear Cartesian chart type: X and Y axes are required, XPrime and YPrime are
 * optional, each series is sized by the longer of its X and Y data counts, and each axis range is
 * merged from the min/max values of every reconciled series that belongs to it. It also supplies a
 * linear axis background, placed first in the visual object list.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Imaging;

using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting {
	///<summary>The Linear Cartesian 2D chart (ranging from Scatter to Bar in plug-in marker styles) base class</summary>
	internal class ChartType2DLinear : ChartTypeBase {
		public ChartType2DLinear() : base() {
		}

		public override ArrayList GetRequiredAxisTypes() {
			// create an empty array
			ArrayList arrayList = new ArrayList();

			// append X & Y Axes as necessary
			arrayList.Add(AxisTypes.X);
			arrayList.Add(AxisTypes.Y);

			return arrayList;
		}

		public override ArrayList GetOptionalAxisTypes() {
			// create an empty array
			ArrayList arrayList = new ArrayList();

			// append XPrime & YPrime Axes as necessary
			arrayList.Add(AxisTypes.XPrime);
			arrayList.Add(AxisTypes.YPrime);

			return arrayList;
		}

		public override bool ReconcileSeriesData(SeriesDrawing seriesDrawing, int index) {
			Series	series = seriesDrawing.GetSeries();

			int XPoints = series.DataPointCount(SeriesComponent.X);
			int YPoints = series.DataPointCount(SeriesComponent.Y);

			// A series with 3 X values and 5 Y values gets MaxDataPoints 5; a series with no data
			// on either component returns false.
			seriesDrawing.MaxDataPoints = Math.Max(XPoints, YPoints);
			return (seriesDrawing.MaxDataPoints > 0);
		}

		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint,
										 out double minValue, out double maxValue, out int points) {
			// Outputs start at zero, so an axis with no matching series, or an exception caught
			// below, yields range 0..0 with 0 points.
			minValue	= 0;
			maxValue	= 0;
			points		= 0;

			try {
				bool	firstSeries = true;

				foreach (SeriesDrawing	seriesDrawing in seriesDrawingList) {
					if (seriesDrawing.IsReconciled && axis.DoesSeriesBelongToAxis(seriesDrawing)) {
						// points is the running maximum of MaxDataPoints over the series seen so
						// far, and that value is what CalcDataPointRange receives for this series.
						if (points < seriesDrawing.MaxDataPoints) {
							points = seriesDrawing.MaxDataPoints;
						}

						Series	series = seriesDrawing.GetSeries();

						if (null != series) {
							double	seriesMin	= 0;
							double	seriesMax	= 0;
							int		startAt		= 0;
							int		endAt		= 0;
							int		totalPts	= 0;

							CalcDataPointRange(startDataPoint, endDataPoint,points, out startAt, out endAt, out totalPts);
							
							series.FindMinMaxValues(axis.GetSeriesComponentType(), startAt, endAt, out seriesMin, out seriesMax);

							// The first series seeds the range so that, for example, a series
							// spanning 5..9 gives min 5 rather than the initial 0.
							if (firstSeries) {
								minValue		= seriesMin;
								maxValue		= seriesMax;
								firstSeries		= false;
							}
							else {
								if (minValue > seriesMin) {
									minValue	= seriesMin;
								}
								if (maxValue < seriesMax) {
									maxValue	= seriesMax;
								}
							}
						}
					}
				}
			}
			catch (Exception) {			// eat all exceptions here... 
			}
				
		}

		public override bool DoesSupportAxisBackground() {
			return true;
		}


		public override void GenerateAxisBackgroundDrawingObjects(Grid grid, ArrayList visualGridObjList) {
			// Index 0 puts the background ahead of every object already in the list.
			visualGridObjList.Insert(0, new AxisBackgroundLinear(grid));
		}
	}
}
