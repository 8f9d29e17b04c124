using System;
using System.Drawing;
using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Engine3D
{
	/// <summary>
	/// Transform that fits the projected view into a viewport rectangle.
	/// </summary>
	public class Transform3DAutoSpecificView : Transform3D
	{
		/// <summary>
		/// Specifies the viewport rectangle to draw the projected 2d graphic in.
		/// GDI+ and GDI use coordinates that span the range of 0 to 1 normally.
		/// These coordinates on this acces represent point on the display surface.
		/// In other words there is no coordinate transform applied to the output of
		/// the transform.
		/// </summary>
		private RectangleF rectViewport;
		private RectangleF boundingProjection;

		/// <summary>
		/// This function will project a 3d VRP point 
		/// (z value is negative weight) to a 2d VRP point (x, y).
		/// 
		/// The purpose of this function is to provide a simple
		/// 2D graphics engine for real-time drawing or finalized
		/// vector graphics drawing.
		/// 
		/// This version of the projection function will auto size
		/// the view to fill the rectViewport and be centered there in.
		/// </summary>
		/// <param name="ptSrc">Input VRP 3d point.</param>
		/// <param name="ptDest">Output VRP 2d point.</param>
		public override void TransformVRC3DToVRC2d(ref Pt3D ptSrc, out PointF ptDest)
		{
			PointF ptVRC;

			if ( projectionType == Charting.Projection.Perspective )
			{
				this.TransformToVRC2dPerspective( ref ptSrc, out ptVRC );
			}
			else
			{
				this.TransformToVRC2dAxonometric( ref ptSrc, out ptVRC );
			}

			// Now that we know the 2d output point (with projection)
			// we can apply a window/viewport transformation
			
			float m_scaleTotalWidth, m_scaleTotalHeight, scale;
			float m_viewTotalCenterX = 0f, m_viewTotalCenterY = 0f;

			// A zero width or height in boundingProjection yields infinity or NaN here; nothing
			// guards against it.
			m_scaleTotalWidth = rectViewport.Width / boundingProjection.Width;
			m_scaleTotalHeight = rectViewport.Height / boundingProjection.Height;

			// One uniform scale keeps the aspect ratio; the axis with spare room is centered in
			// the viewport.
			scale = Math.Min( m_scaleTotalWidth, m_scaleTotalHeight );

			// Only the looser axis gets a centering offset. With a 200x100 viewport and 10x10
			// bounds the scale is 10 and X is offset by (200 - 100)/2 = 50.
			if ( m_scaleTotalWidth > m_scaleTotalHeight )
			{
				m_viewTotalCenterX = (rectViewport.Width - scale * boundingProjection.Width) / 2f;
			}
			else
			{
				m_viewTotalCenterY = (rectViewport.Height - scale * boundingProjection.Height) / 2f;
			}

			PointF ptVPC = new PointF(0f, 0f);

			ptVPC.X = scale * (ptVRC.X - boundingProjection.Left) + rectViewport.X + m_viewTotalCenterX;
			// Y is invertd in 2d VRC -- Because this engine generates points 
			// for a bottom left 0 to 1 coordinate system (graph standard)
			ptVPC.Y = rectViewport.Height - scale * (ptVRC.Y - boundingProjection.Top) + rectViewport.Y - m_viewTotalCenterY;
			ptDest = ptVPC;
		}
	}
}
