using System;
using System.Runtime.InteropServices;

namespace RemoteClassLib
{
	/// <summary>
	/// An inspection value's error limits as the real-time process takes them: the lower and/or
	/// upper limit (UsageFlags say which), and the process capability they give a mean and
	/// standard deviation.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct LimitsSettings
	{
		[Flags]
		public enum UsageFlagsType
		{
			None = 0,
			LowerDefined = 1 << 0,
			UpperDefined = 1 << 1,
			/// <summary>Both limits bound a range (the lower one is defined).</summary>
			RangeMode = 1 << 2,
		}

		public UsageFlagsType UsageFlags;
		public double LowerError;
		public double UpperError;

		public LimitsSettings Round(int digits)
		{
			LimitsSettings rounded = this;
			rounded.LowerError = Math.Round(LowerError, digits);
			rounded.UpperError = Math.Round(UpperError, digits);
			return rounded;
		}

		public bool HasLower { get { return (UsageFlags & (UsageFlagsType.LowerDefined | UsageFlagsType.RangeMode)) != 0; } }

		public bool HasUpper { get { return (UsageFlags & UsageFlagsType.UpperDefined) != 0; } }

		/// <summary>CP: the limits' width over six standard deviations (0 without both limits or spread).</summary>
		public float CalculateCP(float average, float std)
		{
			return HasLower && HasUpper && std > 0 ? (float)((UpperError - LowerError) / (6 * std)) : 0;
		}

		/// <summary>CPK: the mean's distance to its nearer limit over three standard deviations (0 without a limit or spread).</summary>
		public float CalculateCPK(float average, float std)
		{
			if (std <= 0 || !(HasLower || HasUpper)) return 0;
			double toUpper = HasUpper ? UpperError - average : double.MaxValue;
			double toLower = HasLower ? average - LowerError : double.MaxValue;
			return (float)(Math.Min(toUpper, toLower) / (3 * std));
		}
	}

	/// <summary>The limits in single precision, as the SPC report keeps them.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct LimitsSettingsF
	{
		public LimitsSettings.UsageFlagsType UsageFlags;
		public float LowerError;
		public float UpperError;
		/// <summary>The warning limits the SPC charts draw (beside the error limits).</summary>
		public float LowerWarning;
		public float UpperWarning;

		public static implicit operator LimitsSettings(LimitsSettingsF f)
		{
			return new LimitsSettings { UsageFlags = f.UsageFlags, LowerError = f.LowerError, UpperError = f.UpperError };
		}

		public LimitsSettingsF Round(int digits)
		{
			LimitsSettings rounded = ((LimitsSettings)this).Round(digits);
			return new LimitsSettingsF { UsageFlags = UsageFlags, LowerError = (float)rounded.LowerError, UpperError = (float)rounded.UpperError };
		}

		public float CalculateCP(float average, float std) { return ((LimitsSettings)this).CalculateCP(average, std); }

		public float CalculateCPK(float average, float std) { return ((LimitsSettings)this).CalculateCPK(average, std); }
	}
}
