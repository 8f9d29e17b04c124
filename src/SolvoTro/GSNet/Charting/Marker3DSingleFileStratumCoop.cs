/*
 * Marker for a single file of cooperative strata. Each public constructor wraps a
 * Rect3DSingleFileStratumStackCoop, passing this marker as owner along with the axis orientation
 * and total strata count, then excludes all six of its surfaces. The internal parameterless
 * constructor leaves rect3D unset here. GetSingleFileStratumStackCoop returns the wrapped
 * container typed as the cooperative stack.
 */
using SolvoTro.GSNet.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Charting
{
	#region Class Marker3DSingleFileStratumCoop

	/// <summary>
	/// Summary description for Marker3DSingleFileStratumCoop.
	/// </summary>
	public class Marker3DSingleFileStratumCoop: Marker3DSingleFile
	{

		#region -- shadow constructors

		public Marker3DSingleFileStratumCoop( Pt3D originPoint, float width, float height, float depth, 
			AxisOrientation axisOrient, int iTotalStrata)
			{
			this.rect3D = new Rect3DSingleFileStratumStackCoop( this, originPoint, width, height, depth, axisOrient, iTotalStrata);

			// All six faces are excluded, so none of the file's own faces are included for
			// drawing.
			IncludeSurface( Surface.Right, false);
			IncludeSurface( Surface.Front, false);
			IncludeSurface( Surface.Back, false);
			IncludeSurface( Surface.Bottom, false );
			IncludeSurface( Surface.Left, false);
			IncludeSurface( Surface.Top, false);
			}

		public Marker3DSingleFileStratumCoop ( AxisOrientation axisOrient, int iTotalStrata)
			{
			this.rect3D = new Rect3DSingleFileStratumStackCoop( this, axisOrient, iTotalStrata);

			IncludeSurface( Surface.Right, false);
			IncludeSurface( Surface.Front, false);
			IncludeSurface( Surface.Back, false);
			IncludeSurface( Surface.Bottom, false );
			IncludeSurface( Surface.Left, false);
			IncludeSurface( Surface.Top, false);
			}

		#endregion

		/// <summary>
		/// this is a shadow method added to surface internal fields needed by MarkerStratumStackCoop
		/// </summary>
		internal Marker3DSingleFileStratumCoop() 
		{
		}

		
		public Rect3DSingleFileStratumStackCoop GetSingleFileStratumStackCoop()
		{
			// The cast throws InvalidCastException if rect3D holds a different Rect3D type.
			return (Rect3DSingleFileStratumStackCoop) this.rect3D;
		}

	}


	#endregion
}
