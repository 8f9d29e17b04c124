/*
 * Checks the process capability figures for limits, taking 12 and 1 as the mean and standard
 * deviation. With both limits at 4 and 16, CP is (16 - 4) / 6 = 2 and CPK is min(16 - 12, 12 - 4)
 * / 3 = 4/3. With only the upper limit, CP is 0, CPK is (16 - 12) / 3, and a deviation of 0 gives
 * 0. Round(5) keeps five decimals.
 */
using RemoteClassLib;
using Xunit;

namespace Intellispec.Tests
{
    // The process capability the SPC report prints for a measurement's limits.
    public class LimitsSettingsTests
    {
        [Fact]
        public void CapabilityOfTheLimitsThatAreDefined()
        {
            var range = new LimitsSettingsF { UsageFlags = LimitsSettings.UsageFlagsType.RangeMode | LimitsSettings.UsageFlagsType.UpperDefined, LowerError = 4, UpperError = 16 };
            Assert.Equal(2f, range.CalculateCP(12, 1));
            Assert.Equal(4f / 3, range.CalculateCPK(12, 1), 5);

            var upperOnly = new LimitsSettingsF { UsageFlags = LimitsSettings.UsageFlagsType.UpperDefined, UpperError = 16 };
            Assert.Equal(0f, upperOnly.CalculateCP(12, 1));
            Assert.Equal(4f / 3, upperOnly.CalculateCPK(12, 1), 5);
            Assert.Equal(0f, upperOnly.CalculateCPK(12, 0));
            Assert.Equal(1.23457f, new LimitsSettingsF { UpperError = 1.234567f }.Round(5).UpperError, 5);
        }
    }
}
