/*
 * Builds the 3D markers for Z-clustered bars, stacked bars and line ribbons, and the pie markers
 * for the tilted pie. Each bar and line type overrides GenerateGridDrawingObjects3D. It makes the
 * cage with CreateCage, narrows the X categories with CalcDataPointRange, and adds markers in
 * unit-sized cells, one subordinate section per category for the bars. A horizontal type runs its
 * vertical base unchanged, then flips the finished cage, and it uses horizontal axis scaling and a
 * horizontal legend icon. The floating and percent stacks change only the IsFloating and IsPercent
 * flags that the stacked generator reads.
 */
using System;
using System.Collections;

using SolvoTro.GSNet.Engine3D;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;

using Rect = System.Drawing.RectangleF;

namespace SolvoTro.GSNet.Charting
{
	// The 3D chart types that ChartTypeBase.CreateChartType makes and that were not in the tree,
	// written from the factory and the 3D types beside them (ChartType3DBarSimple and its
	// horizontal form, ChartType3DZSeries, ChartType3DZStacked, ChartType2DPie): bars clustered
	// along Z, stacked bars (plain, floating and percent), lines as ribbons along Z, and the
	// tilted pie. Each horizontal form is its vertical one turned as ChartType3DBarSimpleHorz
	// turns ChartType3DBarSimple.

	/// <summary>Bars with each series in its own row along Z.</summary>
	[CLSCompliant(true)]
	public class ChartType3DBarZCluster : ChartType3DZSeries
	{
		public override ChartType GetChartType() { return ChartType.BarZCluster3D; }

		public override MarkerType GetDefaultMarkerType() { return MarkerType.Bar; }

		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			return MarkerType.CurChartType == markerType || MarkerType.Bar == markerType;
		}

