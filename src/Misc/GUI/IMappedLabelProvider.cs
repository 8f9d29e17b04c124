/*
 * Maps a decimal scale value to the label string shown for it.
 */
namespace Misc.GUI {
	#region interface IMappedLabelProvider
	public interface IMappedLabelProvider {
		string GetLabelForScaleValue(decimal value);
	}
	#endregion
}
