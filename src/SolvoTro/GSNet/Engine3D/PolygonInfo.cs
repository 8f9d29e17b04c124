using System.Drawing;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Engine3D
{
	/// <summary>
	/// Transfer object to receive information from the surface or surfaces
	/// used to draw the polygon edges using an array of Point points (in pixels).
	/// </summary>
	public struct PolygonInfo
	{
		// read/write properties
		private byte[] propEdgeIDs;
		public byte[] EdgeIds
		{
			get{ return propEdgeIDs;}
			set { propEdgeIDs = value; }
		}
		private float propZOrderDotP;
		public float ZOrderDotP
		{
			get{ return propZOrderDotP;}
			set { propZOrderDotP = value; }
		}
		private float propZOrderDSq;
		/// <summary>
		/// Squared distance is kept so ordering needs no square root; it orders the same as true
		/// distance for non-negative values.
		/// </summary>
		public float ZOrderDSquared
		{
			get { return propZOrderDSq; }
			set { propZOrderDSq = value; }
		}
		private Surface propSurface;
		public Surface Surface
		{
			get { return propSurface; }
			set { propSurface = value; }
		}
		private bool propIncludeExterior;
		public bool IncludeExterior
		{
			get { return propIncludeExterior; }
			set { propIncludeExterior = value; }
		}
		private bool propIncludeInterior;
		public bool IncludeInterior
		{
			get { return propIncludeInterior; }
			set { propIncludeInterior = value; }
		}
		private System.Drawing.Color propColorExterior;
		public System.Drawing.Color ColorExterior
		{
			get { return propColorExterior; }
			set { propColorExterior = value; }
		}
		private System.Drawing.Color propColorInterior;
		public System.Drawing.Color ColorInterior
		{
			get { return propColorInterior; }
			set { propColorInterior = value; }
		}
		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		// exposed methods /////////////////////////////////////////////////////////
		/// <summary>
		/// Indication if this surface is facing away from the camera.
		/// </summary>
		/// <returns></returns>
		public bool IsFacingAway()
		{
			// A positive dot product means the face normal points away from the camera; exactly
			// zero counts as neither facing away nor facing towards.
			return (ZOrderDotP > 0f)?true:false;
		}

		/// <summary>
		/// Indication if this surface is facing towards the camera.
		/// </summary>
		/// <returns></returns>
		public bool IsFacingTowards()
		{
			return (ZOrderDotP < 0f)?true:false;
		}
	}
}
