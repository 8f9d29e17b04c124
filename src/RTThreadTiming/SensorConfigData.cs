using System;
using System.Runtime.InteropServices;

namespace RTThreadTiming
{
	/// <summary>
	/// Pack = 1 puts the three 4-byte ints at offsets 0, 4 and 8. Name0 starts the variable-length
	/// text.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
	public struct SensorConfigData
	{
		// the following constants define all of the different record types that make up the ListConfigData.
		public const UInt32 LIST_MAGIC	=				0x73A25531;	// start of all lists, indicates the size, type and version of the data to follow
		public const UInt32 ITEM_MAGIC	=				0x73A2CB02;	// start of a normal entry
		public const UInt32 LAST_ITEM_MAGIC	=			0x73A2C003;	// entries idicating the end of this portion of the list

		// the rest of the header is a version 2 data
		// 1. Integers
		public Int32 PartPresentDelay_ecticks;
		/// <summary>
		/// In 10 µs units per the suffix, so 25 means 250 µs.
		/// </summary>
		public Int32 StrobeDelay_10us;
		public Int32 TriggerDelay_10us;
		// 2. ASCII strings with field lengths <version3>
		public char Name0;
	}
}
