/*
 * Returns the default screen point at which to place a given Form.
 */
namespace Misc.GUI {
	public interface ICanPlaceForm {
		System.Drawing.Point GetDefaultScreenPlacementFor(System.Windows.Forms.Form form);
	}
}