		protected override void GenerateGridDrawingObjects3D(ref ChartGenerationContext ctx, out Marker3DSingleFile marker3DSingleFileCage)
		{
			marker3DSingleFileCage = CreateCage(ref ctx, AxisOrientation.xAxis);

			int iStartDP, iEndDP, iReconciledDP;
			CalcDataPointRange(ctx.StartDataPoint, ctx.EndDataPoint, ctx.XAxis3D.GetTotalDataPoints(),
				out iStartDP, out iEndDP, out iReconciledDP);

			// BarGap is a percentage of the cell, split between both sides: BarGap 20 gives a gap
			// of 0.1 each side and a bar 0.8 wide.
			float gapX = (float)(0.5 * ctx.XAxis3D.BarGap / 100);
			float gapZ = (float)(0.5 * ctx.ZAxis3D.BarGap / 100);
			// Bars grow from the edge of the Y extent nearest zero: a range of 10..50 gives base
			// 10, -50..-10 gives -10, and a range spanning zero gives 0.
			float base3DYValue = ctx.YExtentMin > 0 ? ctx.YExtentMin : ctx.YExtentMax < 0 ? ctx.YExtentMax : 0;

			int index = 0;
			// index counts every X slot of the extent, including those outside the data range, so
			// each section keeps its slot position.
			for (int i = (int)ctx.XExtentMin; i < (int)ctx.XExtentMax; i++)
			{
				if ((iStartDP <= i) && (i <= iEndDP))
				{
					Marker3DSingleFile section = marker3DSingleFileCage.CreateSubordindateSection(index, (int)ctx.XExtent, AxisOrientation.xAxis);
					int dataPoint = ctx.XAxis3D.GetSortedDataPoint(i);
					// row goes up for each reconciled series even when its point is missing or
					// hidden, so each series keeps its own Z row; unreconciled series skip the
					// increment.
					int row = 0;
					foreach (SeriesDrawing seriesDrawing in ctx.SeriesDrawingList)
					{
						if (!seriesDrawing.IsReconciled)
							continue;
						if (dataPoint < seriesDrawing.GetSeries().DataPointCount(SeriesComponent.Y) && seriesDrawing.IsDataPointVisible(dataPoint))
						{
							float val = (float)seriesDrawing.GetSeries().GetValue(SeriesComponent.Y, dataPoint);
							// Using the lower of base and value lets a bar below the base start at
							// its value. Example: base 10 and value 30 give origin Y 10 and height
							// 20.
							Pt3D origin = new Pt3D(gapX, Math.Min(base3DYValue, val), row + gapZ);
							Marker3DBar bar = new Marker3DBar(origin, 1f - 2 * gapX, Math.Abs(val - base3DYValue), 1f - 2 * gapZ,
								seriesDrawing, dataPoint, marker3DSingleFileCage);
							section.AddRelative(bar, AxisOrientation.yAxis);
						}
						row++;
					}
					marker3DSingleFileCage.Add(section);
				}
				index++;
			}
		}

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBar(legendObjPtr);
		}
	}

	[CLSCompliant(true)]
	public class ChartType3DBarZClusterHorz : ChartType3DBarZCluster
	{
		public override ChartType GetChartType() { return ChartType.BarZCluster3DHorizontal; }

		protected override void GenerateGridDrawingObjects3D(ref ChartGenerationContext ctx, out Marker3DSingleFile marker3DSingleFileCage)
		{
			// Bars are built upright first, then the whole cage is turned so X runs downward, and
			// the shared context records the flip.
			base.GenerateGridDrawingObjects3D(ref ctx, out marker3DSingleFileCage);
			ctx.IsFlipXYWithXDown = true;
			marker3DSingleFileCage.FlipXYWithXDown(ctx.XExtentMax);
		}

		protected override void SetAxisScalingFactor(ref ChartGenerationContext ctx, ref Rect rectViewport, out Pt3D ptScale)
		{
			SetAxisScalingFactorHorzDefault(ref ctx, ref rectViewport, out ptScale);
		}

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBarHoriz(legendObjPtr);
		}
	}

	/// <summary>
	/// The series' bars of a data point stacked on each other (negative values count as zero).
	/// A floating chart does not draw its first series, so the others float above it; a percent
	/// chart stacks each series' share of the data point's total.
	/// </summary>
	[CLSCompliant(true)]
	public class ChartType3DBarStacked : ChartType3DZStacked
	{
		public override ChartType GetChartType() { return ChartType.BarStacked3D; }

		public override MarkerType GetDefaultMarkerType() { return MarkerType.Bar; }

		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			return MarkerType.CurChartType == markerType || MarkerType.Bar == markerType;
		}

		protected virtual bool IsFloating() { return false; }

		protected virtual bool IsPercent() { return false; }

		protected override void GenerateGridDrawingObjects3D(ref ChartGenerationContext ctx, out Marker3DSingleFile marker3DSingleFileCage)
		{
			marker3DSingleFileCage = CreateCage(ref ctx, AxisOrientation.xAxis);

			int iStartDP, iEndDP, iReconciledDP;
			CalcDataPointRange(ctx.StartDataPoint, ctx.EndDataPoint, ctx.XAxis3D.GetTotalDataPoints(),
				out iStartDP, out iEndDP, out iReconciledDP);

			float gapX = (float)(0.5 * ctx.XAxis3D.BarGap / 100);
			float gapZ = (float)(0.5 * ctx.ZAxis3D.BarGap / 100);

			int index = 0;
			for (int i = (int)ctx.XExtentMin; i < (int)ctx.XExtentMax; i++)
			{
				if ((iStartDP <= i) && (i <= iEndDP))
				{
					Marker3DSingleFile section = marker3DSingleFileCage.CreateSubordindateSection(index, (int)ctx.XExtent, AxisOrientation.xAxis);
					int dataPoint = ctx.XAxis3D.GetSortedDataPoint(i);

					// The total sums StackValue over the whole series list; it is used only for
					// percent shares.
					double total = 0;
					foreach (SeriesDrawing seriesDrawing in ctx.SeriesDrawingList)
						total += StackValue(seriesDrawing, dataPoint);

					Marker3DStackedStratum stack = new Marker3DStackedStratum(new Pt3D(gapX, 0f, gapZ), 1f - 2 * gapX, 0f, 1f - 2 * gapZ);
					bool first = true;
					foreach (SeriesDrawing seriesDrawing in ctx.SeriesDrawingList)
					{
						// Series drawn as neither this chart type nor bars are left out of the
						// stack.
						if (!seriesDrawing.IsReconciled || !CanMarkerCoexist(seriesDrawing.MarkerType))
							continue;
						double value = StackValue(seriesDrawing, dataPoint);
						if (IsPercent())
							value = total > 0 ? value / total * 100.0 : 0;
						// In a floating chart the first stacked series becomes a layer with no
						// owner, so it takes up height and the later layers sit above it; first
						// changes only after a series is actually added.
						object owner = (first && IsFloating()) ? null : new Marker3DStratum(seriesDrawing, dataPoint, marker3DSingleFileCage);
						stack.AddStratum(owner, (float)value);
						first = false;
					}
					// One stack per section, holding all series of that data point.
					section.AddRelative((Rect3D)stack, AxisOrientation.yAxis);
					marker3DSingleFileCage.Add(section);
				}
				index++;
			}
		}

		/// <summary>
		/// Returns 0 for an unreconciled series, a point past the series' Y count or a hidden
		/// point, so these add nothing to the total or the stack.
		/// </summary>
		private static double StackValue(SeriesDrawing seriesDrawing, int dataPoint)
		{
			if (!seriesDrawing.IsReconciled || dataPoint >= seriesDrawing.GetSeries().DataPointCount(SeriesComponent.Y)
				|| !seriesDrawing.IsDataPointVisible(dataPoint))
				return 0;
			return Math.Max(0, seriesDrawing.GetSeries().GetValue(SeriesComponent.Y, dataPoint));
		}

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBar(legendObjPtr);
		}
	}

	[CLSCompliant(true)]
	public class ChartType3DBarStackedHorz : ChartType3DBarStacked
	{
		public override ChartType GetChartType() { return ChartType.BarStacked3DHorizontal; }

		protected override void GenerateGridDrawingObjects3D(ref ChartGenerationContext ctx, out Marker3DSingleFile marker3DSingleFileCage)
		{
			// The same turn as the clustered horizontal type, applied after the stack is built.
			base.GenerateGridDrawingObjects3D(ref ctx, out marker3DSingleFileCage);
			ctx.IsFlipXYWithXDown = true;
			marker3DSingleFileCage.FlipXYWithXDown(ctx.XExtentMax);
		}

		protected override void SetAxisScalingFactor(ref ChartGenerationContext ctx, ref Rect rectViewport, out Pt3D ptScale)
		{
			SetAxisScalingFactorHorzDefault(ref ctx, ref rectViewport, out ptScale);
		}

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconBarHoriz(legendObjPtr);
		}
	}

	[CLSCompliant(true)]
	public class ChartType3DBarStackedFloating : ChartType3DBarStacked
	{
		public override ChartType GetChartType() { return ChartType.BarStackedFloating3D; }

		protected override bool IsFloating() { return true; }
	}

	[CLSCompliant(true)]
	public class ChartType3DBarStackedFloatingHorz : ChartType3DBarStackedHorz
	{
		public override ChartType GetChartType() { return ChartType.BarStackedFloating3DHorizontal; }

		/// <summary>
		/// Takes the flip from ChartType3DBarStackedHorz and the floating layers from this flag.
		/// </summary>
		protected override bool IsFloating() { return true; }
	}

	[CLSCompliant(true)]
	public class ChartType3DBarStackedPercent : ChartType3DBarStacked
	{
		public override ChartType GetChartType() { return ChartType.BarStackedPercent3D; }

		protected override bool IsPercent() { return true; }

		/// <summary>The Y axis of a percent chart runs from 0 to 100.</summary>
		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint,
			out double minValue, out double maxValue, out int points)
		{
			// The base still supplies the point count and every other axis's range; only the 3D Y
			// axis is fixed.
			base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint, out minValue, out maxValue, out points);
			if (AxisTypes.Y3D == axis.GetAxisType())
			{
				minValue = 0;
				maxValue = 100;
			}
		}
	}

	[CLSCompliant(true)]
	public class ChartType3DBarStackedPercentHorz : ChartType3DBarStackedHorz
	{
		public override ChartType GetChartType() { return ChartType.BarStackedPercent3DHorizontal; }

		/// <summary>
		/// This type derives from the horizontal stack, not the percent type, so it repeats the
		/// percent flag and the fixed Y range itself.
		/// </summary>
		protected override bool IsPercent() { return true; }

		public override void GetAxisData(AxisBase axis, SeriesDrawingCollection seriesDrawingList, int startDataPoint, int endDataPoint,
			out double minValue, out double maxValue, out int points)
		{
			base.GetAxisData(axis, seriesDrawingList, startDataPoint, endDataPoint, out minValue, out maxValue, out points);
			if (AxisTypes.Y3D == axis.GetAxisType())
			{
				minValue = 0;
				maxValue = 100;
			}
		}
	}

	/// <summary>
	/// Each series as a ribbon in its own row along Z: between two data points, a slab whose top
	/// follows the line from one value to the next, a fortieth of the Y range thick.
	/// </summary>
	[CLSCompliant(true)]
	public class ChartType3DLine : ChartType3DZSeries
	{
		public override ChartType GetChartType() { return ChartType.Line3D; }

		public override MarkerType GetDefaultMarkerType() { return MarkerType.Line; }

		public override bool CanMarkerCoexist(MarkerType markerType)
		{
			return MarkerType.CurChartType == markerType || MarkerType.Line == markerType;
		}

		protected override void GenerateGridDrawingObjects3D(ref ChartGenerationContext ctx, out Marker3DSingleFile marker3DSingleFileCage)
		{
			marker3DSingleFileCage = CreateCage(ref ctx, AxisOrientation.xAxis);

			int iStartDP, iEndDP, iReconciledDP;
			CalcDataPointRange(ctx.StartDataPoint, ctx.EndDataPoint, ctx.XAxis3D.GetTotalDataPoints(),
				out iStartDP, out iEndDP, out iReconciledDP);

			float gapZ = (float)(0.5 * ctx.ZAxis3D.BarGap / 100);
			// Example: a Y extent of 200 gives a ribbon 5 thick; float.Epsilon keeps the thickness
			// above zero when the extent is 0.
			float thickness = Math.Max(ctx.YExtent / 40f, float.Epsilon);
			int row = 0;
			foreach (SeriesDrawing seriesDrawing in ctx.SeriesDrawingList)
			{
				// Unreconciled series get no row; every other series advances row once, whether or
				// not it draws segments.
				if (!seriesDrawing.IsReconciled)
					continue;
				Series series = seriesDrawing.GetSeries();
				// Each step joins sorted points i and i+1, so the loop stops one short of the data
				// range end and of the X extent.
				for (int i = Math.Max(iStartDP, (int)ctx.XExtentMin); i < iEndDP && i + 1 < (int)ctx.XExtentMax; i++)
				{
					int pointA = ctx.XAxis3D.GetSortedDataPoint(i);
					int pointB = ctx.XAxis3D.GetSortedDataPoint(i + 1);
					// A segment needs both ends present and visible; otherwise that stretch is
					// left empty.
					if (pointA >= series.DataPointCount(SeriesComponent.Y) || pointB >= series.DataPointCount(SeriesComponent.Y)
						|| !seriesDrawing.IsDataPointVisible(pointA) || !seriesDrawing.IsDataPointVisible(pointB))
						continue;
					float valueA = (float)series.GetValue(SeriesComponent.Y, pointA);
					float valueB = (float)series.GetValue(SeriesComponent.Y, pointB);
					// Example: values 10 and 20 with thickness 5 give a bottom of 5.
					float bottom = Math.Min(valueA, valueB) - thickness;

					// X runs from the middle of one category to the middle of the next.
					Marker3DStackedStratum ribbon = new Marker3DStackedStratum(new Pt3D(i - ctx.XExtentMin + 0.5f, bottom, row + gapZ),
						1f, 0f, 1f - 2 * gapZ);
					// The ownerless lower layer rises from the bottom to value minus thickness at
					// each end, 0 at A and 10 at B in the example, so it is not drawn. The visible
					// top layer then runs from 5 to 10 at A and from 15 to 20 at B, and its top
					// follows the line.
					ribbon.AddStratum(null, valueA - thickness - bottom, valueB - thickness - bottom, AxisOrientation.xAxis);
					// The segment's marker is tied to its starting point pointA.
					ribbon.AddStratum(new Marker3DStratum(seriesDrawing, pointA, marker3DSingleFileCage), thickness, thickness, AxisOrientation.xAxis);
					marker3DSingleFileCage.Add((Rect3D)ribbon);
				}
				row++;
			}
		}

		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			return new MarkerIconLine(legendObjPtr);
		}
	}

	/// <summary>The pie drawn tilted and with thickness.</summary>
	[CLSCompliant(true)]
	internal class ChartType3DPie : ChartType2DPie
	{
		public override ChartType GetChartType() { return ChartType.Pie3D; }

		/// <summary>
		/// A series marked as the current chart type uses the default marker type. Only pie series
		/// get a SeriesMarker3DPie, generated over the data point range and added to the grid's
		/// object list. Other series add nothing, and an exception while building leaves that
		/// series out.
		/// </summary>
		protected override void GenerateGridDrawingObjectForSeries(Grid grid, Hashtable axisMap, ArrayList visualGridObjList,
			SeriesDrawing seriesDrawing, int nthSeries, int totalSeries, int startDataPoint, int endDataPoint)
		{
			try
			{
				MarkerType seriesMarkerType = seriesDrawing.MarkerType;
				if (MarkerType.CurChartType == seriesMarkerType)
					seriesMarkerType = GetDefaultMarkerType();
				if (MarkerType.Pie == seriesMarkerType)
				{
					SeriesMarkerBase markerSession = new SeriesMarker3DPie(grid, seriesDrawing, axisMap);
					markerSession.GenerateDrawingObjects(startDataPoint, endDataPoint);
					visualGridObjList.Add(markerSession);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
