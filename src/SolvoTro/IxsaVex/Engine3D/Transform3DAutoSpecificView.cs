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
		/// <summary>
		/// A view of the figure rect3D from the angles given (degrees), with the axes scaled by
		/// pointScale, rotated about the figure's centre and fitted into rectViewport. The
		/// perspective eye is three times the figure's size away.
		/// </summary>
		public Transform3DAutoSpecificView(float theta, float phi, float alpha, Charting.Projection projection,
			Rect3D rect3D, RectangleF rectViewport, Pt3D pointScale)
			: base(theta, phi, alpha, 0f, 3f * ScaledDiagonal(rect3D, pointScale), projection)
		{
			this.rectViewport = rectViewport;
			Pt3D origin = rect3D.GetOrigin();
			this.preTransMatrix = new Pt3D(-(origin.X + rect3D.GetWidth() / 2f), -(origin.Y + rect3D.GetHeight() / 2f),
				-(origin.Z + rect3D.GetDepth() / 2f));
			this.scalePoint = pointScale;
			this.transMatrix = new Pt3D(0f, 0f, 0f);

			// The fitting window is the projection of the figure's corners.
			float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
			for (int i = 0; i < 8; i++)
			{
				Pt3D corner = new Pt3D(origin.X + ((i & 1) != 0 ? rect3D.GetWidth() : 0f),
					origin.Y + ((i & 2) != 0 ? rect3D.GetHeight() : 0f),
					origin.Z + ((i & 4) != 0 ? rect3D.GetDepth() : 0f));
				Pt3D vrc;
				TransformWC3DToVRC3D(ref corner, out vrc);
				PointF projected;
				if (projectionType == Charting.Projection.Perspective)
					TransformToVRC2dPerspective(ref vrc, out projected);
				else
					TransformToVRC2dAxonometric(ref vrc, out projected);
				minX = Math.Min(minX, projected.X); minY = Math.Min(minY, projected.Y);
				maxX = Math.Max(maxX, projected.X); maxY = Math.Max(maxY, projected.Y);
			}
			this.boundingProjection = RectangleF.FromLTRB(minX, minY, maxX, maxY);
		}

		private static float ScaledDiagonal(Rect3D rect3D, Pt3D pointScale)
		{
			float w = rect3D.GetWidth() * pointScale.X;
			float h = rect3D.GetHeight() * pointScale.Y;
			float d = rect3D.GetDepth() * pointScale.Z;
			return Math.Max(1f, (float)Math.Sqrt(w * w + h * h + d * d));
		}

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
