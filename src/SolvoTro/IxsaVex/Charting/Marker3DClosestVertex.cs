/*
 * A bar marker whose box is a Rect3DClosestVertex with all six faces excluded. Child figures,
 * encompassing figures, translation and both flips are passed straight to that box through a cast
 * of rect3D.
 */
using SolvoTro.IxsaVex.Engine3D;
using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Charting
{
    public class Marker3DClosestVertex : Marker3DBar
    {
        public Marker3DClosestVertex( Pt3D originPoint, float width, float height, float depth ) 
        {
            // rect3D is set before the surface calls so the marker already holds its
            // closest-vertex box when the faces are turned off.
            rect3D = new Rect3DClosestVertex( this, originPoint, width, height, depth );

            // Every face (right, front, back, bottom, left, top) is excluded, so the marker is
            // left with none of its own surfaces.
            base.IncludeSurface( Surface.Right, false );
            base.IncludeSurface( Surface.Front, false );
            base.IncludeSurface( Surface.Back,  false );
            base.IncludeSurface( Surface.Bottom,false );
            base.IncludeSurface( Surface.Left,  false );
            base.IncludeSurface( Surface.Top,   false );
        }
        /// <summary>
        /// The casts below throw InvalidCastException if rect3D holds any other non-null type, so a
        /// subclass using this constructor must store a Rect3DClosestVertex there.
        /// </summary>
        protected Marker3DClosestVertex( )
        {}
        public void Add( Fig3D child )
        {
            ((Rect3DClosestVertex)rect3D).Add( child );
        }
        public void AddEncompass( Fig3D child)
        {
            ((Rect3DClosestVertex)rect3D).AddEncompass( child );
        }
        public void      Translate            ( ref Pt3D ptTranslation )
        {
            ((Rect3DClosestVertex)rect3D).Translate( ref ptTranslation );
        }
        public override void FlipXY()
        {
            ((Rect3DClosestVertex)rect3D).FlipXY();
        }
        public override void FlipXYWithXDown(float xExtentAdj)
        {
            ((Rect3DClosestVertex)rect3D).FlipXYWithXDown(xExtentAdj);
        }
    }// END Class: Marker3DClosestVertex
}// END Namespace
