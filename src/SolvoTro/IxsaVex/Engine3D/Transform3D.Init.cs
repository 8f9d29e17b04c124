using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Engine3D
{
	/// <summary>
	/// The common set-up of a viewing transform, written from its caller (the constructor): the
	/// view plane's axes from the view direction and the up vector, and the reference points.
	/// </summary>
	public partial class Transform3D
	{
		/// <param name="vpn">Unit vector from the scene towards the viewer (view-plane normal).</param>
		/// <param name="vup">The up vector.</param>
		/// <param name="vrp">The view reference point.</param>
		/// <param name="prp">The projection reference point (the eye of a perspective view).</param>
		protected void CommonInit(ref Pt3D vpn, ref Pt3D vup, ref Pt3D vrp, ref Pt3D prp, Charting.Projection projection)
		{
			projectionType = projection;
			viewReferencePoint = vrp;
			projectionReferencePoint = prp;

			// Z is the view direction; the view's up (xViewingPlane, giving the 2D Y) is the up
			// vector made square to it, and its right (yViewingPlane, giving the 2D X) is
			// up x Z.
			zViewingPlane = vpn;
			zViewingPlane.Unitize();
			float along = Pt3D.DotProduct(vup, zViewingPlane);
			xViewingPlane = new Pt3D(vup.X - along * zViewingPlane.X, vup.Y - along * zViewingPlane.Y, vup.Z - along * zViewingPlane.Z);
			xViewingPlane.Unitize();
			Pt3D.CrossProduct(xViewingPlane, zViewingPlane, out yViewingPlane);
			yViewingPlane.Unitize();

			vectorR1 = yViewingPlane;
			vectorR2 = xViewingPlane;
			vectorR3 = zViewingPlane;

			preTransMatrix = new Pt3D(0f, 0f, 0f);
			scalePoint = new Pt3D(1f, 1f, 1f);
			transMatrix = new Pt3D(0f, 0f, 0f);
		}
	}
}
