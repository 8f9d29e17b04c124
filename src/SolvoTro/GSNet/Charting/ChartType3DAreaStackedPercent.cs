/*
 * Builds a 100% stacked 3D area chart. Each X step becomes one slab, and its layers show each
 * series' share of the total at the slab's two ends, so the stack always reaches 100. GetAxisData
 * fixes the Y range at 0..100 and hands X and Z to the stacked base, while ReconcileAxisProperties
 * turns off X gap alignment after the base has set the category modes.
 * GenerateGridDrawingObjects3D walks the data range, gets one slab per step from
 * ConstructStackAndItsStrata, and joins neighbouring slabs by removing the faces between them. A
 * step that yields no slab returns null and breaks that chain.
 */
using System;
using System.Collections;

using SolvoTro.GSNet;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;


namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for ChartType3DAreaStackedPercent.
	/// </summary>
	[CLSCompliant(true)]

	public class ChartType3DAreaStackedPercent : ChartType3DZStacked
	{
		//---------------------------------------------
		public ChartType3DAreaStackedPercent()
		{
		}

		//---------------------------------------------
		public override ChartType GetChartType()
		{
			return ChartType.AreaStackedPercent3D;
		}

		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Area;
		}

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
            base.ReconcileAxisProperties(axisMap);
            Axis3DX axisX = (Axis3DX)axisMap[AxisTypes.X3D];
            if (axisX != null)
            {
                // This runs after the base call, which sets category mode on X and Z and keeps Z
                // gap aligned; only X loses its gap alignment here.
                axisX.IsGapAligned = false;
            }

            return ;
        }

		//---------------------------------------------
        public override void GetAxisData(
            AxisBase axis,
            SeriesDrawingCollection seriesDrawingList,
            int startDataPoint, int endDataPoint,
            out double minValue, out double maxValue, out int points)
		{
			minValue = 0;
            // The defaults are 0..100 so the Y axis always shows percentages; X and Z go to the
            // base.
            maxValue = 100;
            points = 0;
            // Only the Y axis is handled here. For X, the stacked base sets category mode and
            // defers to its own base, and for Z it returns a single 0..1 slot with one point.
            if (AxisTypes.Y3D != axis.GetAxisType())
            {
                base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint, out minValue, out maxValue, out points);
            }
            else
            {
                minValue = 0;
                maxValue = 100;
                points = 0;

                // An exception in the loop is swallowed, which leaves the range at 0..100 and
                // points at the largest count reached before the exception.
                try
                {
                    foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
                    {
                        // Here the check tests the marker types directly instead of calling
                        // CanMarkerCoexist, and it ignores IsReconciled, unlike the base.
                        if (MarkerType.Area == seriesDrawing.MarkerType ||
							(int)MarkerType.CurChartType == (int)seriesDrawing.MarkerType)
                        {
                            seriesDrawing.MapToXPrime = false;
                            seriesDrawing.MapToYPrime = false;

                            // points ends as the longest matching series; for example, counts 5
                            // and 8 give 8.
                            if (points < seriesDrawing.MaxDataPoints)
                            {
                                points = seriesDrawing.MaxDataPoints;
                            }
                        }
                    } // foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
                } // try
			    catch(Exception)
                {
                }
            }

			// The Y range stays at 0..100, and only the series mapping flags and points are
			// updated.
			return ;
		}

        //---------------------------------------------
        protected override void GenerateGridDrawingObjects3D(
            ref ChartGenerationContext ctx,
            out Marker3DSingleFile marker3DSingleFileCage)
        {
            marker3DSingleFileCage = CreateCage(ref ctx, SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis);

            SeriesDrawingCollection reconciledList = ctx.SeriesDrawingList.FetchAllReconciledSeriesDrawingObjects();

            // The cooperative file covers the whole cage and is given the reconciled series count,
            // so each series has a fixed stratum slot in every slab.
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
            // Each step i from iStartDP up to iEndDP-1 draws the slab between sorted points i and
            // i+1.
            CalcDataPointRange(ctx.StartDataPoint, ctx.EndDataPoint, ctx.XAxis3D.GetTotalDataPoints(),
                out iStartDP, out iEndDP, out iReconciledDP);

            // This holds the slab from the previous step, or null when that step produced none. It
            // starts as null, so the first slab keeps its left wall.
            Marker3DStratumStackCoop prevMarkerStratumStackCoop = null;

            for (int i = iStartDP; i < iEndDP; i++)
            {
                Marker3DStratumStackCoop loopMarkerStratumStackCoopFocus =
                    ConstructStackAndItsStrata(ref ctx, reconciledList, i, iEndDP, series3DSingleFileCoop, marker3DSingleFileCage);

                // Null means the step had no strata, so nothing is added and no faces are trimmed.
                if (loopMarkerStratumStackCoopFocus != null)
                {
					series3DSingleFileCoop.Add(loopMarkerStratumStackCoopFocus);

					// A slab can be joined only to a slab drawn at the step directly before it.
					bool isCoalescable = (prevMarkerStratumStackCoop == null ? false : true);

					loopMarkerStratumStackCoopFocus.IncludeSurface(SolvoTro.IxsaVex.Engine3D.Surface.Left, !isCoalescable);

					// Trim surfaces ...
					loopMarkerStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BottomLeft, isCoalescable);
					// Unlike the plain stacked chart, TopLeft and TopRight are also shared, since
					// every percent slab reaches the same top of 100.
					loopMarkerStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.TopLeft, isCoalescable);
					loopMarkerStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BackLeft, isCoalescable);
					loopMarkerStratumStackCoopFocus.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.FrontLeft, isCoalescable);

					if (prevMarkerStratumStackCoop != null)
					{
						// The earlier slab is trimmed only now, once a slab is known to follow it,
						// so the last slab of a run keeps its right face.
						prevMarkerStratumStackCoop.IncludeSurface(SolvoTro.IxsaVex.Engine3D.Surface.Right, false);
						// Trim surfaces ...
						prevMarkerStratumStackCoop.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BottomRight, true);
						prevMarkerStratumStackCoop.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.TopRight, true);
						prevMarkerStratumStackCoop.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.BackRight, true);
						prevMarkerStratumStackCoop.SetSharedEdge(SolvoTro.IxsaVex.Engine3D.Edge.FrontRight, true);
					}
                } // if (loopMarkerStratumStackCoopFocus != null)

				// Storing null for an empty step means the next drawn slab keeps its left face, so
				// a gap is closed by walls on both sides.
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
            // BarGap is halved into a front and a back margin; for example, BarGap 30 gives 0.15
            // and a depth of 0.7.
            float	gapLenRelative = (float)(0.5 * (float)context.ZAxis3D.BarGap / 100);
            float	cellDepth = (float)(1.0 - (2 * gapLenRelative));

            // The slab sits at X along the axis, starts at the calculated Y minimum, and is set
            // back by the front gap in Z.
            Engine3D.Pt3D originPointStratumStackFromContainer =
                new Engine3D.Pt3D((float)X, (float)context.YAxis3D.GetCalculatedMinValue(), gapLenRelative);

            // Width is one X step, height is the calculated Y maximum, and depth is the cell depth
            // left after the gaps.
            Marker3DStratumStackCoop marker3DStratumStackCoopFocus =
                new Marker3DStratumStackCoop(
                    originPointStratumStackFromContainer,
                    1.0f,
                    (float)(context.YAxis3D.GetCalculatedMaxValue()),
                    cellDepth,
                    singleFileCoop.GetSingleFileStratumStackCoop());

            // First pass: sum the clamped values at both ends across all series, to use as
            // percentage denominators.
            float	LeftValueSum  = 0;
            float	RightValueSum = 0;

            foreach (SeriesDrawing loopSeriesDrawing in reconciledList)
            {
                // The sorted indices depend only on X, so every series reads the same pair of
                // points.
                int iSortedDataPointLeft = context.XAxis3D.GetSortedDataPoint(X);
                int iSortedDataPointRight = context.XAxis3D.GetSortedDataPoint(X + 1);

                // Hidden points add nothing to the totals, and the second pass draws them as 0 in
                // the same way.
                bool isLeftPointInvisible = !(loopSeriesDrawing.IsDataPointVisible(iSortedDataPointLeft));
                bool isRightPointInvisible = !(loopSeriesDrawing.IsDataPointVisible(iSortedDataPointRight));

                // accumulate into sumAllSeries
                float valueLeft =  (isLeftPointInvisible == true)	?		0 :
                    (float)Math.Max(0, loopSeriesDrawing.GetSeries().GetValue(SeriesComponent.Y, iSortedDataPointLeft));

                float valueRight = (isRightPointInvisible == true)	?		0 :
                    (float)Math.Max(0, loopSeriesDrawing.GetSeries().GetValue(SeriesComponent.Y, iSortedDataPointRight));

                // Each end gets its own total, because the two ends may have different visible
                // series and values.
                LeftValueSum  += valueLeft;
                RightValueSum += valueRight;
            } // foreach (SeriesDrawing loopSeriesDrawing in reconciledList)
               
            // A slab is drawn only when both end totals are positive. This also avoids dividing by
            // zero; if either end is all zero or hidden, no slab is drawn and the join chain
            // breaks.
            if ((LeftValueSum > 0) && (RightValueSum > 0))
            {
                // The second pass recomputes each value exactly as the first pass did, so the
                // shares at each end add up to 100.
                for (int seriesCntr = 0; seriesCntr < reconciledList.Count; seriesCntr++)
                {
                    SeriesDrawing loopSeriesDrawing = (SeriesDrawing)(reconciledList[seriesCntr]);

                    int iSortedDataPointLeft = context.XAxis3D.GetSortedDataPoint(X);
                    int iSortedDataPointRight = context.XAxis3D.GetSortedDataPoint(X + 1);

                    bool	isLeftPointInvisible = !(loopSeriesDrawing.IsDataPointVisible(iSortedDataPointLeft));
                    bool	isRightPointInvisible = !(loopSeriesDrawing.IsDataPointVisible(iSortedDataPointRight));

                    float	valueLeft =  (isLeftPointInvisible == true)	?		0 :
                        (float)Math.Max(0, loopSeriesDrawing.GetSeries().GetValue(SeriesComponent.Y, iSortedDataPointLeft));

                    float	valueRight = (isRightPointInvisible == true)	?		0 :
                        (float)Math.Max(0, loopSeriesDrawing.GetSeries().GetValue(SeriesComponent.Y, iSortedDataPointRight));

                    // Example: values 1 and 3 at one end give 25 and 75, so the layers always fill
                    // 0..100.
                    float	relativeLeft =  valueLeft/LeftValueSum;
                    // Each end divides by its own total, so a series can hold different shares at
                    // its two ends and its layer slopes between them.
                    float	relativeRight = valueRight/RightValueSum;
					// Worked case with a hidden point: values 2, hidden and 6 at one end sum to 8
					// and give 25, 0 and 75. The hidden series' layer then tapers to nothing at
					// that end.
					float	leftSeriesPercentage = relativeLeft * 100;
					float	rightSeriesPercentage = relativeRight * 100;
				
                    // A series at 0% at both ends adds no stratum, but its seriesCntr slot is
                    // kept.
                    if ((leftSeriesPercentage > 0) || (rightSeriesPercentage > 0))
                    {
                        // isEnd is true only on the final step of the range, iEndDP-1.
                        bool	isEnd = (X == (end - 1));
						Marker3DStratumCoop marker3DStratumCoop =
							new Marker3DStratumCoop(loopSeriesDrawing, iSortedDataPointLeft, marker3DSingleFileCage, isEnd);
						// Labels wait until all markers are drawn, as in the plain stacked chart.
						marker3DStratumCoop.drawMarkerLabelsAfterAllMarkers = true;
                        // Passing seriesCntr rather than a running count keeps each series in its
                        // own slot, even when an earlier series added nothing.
                        marker3DStratumStackCoopFocus.AddStratum(marker3DStratumCoop,
                            leftSeriesPercentage, rightSeriesPercentage,
                            SolvoTro.IxsaVex.Engine3D.AxisOrientation.xAxis, seriesCntr);
                    }
                } // for (int seriesCntr = 0; seriesCntr < reconciledList.Count; seriesCntr++)
            } // if ((LeftValueSum > 0) && (RightValueSum > 0))

            // If either total was not positive, no stratum was added, so the count is 0 and null
            // is returned to break the join chain.
            if (marker3DStratumStackCoopFocus.GetLogicalStrataCount() == 0)
            {
                marker3DStratumStackCoopFocus = null;
            }

            return (marker3DStratumStackCoopFocus);
        }

		//---------------------------------------------
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			MarkerIconBase icon = new MarkerIconAreaPercent(legendObjPtr);
			return(icon);
		}
	} // class ChartType3DAreaStackedPercent

}
