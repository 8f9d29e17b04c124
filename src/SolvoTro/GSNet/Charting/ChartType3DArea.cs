/*
 * Builds a 3D area chart in which each reconciled series becomes its own ribbon in a separate Z
 * slot, running across the X range. ReconcileAxisProperties leaves X without gap alignment and
 * turns it on for Z. GenerateGridDrawingObjects3D creates a cage split along Z and fills one slot
 * per reconciled series through ConstructSeriesAndItsTape. That method adds one box-shaped segment
 * for each pair of adjacent visible points. Where two segments meet, their shared faces and edges
 * are switched off so the ribbon draws as one continuous piece.
 */
using System;
using System.Collections;

using SolvoTro.GSNet;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;


namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for ChartType3DArea.
	/// </summary>
	[CLSCompliant(true)]

	public class ChartType3DArea : ChartType3DZSeries
	{
		//---------------------------------------------
		public ChartType3DArea()
		{
		}

		//---------------------------------------------
		public override ChartType GetChartType()
		{
			return ChartType.Area3D;
		}

		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Area;
		}

		/// <summary>
		/// Only the chart's own type and plain Area markers are accepted; every other marker type
		/// returns false.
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
            // The base reconciliation runs first, so the gap settings below take precedence over
            // anything it sets on these axes.
            base.ReconcileAxisProperties(axisMap);
            // A Hashtable lookup gives null for a missing key, so each axis is adjusted only when
            // the map holds it.
            Axis3DX axisX = (Axis3DX)axisMap[AxisTypes.X3D];
            if (axisX != null)
            {
                axisX.IsGapAligned = false;
            }
            Axis3DZ axisZ = (Axis3DZ)axisMap[AxisTypes.Z3D];
            if (axisZ != null)
            {
                axisZ.IsGapAligned = true;
            }

            return ;
        }

        //---------------------------------------------
        protected override void GenerateGridDrawingObjects3D(
            ref ChartGenerationContext ctx, 
            out Marker3DSingleFile marker3DSingleFileCage)
        {
            // The cage is oriented on Z, so each section cut from it is one series' depth slot.
            marker3DSingleFileCage = CreateCage(ref ctx, SolvoTro.IxsaVex.Engine3D.AxisOrientation.zAxis);

            // iSection counts only the reconciled series, matching the section total passed in.
            int iSection = 0;
            SeriesDrawingCollection reconciledList = ctx.SeriesDrawingList.FetchAllReconciledSeriesDrawingObjects();
            foreach (SeriesDrawing seriesDrawing in reconciledList)
            {
                // The reconciled count is the number of sections the cage is divided into, and
                // iSection selects this series' slot.
                Marker3DSingleFile series3DSingleFileRibbonOpen = ConstructSeriesAndItsTape(
                    ref ctx,
                    seriesDrawing,
                    iSection,
                    reconciledList.Count,
                    marker3DSingleFileCage);

                marker3DSingleFileCage.Add(series3DSingleFileRibbonOpen);

                iSection++;
            }
        }

        //---------------------------------------------
        private Marker3DSingleFile ConstructSeriesAndItsTape(
            ref ChartGenerationContext ctx,
            SeriesDrawing seriesDrawing,
            int iSection,
            int iTotalSections,
            Marker3DSingleFile singleFileCage)
        {
            // This is the series' slot inside the cage; every segment built below is added to it
            // along Y.
            Marker3DSingleFileStratumCoop series3DSingleFileRibbonOpen =
                singleFileCage.CreateSubordindateSection(iSection, (int)ctx.ZExtent, SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis, 1);

            int iStartDP, iEndDP, iReconciledDP;
            // The loop pairs point i with i+1, so a range of n points yields at most n-1 segments.
            seriesDrawing.CalcDataPointRange(ctx.StartDataPoint, ctx.EndDataPoint,
                out iStartDP, out iEndDP, out iReconciledDP);

            // BarGap is a percentage split across both sides of the Z cell: BarGap 20 gives a gap
            // of 0.1 on each side and a cellDepth of 0.8.
            float	gapLenRelative = (float)(0.5 * (float)ctx.ZAxis3D.BarGap / 100);
            float	cellDepth = (float)(1.0 - (2 * gapLenRelative));

			for(int i=iStartDP;i<iEndDP;i++)
			{
				// Both ends of the segment are looked up in the X axis's sorted order, so segments
				// follow sorted positions rather than raw indices.
				int	iSortedDataPointLeft = ctx.XAxis3D.GetSortedDataPoint(i);
				int	iSortedDataPointRight = ctx.XAxis3D.GetSortedDataPoint(i+1);

				bool	isPointVisibleLeft = seriesDrawing.IsDataPointVisible(iSortedDataPointLeft);
				bool	isPointVisibleRight = seriesDrawing.IsDataPointVisible(iSortedDataPointRight);

				// A segment is built only when both of its end points are visible, so one hidden
				// point removes the two segments that touch it.
				if(isPointVisibleLeft == true)
				{
					if(isPointVisibleRight == true)
					{
						// The section origin's Y is used as the baseline, and both end values are
						// stored as offsets from it.
						float	xSortedByYDataPoint = series3DSingleFileRibbonOpen.OriginPoint.Y;
						// Subtracting XExtentMin makes the segment's X relative to the visible
						// extent: with XExtentMin 3, point 5 starts at x 2.
						Engine3D.Pt3D	originPointBarFromContainer = new Engine3D.Pt3D(i - ctx.XExtentMin, xSortedByYDataPoint, gapLenRelative);

                        Marker3DStratumStackCoop marker3DStratumStackCoopFocus = new Marker3DStratumStackCoop(
                            originPointBarFromContainer, 1.0f, series3DSingleFileRibbonOpen.Height,
                            cellDepth, series3DSingleFileRibbonOpen.GetSingleFileStratumStackCoop());

                        marker3DStratumStackCoopFocus.EnableInteriors(true);

						// The left side counts as joined when i is past the first index and data
						// point i-1 is visible. The right side counts as joined when i is before
						// the last segment and data point i+2, the far end of the next segment, is
						// visible.
						bool	isLeftCoalescable = ((i > iStartDP)? true : false);
						isLeftCoalescable = ((isLeftCoalescable == true) && (seriesDrawing.IsDataPointVisible(i-1) == true))? true : false;

						bool	isRightCoalescable = ((i < (iEndDP - 1))? true : false);
						isRightCoalescable = ((isRightCoalescable == true) && (seriesDrawing.IsDataPointVisible(i+2) == true))? true : false;

						// A joined side drops its end face and marks the matching edges as shared,
						// so no wall is drawn between neighbouring segments.
						marker3DStratumStackCoopFocus.IncludeSurface(SolvoTro.IxsaVex.Engine3D.Surface.Left, ! isLeftCoalescable);
						marker3DStratumStackCoopFocus.IncludeSurface(SolvoTro.IxsaVex.Engine3D.Surface.Right,  ! isRightCoalescable);

						// NOTE: In this 3D Area chart, Right(-Left) means VISUALLY FORWARD(-BACKWARD)
						marker3DStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BottomRight, isRightCoalescable);
						marker3DStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BottomLeft,  isLeftCoalescable);
						marker3DStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BackLeft,   isLeftCoalescable);
						marker3DStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BackRight,  isRightCoalescable);
						marker3DStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.FrontRight, isRightCoalescable);
						marker3DStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.FrontLeft,  isLeftCoalescable);

						// The Y values at the two sorted end points give the heights at the
						// segment's left and right edges.
						float	startValue = (float)seriesDrawing.GetSeries().GetValue(SeriesComponent.Y, iSortedDataPointLeft);
						float	endValue = (float)seriesDrawing.GetSeries().GetValue(SeriesComponent.Y, iSortedDataPointRight);

						// Only the segment that starts at the last index of the loop is flagged as
						// the end.
						bool	isEnd = (i == (iEndDP - 1));

						Marker3DStratumCoop marker3DStratumCoop = new Marker3DStratumCoop(seriesDrawing, iSortedDataPointLeft, singleFileCage, isEnd);
						// Each segment carries exactly one stratum, so its layer index is always
						// 0.
						marker3DStratumStackCoopFocus.AddStratum(marker3DStratumCoop,
							startValue - xSortedByYDataPoint, endValue - xSortedByYDataPoint,
							SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis, 0);

						series3DSingleFileRibbonOpen.AddRelative(marker3DStratumStackCoopFocus,
							SolvoTro.IxsaVex.Engine3D.AxisOrientation.yAxis);
					}
				}
			}

			// The section is returned even when no segment was added, for example when every point
			// is hidden.
			return series3DSingleFileRibbonOpen;
		}

		//---------------------------------------------
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			// The legend shows a plain area icon whatever marker type the series uses.
			MarkerIconBase icon = new MarkerIconArea(legendObjPtr);
			return(icon);
		}
	} // class ChartType3DArea
}
