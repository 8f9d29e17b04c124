/*
 * Exposes a bit set for editing: its bit count, editable-bit mask, bits value, single-bit edit
 * flag and title.
 */
using Selmerix.Localization;

namespace Misc.GUI {
	#region interface IEditableBitSet
	public interface IEditableBitSet {
		int _BitCount { get; }
		int _EditableBitMask { get; }
		int _Bits { get; set; }
		bool _EditIfSingleBit { get; }
		Msg _BitSetTitle { get; }
	}
	#endregion
}
