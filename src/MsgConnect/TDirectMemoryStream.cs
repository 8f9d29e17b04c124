using System.IO;

namespace MsgConnect
{
	/// <summary>
	/// A memory stream that can be set to a block of bytes already at hand.
	/// </summary>
	public class TDirectMemoryStream : MemoryStream
	{
		public void SetPointer(byte[] Buffer, int Size)
		{
			SetLength(0);
			Write(Buffer, 0, Size);
			Position = 0;
		}
	}
}
