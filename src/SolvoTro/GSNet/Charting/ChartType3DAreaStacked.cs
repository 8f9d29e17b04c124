/*
 * Builds a 3D stacked area chart in which every reconciled series is layered into one shared band,
 * with one stack for each step between adjacent X points. GenerateGridDrawingObjects3D creates an
 * X-oriented cage holding one container the size of the cage. It then walks the data point range
 * and calls ConstructStackAndItsStrata for each step. That method stacks each series' segment for
 * the step on top of the previous series, treating hidden and negative values as 0. When two
 * consecutive steps both produce stacks, the faces and edges between them are hidden so the band
 * draws as continuous. A step with no positive values produces no stack and breaks the chain.
 */
using System;
using System.Collections;

using SolvoTro.GSNet;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;


namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for ChartType3DAreaStacked.
	/// </summary>
	[CLSCompliant(true)]

	public class ChartType3DAreaStacked : ChartType3DZStacked
	{
		//---------------------------------------------
		public ChartType3DAreaStacked()
		{
		}

		//---------------------------------------------
		public override ChartType GetChartType()
		{
			return ChartType.AreaStacked3D;
		}

		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Area;
		}

		/// <summary>
		/// Only the chart's own type and Area markers are stacked together; other marker types
		/// return false.
		/// </summary>
		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			bool	retVal = false;

			switch (markerType)
			{
				case MarkerType.CurChartType:
                case MarkerType.Area:

					retVal = true;
					break;
				default:
					break;
			}

			return(retVal);
		}

        //---------------------------------------------
        public override void ReconcileAxisProperties(Hashtable axisMap)
        {
            // Only X is changed here after the base call; the Z settings come from the base class,
            // which makes Z gap-aligned and category-based.
            base.ReconcileAxisProperties(axisMap);
            Axis3DX axisX = (Axis3DX)axisMap[AxisTypes.X3D];
            if (axisX != null)
            {
                axisX.IsGapAligned = false;
            }

            return ;
        }

		//---------------------------------------------
        protected override void GenerateGridDrawingObjects3D(
            ref ChartGenerationContext ctx,
            out Marker3DSingleFile marker3DSingleFileCage)
        {
            // The cage is oriented on X because every series shares one band and the stacks follow
            // each other along X.
            marker3DSingleFileCage = CreateCage(ref ctx, SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis);

            SeriesDrawingCollection reconciledList = ctx.SeriesDrawingList.FetchAllReconciledSeriesDrawingObjects();

            // The single container takes the cage's full origin and size, and its last argument is
            // the number of reconciled series, one layer per series.
            Marker3DSingleFileStratumCoop series3DSingleFileCoop =
                new Marker3DSingleFileStratumCoop(
                    marker3DSingleFileCage.OriginPoint,
                    marker3DSingleFileCage.Width,
                    marker3DSingleFileCage.Height,
                    marker3DSingleFileCage.Depth,
                    SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis,
                    reconciledList.Count);

            marker3DSingleFileCage.Add(series3DSingleFileCoop);

            int iStartDP, iEndDP, iReconciledDP;
            // The range is computed against the X axis's total point count, not against any single
            // series.
            CalcDataPointRange(ctx.StartDataPoint, ctx.EndDataPoint, ctx.XAxis3D.GetTotalDataPoints(),
                out iStartDP, out iEndDP, out iReconciledDP);

            // Holds the stack from the previous step; it is null at the start and after any step
            // that produced no stack.
            Marker3DStratumStackCoop prevMarkerStratumStackCoop = null;

            for (int i = iStartDP; i < iEndDP; i++)
            {
                Marker3DStratumStackCoop loopMarkerStratumStackCoopFocus =
                    ConstructStackAndItsStrata(ref ctx, reconciledList, i, iEndDP, series3DSingleFileCoop, marker3DSingleFileCage);

                if (loopMarkerStratumStackCoopFocus != null)
                {
					series3DSingleFileCoop.Add(loopMarkerStratumStackCoopFocus);

					// A stack joins on its left only when the step just before it produced a
					// stack.
					bool isCoalescable = (prevMarkerStratumStackCoop == null ? false : true);

					loopMarkerStratumStackCoopFocus.IncludeSurface(SolvoTro.IxsaVex.Engine3D.Surface.Left, !isCoalescable);

					// Trim surfaces ...
					loopMarkerStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BottomLeft, isCoalescable);
					loopMarkerStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BackLeft, isCoalescable);
					loopMarkerStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.FrontLeft, isCoalescable);

					if (prevMarkerStratumStackCoop != null)
					{
						// The earlier stack loses its right face and right edges so the joint
						// between the two stacks is not drawn.
						prevMarkerStratumStackCoop.IncludeSurface(SolvoTro.IxsaVex.Engine3D.Surface.Right, false);
						// Trim surfaces ...
						prevMarkerStratumStackCoop.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BottomRight, true);
						prevMarkerStratumStackCoop.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BackRight, true);
						prevMarkerStratumStackCoop.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.FrontRight, true);
					}
                } // if (loopMarkerStratumStackCoopFocus != null)

				// This is assigned even when null, so after an empty step the next stack keeps its
				// left face.
				prevMarkerStratumStackCoop = loopMarkerStratumStackCoopFocus;
            }
        }

        //---------------------------------------------
        private Marker3DStratumStackCoop ConstructStackAndItsStrata(
            ref ChartGenerationContext context,
            SeriesDrawingCollection reconciledList, 
            int X, int end, 
            Marker3DSingleFileStratumCoop singleFileCoop,
			Marker3DSingleFile marker3DSingleFileCage)
        {
            // BarGap 20 gives a gap of 0.1 on each side in Z and a cellDepth of 0.8.
            float	gapLenRelative = (float)(0.5 * (float)context.ZAxis3D.BarGap / 100);
            float	cellDepth = (float)(1.0 - (2 * gapLenRelative));

            // The stack's X is the raw step index and its base is the Y axis's calculated minimum.
            Engine3D.Pt3D originPointStratumStackFromContainer =
                new Engine3D.Pt3D((float)X, (float)context.YAxis3D.GetCalculatedMinValue(), gapLenRelative);

            // The stack's height is the Y axis's calculated maximum, which the base class's
            // GetAxisData derives from the largest per-point sum of non-negative values.
            Marker3DStratumStackCoop marker3DStratumStackCoopFocus =
                new Marker3DStratumStackCoop(
                originPointStratumStackFromContainer,
                1.0f,
                (float)(context.YAxis3D.GetCalculatedMaxValue()),
                cellDepth,
                singleFileCoop.GetSingleFileStratumStackCoop());

            // seriesCntr is passed as the layer index, so each series keeps its position in the
            // stack even when lower series add nothing.
            for (int seriesCntr=0; seriesCntr < reconciledList.Count; seriesCntr++)
            {
                SeriesDrawing loopSeriesDrawing = (SeriesDrawing)(reconciledList[seriesCntr]);

                int iSortedDataPointLeft = context.XAxis3D.GetSortedDataPoint(X);
                int iSortedDataPointRight = context.XAxis3D.GetSortedDataPoint(X + 1);

                bool isLeftPointInvisible =		!loopSeriesDrawing.IsDataPointVisible(iSortedDataPointLeft);
                bool isRightPointInvisible =	!loopSeriesDrawing.IsDataPointVisible(iSortedDataPointRight);

                // Hidden points and negative values both count as 0; a value of -5 adds no height,
                // matching how the axis maximum was summed.
                float	valueLeft =  (isLeftPointInvisible == true)	?		0 :
                    (float)Math.Max(0, loopSeriesDrawing.GetSeries().GetValue(SeriesComponent.Y, iSortedDataPointLeft));

                float	valueRight = (isRightPointInvisible == true)	?		0 :
                    (float)Math.Max(0, loopSeriesDrawing.GetSeries().GetValue(SeriesComponent.Y, iSortedDataPointRight));

                // A series that is 0 at both ends of the step adds no stratum, so it leaves no
                // sliver in the stack.
                if ((valueLeft > 0) || (valueRight > 0))
                {
                    // isEnd marks the stratum for the last step in the range.
                    bool	isEnd = (X == (end - 1));
					Marker3DStratumCoop marker3DStratumCoop =
						new Marker3DStratumCoop(loopSeriesDrawing, iSortedDataPointLeft, marker3DSingleFileCage, isEnd);
					marker3DStratumCoop.drawMarkerLabelsAfterAllMarkers = true;
                    marker3DStratumStackCoopFocus.AddStratum(marker3DStratumCoop,
                        valueLeft, valueRight,
                        SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis, seriesCntr);
                }
            } // for (int seriesCntr=0; seriesCntr < reconciledList.Count; seriesCntr++) {

            // A stack with no strata becomes null, which the caller skips and treats as a break in
            // the band.
            if (marker3DStratumStackCoopFocus.GetLogicalStrataCount() == 0)
            {
                marker3DStratumStackCoopFocus = null;
            }

            return (marker3DStratumStackCoopFocus);
        }

		//---------------------------------------------
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			// The legend shows a stacked-area icon for every series marker type.
			MarkerIconBase icon = new MarkerIconAreaStacked(legendObjPtr);
			return(icon);
		}
	} // class ChartType3DAreaStacked
}
