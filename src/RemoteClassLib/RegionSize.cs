/*
 * Square region sizes whose numeric values equal the side length in samples, each carrying a
 * localized description and a display name formatted from the side given twice.
 */
using System;
using Misc.Attributes;


namespace RemoteClassLib
{
	#region Region size
	/// <summary>
	/// Describes the size of region
	/// </summary>
	[DefaultEnumMode(EnumMode.Default)]
	[Flags]
	public enum RegionSize
	{
		/// <summary>
		/// Casting this member to int gives 64, and its format arguments 64 and 64 fill "{0} x {1}"
		/// as "64 x 64".
		/// </summary>
		[LocalizedDescription(1456, 0, "@Use 64 samples.", new object[] { })]
		[EnumItemDisplayName(3879, 1, "@{0} x {1}", new object[] { 64, 64 })]
		RS_Size_64x64 = 64,
		[LocalizedDescription(1457, 0, "@Use 128 samples.", new object[] { })]
		[EnumItemDisplayName(3879, 1, "@{0} x {1}", new object[] { 128, 128 })]
		RS_Size_128x128 = 128,
		[LocalizedDescription(1458, 0, "@Use 256 samples.", new object[] { })]
		[EnumItemDisplayName(3879, 1, "@{0} x {1}", new object[] { 256, 256 })]
		RS_Size_256x256 = 256,
		[LocalizedDescription(1459, 0, "@Use 512 samples.", new object[] { })]
		[EnumItemDisplayName(3879, 1, "@{0} x {1}", new object[] { 512, 512 })]
		RS_Size_512x512 = 512,
		/// <summary>
		/// Every value from 64 to 1024 is a distinct power of two, so under [Flags] no two share a
		/// bit.
		/// </summary>
		[LocalizedDescription(1460, 0, "@Use 1024 samples.", new object[] { })]
		[EnumItemDisplayName(3879, 1, "@{0} x {1}", new object[] { 1024, 1024 })]
		RS_Size_1024x1024 = 1024,
	};
	#endregion
}
