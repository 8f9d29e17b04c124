using SolvoTro.IxsaVex.Charting;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Provides an ImageMapContext object.
	/// </summary>
	public class ImageMapContext
	{
		/// <summary>
		/// Carries what writing an HTML area map needs: the grid, the writer and the 3D grid
		/// location. Values are stored as given, with no checks.
		/// </summary>
		private Grid propGrid;							// Grid associated with the area map context
		private HtmlTextWriter propOutput;				// HTML text writer used for area map
		private VisualGridObject3D propVisualGridObj3D;	// VisualGridObject3D associated with the area map context

		/// <summary>
		///  This property provides access to the Grid object associated with the area map object
		/// </summary>
		public Grid Grid
		{
			get
			{
				return propGrid;
			}
			set
			{
				propGrid = value;
			}
		}
		/// <summary>
		///  This property provides access to the HTML text writer used for area map
		/// </summary>
		public HtmlTextWriter Output
		{
			get
			{
				return propOutput;
			}
			set
			{
				propOutput = value;
			}
		}
		/// <summary>
		///  This property provides a VisualGridObject3D associated with this 
		///  area map object.  The VisualGridObject3D object would be the location
		///  on a 3D Grid object where is being drawn.
		/// </summary>
		public VisualGridObject3D VisualGridObj3D
		{
			get
			{
				return propVisualGridObj3D;
			}
			set
			{
				propVisualGridObj3D = value;
			}
		}
		/// <summary>
		/// Construct an image map context object.
		/// </summary>
		public ImageMapContext(Grid grid, HtmlTextWriter output, VisualGridObject3D visGridObj3D)
		{
			propGrid = grid;
			propOutput = output;
			propVisualGridObj3D = visGridObj3D;
		}
	}
}
