using System;
using Misc.Intellispec;

namespace RemoteClassLib
{
	/// <summary>What a correlation stands for beyond its machine part values.</summary>
	public enum SpecialCorrelation : ushort
	{
		None,
		DeregisterMachine,
		Backpark
	}

	/// <summary>One bit a machine part (bit n: machine part n), set where the part holds a value.</summary>
	[Flags]
	public enum CorrelationFlags : ushort
	{
		None = 0
	}

	/// <summary>The correlation of a part: one value a machine part (W, X, Y, Z in Jose order).</summary>
	public class CorrelationInfo
	{
		public readonly int[] Values = new int[MPIndex.MaxCount];
		public SpecialCorrelation SpecialCorrelation;
		public CorrelationFlags Flags;

		public int GetCorrelationValue(MPJoseIndex ndxMP)
		{
			return Values[ndxMP.Index];
		}
	}
}
