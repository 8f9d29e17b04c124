/*
 * Builds a 3D clustered bar chart in which each X category gets a cluster with one bar per
 * reconciled series, side by side in a single Z row. Axis setup puts X and Z in category mode with
 * gap alignment. GetAxisData pins Z to a single category from 0 to 1 on a zero-origin scale, while
 * X and Y use the base computation. GenerateGridDrawingObjects3D walks the X extent and calls
 * ConstructClusterAndItsBars for each index inside the data point range. That method builds bars
 * that rise from, or hang below, a shared base value. SetAxisScalingFactor derives the X and Z
 * scale from the viewport's proportions.
 */
using System;
using System.Collections;

using SolvoTro.GSNet;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

using Rect = System.Drawing.RectangleF;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for ChartType3DBarSimple.
	/// </summary>
	[CLSCompliant(true)]

	public class ChartType3DBarSimple : ChartType3DBase
	{
		//---------------------------------------------
		public ChartType3DBarSimple()
		{
		}

        //---------------------------------------------
        public override void ReconcileAxisProperties(Hashtable axisMap)
        {
            // The base runs first, so the category mode and gap alignment set below take
            // precedence over it on both axes.
            base.ReconcileAxisProperties(axisMap);
            Axis3DX axisX = (Axis3DX)axisMap[AxisTypes.X3D];
            if (axisX != null)
            {
                axisX.IsGapAligned = true;
                axisX.AxisMode = AxisMode.Category;
            }
            Axis3DZ axisZ = (Axis3DZ)axisMap[AxisTypes.Z3D];
            if (axisZ != null)
            {
                axisZ.IsGapAligned = true;
                axisZ.AxisMode = AxisMode.Category;
            }

            return ;
        }

		//---------------------------------------------
		public override ChartType GetChartType()
		{
			return ChartType.BarSimple3D;
		}

		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Bar;
		}

		/// <summary>
		/// Only the chart's own type and Bar markers are accepted; every other marker type returns
		/// false.
		/// </summary>
		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			bool	retVal = false;

			switch (markerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.Bar:
					retVal = true;
					break;
				default:
					break;
			}

			return(retVal);
		}

		//---------------------------------------------
		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint,
			out double minValue, out double maxValue, out int points)
		{
			// Z always holds exactly one category, so every bar of every series sits in the same
			// depth row.
			if (AxisTypes.Z3D == axis.GetAxisType())
			{
                axis.AxisMode = AxisMode.Category;
                ((Axis3DZ)axis).AxisScale = AxisScaleType.ZeroOrigin;
				minValue = 0;
				maxValue = 1;
				points = 1;
			}
            else if (AxisTypes.X3D == axis.GetAxisType())
            {
                // Category mode is set before the base call, so the base computation sees X as a
                // category axis.
                axis.AxisMode = AxisMode.Category;

                base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint,
                    out minValue, out maxValue, out points);
            }
            else
            {
                base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint,
                    out minValue, out maxValue, out points);
            }
			
			return;
		}

        //---------------------------------------------
        protected override void GenerateGridDrawingObjects3D(
            ref ChartGenerationContext ctx,
            out Marker3DSingleFile marker3DSingleFileCage)
        {
            // The cage is oriented on X, with one section per X category.
            marker3DSingleFileCage = CreateCage(ref ctx, SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis);

            int iStartDP, iEndDP, iReconciledDP;
            CalcDataPointRange(ctx.StartDataPoint, ctx.EndDataPoint, ctx.XAxis3D.GetTotalDataPoints(),
                out iStartDP, out iEndDP, out iReconciledDP);

            // index advances for every X step, including skipped ones, so a cluster's section
            // matches its place in the extent: with XExtentMin 2, i = 5 uses section 3.
            int index = 0;
            for (int i = (int)(ctx.XExtentMin); i < (int)(ctx.XExtentMax); i++)
            {
                // Only indices from iStartDP through iEndDP, both included, get a cluster.
                if ((iStartDP <= i) && (i <= iEndDP))
                {
                    Marker3DSingleFile series3DSingleFileContextPoint =
                        ConstructClusterAndItsBars(ref ctx, index, i, marker3DSingleFileCage);

                    marker3DSingleFileCage.Add(series3DSingleFileContextPoint);
                }

                index++;
            }
        }

        //---------------------------------------------
        private Marker3DSingleFile ConstructClusterAndItsBars(
            ref ChartGenerationContext ctx,
            int iSection,
            int X,
            Marker3DSingleFile Parent)
        {
            // This is the cluster's slot among XExtent sections of the parent cage.
            Marker3DSingleFile contextPoint3DSingleFileUpSynced =
                Parent.CreateSubordindateSection(iSection, (int)ctx.XExtent, SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis);

            // The gap is split over both sides of the cell: X BarGap 20 with 4 series gives a gap
            // of 0.1 on each side and bars 0.2 wide, starting at 0.1, 0.3, 0.5 and 0.7.
            float gapLenRelativeX = (float)(0.5 * (float)ctx.XAxis3D.BarGap / 100);
            float gapLenRelativeZ = (float)(0.5 * (float)ctx.ZAxis3D.BarGap / 100);

            float	barWidth = (float)((1.0 - 2 * gapLenRelativeX) / ctx.ReconciledSeriesCount);
            float	cellDepth = (float)(1.0 - (2 * gapLenRelativeZ));

            // Bars start at the base value and extend up to (or down to) the data value.
            float base3DYValue = ctx.YExtentMin > 0 ? ctx.YExtentMin :
                ctx.YExtentMax < 0 ? ctx.YExtentMax :
                0; // positive, negative, or 0
            // iCount advances for every reconciled series, even when its point is missing or
            // hidden, so each series keeps a fixed slot within the cluster.
            int iCount = 0;
            foreach (SeriesDrawing loopSeriesDrawing in ctx.SeriesDrawingList)
            {
                if (loopSeriesDrawing.IsReconciled == true)
                {
                    int dataPoint = ctx.XAxis3D.GetSortedDataPoint(X);

                    // A series shorter than this data point index simply gets no bar in this
                    // cluster.
                    if (dataPoint < loopSeriesDrawing.GetSeries().DataPointCount(SeriesComponent.Y))
                    {
                        if (loopSeriesDrawing.IsDataPointVisible(dataPoint))
                        {
                            float val = (float)loopSeriesDrawing.GetSeries().GetValue(SeriesComponent.Y, dataPoint);

                            float xPosition = gapLenRelativeX + iCount * barWidth;
                            // The bar's origin is the lower of the base and the value, and its
                            // height is their distance. With base 0 and value -3, the origin is -3
                            // and the height is 3. With base 10 and value 25, the origin is 10 and
                            // the height is 15.
                            Engine3D.Pt3D originPointBarFromContextPoint = new Engine3D.Pt3D(xPosition, Math.Min(base3DYValue, val), gapLenRelativeZ);

                            Marker3DBar seriesAndBar = new Marker3DBar(originPointBarFromContextPoint,
                                barWidth,
                                Math.Abs(val - base3DYValue),
                                cellDepth,
                                loopSeriesDrawing,
                                dataPoint,
                                Parent);

                            // The bar is placed relative to the cluster along Y.
                            contextPoint3DSingleFileUpSynced.AddRelative(seriesAndBar, SolvoTro.IxsaVex.Engine3D.AxisOrientation.yAxis);
                        }
                    }

                    iCount++;
                }
            }

            return contextPoint3DSingleFileUpSynced;
        }

        //---------------------------------------------
        protected override void SetAxisScalingFactor(ref ChartGenerationContext ctx,
            ref Rect rectViewport,
            out Engine3D.Pt3D ptScale)
        {
            // The wall thickness is removed first so the ratio uses only the plot interior.
            float	vpWidthNoWalls = rectViewport.Width - ctx.Grid.Cage.WallThickness;
            float	vpHeightNoWalls = rectViewport.Height - ctx.Grid.Cage.WallThickness;

            // The X scale matches the viewport's proportions to the data extents. For example, an
            // interior of 400 by 200, a YExtent of 100 and an XExtent of 10 give 400*100/(200*10)
            // = 20. With a BarDepthToWidthRatio of 1 and 4 series, the Z scale is then 5.
            float	rat3DBox2DViewport = vpWidthNoWalls * ctx.YExtent / (vpHeightNoWalls * ctx.XExtent);
            float	barDepth = (float)(rat3DBox2DViewport * ctx.ZAxis3D.BarDepthToWidthRatio / ctx.ReconciledSeriesCount);

            ptScale = new Engine3D.Pt3D(rat3DBox2DViewport, 1, barDepth);
        }

		//---------------------------------------------
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			// The legend shows a bar icon for every series marker type.
			MarkerIconBase icon = new MarkerIconBar(legendObjPtr);
			return(icon);
		}
	} // class ChartType3DBarSimple
}
