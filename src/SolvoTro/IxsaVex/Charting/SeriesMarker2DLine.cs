/*
 * Line markers. GenerateDrawingObjects maps each point in range to a pixel point and chains each
 * new Marker2DLine to the one before it. Every marker is given the same Y zero plane. Paint passes
 * to the base and swallows any exception.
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
	/// Summary description for Marker2DLine.
	/// </summary>
	public class SeriesMarker2DLine : SeriesMarker2DLinear
	{
		public SeriesMarker2DLine(Grid grid, SeriesDrawing wrapper, Hashtable axisMap):
			base(grid, wrapper, axisMap)
		{
		}

		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			try
			{
				PointF drawingPoint = new PointF();
				Marker2DLine prevMarker = null;
				// Computed once and shared by every marker in the range.
				float yZeroPlane = GenerateYZeroValue();
				
				int startPtIndex = 0;
				int endPtIndex = 0;
				int dataPointCount = 0;
				CalcDataPointRange(startDataPoint, endDataPoint, out startPtIndex, out endPtIndex, out dataPointCount);
				for (int j = 0; j < dataPointCount; j++)
				{
					ArrayList markerLabelData = new ArrayList();
					drawingPoint = GenerateDrawingPoint((j + startPtIndex), markerLabelData);
					// A point with an infinite or NaN coordinate gets no marker, and prevMarker
					// stays on the last one added, so the next marker links past the gap.
					if(!Single.IsInfinity(drawingPoint.Y) && !Single.IsNaN(drawingPoint.Y) && 
						!Single.IsInfinity(drawingPoint.X) && !Single.IsNaN(drawingPoint.X))
					{
						Marker2DLine marker = new Marker2DLine(grid, seriesDrawing, axisX.GetSortedDataPoint(j + startPtIndex), 
							drawingPoint, prevMarker, yZeroPlane, TextPainter.LabelPosition.Top, markerLabelData);
						markerList.Add(marker);
						prevMarker = marker;
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// In Category mode X is the transformed index and carries no label. In value mode X is
		/// read at the sorted index and shifted by drawingOriginAdjustment, and its raw value is
		/// labelled first. So markerLabelData holds [x, y] in value mode and [y] in Category mode.
		/// </summary>
		protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData)
		{
			PointF drawingPoint = new PointF();
			try
			{
				if(axisX.AxisMode == AxisMode.Category)
				{
					drawingPoint.X = axisX.TransformPoint((float)ptIndex);
				}
				else
				{
					double xVal = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.X, this.axisX.GetSortedDataPoint(ptIndex));
					double xAdjustedVal = xVal - axisX.drawingOriginAdjustment;
					drawingPoint.X = axisX.TransformPoint(xAdjustedVal);
					CreateMarkerLabel(xVal, seriesDrawing, axisX, markerLabelData);
				}
				// Y is read at the sorted index, as X is above.
				double yVal = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Y, this.axisX.GetSortedDataPoint(ptIndex));
				double yAdjustedVal = yVal - axisY.drawingOriginAdjustment;
				drawingPoint.Y = axisY.TransformPoint(yAdjustedVal);
				CreateMarkerLabel(yVal, seriesDrawing, axisY, markerLabelData);
			}
			catch (Exception)
			{
			}
			
			return drawingPoint;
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
