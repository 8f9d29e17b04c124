/*
 * Builds and paints the text label above one 3D scatter symbol. The constructor stores the symbol,
 * its projected screen point and its 2D drawing symbol, then computes the label text and position
 * at once through GenerateMarkerLabel. PaintMarkerLabel later only draws the stored string at the
 * stored point. The text is the series' user label for the data point when one exists, otherwise
 * the symbol's 3D origin written as "(x, y, z)". The position centres the text over the spot and
 * lifts it above the symbol by half the symbol size plus the series label gap.
 */
using System;
using System.Drawing;

using SolvoTro.GSNet.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;
namespace SolvoTro.GSNet.Charting
{
	#region Class Marker3DMarkerLabelScatter

	/// <summary>
	/// Summary description for Marker3DMarkerLabelScatter.
	/// </summary>
	internal class Marker3DMarkerLabelScatter: Marker3DMarkerLabel
	{
		/// <summary>
		/// 3D spot whose origin gives the default label text; it must be non-null for a label to be
		/// generated.
		/// </summary>
		private Spot3DSymbol  symbol;
		/// <summary>
		/// Projected screen point of the symbol; PointF.Empty means no label text or position is
		/// computed.
		/// </summary>
		private PointF    ptSpot;
		/// <summary>
		/// 2D symbol whose Size sets how far above the spot the label starts; it must be non-null
		/// for a label to be generated.
		/// </summary>
		private Symbol dpSymbol;

		public Marker3DMarkerLabelScatter( Graphics g, PointF[] points, Surface surface, SeriesDrawing seriesDrawing, int dataPoint, Spot3DSymbol symbol3D, PointF pointSpot, Symbol dataPointSymbol)
			: base (g, points, surface, seriesDrawing, dataPoint)
		{
			this.symbol = symbol3D;
			this.ptSpot = pointSpot;
			this.dpSymbol = dataPointSymbol;
			// Runs after the three fields are assigned, because GenerateMarkerLabel checks each of
			// them.
			GenerateMarkerLabel( g, points);
		}

		#region Marker3DMarker members: GenerateMarkerLabel(), PaintMarkerLabel(), GetLabelPoint(), GetMarkerLabel(),  SurfaceHasLabel()

		internal override void GenerateMarkerLabel( Graphics g, PointF[] points)
			{
			if (((this.SeriesDrawing != null) && (this.SeriesDrawing.MarkerLabelsOn)) && ( SurfaceHasLabel() ) && 
				(!this.ptSpot.Equals(PointF.Empty)) && 
				this.symbol != null && this.dpSymbol != null )
				{
					this.labelStr = GetMarkerLabel();
					this.labelPt = GetLabelPoint( g, this.labelStr);
					this.labelPt = AdjustForLabelGap( this.labelPt);
				}
			}


		public override void PaintMarkerLabel( Graphics g)
			{
			if (((this.SeriesDrawing != null) && (this.SeriesDrawing.MarkerLabelsOn))	 && ( SurfaceHasLabel() ) )
				{
				this.SeriesDrawing.MarkerLabelProperties.DrawString( g, this.labelStr, this.labelPt);
				}
			}


		#endregion
		#region Marker3DMarkerLabel specific code: GetLabelPoint(), GetMarkerLabel()

		protected virtual PointF GetLabelPoint( Graphics g, string label)
			{
				PointF labelPt = PointF.Empty;

				if ((!this.ptSpot.Equals(PointF.Empty)) && 
					this.dpSymbol != null )
				{
					// Example: symbol size 10, gap 4, spot (100, 50) gives an anchor of (100, 41);
					// a label 30 wide and 12 high then starts at (85, 29), so its bottom edge sits
					// on the anchor and it is centred on the spot's X.
					float	symbolOffset = dpSymbol.Size/2.0f;
					float	labelGap     = this.SeriesDrawing.MarkerLabelGap;
					labelPt   = new PointF(ptSpot.X, ptSpot.Y - symbolOffset - labelGap);

					using (Font markerLabelFont = this.SeriesDrawing.MarkerLabelProperties.Font)
						{
						SizeF labelSize = g.MeasureString(label, markerLabelFont);
						labelPt = new PointF(labelPt.X - labelSize.Width/2.0f, labelPt.Y - labelSize.Height);
						}
				}
				return labelPt;
			}


		public override string GetMarkerLabel()
			{
				string markerLabel = string.Empty;
				
				try
				{
					if (this.symbol != null)
					{
						
						object userDefinedLabel 
							= SeriesDrawing.GetUserMarkerLabel( this.DataPoint);
						if (userDefinedLabel != null)
						{
							markerLabel = userDefinedLabel.ToString();
						}
						else
						{
							
								#region code for no user defined label provided
								
				float x,y,z;
			 
				x = this.symbol.GetOrigin().X;
				y = this.symbol.GetOrigin().Y;
				z = this.symbol.GetOrigin().Z;

				// float.ToString() follows the current culture, so the decimal separator in the
				// label does too.
				markerLabel =  "(" + x.ToString() + ", " + y.ToString() + ", " + z.ToString() + ")";
								#endregion
						}
					}
				}
				catch (Exception)
				{
	 				// Any exception while reading the user label or the origin yields this fixed
	 				// zero triple instead of propagating.
	 				markerLabel ="(0, 0, 0)";
				}

				return markerLabel;
			}


		public override bool SurfaceHasLabel()
			{
 			// Always true, so labelling is gated only by MarkerLabelsOn and the field checks in
 			// GenerateMarkerLabel.
 			return true;
			}


		#endregion
	}

	#endregion
}
