/*
 * Exposes a DisplayName string that can be read and written.
 */
namespace Misc.GUI {
	public interface IHasDisplayName {
		string DisplayName { get; set; }
	}
}
