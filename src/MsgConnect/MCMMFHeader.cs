using System.Runtime.InteropServices;

namespace MsgConnect
{
	/// <summary>
	/// The 24-byte header at the start of a memory-mapped frame; the block of data follows it.
	/// dwMMFSize comes first: the receiver writes the frame size there.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class MCMMFHeader
	{
		public int dwMMFSize;
		public int dwDataSize;
		public bool bIsFirst;
		public int dwErrorCode;
		public int dwBlockStart;
		public int dwBlockSize;
	}
}
