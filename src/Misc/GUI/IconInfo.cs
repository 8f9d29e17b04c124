/*
 * Holds icon data: an icon flag, the hotspot coordinates, and handles to the mask and color
 * bitmaps.
 */
using System;

namespace Misc.GUI {
	#region struct IconInfo
	public struct IconInfo {
		public bool fIcon;
		public Int32 xHotspot;
		public Int32 yHotspot;
		public IntPtr hbmMask;
		public IntPtr hbmColor;
	}
	#endregion
}
