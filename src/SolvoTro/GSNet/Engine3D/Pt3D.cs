using System;

namespace SolvoTro.GSNet.Engine3D
{
	/// <summary>
	/// A point or vector in 3D space.
	/// </summary>
	public struct Pt3D
	{
		// properties
		private float propX;
		public float X
		{
			get{ return propX;}
			set { propX = value; }
		}
		private float propY;
		public float Y
		{
			get{ return propY;}
			set { propY = value; }
		}
		private float propZ;
		public float Z
		{
			get{ return propZ;}
			set { propZ = value; }
		}
		// constructors
		public Pt3D(float all)
		{
			propX = all;
			propY = all;
			propZ = all;
		}
		public Pt3D(float x, float y, float z)
		{
			propX = x;
			propY = y;
			propZ = z;
		}
		public Pt3D(Pt3D pt3D)
		{
			propX = pt3D.X;
			propY = pt3D.Y;
			propZ = pt3D.Z;
		}
		// methods - public instance
		public void Assignment(Pt3D pt3D)
		{
			this.propX = pt3D.X;
			this.propY = pt3D.Y;
			this.propZ = pt3D.Z;
		}

		public bool IsEqualTo(ref Pt3D pt)
		{
			bool ret = false;
			if (this.X == pt.X && 
				this.Y == pt.Y &&
				this.Z == pt.Z)
				ret = true;
			return ret;
		}

		public static Pt3D Subtract(ref Pt3D ptA, ref Pt3D ptB)
		{
			Pt3D ptDiff = new Pt3D(ptA.X - ptB.X, ptA.Y - ptB.Y,
				ptA.Z - ptB.Z);
			return ptDiff;
		}

		public void Translate(ref Pt3D ptTranslation)
		{
			this.X += ptTranslation.X;
			this.Y += ptTranslation.Y;
			this.Z += ptTranslation.Z;
		}
		// unitize - for converting point to a vector
		public void Unitize()
		{
			// A zero-length vector divides by zero and leaves all components NaN, which IsEmpty
			// then reports as empty.
			float len = (float)Math.Sqrt(
				Math.Pow((double)this.X, 2) + 
				Math.Pow((double)this.Y, 2) +
				Math.Pow((double)this.Z, 2));
			this.X /= len;
			this.Y /= len;
			this.Z /= len;
		}

 
		// cross product of v x w (right-handed)
		public static void CrossProduct(Pt3D v, Pt3D w, out Pt3D cp)
		{
			// Right-handed: x cross y gives z, for example (1,0,0) x (0,1,0) = (0,0,1).
			cp = new Pt3D(0f,0f,0f);
			cp.X = v.Y * w.Z - v.Z * w.Y;
			cp.Y = v.Z * w.X - v.X * w.Z;
			cp.Z = v.X * w.Y - v.Y * w.X;
		}

		/// <summary>
		/// Cross product where we're dealing with three points and they
		/// form a corner which the cross product ray passes through.
		/// </summary>
		/// <param name="vertexCommon"></param>
		/// <param name="vertexA"></param>
		/// <param name="vertexB"></param>
		/// <param name="cp"></param>
		public static void CrossProductVertices(ref Pt3D vertexCommon, 
			ref Pt3D vertexA, 
			ref Pt3D vertexB, out Pt3D cp)
		{
			// create two vectors by subtracting common vertex
			Pt3D ptDiffA = Pt3D.Subtract(ref vertexA, ref vertexCommon);
			Pt3D ptDiffB = Pt3D.Subtract(ref vertexB, ref vertexCommon);
			// obtain the cross product
			Pt3D.CrossProduct(ptDiffA, ptDiffB, out cp);
		}

		public static float DistanceSquared(Pt3D v, Pt3D w)
		{
			float ret = (v.X - w.X) * (v.X - w.X) +
				(v.Y - w.Y) * (v.Y - w.Y) + 
				(v.Z - w.Z) * (v.Z - w.Z);
			return ret;
		}
		public static float DotProduct(Pt3D v, Pt3D w)
		{
			float ret = (float)(v.X * w.X + v.Y * w.Y + v.Z * w.Z);
			return ret;
		}

		/// <summary>
		/// Find the unitized vector with these polar coordinates.
		/// The polar coordinates are taken from equations of deviation
		/// of physics formulas using spherical coordinates theta and phi
		/// with a modification for phi range (-PI/2, PI/2).
		/// Reference:  Physics Quick References for Students (Springer)
		/// 1st edition 1997 (page 102).
		/// </summary>
		/// <param name="thetaRads"></param>
		/// <param name="phiRads"></param>
		public void PolarToUnitVector(float thetaRads, float phiRads)
		{
			// Near pi/2 and 3pi/2 the tangent used for Y blows up, so those cases return a
			// straight up or down vector within a 0.01 radian tolerance.
			if (Math.Abs((Math.PI / 2) - phiRads) < 0.01f)
			{
				this.X = 0f;
				this.Y = 1f;
				this.Z = 0f;
				return;
			}
			if (Math.Abs(((3d/2d)*Math.PI) - phiRads) < 0.01f)
			{
				this.X = 0f;
				this.Y = -1f;
				this.Z = 0f;
				return;
			}
			this.X = (float)(Math.Sin((double)thetaRads));
			// Y is tan(phi) before unitizing. For example, theta 0 and phi pi/4 give (0,1,1),
			// which normalizes to about (0,0.707,0.707).
			this.Y = (float)(Math.Sin((double)phiRads)/Math.Cos((double)phiRads));
			this.Z = (float)(Math.Cos((double)thetaRads));
			this.Unitize();
		}

		public void RotateAboutZAxis(float alphaRads)
		{
			// A copy is needed because X is overwritten before Y is computed from the original X.
			Pt3D ptOrig = this;
			this.X = (float)(ptOrig.X * Math.Cos((double)alphaRads) - 
				ptOrig.Y * Math.Sin((double)alphaRads));
			this.Y = (float)(ptOrig.X * Math.Sin((double)alphaRads) + 
				ptOrig.Y * Math.Cos((double)alphaRads));
			this.Z = ptOrig.Z;
		}
		public void RotateAboutYAxis(float thetaRads)
		{
			Pt3D ptOrig = this;
			this.X = (float)(ptOrig.X * Math.Cos((double)thetaRads) + 
				ptOrig.Z * Math.Sin((double)thetaRads));
			this.Y = ptOrig.Y;
			this.Z = (float)(-ptOrig.X * Math.Sin((double)thetaRads) +
				ptOrig.Z * Math.Cos((double)thetaRads));
		}
		public void RotateAboutXAxis(float phiRads)
		{
			Pt3D ptOrig = this;
			this.X = ptOrig.X;
			this.Y = (float)(ptOrig.Y * Math.Cos((double)phiRads) - 
				ptOrig.Z * Math.Sin((double)phiRads));
			this.Z = (float)(ptOrig.Y * Math.Sin((double)phiRads) + 
				ptOrig.Z * Math.Cos((double)phiRads));
		}
		public bool IsEmpty()
		{
			// NaN in any component marks the point as unset; a point built with new
			// Pt3D(float.NaN) is the empty point.
			if (System.Single.IsNaN(this.X) ||
				System.Single.IsNaN(this.Y) ||
				System.Single.IsNaN(this.Z))
				return true;
			return false;
		}
	}
}
