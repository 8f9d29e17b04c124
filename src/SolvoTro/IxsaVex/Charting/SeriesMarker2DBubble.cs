/*
 * Bubble markers. GenerateDrawingObjects walks the point range and turns each point's X and Y into
 * a pixel centre. CalcRelativeRadius scales its radius component into a drawn size, and a
 * Marker2DBubble is added for every centre with finite coordinates. Each radius is scaled against
 * the data range given to SetRadiusRange; left at the defaults both ends are 0, and every bubble
 * gets the middle size.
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
	/// Summary description for Marker2DBubble.
	/// </summary>
	public class SeriesMarker2DBubble : SeriesMarker2DLinear
	{
		/// <summary>
		/// The data radius range set by SetRadiusRange; CalcRelativeRadius maps a point's radius
		/// from this range into the drawn size range.
		/// </summary>
		internal float		minRadius = 0.0f;
		internal float 		maxRadius = 0.0f;

		public SeriesMarker2DBubble(Grid grid, SeriesDrawing wrapper, Hashtable axisMap):
			base(grid, wrapper, axisMap)
		{
		}
		public void SetRadiusRange(double minRadius, double maxRadius)
		{
			this.minRadius = (float)minRadius;
			this.maxRadius = (float)maxRadius;
		}

		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			try
			{
				PointF drawingPoint = new PointF(0,0);
				float radius = 0.0f;
				int startPtIndex = 0;
				int endPtIndex = 0;
				int dataPointCount = 0;
				int fakeStartPtIndex = startDataPoint;
				int fakeEndPtIndex = endDataPoint;

				CalcDataPointRange(fakeStartPtIndex, fakeEndPtIndex, out startPtIndex, out endPtIndex, out dataPointCount);

				for (int j = 0; j < dataPointCount; j++)
				{
					CalcRelativeRadius((j + startPtIndex), out radius);
					ArrayList markerLabelData = new ArrayList();
					// GenerateDrawingPoint adds no labels here, so markerLabelData holds only the
					// scaled radius.
					drawingPoint = GenerateDrawingPoint((j + startPtIndex), markerLabelData);
					CreateMarkerLabel(radius, seriesDrawing, axisY, markerLabelData);

					if(!Single.IsInfinity(drawingPoint.Y) && !Single.IsNaN(drawingPoint.Y) && 
						!Single.IsInfinity(drawingPoint.X) && !Single.IsNaN(drawingPoint.X)&& 
						!Single.IsInfinity(drawingPoint.Y) && !Single.IsNaN(drawingPoint.Y) && 
						!Single.IsInfinity(drawingPoint.X) && !Single.IsNaN(drawingPoint.X))
					{
						Marker2DBubble marker = new Marker2DBubble(grid, seriesDrawing, (j + startPtIndex), 
							drawingPoint, radius, TextPainter.LabelPosition.Center,	markerLabelData);
						markerList.Add(marker);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// X and Y are read at ptIndex as given, not at the axis' sorted index; in Category mode X
		/// is the transformed index position.
		/// </summary>
		protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData)
		{
			PointF drawingPoint = new PointF();
			try
			{
				if(axisX.AxisMode == AxisMode.Category)
				{
					drawingPoint.X = axisX.TransformPoint(ptIndex);
				}
				else
				{
					double xVal = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.X, ptIndex);
					double xAdjustedVal = xVal - axisX.drawingOriginAdjustment;
					drawingPoint.X = axisX.TransformPoint(xAdjustedVal);
				}
				double yVal = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Y, ptIndex);
				double yAdjustedVal = yVal - axisY.drawingOriginAdjustment;
				drawingPoint.Y = axisY.TransformPoint(yAdjustedVal);
			}
			catch (Exception)
			{
			}
			
			return drawingPoint;
		}

		/// <summary>
		/// The locals minRadius and maxRadius are the drawn range, while this.minRadius and
		/// this.maxRadius are the data range. Example: X extent 0 to 100 and Y extent 0 to 50 give
		/// fView 50 and a drawn range of 0.5 to 10. With a data range of 2 to 12, a radius of 7
		/// maps to 0.5 + 9.5 × 0.5 = 5.25, the same size an equal range gives.
		/// </summary>
		public void CalcRelativeRadius(int i, out float radius)
		{
			// The radius is scaled against the smaller of the two axis ranges, so the gap
			// between bubbles is not affected by a change of only one axis delta.
			radius = (float)this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Radius,i);

			float xView = Math.Abs(this.axisX.GetMaxWorldExtent() - this.axisX.GetMinWorldExtent());
			float yView = Math.Abs(this.axisY.GetMaxWorldExtent() - this.axisY.GetMinWorldExtent());
			float fView = Math.Min(xView, yView);
			float maxRadius = (float)(0.2f * fView);
			float minRadius = (float)(0.05f * maxRadius);

			if (this.minRadius == this.maxRadius)
			{
				// there is only 1 data point, don't shrink/expand it	
				radius = minRadius + ((maxRadius - minRadius) * 0.5f);
			}
			else
			{
				radius = minRadius
					+ ((maxRadius - minRadius) 
					*((radius - this.minRadius)/(this.maxRadius - this.minRadius)));
			}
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
	}	
}
