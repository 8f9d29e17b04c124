/*
 * Exposes a read-only measured text size as a System.Drawing.Size.
 */
namespace Misc.GUI {
	public interface IHasMeasuredTextSize {
		System.Drawing.Size _MeasuredTextSize { get; }
	}
}
