using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Intellispec.Tests
{
    // The crash notification follows the lanes' named events RTCrashDumpInProgressEvent<n>.
    // Mono shares named events only inside one process, so the dialog runs in the test's process
    // (as CrashNotificationDialog.exe's Main opens it), and a small program named as a lane's
    // real-time process (Lane1_RT.exe) stands for lane 1's process.
    public class CrashNotificationTests
    {
        static string Status(Form form, int lane)
        {
            var labels = (Control[])typeof(CrashNotificationDialog.FormCrashNotification)
                .GetField("m_statusLabels", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            return (string)form.Invoke(new Func<string>(() => labels[lane].Text));
        }

        static void WaitFor(Form form, int lane, string status)
        {
            for (int i = 0; i < 50 && !Status(form, lane).Contains(status); i++)
                Thread.Sleep(100);
            Assert.Contains(status, Status(form, lane));
        }

        [Fact]
        public void TheDialogFollowsEachLanesCrashDump()
        {
            string folder = Run.TempFolder();
            string rt = Path.Combine(folder, "Lane1_RT.exe");
            Process.Start(new ProcessStartInfo("cp", "/bin/sleep \"" + rt + "\"") { UseShellExecute = false }).WaitForExit();
            Process lane1 = Process.Start(new ProcessStartInfo(rt, "120") { UseShellExecute = false });
            var crashDump = new EventWaitHandle(false, EventResetMode.ManualReset, "RTCrashDumpInProgressEvent1");
            Form form = null;
            var ui = new Thread(() =>
            {
                form = new CrashNotificationDialog.FormCrashNotification(2, null);
                Application.Run(form);
            });
            ui.Start();
            try
            {
                for (int i = 0; i < 100 && (form == null || !form.IsHandleCreated); i++)
                    Thread.Sleep(100);
                WaitFor(form, 0, "Running");
                WaitFor(form, 1, "Not Alive - No Crash Dump");

                crashDump.Set();
                WaitFor(form, 0, "Recording Crash Info");
                Assert.NotEqual("Never", (string)form.Invoke(new Func<string>(() =>
                    ((Control[])typeof(CrashNotificationDialog.FormCrashNotification)
                        .GetField("m_timeLabels", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form))[0].Text)));

                lane1.Kill();
                lane1.WaitForExit();
                WaitFor(form, 0, "Exited");

                crashDump.Reset();
                WaitFor(form, 0, "Not Alive - No Crash Dump");
            }
            finally
            {
                if (!lane1.HasExited) lane1.Kill();
                crashDump.Reset();
                if (form != null) form.Invoke(new Action(form.Close));
                Assert.True(ui.Join(10000));
            }
        }
    }
}
