using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;  
using System.Web;
using System.Web.UI;

namespace SolvoTro.IxsaVex.Charting 
{
	using SolvoTro.IxsaVex.Engine3D;
	using System.Drawing.Drawing2D;
	using SolvoTro.GSNet.Charting;
	using SolvoTro.GSNet.Engine3D;

	#region VisualGridObject3D
	/// <SUMMARY>
	/// A VisualGridObject3D renders the 3D scene of the grid area
	/// and hit-tests points against its 3D markers.
	/// </SUMMARY>
	public class VisualGridObject3D : VisualGridObject
	{
		private Grid                      grid = null;
		private Rect3D                    rect3DOverall = null;
		private Transform3DAutoSpecificView transformer = null;


		public VisualGridObject3D( Grid grid, Transform3DAutoSpecificView transformer, Rect3D rect3DOverall )
		{
			this.grid = grid;
			this.transformer = transformer;
			this.rect3DOverall = rect3DOverall;
		}

		public override void Paint( PaintEventArgs e ) 
		{
			// Only the overall 3D rectangle is rendered; hidden objects draw nothing.
			if (this.IsVisible == true) 
			{
				Graphics g = e.Graphics;
				this.rect3DOverall.Render(g);
			}
		}

		/// <SUMMARY>
		/// Determines if the point specified is contained inside the bounds of the Object
		/// </SUMMARY>
		/// <PARAM name="p">Point coordinates for the mouse event</PARAM>
		public override bool IsPointInObject(System.Drawing.Point p, ChartMouseEventArgs chartArgs)
		{
			bool isInRange = false;
			PointF pp = (PointF)p;
			// The point is passed by ref, so HitTest may rewrite pp.
			HitResult3D result = this.rect3DOverall.HitTest(ref pp);
			if (result != null)
			{
				// Only cage parts count here and report the grid cage as sender; every other 3D
				// owner is handled by the marker overload.
				if ( (result.Owner is Marker3DCageHugged) ||
					 (result.Owner is Marker3DCageHugger) )
				{
					isInRange = true;
					// The cast assumes every cage hit owner derives from Marker3DFig.
					Marker3DFig owner = (Marker3DFig) result.Owner;
					chartArgs.Sender = this.grid.Cage;
					chartArgs.SenderType = chartArgs.Sender.GetType();
					chartArgs.ToolTipText = owner.GetMarkerToolTip();
				}
			}
			return isInRange;
		}

		/// <SUMMARY>
		/// Determines if the point specified is contained inside the bounds of the Object
		/// </SUMMARY>
		/// <PARAM name="p">Point coordinates for the mouse event</PARAM>
		public override bool IsPointInObject(System.Drawing.Point p, MarkerMouseEventArgs markerArgs)
		{
			bool isInRange = false;
			PointF pp = (PointF)p;
			HitResult3D result = rect3DOverall.HitTest(ref pp);
			if (result != null)
			{
				// This overload takes every hit the cage overload rejects, so the two split hits
				// between cage and data markers.
				if ( !( (result.Owner is Marker3DCageHugged) ||
					 (result.Owner is Marker3DCageHugger) ) )
				{
					isInRange = true;
					Marker3DFig owner = (Marker3DFig) result.Owner;
					markerArgs.DataPoint = owner.DataPoint;
					markerArgs.SeriesDrawing = owner.SeriesDrawing;
					if (result.Owner is Marker3DSymbol) 
					{
						// Only symbol markers give a screen point; the float view point is
						// truncated to whole pixels and then mapped to chart coordinates.
						PointF symbolPoint = ((Marker3DSymbol)result.Owner).GetSpot3DSymbol().GetPointSymbolView();
						markerArgs.GridSymbolPoint = new Point((int)symbolPoint.X, (int)symbolPoint.Y );
						markerArgs.ChartSymbolPoint = this.grid.GridToChartCoords( markerArgs.GridSymbolPoint );
					}
					markerArgs.ToolTipText = owner.GetMarkerToolTip();
				}
			}
			return isInRange;
		}

		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			ImageMapContext imc = new ImageMapContext(this.grid, output, this);
			// Image map areas come entirely from the 3D scene, using the grid and this object as
			// context.
			this.rect3DOverall.WriteImageMap(imc);
		}

		/// <SUMMARY>
		/// Returns a selected boolean to determine if this is one of the Grid Markers.
		/// </SUMMARY>
		public override bool ClipToGridArea() 
		{
			// Always clips to the grid area.
			return true;
		}
	}
	#endregion // VisualGridObject3D
}
