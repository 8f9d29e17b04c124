using System;
using System.Runtime.InteropServices;

namespace RTThreadTiming
{
	/// <summary>
	/// With Pack = 1 the stored header is 17 bytes: Magic 4, Version 1, then three 4-byte ints. The
	/// constants take no space.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
	public struct EventTimingQueueHeader
	{
		public UInt32 Magic;											// indicates the version of the queue header being used
		public const int DEFAULT_CAPACITY = 1000;
		public const char CURRENT_VERSION = '\x1';
		public Byte Version;
		public const UInt32 MAGIC = 0xFBC06731;
		public int Capacity;											// capacity of the queue
		public int FirstElement;										// index of the first element (where next inserted element will go)
		public int ElementCount;										// count of valid elements in the queue
	}
}
