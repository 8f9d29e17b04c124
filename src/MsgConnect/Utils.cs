using System;

namespace MsgConnect
{
	/// <summary>
	/// Conversions shared by the stream formats: times travel as OLE Automation dates (a double),
	/// words as little-endian bytes.
	/// </summary>
	public class Utils
	{
		public static DateTime ToDateTime(double Value)
		{
			return DateTime.FromOADate(Value);
		}

		public static double FromDateTime(DateTime Value)
		{
			return Value.ToOADate();
		}

		public static uint BytesToUInt32(byte[] Buffer, int Offset)
		{
			return (uint) (Buffer[Offset] | (Buffer[Offset + 1] << 8) | (Buffer[Offset + 2] << 16) | (Buffer[Offset + 3] << 24));
		}
	}
}
