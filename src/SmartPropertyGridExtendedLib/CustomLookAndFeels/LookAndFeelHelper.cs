using System;
using SmartPropertyGridExtendedLib.Attributes;
using IR = IntellispecResources;
using VisualHint.SmartPropertyGrid;
using static VisualHint.SmartPropertyGrid.PropertyValue;

namespace SmartPropertyGridExtendedLib.CustomLookAndFeels
{
	/// <summary>
	/// Helper class for PGExtensionLib Names of the available custom look and feels.
	/// For use as the third string of "FeelName" attribute, or passing to 
	/// the PropertyInfoAttribute constructor.
	/// </summary>
	public static class LookAndFeelHelper
	{
		#region variables
		#endregion

		#region constructors
		#endregion

		#region properties
		/// <summary>
		/// Button look that is forced to be like a push-button. Clicking on the button performs
		/// user given operation.
		/// </summary>
		public static string _FeelCommandButton { get { return "CommandButton"; } }
		#endregion

		#region methods
		/// <summary>
		/// Helper method to pass the PG so that it can register all the available feels in one step.
		/// </summary>
		/// <typeparam name="T">
		/// Type parameter to work around inheritance-trouble between XPG, (X)PGS
		/// etc. This is to make the compiler happy because PropertyGrid and Xpgs aren't same type.
		/// Anyway; T has to be <c>XPG</c> if working with <c>XPGSlave</c> etc.
		/// </typeparam>
		/// <param name="grid">The property grid to register the feels to.</param>
		public static void RegisterFeels<T>(T grid) 
			where T : VisualHint.SmartPropertyGrid.PropertyGrid
		{
			// Registers every custom feel with one grid; call once per grid before properties use
			// these feel names.
			PropertyFeel feel;

			// T must match the grid type that PropInPlaceCommandButton is built for so
			// InplaceControlHandler's casts recognise the button.
			feel= new PropertyCommandButtonFeel<T>(grid,false);
			grid.RegisterFeel(_FeelCommandButton, feel);
			feel=new RangeTrackbar.PropertyTrackBarRangeFeel(grid,false);
			grid.RegisterFeel("FeelTrackBarRange",feel);
			// The second argument selects the editable range variant, registered under its own
			// name.
			feel=new RangeTrackbar.PropertyTrackBarRangeFeel(grid,true);
			grid.RegisterFeel("FeelTrackBarRangeEdit",feel);
			feel=new PropertyNumericSimpleFeel(grid, false);
			grid.RegisterFeel("FeelSimpleNumeric", feel);
		}
		#endregion
	}
}
