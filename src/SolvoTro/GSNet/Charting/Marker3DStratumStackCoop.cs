/*
 * Wraps a StratumStack3DCoop behind IRect3DWrapper, forwarding every member to the inner stack.
 * The stack is built once from the origin, the size and the Rect3DSingleFileStratumStackCoop that
 * contains it, which ties each stack to one single-file container. Strata are added with one
 * height, two heights plus an axis orientation, or four heights, each tagged with a
 * caller-supplied stratumID. The explicit Rect3D conversion returns the inner stack itself.
 */
using SolvoTro.GSNet.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Engine3D;
namespace SolvoTro.GSNet.Charting
{
	#region Class Marker3DStratumStackCoop

	/// <summary>
	/// Summary description for Marker3DStratumStackCoop.
	/// </summary>
	public class Marker3DStratumStackCoop: IRect3DWrapper
	{
		/// <summary>
		/// Set only in the constructor; outside code reaches it through the explicit conversion.
		/// </summary>
		private StratumStack3DCoop stack3D;

		public Marker3DStratumStackCoop( Pt3D originPoint, float width, float height, float depth, 
			Rect3DSingleFileStratumStackCoop containerSFCoop)
			{
			stack3D = new StratumStack3DCoop( originPoint, width, height, depth, containerSFCoop);
			}



		#region AddStratum() methods used by engines - with added stratumID parameter

		/// <summary>
		/// stratumID is passed through unchanged; this class does no duplicate or range checks on
		/// it.
		/// </summary>
		public void AddStratum( object owner, float height, int stratumID)
			{
				stack3D.AddStratum( owner, height, stratumID);
			}

		public void AddStratum( object owner, float heightA, float heightB, AxisOrientation axisOrientation, int stratumID)
			{
				stack3D.AddStratum( owner, heightA, heightB, axisOrientation, stratumID);
			}


		public void AddStratum( object owner, float heightA, float  heightB,
			float  heightC, float heightD, int stratumID)
			{
				stack3D.AddStratum( owner,  heightA, heightB, heightC, heightD, stratumID);
			}


		#endregion
		/// <summary>
		/// this shadow method is used by containing Marker3DSingleFile classes to determine
		/// logical strata count. This method is needed by Marker3DSingleFile consumers
		/// </summary>
		public int GetLogicalStrataCount()
			{return stack3D.GetLogicalStrataCount();}
		
		
		/// <summary>
		/// Returns the wrapped instance itself, not a copy.
		/// </summary>
		public static explicit operator Rect3D( Marker3DStratumStackCoop marker3DStratumStackCoop)
			{return marker3DStratumStackCoop.stack3D;}


		#region IRect3D wrapper members
			// references to the wrapped StratumStack3DCoop object

		public Pt3D OriginPoint
			{
				get { return stack3D.GetOrigin(); }
			}


		public float Width
			{
				get {return stack3D.GetWidth();}
			}


		public float Height
			{
				get {return stack3D.GetHeight();}
			}


		public float Depth
			{
				get {return stack3D.GetDepth();}
			}


		public void IncludeSurface( Surface surface, bool bInclude)
			{
				stack3D.IncludeSurface( surface, bInclude);
			}

		/// <summary>
		/// Inclusion state lives in the inner stack, not in this wrapper.
		/// </summary>
		public bool IsSurfaceIncluded( Surface surface, Side side)
			{
				return stack3D.IsSurfaceIncluded( surface, side);
			}


		public void EnableInteriors( bool bEnable)
			{
				stack3D.EnableInteriors( bEnable);
			}


		public void SetSharedEdge( Edge edge, bool bIsShared)
			{
				stack3D.SetSharedEdge( edge, bIsShared);
			}


		public void ResolveTransform( Transform3D transformer)
			{
				stack3D.ResolveTransform( transformer);
			}

		#endregion

	}


	#endregion
}
