/*
 * Byte-packed 4-byte record carrying a single Int32 magic value, MAGIC.
 */
using System;
using System.Runtime.InteropServices;

namespace RTThreadTiming
{
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
	public struct ThreadTimingFileFooter
	{
		public const int MAGIC = 0x562AFE03; // = 1,445,658,115
		public Int32 Magic;
	}
}
