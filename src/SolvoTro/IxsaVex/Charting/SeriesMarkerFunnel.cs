using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Charting
{
	#region SeriesMarkerFunnel
	/// <summary>
	/// Implementation of a standard Funnel chart marker
	/// </summary>
	public class SeriesMarkerFunnel : SeriesMarkerBase
	{
		#region Members
		/// <summary>
		/// Funnel axis that supplies the outline color, line width, fills and label settings used
		/// in Paint.
		/// </summary>
		internal AxisFunnel     axisFunnel;

		/// <summary>
		/// Corner points of the marker box; CreateArcRect places each segment arc along the line
		/// from leftTopCone to rightTopCone.
		/// </summary>
		private PointF          leftTopCone; 
		private PointF          leftBottomCone; 
		private PointF          rightTopCone; 
		private PointF          rightBottomCone; 
		
		/// <summary>
		/// Bounding rectangles of the two end ellipses; the funnel outline and fill run between
		/// them.
		/// </summary>
		private RectangleF      leftEndCapRect;
		private RectangleF      rightEndCapRect;
		
		/// <summary>
		/// Segment arc rectangles; Paint draws each as a full ellipse outline before the funnel
		/// body.
		/// </summary>
		private ArrayList       listSegmentRects;
		#endregion // Members

		/// <summary>The funnel of a series, drawn against the grid's funnel axis.</summary>
		public SeriesMarkerFunnel(Grid grid, SeriesDrawing wrapper, Hashtable axisMap) : base(grid, wrapper)
		{
			axisFunnel = (AxisFunnel)axisMap[AxisTypes.Funnel];
		}

		/// <summary>
		/// Lays the funnel out inside the grid's margins, from the large end on the left to the
		/// small end (SmallEndSizePercent of the large one) on the right, and cuts it into one
		/// segment per data point. Each segment is filled by its value's share of the largest
		/// value (or of MaxAxisValueUser when that is set).
		/// </summary>
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
			listSegmentRects = new ArrayList();
			try
			{
				if (!DoesGridAreaSupportFunnel())
					return;

				int startAt, endAt, totalPoints;
				CalcDataPointRange(startDataPoint, endDataPoint, out startAt, out endAt, out totalPoints);
				if (totalPoints <= 0)
					return;

				RectangleF area = new RectangleF(grid.MarginAxisLeft, grid.MarginAxisTop,
					grid.Size.Width - grid.MarginAxisLeft - grid.MarginAxisRight,
					grid.Size.Height - grid.MarginAxisTop - grid.MarginAxisBottom);
				float arcWidth = Math.Min(axisFunnel.ArcWidth, area.Width / 2f);
				float largeHeight = area.Height;
				float smallHeight = largeHeight * axisFunnel.SmallEndSizePercent / 100f;
				float drop = (largeHeight - smallHeight) / 2f;

				leftTopCone = new PointF(area.Left + arcWidth / 2f, area.Top);
				leftBottomCone = new PointF(leftTopCone.X, area.Bottom);
				rightTopCone = new PointF(area.Right - arcWidth / 2f, area.Top + drop);
				rightBottomCone = new PointF(rightTopCone.X, area.Bottom - drop);
				leftEndCapRect = new RectangleF(area.Left, area.Top, arcWidth, largeHeight);

				float segmentInterval = (rightTopCone.X - leftTopCone.X) / totalPoints;
				rightEndCapRect = CreateArcRect(totalPoints, segmentInterval, leftEndCapRect);

				double maxValue = axisFunnel.MaxAxisValueUser;
				if (maxValue <= 0)
				{
					for (int i = 0; i < totalPoints; i++)
						maxValue = Math.Max(maxValue, seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, startAt + i));
				}

				for (int i = 0; i < totalPoints; i++)
				{
					RectangleF rectLeft = CreateArcRect(i, segmentInterval, leftEndCapRect);
					RectangleF rectRight = CreateArcRect(i + 1, segmentInterval, leftEndCapRect);
					listSegmentRects.Add(rectLeft);

					double value = seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, startAt + i);
					float percentFill = maxValue > 0 ? (float)(value / maxValue) : 0f;
					ArrayList markerLabelData = new ArrayList();
					CreateMarkerLabel(value, seriesDrawing, axisFunnel, markerLabelData);

					float centerX = (rectLeft.X + rectLeft.Width / 2f + rectRight.X + rectRight.Width / 2f) / 2f;
					PointF point = new PointF(centerX, area.Top + largeHeight / 2f);
					PointF axisLabel = new PointF(rectLeft.X + rectLeft.Width / 2f, area.Bottom);
					markerList.Add(new MarkerFunnel(grid, seriesDrawing, startAt + i, point, rectLeft, rectRight,
						percentFill, axisLabel, markerLabelData));
				}
				listSegmentRects.Add(rightEndCapRect);
			}
			catch (Exception)
			{
			}
		}

		#region Static Methods
		/// <SUMMARY>
		/// Create a new path for the given graphics and set of coordinates.
		/// </SUMMARY>
		/// <PARAM name="fillPath">The path to create.</PARAM> 
		/// <PARAM name="rectArcLeft">The rectangle associated with the left of the funnel.</PARAM> 
		/// <PARAM name="rectArcRight">The rectangle associated with the right of the funnel.</PARAM> 
		/// <PARAM name="percentFill">Percentage of the filled region.</PARAM>
		public static void CreateFillPath( GraphicsPath fillPath, RectangleF rectArcLeft, RectangleF rectArcRight, float percentFill )
		{
			
			if (( fillPath != null) && ( percentFill > 0 ) )
			{
				float percentToCreate = percentFill;
				
				// Values above 1 are clamped so the fill never sweeps more than half of each
				// ellipse.
				if( percentFill > 1 )
				{
					percentToCreate = 1.0f;
				}
		
				// Percent maps to a sweep of 0 to 180 degrees; 0.5 gives 90 degrees.
				float degreeFill = 180 * percentToCreate; 
		
				// Set up this path to be used to fill the appropriate funnel segment with color.
				// The funnel shape is created using two arcs (one on the left, other on the right)
				fillPath.Reset();
				// The left arc ends at 90 degrees and the right arc starts there sweeping
				// backwards, so both fills grow up from the bottom point of each ellipse and
				// CloseFigure joins them into one band.
				fillPath.AddArc( rectArcLeft, 90.0f - degreeFill, degreeFill );
				fillPath.AddArc( rectArcRight, 90.0f, -1.0f * degreeFill );
				fillPath.CloseFigure();
			}
		}
		/// <SUMMARY>
		/// Create a new path for the given graphics and set of coordinates.
		/// </SUMMARY>
		/// <PARAM name="pathSegment">The path to create.</PARAM>
		/// <PARAM name="rectArcLeft">The rectangle associated with the left of the funnel segment.</PARAM> 
		/// <PARAM name="rectArcRight">The rectangle associated with the right of the funnel segment.</PARAM> 
		public static void CreateMarkerPath(GraphicsPath pathSegment, RectangleF rectArcLeft, RectangleF rectArcRight )
		{
			if( pathSegment != null )
			{
				pathSegment.Reset();
		
				// Set up this path to be used to draw the outline of the appropriate funnel segment.
				// The funnel shape is created using two lines and two arcs (one on the left, other on the right)
				pathSegment.AddLine( rectArcLeft.X + (rectArcLeft.Width / 2), rectArcLeft.Y, rectArcRight.X + (rectArcRight.Width / 2), rectArcRight.Y );
				// Right half of the left ellipse, from its top point (270) to its bottom point,
				// joining the two lines.
				pathSegment.AddArc(  rectArcLeft, 270.0f, 180.0f );
				pathSegment.AddLine( rectArcLeft.X + (rectArcLeft.Width / 2), rectArcLeft.Y + rectArcLeft.Height, rectArcRight.X + (rectArcRight.Width / 2), rectArcRight.Y + rectArcRight.Height);
				// Negative sweep traces the right ellipse back from bottom to top, so the four
				// pieces form one continuous outline.
				pathSegment.AddArc(  rectArcRight, 90.0f, -180.0f );
			}
		}
		#endregion // Static Methods

		#region Methods
		private bool DoesGridAreaSupportFunnel()
		{
			bool isGridAreaValid = false;
			
			try 
			{
				// Both the usable width and height inside the axis margins must exceed 5 units;
				// any exception leaves the result false.
				if( (this.grid.Size.Width - this.grid.MarginAxisLeft - this.grid.MarginAxisRight) > 5 )
				{
					if( (this.grid.Size.Height - this.grid.MarginAxisTop - this.grid.MarginAxisBottom) > 5 )
					{
						isGridAreaValid = true;
					}
				}
			}
			catch(Exception exc)
			{
				exc.ToString();
			}
		
			return isGridAreaValid;
		}

		/// <SUMMARY>
		/// Create a new Rectangle to represent each segment of the funnel.
		/// </SUMMARY>
		/// <PARAM name="arcNum">The index of the segment arc.</PARAM> 
		/// <PARAM name="segmentInterval">The horizontal distance between segment arcs.</PARAM> 
		/// <PARAM name="rectLargest">The largest arc rectangle of the funnel.</PARAM> 
		private RectangleF CreateArcRect( int arcNum, float segmentInterval, RectangleF rectLargest )
		{
			RectangleF rect = new RectangleF( 0, 0, 0, 0 );

			try 
			{
				// move the X value up towards the right hand side of the marker box.
				float X = this.leftTopCone.X + (arcNum * segmentInterval);

				// Find the corresponding Y position along the top lines of the marker box. 
				PointF bottomLeftPoint = FindPointOnLine( X, this.leftTopCone, this.rightTopCone );


				// The arc shrinks by twice its drop below the top line, keeping it symmetric; with
				// height 100 and a drop of 10, H is 80.
				float H = rectLargest.Height - (2 * (bottomLeftPoint.Y - this.leftTopCone.Y));
				// Width scales with height so each segment keeps the aspect ratio of the largest
				// arc.
				float W = rectLargest.Width * ( H / rectLargest.Height );

				rect = new RectangleF( bottomLeftPoint.X - (W/2), bottomLeftPoint.Y, W, H );
			}
			catch(Exception exc)
			{
				exc.ToString();
			}
		
			return rect;
		}

		private PointF FindPointOnLine( float X, PointF P1, PointF P2 )
		{
			PointF point = new PointF( 0, 0 );
  
			try
			{
				// A vertical line (equal X) divides by zero; float division yields infinity or NaN
				// instead of throwing, so the catch does not cover it.
				float m = ( P2.Y - P1.Y ) / ( P2.X - P1.X );
				float Y = m * ( X - P1.X ) + P1.Y;
				point = new PointF( X, Y );
			}
			catch(Exception exc)
			{
				exc.ToString();
			}
		
			return point;
		}

		/// <SUMMARY>
		/// Create a new path for the outline of the funnel.
		/// </SUMMARY>
		/// <PARAM name="pathFunnel">The path to create.</PARAM>
		private void CreateFunnelPath( GraphicsPath pathFunnel )
		{
			try 
			{
				if( pathFunnel != null )
				{
					pathFunnel.Reset();

					// The funnel shape is created using two arcs (one on the left, other on the right)
					pathFunnel.AddArc(  this.leftEndCapRect, 270.0f, 180.0f );
					// Negative sweep walks the right ellipse back from bottom to top, closing a
					// funnel body between the two caps.
					pathFunnel.AddArc(  this.rightEndCapRect, 90.0f, -180.0f );
					pathFunnel.CloseFigure();
				}
			}
			catch(Exception exc)
			{
				exc.ToString();
			}
		}
		
		/// <SUMMARY>
		/// Create a new path for the left end cap of the funnel.
		/// </SUMMARY>
		private void CreateLeftEndCapPath( GraphicsPath pathLeftEndCap )
		{
			try 
			{
				
				if( pathLeftEndCap != null )
				{
			 		pathLeftEndCap.Reset();

					// The end cap is a full ellipse.
					pathLeftEndCap.AddArc(  this.leftEndCapRect, 0.0f, 360.0f );
		 			pathLeftEndCap.CloseFigure();
				}
			}
			catch(Exception exc)
			{
				exc.ToString();
			}
		}
		#endregion // Methods

		#region Overrides
		/// <summary>
		/// Drawing order matters: segment ellipses first, then the body fill over them, then the
		/// end cap, then outlines, then base markers, then labels on top.
		/// </summary>
		public override void Paint( PaintEventArgs e ) 
		{
			try 
			{
				using(Pen boundaryPen = new Pen( this.axisFunnel.Color, this.axisFunnel.LineWidth ) )
				{
					foreach( RectangleF rectArc in listSegmentRects )
					{
						e.Graphics.DrawEllipse( boundaryPen, rectArc );
					}
				
					using(GraphicsPath pathFunnel = new GraphicsPath())
					{
						this.CreateFunnelPath( pathFunnel );
				
						// Fill in the interior of the Funnel filled portion
						this.axisFunnel.FunnelFill.FillPath( e, pathFunnel );
				
						using(GraphicsPath pathLeftEndCap = new GraphicsPath())
						{
							// The begining and end of the funnel marker uses 1 circular arc that 
							// basically looks like a top or a bottom for the funnel marker
							this.CreateLeftEndCapPath( pathLeftEndCap );

							// Fill in the interior of the Funnel end cap.
							this.axisFunnel.FunnelEndFill.FillPath( e, pathLeftEndCap );
					
							// Draw this end cap on the start or bottom of the funnel
							e.Graphics.DrawPath( boundaryPen, pathLeftEndCap );
				
							// Draw the entire funnel outline
							e.Graphics.DrawPath( boundaryPen, pathFunnel );
						}
					}
				}

				// Base markers are painted after the funnel shape so they appear over it.
				base.Paint( e );

				foreach( MarkerFunnel marker in this.markerList )
				{
					// Labels are drawn only when enabled on the axis; the check is repeated for
					// each marker.
					if( this.axisFunnel.LabelsEnabled == true )
					{
						this.PaintAxisLabel( e, marker );
					}
				}
			}
			catch(Exception exc)
			{
				exc.ToString();
			}
		}

		/// <SUMMARY>
		/// Paint the Axis Labels for the Funnel Marker.
		/// </SUMMARY>
		/// <param name="e"></param>
		/// <param name="marker"></param>
		private void PaintAxisLabel( PaintEventArgs e, MarkerFunnel marker )
		{
			try 
			{
				// Apply an offset to this Label 
				PointF pointLabelOffset = new PointF( marker.axisLabelPoint.X, marker.axisLabelPoint.Y + this.axisFunnel.LabelOffset );

				// Only reset the alignment of the Labels when the Label Alignment is set to AutoAdjust
				if( axisFunnel.LabelProperties.AutoAdjustAlignment == true )
				{
					if( this.axisFunnel.LabelOffset < 0 )
					{
						axisFunnel.LabelProperties.AutoSetAlignment( TextPainter.LabelPosition.Top);
					}
					else
					{
						// Adjust Alignment based on the Rotation Angle
						if( 0 == this.axisFunnel.LabelProperties.RotateAngle )
						{
							axisFunnel.LabelProperties.HorizontalAlignment = StringAlignment.Near;
							axisFunnel.LabelProperties.VerticalAlignment   = StringAlignment.Near;
						}
						else
						{
							axisFunnel.LabelProperties.AutoSetAlignment( TextPainter.LabelPosition.Bottom);
						}
					}
				}

				// Using an external label painter. The font and alignment attribute are derived and set in the Series
				string theLabel = this.axisFunnel.GetLabel( marker.DataPoint );

				// Paint axis title            
				axisFunnel.LabelProperties.DrawString( e, theLabel, pointLabelOffset );
			}
			catch(Exception exc)
			{
				exc.ToString();
			}
		}
		
		/// <SUMMARY>
		/// Boolean check to see if the Funnel Markers will Clip to the Grid Area
		/// </SUMMARY>
		public override bool ClipToGridArea() 
		{
			// Funnel markers always clip to the grid area.
			return true;
		}
		#endregion // Overrides
	}
	#endregion // SeriesMarkerFunnel
}
