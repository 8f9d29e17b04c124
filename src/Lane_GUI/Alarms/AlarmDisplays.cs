using System;

namespace Lane_GUI.Alarms
{
    /// <summary>What the alarm configuration shows as an alarm's sample size.</summary>
    public enum SampleSizeDisplay
    {
        Hide,
        SampleSize,
        MinimumCount,
        NoSampleSize = Hide,
    }

    [Flags]
    public enum SampleSizeDisplays
    {
        None = 0,
        SampleSize = 1 << 0,
        MinimumCount = 1 << 1,
    }

    /// <summary>What the alarm configuration shows as an alarm's trigger.</summary>
    public enum TriggerDisplay
    {
        Hide,
        Percent,
        Thousand,
        NumberConsecutive,
        Parts,
        None = Hide,
    }

    [Flags]
    public enum TriggerDisplays
    {
        None = 0,
        Percent = 1 << 0,
        Thousand = 1 << 1,
        NumberConsecutive = 1 << 2,
        Parts = 1 << 3,
    }
}
