/*
 * Groups child boxes in a Rect3DSingleFile built for an axis orientation, as a marker with all six
 * of its own surfaces switched off by each public constructor and section factory. Child markers
 * are added by unwrapping them to their Rect3D boxes, and sections of the file are created as new
 * markers with the same surface setup. It also holds the list where bar markers queue labels to be
 * painted after all markers.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Collections;

using SolvoTro.IxsaVex.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker3DSingleFile : Marker3DBar, IRect3DSingleFile
	{
		/// <summary>
		/// Bar markers append deferred Marker3DMarkerLabel objects here through their cageHugged
		/// reference; the property hands out this same list, not a copy.
		/// </summary>
		internal ArrayList propMarkerLabel3DList = new ArrayList();
		public ArrayList MarkerLabel3DList
		{
			get
			{
				return propMarkerLabel3DList;
			}
		}

		public Marker3DSingleFile( Pt3D originPoint, float width, float height, float depth, AxisOrientation axisOrient ) 
		{
			rect3D = new Rect3DSingleFile( this, originPoint, width, height, depth, axisOrient );
			IncludeSurface( Surface.Right,  false );
			IncludeSurface( Surface.Front,  false );
			IncludeSurface( Surface.Back,   false );
			IncludeSurface( Surface.Bottom, false );
			IncludeSurface( Surface.Left,   false );
			IncludeSurface( Surface.Top,    false );
		}
		public Marker3DSingleFile( AxisOrientation axisOrient ) 
		{
			rect3D = new Rect3DSingleFile( this, axisOrient );
			IncludeSurface( Surface.Right,  false );
			IncludeSurface( Surface.Front,  false );
			IncludeSurface( Surface.Back,   false );
			IncludeSurface( Surface.Bottom, false );
			IncludeSurface( Surface.Left,   false );
			IncludeSurface( Surface.Top,    false );
		}
		/// <summary>
		/// Leaves rect3D null and no surfaces switched off, so callers must assign rect3D and
		/// repeat the surface setup, as the section factories below do.
		/// </summary>
		protected Marker3DSingleFile()
		{
		}
		/// <summary>
		/// Section nthSection of totalSections is cut from this file's box, passing null as the
		/// first argument, then wrapped in a fresh marker. The surface exclusions are repeated
		/// because the protected constructor skips them.
		/// </summary>
		public Marker3DSingleFile CreateSubordindateSection( int nthSection, int totalSections, AxisOrientation axisOrient )
		{
			Marker3DSingleFile marker3DSingleFile = new Marker3DSingleFile();
			marker3DSingleFile.rect3D= ((Rect3DSingleFile)rect3D).CreateSubordindateSection( null, nthSection, totalSections, axisOrient );
			marker3DSingleFile.IncludeSurface( Surface.Right,  false );
			marker3DSingleFile.IncludeSurface( Surface.Front,  false );
			marker3DSingleFile.IncludeSurface( Surface.Back,   false );
			marker3DSingleFile.IncludeSurface( Surface.Bottom, false );
			marker3DSingleFile.IncludeSurface( Surface.Left,   false );
			marker3DSingleFile.IncludeSurface( Surface.Top,    false );
			return marker3DSingleFile;
		}
		/// <summary>
		/// Same as above, but passes iTotalStrata on and returns a Marker3DSingleFileStratumCoop.
		/// </summary>
		public Marker3DSingleFileStratumCoop CreateSubordindateSection( int nthSection, int totalSections, AxisOrientation axisOrient, int iTotalStrata )
		{
			Marker3DSingleFileStratumCoop m3DSingleFileStrata = new Marker3DSingleFileStratumCoop();
			m3DSingleFileStrata.rect3D= ((Rect3DSingleFile)rect3D).CreateSubordindateSection( null, nthSection, totalSections, axisOrient, iTotalStrata );
			m3DSingleFileStrata.IncludeSurface( Surface.Right,  false );
			m3DSingleFileStrata.IncludeSurface( Surface.Front,  false );
			m3DSingleFileStrata.IncludeSurface( Surface.Back,   false );
			m3DSingleFileStrata.IncludeSurface( Surface.Bottom, false );
			m3DSingleFileStrata.IncludeSurface( Surface.Left,   false );
			m3DSingleFileStrata.IncludeSurface( Surface.Top,    false );
			return m3DSingleFileStrata;
		}
		public void Add( Rect3D child )
		{
			((Rect3DSingleFile)rect3D).Add( child );
		}
		/// <summary>
		/// Marker overloads unwrap the child through its explicit Rect3D conversion before adding
		/// it to the box.
		/// </summary>
		public void Add( Marker3DBar child )
		{
			((Rect3DSingleFile)rect3D).Add( (Rect3D)child );
		}
		public void Add( Marker3DStackedStratum child )
		{
			((Rect3DSingleFile)rect3D).Add( (Rect3D)child );
		}
		public void Add( Marker3DStratumStackCoop child )
		{
			((Rect3DSingleFile)rect3D).Add( (Rect3D)child );
		}
		public void AddRelative( Marker3DStratumStackCoop child, AxisOrientation axisIgnore )
		{
			((Rect3DSingleFile)rect3D).AddRelative( (Rect3D)child, axisIgnore );
		}
		public void AddRelative( Rect3D child, AxisOrientation axisIgnore )
		{
			((Rect3DSingleFile)rect3D).AddRelative( child, axisIgnore );
		}
		public void AddRelative( Marker3DBar child, AxisOrientation axisIgnore )
		{
			((Rect3DSingleFile)rect3D).AddRelative( (Rect3D)child, axisIgnore );
		}
		public void AddEncompass( Rect3D child )
		{
			((Rect3DSingleFile)rect3D).AddEncompass( child );
		}
		public override void FlipXY()
		{
			((Rect3DSingleFile)rect3D).FlipXY();
		}
		public override void FlipXYWithXDown( float xExtentAdj )
		{
			((Rect3DSingleFile)rect3D).FlipXYWithXDown( xExtentAdj );
		}
		/// <summary>
		/// Writes image-map entries through the box. This differs from the inherited two-argument
		/// WriteImageMap, which writes one polygon for this marker.
		/// </summary>
		public void WriteImageMap( object appContext )
		{
			((Rect3DSingleFile)rect3D).WriteImageMap( appContext );
		}
	}
}
