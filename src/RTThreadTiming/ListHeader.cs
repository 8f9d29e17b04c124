/*
 * Byte-packed list header whose Pack = 1 keeps it 9 bytes (4 + 1 + 4).
 */
using System;
using System.Runtime.InteropServices;

namespace RTThreadTiming
{
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
	public struct ListHeader
	{
		public UInt32 Magic;										// list magic value
		public Byte Version;										// 1
		public Int32 nEntries;
	}
}
