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
		Range,
		Hundredth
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

	/// <summary>string.Format called on its format string, as the constraints write it.</summary>
	internal static class StringFormatExtension
	{
		public static string format(this string format, params object[] args)
		{
			return string.Format(format, args);
		}
	}
}
