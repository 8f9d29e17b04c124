namespace SolvoTro.IxsaVex.Charting
{
	using System;
	using System.Drawing;
	using SolvoTro;
	using SolvoTro.IxsaVex;
	using SolvoTro.IxsaVex.Engine3D;
	using SolvoTro.IxsaVex.SeriesData;
	using SolvoTro.GSNet.Charting;
	using SolvoTro.GSNet.Engine3D;


	/// <summary>
	///    <para>The ChartType class is partially abstract. This dervived class defines the 3D-specific behavior to 
	///    support creation of a 3D scatter plot of series data.</para>
	/// </summary>
	[CLSCompliant(true)]
	public class ChartType3DScatter : ChartType3DBase
	{
		/// <summary>
		///  Class Constructor.  Begins the definition of a new 3D scatter plot.
		/// </summary>
		public ChartType3DScatter()
		{
		}


		/// <summary>
		///  Returns an enumerated value indicating the type of chart.
		/// </summary>
		/// <returns>
		///  An enumerated value indicating the type of chart.</returns>
		public override ChartType GetChartType()
		{
			return ChartType.Scatter3D;
		}


		/// <summary>
		///  Returns the Default MarkerType.
		/// </summary>
		/// <returns>
		///  Returns the Default MarkerType.</returns>
		public override MarkerType GetDefaultMarkerType()
		{
			return MarkerType.Scatter;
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
			// Only CurChartType and Scatter are accepted; every other marker type returns false.
			bool retval = false;

			switch (markerType)
			{
				case MarkerType.CurChartType:
				case MarkerType.Scatter:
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

			// Runs after the base reconciliation so the base cannot turn gap alignment back on. An
			// axis missing from the map reads as null and is skipped.
			Axis3DX xAxis = (Axis3DX) axisMap [AxisTypes.X3D];

			if (xAxis != null)
				xAxis.IsGapAligned = false;

			Axis3DZ zAxis = (Axis3DZ) axisMap [AxisTypes.Z3D];

			if (zAxis != null)
				zAxis.IsGapAligned = false;
		}


		/// <summary>
		///  Reconciles the chart drawing state of the SeriesDrawing object to be characteristic of 
		///  the object being charted as a Scatter Type chart.
		/// </summary>
		/// <remarks>
		///  Marker Type is converted from curChartType, this flags are changed to reflect a scatter plot. 
		///  Lines and sticks are not allowed; symbols are always on.
		/// </remarks>
		public override void ReconcileSeriesDrawingProperties(SeriesDrawing seriesDrawing)
		{
			// The base call runs first and the three flags below then overwrite whatever it set.
			// If the base throws, the flags are not applied and the exception is dropped.
			try
			{
				// Anticipate that the markerType is not CurChartType.
				base.ReconcileSeriesDrawingProperties(seriesDrawing);

				// Override anyway some flags always be valid.
				seriesDrawing.LinesOn = false;
				seriesDrawing.SymbolsOn = true;
				seriesDrawing.SticksOn = false;
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		///  Calculates the min and max axis value range and the number of points on the axis.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <param name="seriesDrawingList">List of series drawings.</param>
		/// <param name="startDataPoint">The start data point.</param>
		/// <param name="endDataPoint">The end data point.</param>
		/// <param name="minValue">The min value.</param>
		/// <param name="maxValue">The max value.</param>
		/// <param name="points">The points.</param>
		public override void GetAxisData(
			AxisBase axis, 
			SeriesDrawingCollection seriesDrawingList, 
			int startDataPoint, 
			int endDataPoint,
			out double minValue,
			out double maxValue,
			out int points)
		{
			// Z Value mode is probably not enabled YET because it generally requires all the series
			// on a chart to be in Z Value mode.  Therefore, determine the number of reconciled
			// series drawings directly and use this as a point count and as a max value.

			if ((AxisTypes.Z3D == axis.GetAxisType ()) && (AxisMode.Category == axis.AxisMode))
			{
				// In Normal mode the Z range is 0 to the number of reconciled series. For example,
				// 3 reconciled series out of 5 give min 0, max 3 and 3 points.
				points = 0;
				minValue = 0.0;
				
				foreach (SeriesDrawing seriesDrawing in seriesDrawingList)
				{
					if (seriesDrawing.IsReconciled)
						points ++;
				}

				// Controversial assumption: Z scale is number of points, not range value.
				maxValue = (double) points;

				// With no reconciled series the axis falls back to 0..10 with 10 points, so it
				// still has a non-empty range.
				if (0 == points)
				{
					minValue = 0.0;
					maxValue = 10.0;
					points = 10;
				}
			}
			else
			{
				base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint, out minValue, out maxValue, out points);
			}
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

			// Contain all series symbols within one ClosestVertex symbol, to determine z-visibility after rotation and thereby draw in proper z-order.
			Marker3DClosestVertex marker3DClosestVertex = new Marker3DClosestVertex (marker3DSingleFileCage.OriginPoint, marker3DSingleFileCage.Width, marker3DSingleFileCage.Height, marker3DSingleFileCage.Depth);
			// The closest-vertex container goes into the cage before any symbols exist. Symbols
			// are added to this container, not to the cage directly.
			marker3DSingleFileCage.Add ((Marker3DBar) marker3DClosestVertex);

			// generate the symbols marker drawing objects for the series to be charted within the grid
			int iSeries = 0;
			// iSeries counts every series, including unreconciled ones, so a series' Z position is
			// its index in the full list. If only series 0 and 2 are reconciled, they sit at Z 0
			// and Z 2.
			foreach (SeriesDrawing seriesDrawing in ctx.SeriesDrawingList)
			{
				if (seriesDrawing.IsReconciled)
				{
					// Add the symbols to the scatter plot and the scatter plot to the marker cage.
					ConstructSeriesSymbols (ref ctx, seriesDrawing, iSeries, marker3DClosestVertex, marker3DSingleFileCage);
				}

				++ iSeries;
			}
		}


		/// <summary>
		///  Constructs a single 3D point for charting in a 3D Scatter Plot, taking into account CategoryAxisMode (coordinate 0) and ZValueAxisMode (coordinate 2).
		/// </summary>
		/// <param name="ctx">ChartGenerationContext instance.</param>
		/// <param name="seriesDrawing">Currently active SeriesDrawing.</param>
		private void ConstructSeriesSymbols (
				ref ChartGenerationContext ctx, // --> contains Grid object containing Grid3D object which references Grid3DSingleFile& origin,Width,Height,Depth
				SeriesDrawing seriesDrawing, // --> contains values to be rendered
				int iSeries, // --> current series within scatter plot
				Marker3DClosestVertex parent,
				Marker3DSingleFile marker3DSingleFileCage) // symbols are contained within a Marker3DSingleFile, which is contained by a Marker3DBinFile
		{
			int startAt;
			int endAt; // --> number of values to be rendered
			int step; // --> ignored in this context?
			// endAt is inclusive: the loop runs from startAt through endAt. step is not used here.
			seriesDrawing.CalcDataPointRange (ctx.StartDataPoint, ctx.EndDataPoint, out startAt, out endAt, out step);

			Pt3D ptPrev = new Pt3D (float.NaN, float.NaN, float.NaN);
			for (int i = startAt; i <= endAt; i ++)
			{
				// i is the position along the axis and iSorted is the data index in the X axis
				// sort order. Values are read at iSorted, while a Normal-mode X coordinate uses i.
				int iSorted = ctx.XAxis3D.GetSortedDataPoint (i);

				// A hidden point resets ptPrev to NaN, so the next visible symbol gets no
				// predecessor.
				if (! seriesDrawing.IsDataPointVisible (iSorted)) 
				{
					// No symbol will be drawn for this data point, however this data point might be used in graph line drawing.
					ptPrev = new Pt3D (float.NaN, float.NaN, float.NaN);
				}

				else
				{
					// Get current data point.
					float fX = (float) i;

					// In Normal X mode the X coordinate is the position i. In any other mode it is
					// the series' X value.
					if (AxisMode.Category != ctx.XAxis3D.AxisMode) // CategoryMode = Z Value
						fX = (float) seriesDrawing.GetSeries ().GetValue (SeriesComponent.X, iSorted);

					// Z defaults to the series index and is replaced by the series' Z value
					// outside Normal mode.
					float fZ = (float) iSeries;

					if (AxisMode.Category != ctx.ZAxis3D.AxisMode) // ZValueMode = Z Value.
						fZ = (float) seriesDrawing.GetSeries ().GetValue (SeriesComponent.Z, iSorted);

					float fY = (float) seriesDrawing.GetSeries ().GetValue (SeriesComponent.Y, iSorted);

					Pt3D ptThis = new Pt3D (fX, fY, fZ);

					// The symbols need to be placed within a ClosestVertex until after rotation so that they may be reordered for proper overlap geometry.
					Marker3DSymbol marker3DSymbol = new Marker3DSymbol (ptThis, ptPrev, ctx.Grid, seriesDrawing, iSorted, marker3DSingleFileCage);

					// Only the symbol's spot goes into the closest-vertex container, which orders
					// the symbols after rotation.
					parent.Add (marker3DSymbol.GetSpot3DSymbol ());

					ptPrev = ptThis;
				}
			}
		}


		/// <summary>
		///  Generates the 3D axis scaling (stretch) factors to make the axes xyz different lengths but look equal lengths on screen.
		/// </summary>
		/// <param name="ctx">ChartGenerationContext instance.</param>
		/// <param name="rectViewport">Drawing rectangle with values in pixels.</param>
		/// <param name="ptScale">Resulting scaling factors for X, Y and Z.</param>
		protected override void SetAxisScalingFactor (ref ChartGenerationContext ctx, ref RectangleF rectViewport, out SolvoTro.GSNet.Engine3D.Pt3D ptScale)
		{
			// Example: a 400x300 viewport with wall thickness 10 gives 390x290. With YExtent 100
			// and XExtent 20, ScaleX = 390*100/(290*20) ≈ 6.72. Y stays 1. A zero XExtent or
			// ZExtent gives a float infinity rather than an exception.
			float fWidthPixels = rectViewport.Width - ctx.Grid.Cage.WallThickness;
			float fHeightPixels = rectViewport.Height - ctx.Grid.Cage.WallThickness;

			// ScaleX = drawWidthPx * YExtent / (drawH * XExtent)
			float fScaleX = fWidthPixels * ctx.YExtent / (fHeightPixels * ctx.XExtent);

			// ScaleY = 1 (fixed)
			// ScaleZ = drawWidthPx * YExtent / (drawH * ZExtent)
			float fScaleZ = fWidthPixels * ctx.YExtent / (fHeightPixels * ctx.ZExtent);

			ptScale = new Pt3D (fScaleX, 1.0f, fScaleZ);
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
			// Always a scatter icon; seriesMarkerType is not consulted.
			markerIcon = new MarkerIconScatter(legendObjPtr);
			return markerIcon;
		}
	}
}
