/*
 * Tests the hang-dump tool against a lane real-time process started under mono. Automatic mode is
 * run from the command line, both with that process running and with none. Interactive mode runs
 * the tool's Main on its own thread and clicks its button. The tool's output goes under a base
 * folder, set through the SELMERIX_BASEDRIVE environment variable or the BaseDrive property. Every
 * test puts that setting back, and kills the process it started, in a finally block.
 */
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
    // HangDump.exe dumps the line's programs that run (here the lane's real-time process, the
    // LaneRT stand-in run by mono as Lane_GUI starts it) with the ProcDump.exe stand-in beside it;
    // it is started from out/bin.
    public class HangDumpTests
    {
        /// <summary>Lane n's real-time process as Lane_GUI starts it (Lane_RT.exe n/count -p&lt;its pid&gt;, under
        /// Mono a "mono-sgen" process): the LaneRT stand-in, for the test's process as its Lane_GUI.</summary>
        internal static Process StartLaneRT(int lane, int count)
        {
            // Lane n's messenger port is 6000 + 2n, e.g. 6014 for lane 7. The call waits until
            // that port is free before starting.
            Run.WaitForFreePorts(6000 + 2 * lane);   // its messenger's
            // The arguments read like "7/8 -p1234", with the test's own process id after -p.
            // Output is redirected so the first line can be checked.
            Process rt = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Run.Bin, "Lane_RT.exe") + "\" " + lane + "/" + count + " -p" + Process.GetCurrentProcess().Id)
                { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the process prints, so the dump tool runs only after it is up.
            Assert.StartsWith("Lane_RT stand-in", rt.StandardOutput.ReadLine());   // it runs
            return rt;
        }

        static string LogFolder(string baseFolder)
        {
            return Path.Combine(baseFolder, "Selmerix", "Logs");
        }

        [Fact]
        public void AutomaticModeDumpsTheRunningProgramsWithoutAsking()
        {
            string folder = Run.TempFolder();
            using (Process laneRT = StartLaneRT(7, 8))
            {
                try
                {
                    // Set inside try, so the finally block clears it and kills the process even if
                    // the run throws.
                    System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", folder);
                    string output;
                    // Exit code 0 from automatic mode, with the bin folder as the working folder.
                    Assert.Equal(0, Run.Program("HangDump.exe", "--auto", Run.Bin, out output));
                }
                finally
                {
                    System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", null);
                    laneRT.Kill();
                }
                string dumps = Path.Combine(LogFolder(folder), "HangDumps");
                // The dump is named after the executable with index 1, and it must not be empty.
                Assert.True(new FileInfo(Path.Combine(dumps, "Lane_RT.exe.1.dmp")).Length > 0);
                File.Delete(Path.Combine(dumps, "Lane_RT.exe.1.dmp"));   // a mono process's core: some 300 MB
                string dumpLog = File.ReadAllText(Path.Combine(dumps, "Lane_RT.exe.1.log"));
                // The dump's log names the same process id that was started here.
                Assert.Contains("Process ID: " + laneRT.Id, dumpLog);
                Assert.Contains("Exit Code = 0", dumpLog);
                string log = File.ReadAllText(Path.Combine(LogFolder(folder), "CreateHangDump.log"));
                Assert.Contains("Mode = Automatic", log);
                Assert.Contains("Creating dump for: [" + laneRT.Id + "]", log);
                Assert.Contains("(Lane_RT.exe)", log);
                Assert.Contains("SUCCESS", log);
            }
        }

        [Fact]
        public void WithNoProgramRunningNoDumpIsWritten()
        {
            string folder = Run.TempFolder();
            try
            {
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", folder);
                string output;
                Assert.Equal(0, Run.Program("HangDump.exe", "--auto", Run.Bin, out output));
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", null);
            }
            string log = File.ReadAllText(Path.Combine(LogFolder(folder), "CreateHangDump.log"));
            Assert.Contains("No dumps were written.", log);
            // The HangDumps folder still exists with no program running, but it holds no .dmp
            // file.
            Assert.Empty(Directory.GetFiles(Path.Combine(LogFolder(folder), "HangDumps"), "*.dmp"));
        }

        // Interactive: the window opens, and the dumps are made when the user asks for them.
        [Fact]
        public void InteractiveModeDumpsWhenTheUserAsks()
        {
            string folder = Run.TempFolder();
            // BaseDrive, the working folder and LogException are process-wide, so they are saved
            // and restored in finally.
            string oldBase = HangDump.ProjectFileLocations.BaseDrive;
            string oldDirectory = System.Environment.CurrentDirectory;
            var oldLogException = Misc.Exceptions.DefaultExceptionHandler.LogException;
            HangDump.ProjectFileLocations.BaseDrive = folder;
            System.Environment.CurrentDirectory = Run.Bin;   // where ProcDump.exe is found
            Process laneRT = StartLaneRT(7, 8);
            try
            {
                // Main is static and non-public, so it is found by reflection. It runs on its own
                // thread because it keeps running until its form is closed.
                MethodInfo main = typeof(HangDump.FormHangDump).Assembly.GetType("HangDump.Program", true)
                    .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                var program = new Thread(() => main.Invoke(null, new object[] { new string[0] }));
                program.Start();
                Form form = null;
                // Waits at most 100 × 100 ms for the form to open.
                for (int i = 0; i < 100 && form == null; i++)
                {
                    Thread.Sleep(100);
                    form = Application.OpenForms.OfType<HangDump.FormHangDump>().FirstOrDefault();
                }
                Assert.NotNull(form);
                string dumps = Path.Combine(LogFolder(folder), "HangDumps");
                // No dumps exist before the button is clicked.
                Assert.False(Directory.Exists(dumps));

                Button dump = form.Controls.OfType<Button>().Single(b => b.Text == "Create Dumps");
                // Invoke runs on the form's thread and waits. The click completes before Close is
                // sent, so the dumps are made first.
                form.Invoke(new Action(dump.PerformClick));
                form.Invoke(new Action(form.Close));
                // Main must return within 10 s of the form closing.
                Assert.True(program.Join(10000));

                Assert.True(File.Exists(Path.Combine(dumps, "Lane_RT.exe.1.dmp")));
                File.Delete(Path.Combine(dumps, "Lane_RT.exe.1.dmp"));
                string log = File.ReadAllText(Path.Combine(LogFolder(folder), "CreateHangDump.log"));
                Assert.Contains("Mode = Interactive", log);
                Assert.Contains("Creating dump for: [" + laneRT.Id + "]", log);
            }
            finally
            {
                laneRT.Kill();
                System.Environment.CurrentDirectory = oldDirectory;
                HangDump.ProjectFileLocations.BaseDrive = oldBase;
                // Restored in case running Main set its own handler.
                Misc.Exceptions.DefaultExceptionHandler.LogException = oldLogException;
            }
        }
    }
}
