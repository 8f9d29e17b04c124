/*
 * Exposes a Visible flag that can be read and written.
 */
namespace Misc.GUI {
	public interface IUserDisplayable {
		bool Visible { get; set; }
	}
}
