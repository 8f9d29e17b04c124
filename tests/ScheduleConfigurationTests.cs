/*
 * Checks when a lane report schedule falls due, measured from a fixed clock at 14:00, and how its
 * reference time is normalized. It also checks that a ScheduleConfiguration saved to XML in memory
 * loads back with the same SPC settings.
 */
using System;
using System.IO;
using System.Xml;
using LaneConfigurationLib;
using Xunit;

namespace Intellispec.Tests
{
    // The lane's report schedules (its scheduled reports job): when a report falls due, and the
    // schedules kept through the configuration section's Save and Load.
    public class ScheduleConfigurationTests
    {
        /// <summary>
        /// A fixed instant at 14:00, so every due time below is derived from it.
        /// </summary>
        static readonly DateTime Today = new DateTime(2026, 12, 13, 14, 0, 0);

        [Fact]
        public void AReportFallsDueAtItsReferenceTimeAfterTheLastOne()
        {
            var daily = new ScheduleSettings(ReportTypes.LaneSummary) { ReferenceTime_min = 16 * 60 };
            Assert.True(daily.EnsureValidStartTime(Today.AddDays(-1).AddHours(-6)));   // started yesterday 08:00
            Assert.False(daily.EnsureValidStartTime(Today));
            // A zero span means the report is due now. With no print since the missed 16:00, it is
            // due at once.
            Assert.Equal(TimeSpan.Zero, daily.GetPrintTime_(Today));                   // yesterday's 16:00 was missed
            daily.LastPrintTime = Today;
            // Once printed at 14:00, the next print falls at 16:00 today, returned as the time of
            // day.
            Assert.Equal(TimeSpan.FromHours(16), daily.GetPrintTime_(Today));
            daily.LastPrintTime = Today.AddHours(3);                                   // made at 17:00: next tomorrow
            // Null means nothing more is due today.
            Assert.Null(daily.GetPrintTime_(Today.AddHours(4)));

            // A negative reference time wraps by one day: -60 becomes 23 * 60. An interval of 0
            // becomes a full day. The second call changes nothing, so it returns false.
            daily.ReferenceTime_min = -60;
            daily.Interval_min = 0;
            Assert.True(daily.NormalizeReferenceTime());
            Assert.Equal(23 * 60, daily.ReferenceTime_min);
            Assert.Equal(24 * 60, daily.Interval_min);
            Assert.False(daily.NormalizeReferenceTime());
        }

        [Fact]
        public void SchedulesSaveAndLoad()
        {
            var saved = new ScheduleConfiguration();
            ScheduleSettings spc = saved.GetReport(ReportType.SPCReport);
            spc.Enable = true;
            spc.OutputType = ReportOutputTypes.ExcelSpreadsheet;
            spc.Filename = @"C:\Reports\spc.xlsx";
            spc.PrintOnShutdown = true;
            spc.LastPrintTime = Today;
            var text = new StringWriter();
            using (var writer = new XmlTextWriter(text))
                saved.Save(writer);

            var loaded = new ScheduleConfiguration();
            using (var reader = new XmlTextReader(new StringReader(text.ToString())))
            {
                // Positions the reader on the root element before Load reads the section.
                reader.MoveToContent();
                Assert.True(loaded.Load(reader));
            }
            // In ListAllReports the SPC report sits at index 3, and it must be the same object as
            // SPCReportSettings.
            ScheduleSettings spcLoaded = loaded.ListAllReports()[3];
            Assert.Same(loaded.SPCReportSettings, spcLoaded);
            Assert.True(spcLoaded.Enable);
            Assert.Equal(ReportOutputTypes.ExcelSpreadsheet, spcLoaded.OutputType);
            Assert.Equal(@"C:\Reports\spc.xlsx", spcLoaded.Filename);
            Assert.True(spcLoaded.PrintOnShutdown);
            Assert.Equal(Today, spcLoaded.LastPrintTime);
            // Reports that were never touched load with Enable still off.
            Assert.False(loaded.LaneSummaryReportSettings.Enable);
        }
    }
}
