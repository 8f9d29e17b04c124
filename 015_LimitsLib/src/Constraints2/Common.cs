using System;
using Misc.Attributes;

namespace LimitsLib.Constraints2
{
	/// <summary>
	/// This chooses whether a limit is shown as tolerances or as a range.
	/// </summary>
	public enum ToleranceDisplayMode
	{
		Tolerance,
		Range
	}

	public enum InnerOrOuter
	{
		Inner,
		Outer
	}
	public enum MinOrMax
	{
		Min,
		Max
	}
}
