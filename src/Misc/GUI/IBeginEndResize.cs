/*
 * Pairs BeginResize and EndResize methods so that a caller can bracket a resize.
 */
namespace Misc.GUI {
	public interface IBeginEndResize {
		void BeginResize();
		void EndResize();
	}
}
