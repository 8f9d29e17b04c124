namespace SolvoTro.IxsaVex.Charting
{
	using System;
	using SolvoTro;
	using SolvoTro.IxsaVex;
	using SolvoTro.IxsaVex.Charting;
	using SolvoTro.IxsaVex.Engine3D;
	using SolvoTro.IxsaVex.SeriesData;
	using SolvoTro.GSNet.Charting;
	using SolvoTro.GSNet.Engine3D;


	/// <summary>
	///    <para>The ChartType class is partially abstract. This dervived class defines the 3D-specific behavior to 
	///    support creation of a 3D Surface chart of series data.</para>
	/// </summary>
	[CLSCompliant(true)]
	public class ChartType3DSurface : ChartType3DZSeries
	{
		/// <summary>
		///  Class Constructor.  Begins the definition of a new 3D surface chart.
		/// </summary>
		public ChartType3DSurface()
		{
		}

		/// <summary>
		///  Returns an enumerated value indicating the type of chart.
		/// </summary>
		/// <returns>
		///  An enumerated value indicating the type of chart.</returns>
		public override ChartType GetChartType()
		{
			return ChartType.Surface3D;
		}


		/// <summary>
		///  Returns the Default MarkerType.
		/// </summary>
		/// <returns>
		///  Returns the Default MarkerType.</returns>
		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Area;
		}


		/// <summary>
		///  Compares the marker type value passed as a parameter with
		///  the characteristics of the current Chart Type, returning a flag indicating
		///  whether the two are compatible.
		/// </summary>
		/// <param name="markerType">The marker type.</param>
		/// <returns>
		///  True if the markers can coexist.</returns>
		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			// Only CurChartType and Area are accepted; every other marker type returns false.
			bool retval = false;

			switch (markerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.Area:
					retval = true;
					break;
			}
			return retval;
		}


		/// <summary>
		///  Resolves or reconciles the properties of the X and Z axes, so that values out of range, or invalid settings that combine to be invalid are resolved to valid settings.
		/// </summary>
		/// <param name="axisMap">
		///  ArrayList of axes (as AxisBase derivatives).</param>
		public override void ReconcileAxisProperties(System.Collections.Hashtable axisMap)
		{
			base.ReconcileAxisProperties(axisMap);

			// Applied after the base so gap alignment stays off on X and Z. Axes missing from the
			// map read as null and are skipped.
			Axis3DX xAxis = (Axis3DX) axisMap [AxisTypes.X3D];

			if (xAxis != null)
				xAxis.IsGapAligned = false;

			Axis3DZ zAxis = (Axis3DZ) axisMap [AxisTypes.Z3D];

			if (zAxis != null)
				zAxis.IsGapAligned = false;
		}


		/// <summary>
		///  Generates the Grid drawing objects.
		/// </summary>
		/// <param name="ctx">ChartGenerationContext instance.</param>
		/// <param name="marker3DSingleFileCage">The created cage containing the chart markers.</param>
		protected override void GenerateGridDrawingObjects3D(ref ChartGenerationContext ctx, out Marker3DSingleFile marker3DSingleFileCage)
		{
			// Using the drawing width and height, satisfy all externally visible markers (which might be binned).
			marker3DSingleFileCage = CreateCage (ref ctx, AxisOrientation.zAxis);

			// Only reconciled series take part. Section indices and front/back pairs refer to
			// positions in this filtered list.
			SeriesDrawingCollection seriesDrawingList = ctx.SeriesDrawingList.FetchAllReconciledSeriesDrawingObjects ();

			#region Determine group range to be charted within each subordinate series.
			// The range is chained: each series' call starts from the range the previous call
			// returned, and the final result is used for every section. step is not used.
			int startAt = ctx.StartDataPoint;
			int endAt = ctx.EndDataPoint;
			int step;
			{
				foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
				{
					seriesDrawing.CalcDataPointRange (startAt, endAt, out startAt, out endAt, out step);
				}
			}
			#endregion // Determine group range to be charted within each subordinate series.

			#region Determine min and max values for all points within all series (required for color usage).
			// A cell spans index and index+1, so at least two points are needed. A single point or
			// an empty range leaves the cage with no sections.
			if (endAt > startAt)
			{
				// With fewer than two series, the loops below never run and min/max keep these
				// start values. No section is built in that case.
				float min4ptAvg = float.MaxValue, max4ptAvg = float.MinValue; // allow min and max to be calculated.

				// Each cell pairs series iSeries with iSeries+1, so N series give N-1 sections.
				// For example, 4 series give sections 0, 1 and 2.
				for (int iSeries = 0; iSeries <= seriesDrawingList.Count - 2; iSeries ++)
				{
					SeriesDrawing seriesDrawingA = (SeriesDrawing) seriesDrawingList [iSeries]; // Y-value source (front)
					SeriesDrawing seriesDrawingB = (SeriesDrawing) seriesDrawingList [iSeries + 1]; // Y-value source (back)

					for (int index1 = startAt; index1 < endAt; index1 ++)
					{
						int iSorted1 = ctx.XAxis3D.GetSortedDataPoint (index1);
						int iSorted2 = ctx.XAxis3D.GetSortedDataPoint (index1 + 1);

						float v1 = (float) seriesDrawingA.GetSeries ().GetValue (SeriesComponent.Y, iSorted1);
						float v2 = (float) seriesDrawingA.GetSeries ().GetValue (SeriesComponent.Y, iSorted2);
						float v3 = (float) seriesDrawingB.GetSeries ().GetValue (SeriesComponent.Y, iSorted2);
						float v4 = (float) seriesDrawingB.GetSeries ().GetValue (SeriesComponent.Y, iSorted1);
						// Example: corners 10, 20, 30 and 40 average to 25. The same corner order
						// is used when building the strata, so their averages match the min/max
						// found here.
						float avgV1V2V3V4 = (v1 + v2 + v3 + v4) / 4.0f;

						min4ptAvg = Math.Min (min4ptAvg, avgV1V2V3V4);
						max4ptAvg = Math.Max (max4ptAvg, avgV1V2V3V4);
					}
				}
			#endregion // Determine min and max values for all points within all series (required for color usage).


				#region Construct composite series chart.
				int iSection = 0;

				for (int iSeries = 0; iSeries <= seriesDrawingList.Count - 2; iSeries ++)
				{
					SeriesDrawing seriesDrawingA = (SeriesDrawing) seriesDrawingList [iSeries + 0];
					SeriesDrawing seriesDrawingB = (SeriesDrawing) seriesDrawingList [iSeries + 1];

					// True only for the final pair, at iSeries == Count-2.
					bool isLastSeries = (iSeries == seriesDrawingList.Count - 2);

					// iTotalSections receives the series count, which is one more than the number
					// of sections. So "iSection < iTotalSections - 2" below is false only for the
					// last section.
					Marker3DSingleFile operSeries = ConstructSeriesAndItsSurface (
							ref ctx, // 3D context.
							seriesDrawingA, // source series A
							seriesDrawingB, // source series B
							startAt, endAt, // range of values to chart.
							iSection, // subordinate section
							seriesDrawingList.Count,
							marker3DSingleFileCage, // parent section
							min4ptAvg, // minimum average of any four adjacent values within the series drawings.
							max4ptAvg, // maximum average of any four adjacent values within the series drawings.
							isLastSeries // true to include surface side drawing edge clipping
							);

					marker3DSingleFileCage.Add (operSeries);

					iSection ++;
				}
				#endregion // Construct composite series chart.
			}
		}


		/// <summary>
		///  Constructs a single SeriesChart which is part of the collection between two SeriesDrawing objects, and the tops of theses series charts.
		/// </summary>
		/// <param name="ctx">ChartGenerationContext instance.</param>
		/// <param name="seriesDrawingA">Source SeriesDrawingA (y-value for front series chart).</param>
		/// <param name="seriesDrawingB">Source SeriesDrawingB (y-value for the back series chart).</param>
		/// <param name="startAt">The index to the first valid index for this region.</param>
		/// <param name="endAt">The index to the last valid index for this region.</param>
		/// <param name="iSection">The subordinate section number to use when the region is added to the parent.</param>
		/// <param name="iTotalSections">Total number of subordinate sections the parent will receive.</param>
		/// <param name="parent">The parent Marker3DSingleFile section.</param>
		/// <param name="min4ptAvg">Average of the average values of any four adjacent values within the SeriesDrawing array, Y values (for Surface color style).</param>
		/// <param name="max4ptAvg">Average of the average values of any four adjacent values within the SeriesDrawing array, Y values (for Surface color style).</param>
		/// <param name="isLastSeries">Flag to indicate to allow the series drawing so set interior lines for the x-y (0-1) axes.</param>
		/// <returns>Marker3DSingleFile instance containing markers to be constructed as a part of the Surface Chart.</returns>
		protected Marker3DSingleFile ConstructSeriesAndItsSurface (
			ref ChartGenerationContext ctx,
			SeriesDrawing seriesDrawingA,
			SeriesDrawing seriesDrawingB,
			int startAt,
			int endAt,
			int iSection,
			int iTotalSections,
			Marker3DSingleFile parent,
			float min4ptAvg,
			float max4ptAvg,
			bool isLastSeries)
		{
			// All alignment, except section day, is relative to the parent origin. (Parent.OriginPoint.)
			Marker3DSingleFile markerSection = parent.CreateSubordindateSection (iSection, (int) ctx.ZExtent, AxisOrientation.xAxis);

			// i stops before endAt because each stratum reaches i+1. There are endAt - startAt
			// strata per section.
			for (int i = startAt; i < endAt; i ++)
			{
				int iSorted1 = ctx.XAxis3D.GetSortedDataPoint (i);
				int iSorted2 = ctx.XAxis3D.GetSortedDataPoint (i + 1);

				// The height above the baseline cage need not exceed the axis y range (excluding SeriesDrawing3DOffset).
				// 3D Surface charts go with the modern SeriesDrawing3DOffset concept, in which (optional) y-value-offsets separate adjacent series on the y dimension.
				// Therefore, the maximum 3D surface series chart height is the same as the cage height (less the wall thickness).
				// (Not adding additional height for not using the SeriesDrawing3DOffset.)

				float yBase = markerSection.OriginPoint.Y;
				// X is the axis position i and Z is the section index. Each stratum is one unit
				// wide and one unit deep.
				Pt3D ptOrigin = new Pt3D ((float) i, yBase, iSection);

				Marker3DStackedStratum marker3DStratum = new Marker3DStackedStratum (ptOrigin, 1, markerSection.Height, 1);
				marker3DStratum.EnableInteriors (true); // interior walls are only visible if wall thickenss >= 2
				marker3DStratum.IncludeSurface (Surface.Bottom, true); // always included except for last section, for which interior ceilings are visible
				marker3DStratum.IncludeSurface (Surface.Back, (iSection == 0) ? true : false); // only the first series chart needs to draw its back surface walls
				marker3DStratum.IncludeSurface (Surface.Right, (i < endAt - 1) ? false : true); // only the last x-axis series chart needs to draw its right surface walls
				marker3DStratum.IncludeSurface (Surface.Front, (iSection < iTotalSections - 2) ? false : true); // only the last series chart needs to draw its front surface walls
				marker3DStratum.IncludeSurface (Surface.Left, (i > startAt) ? false : true); // only the first point of each x-axis series chart needs to draw its left surface walls
				marker3DStratum.IncludeSurface (Surface.Top, true);

				// With side walls off, all five side and bottom surfaces are dropped and only Top
				// remains.
				if (! ctx.Grid.SurfaceChart.SideWalls)
				{
					marker3DStratum.IncludeSurface (Surface.Bottom, false);
					marker3DStratum.IncludeSurface (Surface.Back, false);
					marker3DStratum.IncludeSurface (Surface.Right, false);
					marker3DStratum.IncludeSurface (Surface.Front, false);
					marker3DStratum.IncludeSurface (Surface.Left, false);
				}

				// Each flag is true where a neighbouring stratum lies on that side, the inverse of
				// the outer-surface tests above. A vertical edge is shared when either adjoining
				// side has a neighbour. Top edges are never shared.
				bool backFlag = (0 == iSection) ? false : true;
				bool rightFlag = (i < endAt - 1) ? true : false;
				bool frontFlag = (iSection < iTotalSections - 2) ? true : false;
				bool leftFlag = (i > startAt) ? true : false;

				marker3DStratum.SetSharedEdge (Edge.BottomBack, backFlag);
				marker3DStratum.SetSharedEdge (Edge.BottomRight, rightFlag);
				marker3DStratum.SetSharedEdge (Edge.BottomFront, frontFlag);
				marker3DStratum.SetSharedEdge (Edge.BottomLeft, leftFlag);
				marker3DStratum.SetSharedEdge (Edge.BackLeft, backFlag || leftFlag);
				marker3DStratum.SetSharedEdge (Edge.BackRight, backFlag || rightFlag);
				marker3DStratum.SetSharedEdge (Edge.FrontRight, frontFlag || rightFlag);
				marker3DStratum.SetSharedEdge (Edge.FrontLeft, frontFlag || leftFlag);
				marker3DStratum.SetSharedEdge (Edge.TopBack, false);
				marker3DStratum.SetSharedEdge (Edge.TopRight, false);
				marker3DStratum.SetSharedEdge (Edge.TopFront, false);
				marker3DStratum.SetSharedEdge (Edge.TopLeft, false);
				{
					// ATTENTION: We do not know whether seriesDrawingA and seriesDrawingB have the same maxDataPoints!

					float val1 = (float) seriesDrawingA.GetSeries ().GetValue (SeriesComponent.Y, iSorted1);
					// Corners go around the cell: A at i, A at i+1, B at i+1, B at i.
					float val2 = (float) seriesDrawingA.GetSeries ().GetValue (SeriesComponent.Y, iSorted2);
					float val3 = (float) seriesDrawingB.GetSeries ().GetValue (SeriesComponent.Y, iSorted2);
					float val4 = (float) seriesDrawingB.GetSeries ().GetValue (SeriesComponent.Y, iSorted1);
					float avgVal1Val2Val3Val4 = (val1 + val2 + val3 + val4) / 4.0f;

					// Example: min 10, max 50 and average 25 give (25-10)/40*100 = 37.5. If every
					// cell has the same average, the divisor is zero and the float result is NaN.
					float scaledAvg = (avgVal1Val2Val3Val4 - min4ptAvg) / (max4ptAvg - min4ptAvg) * 100.0f; // colorStops from 0 to 100 inclusive

					bool renderTopInterior = (i == endAt - 1); // Draw interior edges for last range (horizontal XY axes).

					Marker3DStratum4ptTop markerTop = new Marker3DStratum4ptTop (seriesDrawingA, seriesDrawingB, iSorted1, ctx.Grid.SurfaceChart, scaledAvg, parent, renderTopInterior, isLastSeries);

					// heights of the top corners relative to the base of this stratum.
					marker3DStratum.AddStratum (markerTop, val1 - yBase, val2 - yBase, val3 - yBase, val4 - yBase); 
				}

				// The top is attached with corner heights relative to yBase before the stratum
				// joins the section.
				markerSection.Add (marker3DStratum);
			}

			return markerSection;
		}


		/// <summary>
		///  Create MarkerIconBase-derived object for the enumerated MarkerType.  The
		///  characteristics of the derived MarkerIconBase object are adjusted
		///  based on the drawing characteristics of the chart type.
		/// </summary>
		/// <remarks>
		///  The detailed MarkerIcon object creation is performed in a derived object by 
		///  overriding this implementation.
		/// </remarks>
		/// <param name="legendObjPtr">
		///  LegendObject into which the MarkerIcon object is placed.</param>
		/// <param name="seriesMarkerType">
		///  Marker Type from SeriesDrawing object.</param>
		/// <returns>
		///  MarkerIconBase-derived object.</returns>
		public override MarkerIconBase CreateMarkerIcon(
			LegendObject legendObjPtr, 
			MarkerType seriesMarkerType)
		{
			MarkerIconBase markerIcon;
			// Always a surface icon; seriesMarkerType is not consulted.
			markerIcon = new MarkerIconSurface(legendObjPtr);
			return markerIcon;
		}
	}
}
