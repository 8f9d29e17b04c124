using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Intellispec.Tests
{
    // TouchScreenCleaning.exe runs in an application domain of the test's process (ProgramInDomain),
    // so that the test can answer its questions and set the fingerprint reader's named event, which
    // Mono shares only inside one process.
    public class TouchScreenCleaningTests
    {
        const string Settings = "TouchScreenCleaning.FormSettings";
        const string Mask = "TouchScreenCleaning.FormMaskScreen";

        // Chooses a time in the settings dialog and confirms it; returns the program that the dialog
        // started again (its command line) after ending it.
        static string ChooseTime(string baseFolder, decimal seconds)
        {
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
            var before = Cleaners().ToList();
            try
            {
                using (var program = new ProgramInDomain("TouchScreenCleaning.exe"))
                {
                    try { program.Probe.Set(Settings, "sliderSeconds", "Value", seconds); }
                    catch (Exception) { }   // a refused value may throw
                    program.Probe.Call(Settings, "OnOK");
                    Assert.True(program.Ended(20000));
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", null);
            }
            string child = null;
            for (int i = 0; i < 50 && (child = Cleaners().FirstOrDefault(c => !before.Contains(c))) == null; i++)
                Thread.Sleep(100);
            Assert.NotNull(child);
            Process.GetProcessById(int.Parse(child.Split(' ')[0])).Kill();
            return child;
        }

        // The running TouchScreenCleaning.exe processes (under Mono, named mono): "<pid> <command line>".
        static IEnumerable<string> Cleaners()
        {
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                string commandLine = null;
                try { commandLine = File.ReadAllText(Path.Combine(dir, "cmdline")).Replace('\0', ' '); } catch (Exception) { }
                if (commandLine != null && commandLine.Contains("TouchScreenCleaning.exe"))
                    yield return Path.GetFileName(dir) + " " + commandLine;
            }
        }

        // The start without arguments: the settings dialog saves the chosen time for the user and
        // starts the program again with /T1 /T2 (the mask screen); the next dialog starts from it.
        [Fact]
        public void TheChosenTimeIsSavedAndTheProgramStartsAgainWithIt()
        {
            string baseFolder = Run.TempFolder();
            Assert.Contains("/T1:600 /T2:120 --standalone", ChooseTime(baseFolder, 600m));
            Assert.True(File.Exists(Path.Combine(baseFolder, "Selmerix", "LastSettings", "TouchScreenCleaning.last-settings")));

            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
            try
            {
                using (var program = new ProgramInDomain("TouchScreenCleaning.exe"))
                    Assert.Equal(600m, (decimal)program.Probe.Get(Settings, "sliderSeconds", "Value"));
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", null);
            }
        }

        // The dialog takes 30 to 1200 seconds; a time outside is refused and never used.
        [Theory]
        [InlineData(29)]
        [InlineData(1201)]
        public void ATimeOutsideThirtyToTwelveHundredSecondsIsRefused(int seconds)
        {
            int used = int.Parse(Regex.Match(ChooseTime(Run.TempFolder(), seconds), "/T1:([0-9]+)").Groups[1].Value);
            Assert.InRange(used, 30, 1200);
        }

        // The mask counts down; at the end it offers T2 more seconds; Esc asks to stop and ends it.
        [Fact]
        public void TheMaskCountsDownOffersMoreTimeAndEndsOnEscape()
        {
            using (var program = new ProgramInDomain("TouchScreenCleaning.exe", "/T1:2", "/T2:120"))
            {
                Assert.Contains(program.Probe.Field(Mask, "lblTime"), new[] { "00:02", "00:01", "00:00" });
                Assert.True((bool)program.Probe.Get(Mask, "this", "TopMost"));

                program.Probe.Answer(Mask, DialogResult.OK);     // "continue cleaning for another 2 minutes?"
                string time = null;
                for (int i = 0; i < 30 && (time = program.Probe.Field(Mask, "lblTime")) != "02:00" && time != "01:59"; i++)
                    Thread.Sleep(100);
                Assert.Contains(time, new[] { "02:00", "01:59" });
                Assert.False(program.Ended(0));

                program.Probe.Call(Mask, "OnKeyUp", (int)Keys.Escape);
                program.Probe.Answer(Mask, DialogResult.OK);     // "stop cleaning?"
                Assert.True(program.Ended(10000));
            }
        }

        // A touch of the fingerprint reader (the named event its listener sets) ends the mask
        // without asking.
        [Fact]
        public void ATouchOfTheBiometricReaderEndsTheMask()
        {
            using (var program = new ProgramInDomain("TouchScreenCleaning.exe", "/T1:300", "/T2:120"))
            {
                program.Probe.Field(Mask, "lblTime");
                // The masks of earlier tests, in their own domains, may still wait on the event and
                // take a touch each: touch until this one ends.
                using (var touch = new EventWaitHandle(false, EventResetMode.AutoReset, "BiometricTouch"))
                    for (int i = 0; i < 20 && !program.Ended(0); i++)
                    {
                        touch.Set();
                        program.Ended(500);
                    }
                Assert.True(program.Ended(0));
            }
        }
    }
}
