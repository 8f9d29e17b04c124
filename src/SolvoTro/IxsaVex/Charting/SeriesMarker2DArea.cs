/*
 * Draws an area series. GenerateDrawingObjects turns each data point in range into a pixel point
 * and a Marker2DArea, then SetAreaPoints closes those points into a polygon stored in areaPts.
 * Painting, both hit tests and image map output rebuild a GraphicsPath from areaPts through
 * CreateAreaPath, so a generator must run before any of them. Paint fills the polygon and, if
 * enabled, outlines it. The base class then draws markers, symbols, error bars and labels on top.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This set of classes focus on x/y series that aren't distance dependent but just
	/// a straight on y=f(x) function. 
	/// </summary>
	public class SeriesMarker2DArea : SeriesMarker2DLinear
	{
		#region Member Variables
		/// <summary>
		/// The closed outline of the area in pixels. It is null before generation and when no point
		/// was drawable; stacked subclasses fill it through SetAreaPoints too.
		/// </summary>
		internal PointF[] areaPts = null;
		#endregion

		#region Constructors
		public SeriesMarker2DArea(Grid grid, SeriesDrawing wrapper, Hashtable axisMap):base(grid, wrapper, axisMap)
		{
		}
		#endregion

		/// <summary>
		/// One marker per drawable point, and the area polygon from the zero line up through the
		/// points and back down to the zero line.
		/// </summary>
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			try
			{
				int startAt, endAt, totalPoints;
				// A negative or reversed range selects the whole series, and the end is capped at
				// the last data point.
				CalcDataPointRange(startDataPoint, endDataPoint, out startAt, out endAt, out totalPoints);
				float yZeroPoint = GenerateYZeroValue();
				ArrayList points = new ArrayList();
				for (int i = 0; i < totalPoints; i++)
				{
					ArrayList markerLabelData = new ArrayList();
					PointF pt = GenerateDrawingPoint(startAt + i, markerLabelData);
					// Points with a non-finite coordinate are skipped, so they get no marker and
					// the polygon joins their neighbours directly.
					if (float.IsInfinity(pt.Y) || float.IsNaN(pt.Y) || float.IsInfinity(pt.X) || float.IsNaN(pt.X))
						continue;
					points.Add(pt);
					// The label anchor sits halfway between the point and the zero line: a point
					// at Y 40 with the zero line at 200 gives 120.
					markerList.Add(new Marker2DArea(grid, seriesDrawing, axisX.GetSortedDataPoint(startAt + i), pt,
						TextPainter.LabelPosition.Top, markerLabelData, (pt.Y + yZeroPoint) / 2f));
				}
				// Passing no bottom points makes the polygon close along the zero line.
				SetAreaPoints(points, null, yZeroPoint);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The polygon along the top points and back along the bottom points (the zero line when
		/// there are none).
		/// </summary>
		internal void SetAreaPoints(ArrayList topPoints, ArrayList bottomPoints, float yZeroPoint)
		{
			// With no drawable points there is no polygon, and areaPts is reset to null.
			if (topPoints.Count == 0)
			{
				areaPts = null;
				return;
			}
			ArrayList polygon = new ArrayList(topPoints);
			if (bottomPoints == null)
			{
				// Example: top points (10,50), (20,30) and (30,60) with the zero line at 200
				// append (30,200) and then (10,200), closing the shape under the last and first
				// points.
				PointF last = (PointF)topPoints[topPoints.Count - 1];
				PointF first = (PointF)topPoints[0];
				polygon.Add(new PointF(last.X, yZeroPoint));
				polygon.Add(new PointF(first.X, yZeroPoint));
			}
			else
			{
				// The bottom edge is added in reverse, so the outline runs along the top one way
				// and back along the bottom the other way without crossing itself.
				for (int i = bottomPoints.Count - 1; i >= 0; i--)
					polygon.Add(bottomPoints[i]);
			}
			areaPts = (PointF[])polygon.ToArray(typeof(PointF));
		}

		#region Pure virtual overrides
		protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData)
		{
			PointF dataPt;
			dataPt = new PointF();
			try
			{
				// In category mode X comes from the point index and no X label is made. Otherwise
				// the X value is shifted by the axis origin adjustment and its label goes into
				// markerLabelData ahead of the Y label.
				if (AxisMode.Category == axisX.AxisMode)
				{
					dataPt.X = axisX.TransformPoint(ptIndex);
				}
				else
				{
					double ptSource = seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.X, axisX.GetSortedDataPoint(ptIndex));
					double ptX = ptSource - axisX.drawingOriginAdjustment;
					dataPt.X= axisX.TransformPoint(ptX);
					CreateMarkerLabel(ptSource, this.seriesDrawing, axisX, markerLabelData);
				}
				double ptYSource = 0;
				// A point that is not visible takes the value 0 instead of its data, so the area
				// still has a vertex there.
				if (seriesDrawing.IsDataPointVisible(axisX.GetSortedDataPoint(ptIndex)))
				{
					ptYSource = seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, axisX.GetSortedDataPoint(ptIndex));
				}
				double ptY = ptYSource - axisY.drawingOriginAdjustment;
				dataPt.Y = axisY.TransformPoint(ptY);
				CreateMarkerLabel(ptYSource, this.seriesDrawing, this.axisY, markerLabelData);
			}
			catch (Exception)
			{
			}
			return dataPt;
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				using (GraphicsPath areaPath = new GraphicsPath())
				{
					CreateAreaPath(areaPath);
					this.seriesDrawing.MarkerFill.FillPath(e, areaPath);
					if (seriesDrawing.MarkerOutlineEnabled)
					{
						this.seriesDrawing.MarkerOutline.PaintPath(e, areaPath);
					}
				}
				// The base paint runs after the fill, so markers and labels sit over the area.
				base.Paint(e);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The functionality respects both markers in the series and the path of the area to determine hit.
		/// </summary>
		public override bool IsPointInObject(Point p)
		{
			// Markers are tested first; the polygon is tested only when no marker is hit.
			bool retVal = base.IsPointInObject(p);
			if (!retVal)
			{
				using (GraphicsPath areaPath = new GraphicsPath())
				{
					CreateAreaPath(areaPath);
					retVal = areaPath.IsVisible(p);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Tests only the polygon. The base IsPointInObject with event args falls back to this when
		/// no marker is hit.
		/// </summary>
		public override bool IsPointInSeriesMarker(Point p)
		{
			bool retVal = false;
			if (!retVal)
			{
				using (GraphicsPath areaPath = new GraphicsPath())
				{
					CreateAreaPath(areaPath);
					retVal = areaPath.IsVisible(p);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Each marker writes its own image map entry first, then one polygon entry covers the
		/// whole area.
		/// </summary>
		public override void WriteImageMapInfo(System.Web.UI.HtmlTextWriter output)
		{
			foreach (MarkerBase m in this.markerList)
			{
				m.WriteImageMapInfo(output);
			}

			using (GraphicsPath areaPath = new GraphicsPath())
			{
				CreateAreaPath(areaPath);
				WriteImageMapPoly(grid, output, areaPath.PathPoints, seriesDrawing.ImageMapUrl, seriesDrawing.SeriesName, seriesDrawing.ImageMapExtraString);
			}
		}


		#endregion

		#region Create data helper functions
		private void CreateAreaPath(GraphicsPath areaPath)
		{
			if (null == areaPath)
				return;
			// Reset clears any earlier figures, so the path holds only the current polygon.
			areaPath.Reset();
			areaPath.StartFigure();
			areaPath.AddPolygon(areaPts);
			areaPath.CloseFigure();
		}


		#endregion
	}
}
