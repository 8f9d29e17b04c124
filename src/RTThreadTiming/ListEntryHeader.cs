using System;
using System.Runtime.InteropServices;

namespace RTThreadTiming
{
	/// <summary>
	/// 8 bytes. nSize_bytes lets a reader skip entries it does not understand.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
	public struct ListEntryHeader
	{
		public UInt32 Magic;										// used to validate the presumed start of an entry (restarts linear search)
		public Int32 nSize_bytes;									// bytes in this entry (allows arbitary length entries, with fwd and back compatibility)
	}
}
