/*
 * Each test calls one helper from Misc's arrays, date, file, diagnostics, attributes, collections,
 * GUI, threads or registry code and checks a result worked out by hand; only the registry test
 * leaves state behind, which it deletes at its end.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Misc.Arrays;
using Misc.Attributes;
using Misc.Collections;
using Misc.DateAndTime;
using Misc.Diagnostics;
using Misc.File;
using Misc.GUI;
using Misc.Threads;
using Xunit;

namespace Intellispec.Tests
{
    // The shared helpers of the Misc part on plain input: lists, calendars, writers, the profiler,
    // display names and placements.
    public class MiscHelpersTests
    {
        [Fact]
        public void AListWithNoBlankAfterItsCommasIsReadWhole()
        {
            Assert.Equal(new object[] { 12, 34, 56 }, SimpleArray.fromString("(12,34,56)", typeof(int[])).ToArray());
        }

        [Fact]
        public void WeeksOfAMonthStartOnTheCulturesFirstDayOfTheWeek()
        {
            // InvariantCulture is read-only, so it is cloned before its first day of the week is
            // changed to Monday.
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Monday;
            // July 2024 begins on a Monday: its second week runs from the 8th to the 14th.
            Assert.Equal(10, DateTimeHelper.FindDayOfMonthByWeekOfMonth(2024, 7, 2, DayOfWeek.Wednesday, culture));
            // Weeks start on Monday, so Sunday is the last day of the second week, the 14th.
            Assert.Equal(14, DateTimeHelper.FindDayOfMonthByWeekOfMonth(2024, 7, 2, DayOfWeek.Sunday, culture));
        }

        [Fact]
        public void ALineEndedByAPlainWriteLineIsEchoedAndWritten()
        {
            var inner = new StringWriter();
            string echoed = null;
            using (var writer = new EchoWriter(inner, line => echoed = line))
            {
                writer.Write("lane 1");
                // The text is passed to the callback without the line ending, while the inner
                // writer gets it with the ending.
                writer.WriteLine();
                Assert.Equal("lane 1", echoed);
                Assert.Equal("lane 1" + System.Environment.NewLine, inner.ToString());
            }
        }

        [Fact]
        public void ARegionPassedMoreOftenThanItsRecordedPassesStillCounts()
        {
            var profiler = new Profiler("scan");
            // Per the test name, region 0 records fewer individual passes than the three made
            // below, and the pass count must still reach 3.
            profiler.recordIndividualPasses(0, 1);
            for (int i = 0; i < 3; i++)
            {
                profiler.enterRegion(0);
                profiler.exitRegion(0);
            }
            Assert.Equal(3, profiler.getPassCount(0));
        }

        [Fact]
        public void ALocalizedDisplayNameWithNoArgumentsIsItsFormatText()
        {
            Assert.Equal("Training", new EnumItemDisplayNameAttribute(2028, 0, "Training").DisplayName);
            // With no format arguments, both constructors return the format text as it is.
            Assert.Equal("Training", new EnumItemDisplayNameAttribute(2028, 0, 2028, 0, "Training").DisplayName);
        }

        [Fact]
        public void RemovingAnItemBeforeTheSelectedOneKeepsItSelected()
        {
            var list = new SelectableList<string>("a", "b", "c", "d", "e");
            list._SelectedIndex = 4;
            // "e" starts at index 4, and each of the three removals below takes out an item before
            // it, so its index drops 4, 3, 2, 1 while it stays selected.
            list.RemoveAt(0);
            Assert.Equal("e", list._SelectedItem);
            list.Remove("b");
            Assert.Equal("e", list._SelectedItem);
            list.RemoveAll(s => s == "c");
            Assert.Equal("e", list._SelectedItem);
            Assert.Equal(1, list._SelectedIndex);
        }

        [Fact]
        public void AControlPlacedBelowAndAlignedRightEndsAtTheTargetsRightEdge()
        {
            var target = new Rectangle(20, 10, 100, 20);
            // The target's bottom edge is at 10 + 20 = 30 and its right edge at 20 + 100 = 120, so
            // a 50-wide control aligned to that right edge starts at 70.
            Assert.Equal(new Rectangle(70, 30, 50, 10), LayoutHelper.FindPlacementOnScreen(target, new Size(50, 10), ControlDocking.BelowAlignRight));
        }

        [Fact]
        public void TheWidestDateIsMeasuredInTheCulturesOwnCalendar()
        {
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
                Assert.True(LayoutHelper.FindMaxDateSize(new CultureInfo("ar-SA"), "d MMMM yyyy", font).Width > 0);   // its calendar is Um Al-Qura
        }

        [Fact]
        public void EventsSignalledInSeveralSlicesOfAWaitOnManyHandlesAreAllKept()
        {
            // Every 64th of the 256 events starts signalled: indices 0, 64, 128 and 192, one in
            // each group of 64.
            var events = Enumerable.Range(0, 256).Select(i => new AutoResetEvent(i % 64 == 0)).ToArray();
            int first = ThreadWaitHandler.WaitAny(events);
            Assert.Equal(0, first % 64);
            // The three other slices' events are still signalled for the next wait.
            Assert.Equal(3, events.Count(e => e.WaitOne(0)));
            foreach (var e in events) e.Close();
        }

        [Fact]
        public void AProgramKeyForTheUserLiesInTheUsersHive()
        {
            using (Microsoft.Win32.RegistryKey key = Misc.Registry.Application.getProgramKeyForUser(new[] { "Software", "IntellispecTests", "MRU" }))
                Assert.StartsWith("HKEY_CURRENT_USER", key.Name);
            // The false argument stops DeleteSubKeyTree from throwing if the key is already gone.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\IntellispecTests", false);
        }
    }
}
