/*
 * Byte-packed request base of three enum fields: a command, its result and data type.
 */
using System.Runtime.InteropServices;

namespace RTThreadTiming
{
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
	struct ThreadTimingV2RequestBaseData
	{
		public ThreadTimingV2Command Command;
		public ThreadTimingV2CommandResult CommandResult;
		public ThreadTimingV2RequestDataType DataType;
	}
}
