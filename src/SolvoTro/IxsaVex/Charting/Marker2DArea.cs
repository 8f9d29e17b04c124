/*
 * Marker for one data point of an area series. Its Paint body is empty, and it only places its
 * label and Y error bar at the halfway Y passed in, at the marker's X.
 */
using System.Drawing;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DArea : MarkerBase
	{
       private float yHalfway;

		public Marker2DArea(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF p, TextPainter.LabelPosition pos, ArrayList markerLabelData, float halfwayY) : base(grid, wrapper, dataPointIndex, p, pos, markerLabelData)
		{
          yHalfway = halfwayY;
		}

		
		protected override PointF GetMarkerLabelPoint() 
		{
			PointF pt = new PointF();

			// The label keeps the data point's X but uses the stored halfway Y instead of the
			// point's own Y.
			pt.Y = yHalfway;
			pt.X = Point.X;

			return pt;
		}


      public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
         //Note: Area drawn in series!

      }

      protected override bool ErrorBarsSupported() 
      {
         return true;
      }
	}
}
