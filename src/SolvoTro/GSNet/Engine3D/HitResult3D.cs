/*
 * Holds the outcome of a hit test: the figure hit, its owner, an application object, and the
 * surface and side struck, all fixed at construction and exposed only through getters.
 */
using SolvoTro.IxsaVex.Engine3D;
namespace SolvoTro.GSNet.Engine3D
{
	/// <summary>
	/// Class to hold the results of the hit test.
	/// </summary>
	public class HitResult3D
	{
		// read only properties
		private Fig3D  propFig3D;
		public Fig3D Fig3D
		{
			get { return propFig3D; }
		}
		private object propOwner;
		public object Owner
		{
			get { return propOwner; }
		}
		private object propAppObject;
		public object AppObject
		{
			get { return propAppObject; }
		}
		private Surface propHitSurface;
		public Surface HitSurface
		{
			get { return propHitSurface; }
		}
		private Side propHitSide;
		public Side HitSide
		{
			get { return propHitSide; }
		}
		/// <summary>
		/// Arguments are stored unchecked, so a null figure or owner passes straight through to the
		/// getters.
		/// </summary>
		public HitResult3D(Fig3D fig3D, object owner, object appObject, 
			Surface surface, Side side)
		{
			propFig3D = fig3D;
			propOwner = owner;
			propAppObject = appObject;
			propHitSurface = surface;
			propHitSide = side;
		}
	}
}
