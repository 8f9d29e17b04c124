/*
 * Exposes a Checked state that can be read and written, as a check box does.
 */
namespace Misc.GUI {
	public interface ICheckBox {
		bool Checked { get; set; }
	}
}
