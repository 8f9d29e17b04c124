/*
 * Horizontal stacked bar markers: each point's value is measured along X in pixels from the
 * value-axis zero line and placed after the pixels already stacked by earlier series, while the
 * category position gives Y. The floating subclass changes only what IsFloating reports. Both
 * Paint overrides pass straight to the base and swallow any exception.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;
using SeriesComponent = SolvoTro.IxsaVex.SeriesData.SeriesComponent;

namespace SolvoTro.IxsaVex.Charting
{	
	/// <summary>
	/// Summary description for Marker2DBarStackedHorz.
	/// </summary>
	public class SeriesMarker2DBarStackedHorz: SeriesMarker2DBarStacked
	{
		public SeriesMarker2DBarStackedHorz(Grid grid, SeriesDrawing wrapper, Hashtable axisMap,
			int nthSeries, int totalSeries): base(grid,wrapper,axisMap, nthSeries, totalSeries)
		{
		}
		
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
		}
		
		/// <summary>
		/// Returns the right end of this series' bar and gives its pixel length in yHeight.
		/// Example: zero line at 50, 30 pixels already stacked, value transforms to 90: yHeight =
		/// 40 and X = 50 + 30 + 40 = 120.
		/// </summary>
		protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData,
			float dataPtAccumulation, out float yHeight)	
		{
			PointF ptIndexLoc = new PointF(0,0);
			yHeight = 0;
			try
			{
				float yZeroValue = this.GenerateYZeroValue();
				double xValueOrig = 0;
				if (this.seriesDrawing.IsDataPointVisible(this.axisX.GetSortedDataPoint(ptIndex)))
				{
					xValueOrig = this.seriesDrawing.GetSeries().GetValue
						(SeriesComponent.Y, this.axisX.GetSortedDataPoint(ptIndex));
					this.CreateMarkerLabel(xValueOrig, this.seriesDrawing, this.axisY,  markerLabelData);
				}

				// A hidden point keeps a value of 0, so like zero and negative values it leaves
				// the point at (0,0) and yHeight at 0.
				if (xValueOrig > 0)
				{
					double xTransformedValue = xValueOrig - this.axisY.drawingOriginAdjustment;
					ptIndexLoc.Y = this.axisX.TransformPoint(ptIndex);
					float xValue = this.axisY.TransformPoint(xTransformedValue);
					yHeight = xValue - yZeroValue;

					ptIndexLoc.X = yZeroValue + dataPtAccumulation + yHeight;
				}
			}
			catch(Exception)
			{
			}
			return ptIndexLoc;
		}
		
		public override void Paint(PaintEventArgs e)
		{
			try
			{		
				base.Paint(e);
			}
			catch(Exception)
			{
			}
		}	

		protected override bool IsFloating()
		{
			return false;
		}
	}

	/// <summary>
	/// Summary description for Marker2DBarStackedFloatingHorz.
	/// </summary>
	public class SeriesMarker2DBarStackedFloatingHorz: SeriesMarker2DBarStackedHorz
	{
		public SeriesMarker2DBarStackedFloatingHorz(Grid grid, SeriesDrawing wrapper, Hashtable axisMap,
			int nthSeries, int totalSeries): base(grid,wrapper,axisMap, nthSeries, totalSeries)
		{
		}
		
		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);
			}
			catch(Exception)
			{
			}
		}	

		protected override bool IsFloating()
		{
			return true;
		}
	}
}
