/*
 * Exposes a StratumStack3D through the IRect3DWrapper interface. The stack is created once in the
 * constructor with the given origin and size, and each member forwards to it. Strata are appended
 * with one height, two heights plus an axis orientation, or four heights. The explicit conversion
 * hands out the inner stack as a Rect3D so it can be used directly wherever a Rect3D is expected.
 */
using SolvoTro.GSNet.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Charting
{
	#region Class Marker3DStackedStratum

	/// <summary>
	/// Summary description for Marker3DStackedStratum.
	/// </summary>
	public class Marker3DStackedStratum: IRect3DWrapper
	{
		/// <summary>
		/// Created in the constructor and not replaced by this class, so every forwarding member
		/// works on the same stack.
		/// </summary>
		internal StratumStack3D stack3D;

		public Marker3DStackedStratum( Pt3D originPoint, float width, float height, float depth)
			{
			stack3D = new StratumStack3D( originPoint, width, height, depth);
			}

		public void AddStratum( object owner, float height)
			{
				stack3D.AddStratum( owner, height);
			}

		public void AddStratum( object owner, float heightA, float heightB, AxisOrientation axisOrientation)
			{
				stack3D.AddStratum( owner, heightA, heightB, axisOrientation);
			}


		public void AddStratum( object owner, float heightA, float  heightB,
			float  heightC, float heightD)
			{
				stack3D.AddStratum( owner,  heightA, heightB, heightC, heightD);
			}


		public int GetLogicalStrataCount()
			{return stack3D.GetLogicalStrataCount();}
		
		
		/// <summary>
		/// Returns the wrapped instance itself, so changes made through the Rect3D show up through
		/// this wrapper as well.
		/// </summary>
		public static explicit operator Rect3D( Marker3DStackedStratum marker3DStratumStack)
			{return marker3DStratumStack.stack3D;}


		#region IRect3D wrapper members
			// references to the wrapped StratumStack3D object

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


		/// <summary>
		/// Surface inclusion is kept by the inner stack; this wrapper stores no state of its own.
		/// </summary>
		public void IncludeSurface( Surface surface, bool bInclude)
			{
				stack3D.IncludeSurface( surface, bInclude);
			}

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
