/*
 * Draws a horizontal 3D bar chart. It builds the vertical bar geometry from ChartType3DBarSimple
 * and then flips X and Y so that the categories run down the plot. It keeps the parent's axis
 * data, marker rules and cluster layout, and changes only the chart type, the orientation, the
 * axis scaling and the legend icon.
 */
using System;

using SolvoTro.GSNet;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

using Rect = System.Drawing.RectangleF;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for ChartType3DBarSimpleHorz.
	/// </summary>
	[CLSCompliant(true)]

	public class ChartType3DBarSimpleHorz : ChartType3DBarSimple
	{
		//---------------------------------------------
		public ChartType3DBarSimpleHorz()
		{
		}

		//---------------------------------------------
		public override ChartType GetChartType()
		{
			return ChartType.BarSimple3DHorizontal;
		}

		//---------------------------------------------
		protected override void GenerateGridDrawingObjects3D(
            ref ChartGenerationContext ctx,
            out Marker3DSingleFile marker3DSingleFileCage)
		{
            // The flip has to follow this call, because the cage is filled only once the base has
            // built it.
            base.GenerateGridDrawingObjects3D(ref ctx, out marker3DSingleFileCage);
            // The vertical geometry is built first, then flipped so X runs down; the context flag
            // tells later stages about the flip.
            ctx.IsFlipXYWithXDown = true;
			marker3DSingleFileCage.FlipXYWithXDown(ctx.XExtentMax);
		}

		//---------------------------------------------
		protected override void SetAxisScalingFactor(ref ChartGenerationContext ctx,
			ref Rect rectViewport,
			out Engine3D.Pt3D ptScale )
		{
			// This replaces the parent's scaling, which divides depth among the series, with the
			// shared horizontal helper.
			SetAxisScalingFactorHorzDefault(ref ctx, ref rectViewport, out ptScale);
		}

		//---------------------------------------------
		public override MarkerIconBase CreateMarkerIcon(LegendObject legendObjPtr, MarkerType seriesMarkerType)
		{
			// The legend uses a horizontal bar icon to match the flipped bars.
			MarkerIconBase icon = new MarkerIconBarHoriz(legendObjPtr);
			return(icon);
		}
	} // class ChartType3DBarSimpleHorz
}
