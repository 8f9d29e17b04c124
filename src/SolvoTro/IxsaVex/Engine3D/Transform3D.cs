using System;
using System.Drawing;
using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Engine3D
{
	/// <summary>
	/// Performs a view transformation of 3D point data and projects it to a 2D plane.
	/// 
	/// 3D View Reference Coordinate System
	/// 
	/// +Y
	///    |   +Z
	///    |  /
	/// x--------- +X
	/// 
	/// </summary>
	public partial class Transform3D
	{
		/// <summary>
		/// Viewing plane primary axis vectors.
		/// </summary>
		internal Pt3D zViewingPlane;
		/// <summary>
		/// Viewing plane vector.
		/// </summary>
		internal Pt3D yViewingPlane;
		/// <summary>
		/// Viewing plane vector.
		/// </summary>
		internal Pt3D xViewingPlane;

		/// <summary>
		/// Three points that describe a plane perpendicular to the viewing plane (view-up vector).
		/// </summary>
		internal Pt3D vectorR1;
		internal Pt3D vectorR2;
		internal Pt3D vectorR3;

		/// <summary>
		/// Scale point.
		/// </summary>
		internal Pt3D scalePoint;

		/// <summary>
		/// Negated translation pre-world-to-view matrix.
		/// </summary>
		internal Pt3D preTransMatrix;
		/// <summary>
		/// Viewing reference point.
		/// </summary>
		internal Pt3D viewReferencePoint;
		/// <summary>
		/// Projection reference point.
		/// </summary>
		internal Pt3D projectionReferencePoint;

		/// <summary>
		/// Negated translation post-world-to-view matrix.
		/// </summary>
		internal Pt3D transMatrix;

		/// <summary>
		///  Projection Type.
		/// </summary>
		internal Charting.Projection projectionType;
	
		/// <summary>
		/// Constructor
		/// -90 <= theta <= 270
		/// </summary>
		/// <param name="theta">Azimuth angle in degrees.</param>
		/// <param name="phi">Elevation angle in degrees.</param>
		/// <param name="alpha">Twist angle in degrees.</param>
		/// <param name="distanceVrp"></param>
		/// <param name="distancePrp"></param>
		public Transform3D(
			float theta,
			float phi,
			float alpha,
			float distanceVrp,
			float distancePrp,
			SolvoTro.IxsaVex.Charting.Projection projection
			)
		{
			// Degrees to radians: 0.017453292 is pi/180, so 90 degrees becomes about 1.5708
			// radians.
			float phiV = phi * 0.017453292f;
			float thetaV = theta * 0.017453292f;
			float alphaV = alpha * 0.017453292f;

			// Determine three vectors that describe the viewing plane (VUV - View-up Vector)
			Pt3D v1 = new Pt3D( 0f, 0f, 0f );
			v1.PolarToUnitVector( thetaV, phiV );

			// Elevations strictly between 90 and 270 degrees flip the view direction; exactly 90
			// or 270 keep the unflipped vector.
			if ( phi > 90 && phi < 270 )
			{
				// Logic backwards when lookup down, so change directions
				v1.X = -v1.X;
				v1.Y = -v1.Y;
				v1.Z = -v1.Z;
			}

			Pt3D v2;

			// sin(pi/2 + phi) equals cos(phi), so the fixed +Y up reference is used only while
			// |cos(phi)| > 0.5, meaning phi within 60 degrees of the horizon (or of 180); steeper
			// views derive the up vector from the azimuth instead, where +Y would be nearly
			// parallel to the view direction.
			if ( Math.Abs( Math.Sin( (float)( Math.PI / 2f + phiV ) ) ) > .5000000000000000000 )
			{
				// Use different reference because of YUV
				v2 = new Pt3D( 0f, 1f, 0f );

				// Uses the same range test as the view direction flip so the up reference stays
				// consistent with it.
				if ( phi > 90 && phi < 270)
				{
					// Logic backwards when lookup down, so change directions
					v2.X = -v2.X;
					v2.Y = -v2.Y;
					v2.Z = -v2.Z;
				}
			}
			else
			{
				// Horizontal vector at the azimuth; crossed with the view direction it gives an up
				// vector that stays defined when looking nearly straight up or down.
				Pt3D tmp = new Pt3D(
					(float)Math.Cos( thetaV ),
					0f, 
					-(float)Math.Sin( thetaV )
					);
				Pt3D.CrossProduct( v1, tmp, out v2 );
				// The cross product of two non-parallel vectors has a length below 1, so it is
				// normalized before use as an axis.
				v2.Unitize();
			}

			// Undo azimuth and elevation, twist about Z by alpha, then reapply elevation and
			// azimuth, so the twist turns the up vector about the view direction; the order of
			// these five rotations must be kept.
			v2.RotateAboutYAxis( - thetaV );
			v2.RotateAboutXAxis( phiV );
			v2.RotateAboutZAxis( alphaV );
			v2.RotateAboutXAxis( - phiV );
			v2.RotateAboutYAxis( thetaV );

			// Determine VRP
			Pt3D vrp = v1;
			vrp.X *= distanceVrp;
			vrp.Y *= distanceVrp;
			vrp.Z *= distanceVrp;

			// Determine projection refernece point
			Pt3D prp = new Pt3D(0,0,distancePrp);

			CommonInit( ref v1, ref v2, ref vrp, ref prp, projection );
		}
		
		/// <summary>
		/// Returns the active GeneralizedProjection type.
		/// </summary>
		/// <returns>The active GeneralizedProjection type.</returns>
		public SolvoTro.IxsaVex.Charting.Projection GetProjectionType()
		{
			return projectionType;
		}

		/// <summary>
		/// Returns the squared distance between a view reference point and the 
		/// specified point. 
		/// </summary>
		/// <param name="pt">A point in 3D Cartesian coordinates.</param>
		/// <returns>The squared distance between the projection reference point and the passed in
		/// point</returns>
		public float ProjectionDistanceSquared( ref Pt3D pt )
		{
			// Perspective measures to the projection reference point; the axonometric case uses
			// only Z, since all rays there are parallel.
			float dist;

			if (
				projectionType == SolvoTro.IxsaVex.Charting.Projection.Perspective
				)
			{
				dist = Pt3D.DistanceSquared(
					pt,
					this.projectionReferencePoint
					);
			}
			else
				dist = pt.Z * pt.Z;

			return dist;
		}

		/// <summary>
		/// Returns the dot product between a view reference point and the 
		/// specified point. 
		/// </summary>
		/// <param name="pt">A point in 3D Cartesian coordinates.</param>
		/// <returns>The dot product between the projection reference point and the  
		/// passed in point.</returns>
		public float ProjectionDotProduct( ref Pt3D pt )
		{
			float dotProduct;

			if (
				projectionType == SolvoTro.IxsaVex.Charting.Projection.Perspective
				)
			{
				dotProduct = Pt3D.DotProduct(
					pt,
					this.projectionReferencePoint
					);
			}
			else
				dotProduct = pt.Z;

			return dotProduct;
		}

		/// <summary>
		/// <para>
		/// Returns a vector that represents the viewing path between the 
		/// projection reference point to the specified point.
		/// </para>
		/// <para>
		/// If this is an axonometric projection then this function returns a 
		/// vector pointing toward the reference point. Specifically this 
		/// {0f, 0f, -1f}.  This is consistent with how the axonometric projection
		/// is implemented below.
		/// </para>
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		public Pt3D ProjectionVector( ref Pt3D pt )
		{
			Pt3D vec;

			if (
				projectionType == SolvoTro.IxsaVex.Charting.Projection.Perspective
				)
				vec = Pt3D.Subtract( ref pt, ref this.projectionReferencePoint );
			else
				vec = new Pt3D(0f, 0f, -1f);

			return vec;
		}

		/// <summary>
		/// This function will transform a WC 3d point (x,y,z)
		/// to a VRP 3d point (x,y,z).
		/// </summary>
		/// <param name="pt">Input WC 3d point, replaced by the output VRP 3d point.</param>
		public void TransformWC3DToVRC3D( ref Pt3D pt )
		{
			// Goes through a temporary because the two-argument overload takes the source by ref
			// and writes the result out.
			Pt3D tmp;
			this.TransformWC3DToVRC3D( ref pt, out tmp );
			pt = tmp;
		}

		/// <summary>
		/// This function will transform a WC 3d point (x,y,z)
		/// to a VRP 3d point (x,y,z).
		/// </summary>
		/// <param name="ptSrc">Input WC 3d point.</param>
		/// <param name="ptDest">Output VRP 3d point.</param>
		public void TransformWC3DToVRC3D(ref Pt3D ptSrc, out Pt3D ptDest)
		{
			// PreTrans
			Pt3D tmpPt = new Pt3D(
				ptSrc.X + this.preTransMatrix.X,
				ptSrc.Y + this.preTransMatrix.Y,
				ptSrc.Z + this.preTransMatrix.Z
			);

			// Scale
			tmpPt.X *= this.scalePoint.X;
			tmpPt.Y *= this.scalePoint.Y;
			tmpPt.Z *= this.scalePoint.Z;

			// PostTrans
			tmpPt.X += this.transMatrix.X;
			tmpPt.Y += this.transMatrix.Y;
			tmpPt.Z += this.transMatrix.Z;

			// Order is translate, scale, translate again, then rotate; changing it moves the scale
			// center.
			TransformWC3DToVRC3DWithoutTranslation( ref tmpPt, out ptDest );
		}

		/// <summary>
		/// <para>
		/// Transforms a WC 3d point (x,y,z) to a VRP 3d point (x,y,z) without 
		/// applying translation.
		/// </para> 
		/// </summary>
		/// <param name="ptSrc">Input WC 3d point.</param>
		/// <param name="ptDest">Output VRP 3d point.</param>
		public void TransformWC3DToVRC3DWithoutTranslation(
			ref Pt3D ptSrc, 
			out Pt3D ptDest
			)
		{
			ptDest = new Pt3D(0,0,0);

			// The destination X comes from the y viewing plane vector and Y from the x vector; the
			// axis swap is deliberate and must stay consistent with the VRC axes.
			ptDest.X =
				(yViewingPlane.X * ptSrc.X +
				yViewingPlane.Y * ptSrc.Y + 
				yViewingPlane.Z * ptSrc.Z);

			ptDest.Y =
				(xViewingPlane.X * ptSrc.X + 
				xViewingPlane.Y * ptSrc.Y + 
				xViewingPlane.Z * ptSrc.Z);

			ptDest.Z =
				(zViewingPlane.X * ptSrc.X + 
				zViewingPlane.Y * ptSrc.Y +
				zViewingPlane.Z * ptSrc.Z);
		}

		/// <summary>
		/// This function will transform a WC 3d point (x,y,z)
		/// to a VRP 2d point (x,y).
		/// </summary>
		/// <param name="ptSrc">Input WC 3d point.</param>
		/// <param name="ptDest">Output VRP 2d point.</param>
		public void TransformWC3DToVRC2d(ref Pt3D ptSrc, out PointF ptDest)
		{
			// Works on a copy so the caller's ptSrc keeps its world coordinates.
			Pt3D vrpPoint = ptSrc;
			this.TransformWC3DToVRC3D( ref vrpPoint );
			this.TransformVRC3DToVRC2d( ref vrpPoint, out ptDest );
		}

		/// <summary>
		/// This function will transform a 3d VRP point (x,y,z) to 
		/// a 2d VRP point (x,y).
		/// 
		/// This virtual function should be derived and implemented
		/// to suit a specific device.
		/// </summary>
		/// <param name="ptSrc">Input VRP 3d point.</param>
		/// <param name="ptDest">Output VRP 2d point.</param>
		public virtual void TransformVRC3DToVRC2d(ref Pt3D ptSrc, out PointF ptDest)
		{
			if ( projectionType == SolvoTro.IxsaVex.Charting.Projection.Perspective )
			{
				this.TransformToVRC2dPerspective( ref ptSrc, out ptDest );
			}
			else
			{
				this.TransformToVRC2dAxonometric( ref ptSrc, out ptDest );
			}
		}

		/// <summary>
		/// This function will coplanarly project a 3d VRP point 
		/// (z value ignored) to a 2d VRP point (x, y).
		/// 
		/// The purpose of this function is to provide a simple
		/// 2D graphics engine for real-time drawing or finalized
		/// vector graphics drawing.
		/// </summary>
		/// <param name="ptSrc">Input VRP 3d point.</param>
		/// <param name="ptDest">Output VRP 2d point.</param>
		protected void TransformToVRC2dAxonometric(ref Pt3D ptSrc, out PointF ptDest)
		{
			ptDest = new System.Drawing.PointF();
			ptDest.X = ptSrc.X;
			ptDest.Y = ptSrc.Y;
		}

		/// <summary>
		/// This function will project a 3d VRP point 
		/// (z value is negative weight) to a 2d VRP point (x, y).
		/// 
		/// The purpose of this function is to provide a simple
		/// 2D graphics engine for real-time drawing or finalized
		/// vector graphics drawing.
		/// </summary>
		/// <param name="ptSrc">Input VRP 3d point.</param>
		/// <param name="ptDest">Output VRP 2d point.</param>
		protected void TransformToVRC2dPerspective(ref Pt3D ptSrc, out PointF ptDest)
		{
			ptDest = new PointF();

			// Points at or behind the projection reference point cannot be projected (the divisor
			// would be zero or change sign), so they get a fixed far off-screen sentinel.
			if( ptSrc.Z >= this.projectionReferencePoint.Z )
			{
				ptDest.X = -99999.9f;
				ptDest.Y = -99999.9f;
			}
			else
			{
				// Similar triangles: scale the offset from the PRP by prpZ / (prpZ - z). With PRP
				// (0,0,10) and point (2,1,5), X = 2*10/5 = 4 and Y = 2.
				ptDest.X = 
					(ptSrc.X - this.projectionReferencePoint.X) * 
					this.projectionReferencePoint.Z / 
					(this.projectionReferencePoint.Z - ptSrc.Z) + 
					this.projectionReferencePoint.X;
                
				ptDest.Y =
					(ptSrc.Y - this.projectionReferencePoint.Y) * 
					this.projectionReferencePoint.Z /
					(this.projectionReferencePoint.Z - ptSrc.Z) +
					this.projectionReferencePoint.Y;
			}
		}
	}
}
