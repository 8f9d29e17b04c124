using System;
namespace SmartPropertyGridExtendedLib.Attributes {
	/// <summary>
	/// If attribute is placed on a writeable property, the property grid displaying the object will be refreshed after ANY editing of that property, including using the Restore button.
	/// </summary>
	public class DisplayNameRefreshOnModifiedAttribute : Attribute {
		/// <summary>
		/// Default constructor. Refreshes the PropertyGrid on every change.
		/// </summary>
		public DisplayNameRefreshOnModifiedAttribute() {

		}

	}
}
