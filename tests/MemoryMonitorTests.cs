/*
 * Checks the free-memory alert by driving the monitor's polls directly, with thresholds set at the
 * extremes.
 */
using System.Collections.Generic;
using Xunit;

namespace Intellispec.Tests
{
    public class MemoryMonitorTests
    {
        [Fact]
        public void LowFreeMemoryRaisesTheAlertAndItClearsAboveTheClearThreshold()
        {
            var events = new List<string>();
            using (var monitor = new MemoryMonitor.MemoryMonitor())
            {
                monitor.FreeMemoryBelowThreshold += (s, e) => events.Add("raised " + e._FreeMemory_kb);
                monitor.FreeMemoryBelowThresholdCleared += (s, e) => events.Add("cleared");
                Assert.True(monitor._TotalVisibleMemorySize_kb >= monitor._CurrentFreePhysicalMemory_kb);
                Assert.True(monitor._CurrentFreePhysicalMemory_kb > 0);

                // With both thresholds at the maximum, free memory is always below them: the first
                // poll raises the alert, and the second, still below the clearing threshold,
                // raises nothing more.
                monitor._ThresholdForRaisingFreeMemoryTooLow_kb = ulong.MaxValue;
                monitor._ThresholdForClearingFreeMemoryTooLow_kb = ulong.MaxValue;
                monitor.PollOnce();
                monitor.PollOnce();
                Assert.True(monitor._ThresholdAlertIsRaised);
                Assert.Single(events);
                Assert.StartsWith("raised ", events[0]);

                // At 0, any free memory is above the clearing threshold, so the next poll clears
                // the alert once.
                monitor._ThresholdForClearingFreeMemoryTooLow_kb = 0;
                monitor.PollOnce();
                Assert.False(monitor._ThresholdAlertIsRaised);
                Assert.Equal("cleared", events[1]);
            }
        }
    }
}
