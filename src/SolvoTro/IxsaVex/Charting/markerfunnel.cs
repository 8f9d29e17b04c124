/*
 * A funnel segment marker. The segment's outline comes from SeriesMarkerFunnel.CreateMarkerPath
 * given the two bounding rectangles, and the same path serves painting, hit tests and the image
 * map. Paint fills the outline only inside a clip rectangle that starts at the fill line. It then
 * restores the caller's clip and strokes the outline with the grid's funnel axis pen. Labels go
 * above the marker point by the series label gap, with an alignment chosen from that gap and the
 * rotation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class  MarkerFunnel : MarkerBase
	{
		internal	PointF		axisLabelPoint;
		internal	RectangleF	rectRight;
		internal	RectangleF	rectLeft;
		internal	float			percentFill;

		/// <summary>
		/// The funnel segment between the arcs rectLeft and rectRight, filled for percentFill (0
		/// to 1) of its height; the axis label is drawn at axisLabel.
		/// </summary>
		public MarkerFunnel(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF p, RectangleF rectLeft,
			RectangleF rectRight, float percentFill, PointF axisLabel, System.Collections.ArrayList markerLabelData)
			: base(grid, wrapper, dataPointIndex, p, TextPainter.LabelPosition.Top, markerLabelData)
		{
			this.rectLeft = rectLeft;
			this.rectRight = rectRight;
			this.percentFill = percentFill;
			this.axisLabelPoint = axisLabel;
		}

		public override PointF GetSymbolPoint()
		{
			return GetMarkerLabelPoint();
		}

		public override void Paint(PaintEventArgs e)
		{
            try
            {
                using (GraphicsPath fillPath = new GraphicsPath())
                {
                    SeriesMarkerFunnel.CreateFillPath(fillPath, rectLeft, rectRight, percentFill);


                    using (GraphicsPath markerPath = new GraphicsPath())
                    {
                        SeriesMarkerFunnel.CreateMarkerPath(markerPath, rectLeft, rectRight);

                        if (null != fillPath && null != markerPath)
                        {
                            using (Region origRegion = e.Graphics.Clip)
                            {
                                // The fill clip starts at the middle of the left rectangle and
                                // reaches the right edge of rectRight.
                                float x = rectLeft.X + rectLeft.Width / 2.0f;
                                // The top of the fill, measured up from the bottom of rectLeft. Y
                                // 100, height 50 and percentFill 0.4 give 100 + 50 − 20 = 130, so
                                // only the lower part is filled.
                                float y = rectLeft.Y + rectLeft.Height - rectLeft.Height * percentFill;
                                float w = rectRight.X + rectRight.Width - x;
                                float h = y + rectLeft.Height * percentFill;
                                RectangleF fillRect = new RectangleF(x, y, w, h);

                                e.Graphics.SetClip(fillRect);

                                seriesDrawing.GetDataPointMarkerFill(DataPoint).FillPath(e, markerPath);

                                // The caller's clip is restored before the outline is drawn, so
                                // the outline is not cut to the filled part.
                                e.Graphics.SetClip(origRegion, CombineMode.Replace);
                            }
                        }
                        using (Pen outlinePen = new Pen(grid.AxisFunnel.Color, grid.AxisFunnel.LineWidth))
                        {
                            e.Graphics.DrawPath(outlinePen, markerPath);
                        }
                    }
                }
			}
			catch (Exception)
			{
			}
		}

		public override bool IsPointInObject(Point p)
		{
			bool		result=false;

			if (seriesDrawing.IsDataPointVisible(DataPoint))
			{
                using (GraphicsPath path = new GraphicsPath())
                {
                    SeriesMarkerFunnel.CreateMarkerPath(path, rectLeft, rectRight);

                    result = path.IsVisible(p);
                }
			}

			return result;
		}

		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			try
			{
				if (null != seriesDrawing && seriesDrawing.IsDataPointVisible(DataPoint))
				{
                    using (GraphicsPath path = new GraphicsPath())
                    {
					    SeriesMarkerFunnel.CreateMarkerPath(path, rectLeft, rectRight);

					    WriteImageMapPoly(grid, output, path.PathPoints,
						    GetUrl(DataPoint),
						    GetMarkerToolTip(DataPoint),
						    GetExtraString(DataPoint));
                    }
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns true, so this marker is clipped to the grid area.
		/// </summary>
		public override bool ClipToGridArea()
		{
			return true;
		}

		protected override PointF GetMarkerLabelPoint()
		{
			// Point.Y 200 and gap 10 give a label at Y 190. A negative gap puts the label below
			// the point.
			float		yLabelPos = Point.Y - seriesDrawing.MarkerLabelGap;

			return new PointF(Point.X, yLabelPos);
		}

		public override void PaintLabels(PaintEventArgs e)
		{
			PointF			point = GetMarkerLabelPoint();
			// The alignment is set on seriesDrawing's label properties on every call, before
			// DrawString reads it.
			seriesDrawing.MarkerLabelProperties.AutoSetAlignment(labelPos);

			string		label = GetLabel(DataPoint);
			if (seriesDrawing.MarkerLabelProperties.AutoAdjustAlignment)
			{
				// A negative gap means the label is below the point, so it is aligned as a bottom
				// label.
				if (seriesDrawing.MarkerLabelGap < 0)
				{
					seriesDrawing.MarkerLabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Bottom);
				}
				else 
				{
					if (0 == seriesDrawing.MarkerLabelProperties.RotateAngle)
					{
						// An unrotated label is left-aligned and sits with its bottom at the label
						// point.
						seriesDrawing.MarkerLabelProperties.HorizontalAlignment = StringAlignment.Near;
						seriesDrawing.MarkerLabelProperties.VerticalAlignment = StringAlignment.Far;
					}
					else
					{
                        seriesDrawing.MarkerLabelProperties.AutoSetAlignment(TextPainter.LabelPosition.Top);
                    }
				}	
				
			}
			
			seriesDrawing.MarkerLabelProperties.DrawString(e,label, point);
		}
	}
}
