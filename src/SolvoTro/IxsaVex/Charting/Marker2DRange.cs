/*
 * A range marker drawn as a vertical line from the low point up to the high point. A rectangle 10
 * pixels wide, centred on the high point's X, serves both mouse hit tests and the image-map area.
 * A hidden data point is not painted, never hit and writes no image-map entry.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DRange : MarkerBase
	{
		private PointF				pointLow;
		private RectangleF				rectHitTest = new RectangleF();

		public Marker2DRange(Grid grid,
			SeriesDrawing wrapper,
			int dataPointIndex,
			PointF high,
			PointF low,
			TextPainter.LabelPosition pos,
			ArrayList markerLabelData) : 
			base(grid,wrapper,dataPointIndex,high, pos, markerLabelData)
		{
			pointLow = low;

			// Worked case: high (40,20) and low (40,70) give X 35, Y 20, width 10, height 50. If
			// low lies above high the height is negative, and RectangleF.Contains then matches no
			// point.
			rectHitTest.X = high.X - 5;
			rectHitTest.Y = high.Y;
			rectHitTest.Width = 10;
			rectHitTest.Height = low.Y - high.Y;
		}

		public override void Paint(PaintEventArgs e)
		{
			// Any exception while painting is caught and ignored, so the marker is then simply not
			// drawn.
			try
			{
				Line			markerLine = seriesDrawing.MarkerLine;

				if (seriesDrawing.IsDataPointVisible(DataPoint))
					markerLine.PaintLine(e,pointLow,Point);
			}
			catch (Exception)
			{
			}
		}

		public override bool IsPointInObject(Point p)
		{
			bool		retVal=false;

			if (seriesDrawing.IsDataPointVisible(DataPoint))
			{
				retVal = this.rectHitTest.Contains(p);
			}

			return retVal;
		}

		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			if (null != seriesDrawing && seriesDrawing.IsDataPointVisible(DataPoint))
			{
				// The hit rectangle's coordinates are cut to whole pixels for the image map.
				Rectangle		r = new Rectangle((int)rectHitTest.X,(int)rectHitTest.Y, (int)rectHitTest.Width, (int)rectHitTest.Height);

				WriteImageMapRect(grid, output,r,
					GetUrl(DataPoint),
					GetMarkerToolTip(DataPoint),
					GetExtraString(DataPoint));
			}
		}
	}
}
