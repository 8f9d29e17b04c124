using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Intellispec.Tests
{
    // The crash notification follows the lanes' named events RTCrashDumpInProgressEvent<n>.
    // Mono shares named events only inside one process, so CrashNotificationDialog.exe runs in an
    // application domain of the test's process (ProgramInDomain); lane 2's real-time process is the
    // LaneRT stand-in run by mono as Lane_GUI starts it (Lane_RT.exe 2/2 …: its lane is in its command line).
    public class CrashNotificationTests
    {
        // With two lanes the table gets a second lane row (037's TableLayoutTemplate), a copy of the first lane's
        // row after a spacer row: its labels as the first lane's, the row as high.
        [Fact]
        public void EachLaneHasItsRow()
        {
            LocalizationTests.UseTexts(Run.TempFolder());
            using (var form = new CrashNotificationDialog.FormCrashNotification(2, null))
            {
                form.CreateControl();
                var lanes = (Control[])form.GetType().GetField("m_statusLabels", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var table = (TableLayoutPanel)lanes[0].Parent;
                table.PerformLayout();
                int[] rows = table.GetRowHeights();
                Assert.Equal(lanes[0].Size, lanes[1].Size);
                Assert.Equal(rows[table.GetRow(lanes[0])], rows[table.GetRow(lanes[1])]);
                Assert.True(lanes[1].Top > lanes[0].Bottom);
            }
        }

        [Fact]
        public void TheDialogFollowsEachLanesCrashDump()
        {
            Process lane2 = HangDumpTests.StartLaneRT(2, 2);
            var crashDump = new EventWaitHandle(false, EventResetMode.ManualReset, "RTCrashDumpInProgressEvent2");
            using (var program = new ProgramInDomain("CrashNotificationDialog.exe", "/LaneCount:2"))
            {
                try
                {
                    Func<int, string> status = lane => program.Probe.Field("CrashNotificationDialog.FormCrashNotification", "m_statusLabels", lane);
                    program.WaitFor(() => status(1), "Running");
                    program.WaitFor(() => status(0), "Not Alive - No Crash Dump");

                    crashDump.Set();
                    program.WaitFor(() => status(1), "Recording Crash Info");
                    Assert.NotEqual("Never", program.Probe.Field("CrashNotificationDialog.FormCrashNotification", "m_timeLabels", 1));

                    lane2.Kill();
                    lane2.WaitForExit();
                    program.WaitFor(() => status(1), "Exited");

                    crashDump.Reset();
                    program.WaitFor(() => status(1), "Not Alive - No Crash Dump");
                }
                finally
                {
                    if (!lane2.HasExited) lane2.Kill();
                    crashDump.Reset();
                }
            }
        }

        // A crash dump of a lane that was not alive is recorded with its time.
        [Fact]
        public void ACrashDumpOfALaneNotAliveGetsItsTime()
        {
            var crashDump = new EventWaitHandle(false, EventResetMode.ManualReset, "RTCrashDumpInProgressEvent1");
            using (var program = new ProgramInDomain("CrashNotificationDialog.exe", "/LaneCount:1"))
            {
                try
                {
                    Func<string, string> label = field => program.Probe.Field("CrashNotificationDialog.FormCrashNotification", field, 0);
                    program.WaitFor(() => label("m_statusLabels"), "Not Alive - No Crash Dump");

                    crashDump.Set();
                    program.WaitFor(() => label("m_statusLabels"), "Exited");
                    Assert.NotEqual("Never", label("m_timeLabels"));
                }
                finally
                {
                    crashDump.Reset();
                }
            }
        }
    }
}
