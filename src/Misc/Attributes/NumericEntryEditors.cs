/*
 * Bit flags choosing numeric entry editors; All combines NumPad and Trackbar, and Slider aliases
 * Trackbar.
 */
using System;

namespace Misc.Attributes {
	#region enum NumericEntryEditors
	[Flags]
	public enum NumericEntryEditors {
		None = 0,
		NumPad = 0x01,
		Trackbar = 0x02,
		All = NumPad | Trackbar,
		Slider = Trackbar,
		Custom = 0x04,
		NUD_Deserved = 0x08,
	}
	#endregion
}
