/*
 * Marker for one 3D scatter symbol. Construction creates a Spot3DSymbol from this point and the
 * prior point, plus a 2D MarkerBase that draws and hit-tests the symbol. Render takes the
 * projected spot, draws the stick and the connecting line to the prior symbol when they are
 * enabled, paints the symbol, and then builds a scatter label from the same spot. Hit tests,
 * bounding rectangles and image maps first move MarkerBase's hit region to the spot passed in, so
 * their results follow the caller's spot rather than a stored position.
 */
using System;
using System.Drawing;

using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Engine3D;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Summary description for Marker3DSymbol.
	/// </summary>
	public class Marker3DSymbol: Marker3DFigHugged, ISpot3D
	{
		#region member fields

		/// <summary>
		/// 3D spot holding this point's origin and prior point; it stays null when the protected
		/// constructor is used.
		/// </summary>
		private Spot3DSymbol symbol;
		private MarkerBase   markerBase;

		#endregion

		#region construction

		public Marker3DSymbol( Pt3D originPoint, Pt3D ptOriginPrior, Grid grid,
			SeriesDrawing seriesDrawing, int dataPointIndex, Marker3DSingleFile cageHug)
			: base( seriesDrawing, dataPointIndex, cageHug)
		{
			this.symbol = null;

				this.symbol = new Spot3DSymbol( this, originPoint, ptOriginPrior);
			
			// Created with an empty position; hit tests and bounding rectangles first call
			// UpdateHitTestingForPoint with the current spot.
			this.markerBase = new MarkerBase( grid, seriesDrawing, dataPointIndex, PointF.Empty, 
				TextPainter.LabelPosition.Center, null);
		}

		protected Marker3DSymbol()
			{
				this.symbol = null;
			}

		#endregion

		#region implementation details

		public Spot3DSymbol GetSpot3DSymbol()
		{
			return this.symbol;
		}

		
		public void GetBoundingRect( ref PointF ptSpot, out RectangleF rectBounding)
			{
			// Must come before GetSymbolBoundingRect, which reads the hit region placed by this
			// call.
			this.markerBase.UpdateHitTestingForPoint( ptSpot);
			rectBounding = this.markerBase.GetSymbolBoundingRect();
			}


		public void Render( Graphics g, ref PointF ptSpot)
			{
			if (this.SeriesDrawing.SticksOn)
				{
				Line stickLine = this.SeriesDrawing.MarkerLine;

				// Stick and connecting line both use MarkerLine, so they share one style.
				stickLine.PaintLine( g, ptSpot, symbol.GetPointStickEndView());
				}

				if (this.SeriesDrawing.LinesOn)
				{
				Line connectingLine = this.SeriesDrawing.MarkerLine;

				PointF ptSymbolPrior = symbol.GetPointSymbolPriorView();
				// A NaN X marks that there is no prior symbol, and no connecting line is drawn.
				if (!float.IsNaN(ptSymbolPrior.X))
					connectingLine.PaintLine( g, ptSpot, ptSymbolPrior);
				}

				// Painted after the lines, so the symbol is drawn over their ends.
				this.markerBase.PaintTheSymbolAt( g, ptSpot);

				this.RenderMarkerLabel( g, ptSpot);
			}


		protected virtual void RenderMarkerLabel( Graphics g, PointF ptSpot)
			{
				if (SeriesDrawing != null)
				{
					// A scatter label needs no polygon points, so an empty array and
					// Surface.Bottom are passed; the label works from ptSpot and the symbols
					// instead.
					Marker3DMarkerLabelScatter markerLabel = 
						new Marker3DMarkerLabelScatter( g, new PointF[0], Surface.Bottom, SeriesDrawing,
																	 DataPoint, this.symbol, ptSpot, this.markerBase.dpSymbol);

					if (markerLabel.SurfaceHasLabel())
					{
						if (!this.drawMarkerLabelsAfterAllMarkers)
						{
							markerLabel.PaintMarkerLabel( g);
						}
						else
						{
							this.cageHugged.propMarkerLabel3DList.Add( markerLabel);
						}
					}
				}
			}


		public HitResult3D HitTest(ref PointF ptSpot, ref PointF ptTest)
			{
				HitResult3D  hitInfo = null;

				// The casts truncate toward zero, so (12.9, -0.5) becomes (12, 0).
				Point ptTest2 = new Point((int)(ptTest.X), (int)(ptTest.Y));

				this.markerBase.UpdateHitTestingForPoint( ptSpot);

				if (this.markerBase.IsPointInObject( ptTest2))
				{
					// A hit is always reported as the Front exterior surface, wherever it lands on
					// the symbol.
					hitInfo = new HitResult3D( symbol, this, this, Surface.Front, Side.Exterior);
				}

				return hitInfo;
			}
		

		protected override string GetLabel( ImageMapContext imageMapContext)
			{
				string label;
				try
				{
					float x;
					float y;
					float z;
					
					x = this.symbol.GetOrigin().X;
					y = this.symbol.GetOrigin().Y;
					z = this.symbol.GetOrigin().Z;

					label = "(";
					// Each axis uses its own LabelFormatMask when one is set, e.g. a mask of "0.0"
					// writes 2.345 as "2.3"; otherwise the default ToString is used.
					if (imageMapContext != null && imageMapContext.Grid != null && imageMapContext.Grid.Axis3DX.LabelFormatMask != null)
					{
						label = label + x.ToString(imageMapContext.Grid.Axis3DX.LabelFormatMask);
					}
					else
					{
						label = label + x.ToString();
					}
					
					label = label + ", ";
					if (imageMapContext != null && imageMapContext.Grid != null && imageMapContext.Grid.Axis3DY.LabelFormatMask != null)
					{
						label = label + y.ToString(imageMapContext.Grid.Axis3DY.LabelFormatMask);
					}
					else
					{
						label = label + y.ToString();
					}
					label = label + ", ";
					if (imageMapContext != null && imageMapContext.Grid != null && imageMapContext.Grid.Axis3DZ.LabelFormatMask != null)
					{
						label = label + z.ToString(imageMapContext.Grid.Axis3DZ.LabelFormatMask);
					}
					else
					{
						label = label + z.ToString();
					}
					label = label + ")";
				}
				catch (Exception)
				{
					// Any exception while reading the origin or formatting gives this fixed zero
					// triple.
					label = "(0, 0, 0)";
				}
				return label;

			}


		public virtual void WriteImageMap( object appContext, ref PointF ptSpot)
			{
			// appContext must be an ImageMapContext; any other type makes the cast throw.
			ImageMapContext imageMapContext = (ImageMapContext) appContext;

			RectangleF rectBounding;
			GetBoundingRect(ref ptSpot, out rectBounding);
			// Adding 0.5 before the int cast rounds non-negative values to the nearest integer: an
			// X of 10.6 becomes 11 and a width of 7.4 becomes 7.
			Rectangle rect = new Rectangle ((int)(rectBounding.X + 0.5), (int)(rectBounding.Y + 0.5), (int)(rectBounding.Width + 0.5), (int)(rectBounding.Height + 0.5));
			
			imageMapContext.VisualGridObj3D.WriteImageMapRect (imageMapContext.Grid, imageMapContext.Output, rect,
				GetUrl(),
				GetMarkerToolTip( imageMapContext),
				GetExtraString());
			}
		#endregion
	}
}
