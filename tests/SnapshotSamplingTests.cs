/*
 * Builds a snapshot folder by hand in the binary layouts the snapshot sampling reports read, then
 * checks the reports against it, mostly through FormGenerateSnapshotReport in this process and
 * once as SnapshotSamplingReports.exe started under mono. Every test except the last calls
 * MakeSnapshot first. The constructor points the static ProjectFileLocations at a fresh temp base
 * and Dispose resets it. Private members such as SelectedSnapshot, SaveAs and DeleteSnapshot are
 * reached by reflection to skip the dialogs in front of them. Downloaded waits for btnSaveAs to be
 * enabled again before the status text is read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Intellispec;
using SnapshotSampling;
using Xunit;

namespace Intellispec.Tests
{
    // The snapshot sampling reports on a snapshot folder made here as the lane's real-time process
    // writes it: <DataExport>\SnapshotSampling\Snapshot_L1_#001 with the part results, the
    // image-to-part map, the change history, the name table and the saved images.
    public class SnapshotSamplingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temp base and
        /// snapshot.
        /// </summary>
        readonly string m_base = Run.TempFolder();
        readonly string m_snapshot;

        public SnapshotSamplingTests()
        {
            LocalizationTests.UseTexts(m_base);
            // BaseDrive and BaseDirectory together give the root m_base\Selmerix that m_snapshot
            // is built under. They are static, so Dispose has to reset them before the next test.
            ProjectFileLocations.BaseDrive = m_base;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            m_snapshot = Path.Combine(m_base, "Selmerix", "DataExport", "SnapshotSampling", "Snapshot_L1_#001");
        }

        public void Dispose()
        {
            ProjectFileLocations.ResetBaseDriveAndDirectory();
        }

        /// <summary>
        /// With BinaryWriter's little-endian output, a part ID takes 16 bytes: an int session, a
        /// uint part and a long tick count.
        /// </summary>
        static void WritePartID(BinaryWriter w, uint partID, long ticks)
        {
            w.Write(1);             // session
            w.Write(partID);
            w.Write(ticks);
        }

        // ChangeHistory.Item (packed): part ID, value, what changed.
        static void WriteChange(BinaryWriter w, uint partID, long ticks, long value, byte what)
        {
            // Each change record is 25 bytes: the 16-byte part ID, an 8-byte value and a 1-byte
            // kind.
            WritePartID(w, partID, ticks);
            w.Write(value);
            w.Write(what);
        }

        // ResultsCollectionEx: part ID, part result, sensor masks, group masks, marker.
        static void WriteResults(BinaryWriter w, uint partID, InspectionResult2 result, byte sensorGood, byte sensorBad, ushort groupGood, ushort groupBad)
        {
            // Ticks are 1000 times the part ID, so part 2 gets 2000. WriteBuffer uses the same
            // ticks, so a saved image lines up with its result. The bad masks are written before
            // the good ones.
            WritePartID(w, partID, 1000 * partID);
            w.Write((byte)result);
            w.Write((byte)0x3);     // enabled
            w.Write((byte)0x3);     // acquired
            w.Write((byte)0x3);     // not empty pocket
            w.Write(sensorBad);
            w.Write(sensorGood);
            w.Write(groupBad);
            w.Write(groupGood);
            // 0xBEAF closes each 28-byte record: 16 + 1 + 3 + 2 + 4 + 2.
            w.Write((ushort)0xBEAF);
        }

        // SavedDataBufferInfo (packed): part, acquisition ticks, buffer index, copy status, part program, sensor, result.
        static void WriteBuffer(BinaryWriter w, uint partID, int savedIndex, byte sensorIndex, InspectionResult2 result)
        {
            // Writes the 16-byte part ID inline, in the same layout and with the same ticks as
            // WritePartID. It is followed by an int buffer index, an int copy status, a ushort
            // part program (always 3), a byte sensor and a byte result, 28 bytes in all.
            w.Write(1);
            w.Write(partID);
            w.Write(1000L * partID);
            w.Write(savedIndex);
            w.Write((int)DataCopyStatus.Full);
            w.Write((ushort)3);
            w.Write(sensorIndex);
            w.Write((byte)result);
        }

        // Three parts of part program 3 on two sensors and two groups (group 1 holds sensor 1,
        // group 2 sensor 2): parts 1 and 3 good, part 2 bad on sensor 2 and group 2. Part 1's
        // sensor 1 image and part 2's sensor 2 image were saved.
        void MakeSnapshot()
        {
            Directory.CreateDirectory(m_snapshot);
            using (var w = new BinaryWriter(File.Create(Path.Combine(m_snapshot, "ChangeHistory.dat"))))
            {
                WriteChange(w, 1, 0, Misc.DateAndTime.UnixTime.Now(), 8);       // sync time
                WriteChange(w, 1, 0, 1000, 9);                                  // high-res frequency
                WriteChange(w, 1, 0, 3, 1);                                     // part program 3
                // Major in the upper 32 bits and minor in the lower: 2 << 32 | 5 = 8589934597.
                WriteChange(w, 1, 0, (2L << 32) | 5, 2);                         // version 2.5
                // One byte per group, lowest first. 0x01 puts sensor 1 (bit 0) in group 1, and
                // 0x02 puts sensor 2 (bit 1) in group 2.
                WriteChange(w, 1, 0, 0x0201, 4);                                // groups 1-8 contain sensors
                WriteChange(w, 1, 0, 1, 6);                                     // part type 1
            }
            using (var w = new BinaryWriter(File.Create(Path.Combine(m_snapshot, "SnapshotResults.dat"))))
            {
                WriteResults(w, 1, InspectionResult2.INSPECTION_GOOD, 0x3, 0x0, 0x3, 0x0);
                // Part 2 is good on sensor 1 and group 1 (0x1) and bad on sensor 2 and group 2
                // (0x2).
                WriteResults(w, 2, InspectionResult2.INSPECTION_NO_GOOD, 0x1, 0x2, 0x1, 0x2);
                WriteResults(w, 3, InspectionResult2.INSPECTION_GOOD, 0x3, 0x0, 0x3, 0x0);
            }
            using (var w = new BinaryWriter(File.Create(Path.Combine(m_snapshot, "ImageToPartMap.dat"))))
            {
                WriteBuffer(w, 1, 1, 0, InspectionResult2.Good);
                WriteBuffer(w, 2, 2, 1, InspectionResult2.INSPECTION_NO_GOOD);
            }
            // The section is keyed to this machine's name and lane 1. WalkBy 3 1 is group 2 of
            // part program 3, which the report test expects to see as "Labels".
            File.WriteAllText(Path.Combine(m_snapshot, "NameTable.txt"),
                "[" + System.Environment.MachineName + " Lane 1]\nLane=Line A\nSensor 1=Top\nSensor 2=Side\nPartProgram 3=Bottles\nPartType 1=Round\nWalkBy 3 0=Caps\nWalkBy 3 1=Labels\n");
            Directory.CreateDirectory(Path.Combine(m_snapshot, "Images", "Good"));
            Directory.CreateDirectory(Path.Combine(m_snapshot, "Images", "Bad"));
            // These names carry the part program (ppID0003), the sensor (S1, S2) and the part
            // number (#0001, #0002). The Save As test looks for exactly these names in the export.
            File.WriteAllText(Path.Combine(m_snapshot, "Images", "Good", "Snapshot_L1_#001_ppID0003_S1_#0001.bmp"), "BM good");
            File.WriteAllText(Path.Combine(m_snapshot, "Images", "Bad", "Snapshot_L1_#001_ppID0003_S2_#0002.bmp"), "BM bad");
        }

        /// <summary>
        /// Searches every nested control. Single throws if the name is missing or found twice.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        static FormGenerateSnapshotReport Open()
        {
            // Asserting _StartupOK makes a failed startup fail here rather than in a later lookup.
            var form = new FormGenerateSnapshotReport(-1, true, false, SnapshotPermissions.All);
            Assert.True(form._StartupOK);
            // Its window (the download thread reports back through it); showing it is Application.Run's.
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            // Lets the messages queued while the form was built run before the test reads it.
            Application.DoEvents();
            return form;
        }

        // Save As as the button does once a folder is chosen, then waits for the download thread.
        static string SaveAs(FormGenerateSnapshotReport form, string folder)
        {
            // Calls the private SaveAs with the current selection and a ready folder, skipping the
            // folder dialog.
            var snapshot = (SnapshotLocation)typeof(FormGenerateSnapshotReport).GetProperty("SelectedSnapshot", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            typeof(FormGenerateSnapshotReport).GetMethod("SaveAs", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { snapshot, folder });
            return Downloaded(form);
        }

        // Save As as the user does it: the button opens the folder dialog (047's FormSelectReportFolder), painted
        // as on screen, where the folder is chosen and OK pressed; then waits for the download thread. A failure
        // while the dialog is up fails the test.
        static string SaveAsInTheDialog(FormGenerateSnapshotReport form, string folder)
        {
            PMessageBoxTests.AsAProgram();
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            Exception failure = null;
            // Keeps only the first exception raised on the UI thread.
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => failure = failure ?? e.Exception;
            Application.ThreadException += onError;
            // This is the Windows Forms timer, so it ticks through the message loop of the modal
            // dialog that the click below opens.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<PopupDialogLib.FormSelectReportFolder>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    // Stopped before anything else so a later tick cannot act on the same dialog
                    // twice.
                    timer.Stop();
                    try
                    {
                        dialog.Refresh();
                        dialog.SelectedPath = folder;   // as choosing it in the folder tree does
                        var strip = Find<PopupDialogLib.ucTransControlButtonStrip>(dialog, "tcbs_ControlButtons");
                        Control ok = strip.Controls.Cast<Control>().First(c => Equals(c.Tag, PopupDialogLib.ControlButton.OK));
                        // OnClick is protected. Invoking it runs the button's handlers as a real
                        // click does.
                        typeof(Control).GetMethod("OnClick", Private).Invoke(ok, new object[] { EventArgs.Empty });
                    }
                    catch (Exception x)
                    {
                        failure = failure ?? x;
                        // Closing the dialog ends its modal loop, so the click returns and the
                        // failure is asserted instead of the test hanging.
                        dialog.Close();
                    }
                };
                timer.Start();
                // Blocks until the folder dialog has closed.
                typeof(Control).GetMethod("OnClick", Private).Invoke(Find<Control>(form, "btnSaveAs"), new object[] { EventArgs.Empty });
            }
            // Removed before asserting so the handler does not outlive the test.
            Application.ThreadException -= onError;
            Assert.Null(failure);
            return Downloaded(form);
        }

        /// <summary>
        /// Polls for up to 30 seconds until btnSaveAs is enabled again. On timeout it still returns
        /// the status text, which the caller's assertion then fails on.
        /// </summary>
        static string Downloaded(FormGenerateSnapshotReport form)
        {
            var status = Find<Control>(form, "lblStatus");
            var deadline = DateTime.Now.AddSeconds(30);
            while (!Find<Control>(form, "btnSaveAs").Enabled && DateTime.Now < deadline)
            {
                // Lets the download thread's reports, sent through the form's window, reach the
                // status label.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return status.Text;
        }

        [Fact]
        public void TheProgramStartsOnTheSnapshotsAndStaysOpen()
        {
            MakeSnapshot();
            // The exe path is quoted in case it contains spaces.
            var info = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(Run.Bin, "SnapshotSamplingReports.exe") + "\" /lane:1")
            {
                WorkingDirectory = Run.Bin,
                UseShellExecute = false,
            };
            // The constructor's static base setting does not reach another process, so the child
            // is given the temp base through its environment.
            info.EnvironmentVariables["SELMERIX_BASEDRIVE"] = m_base;
            // Mono's IO mapping lets Windows-style paths and case differences resolve on this file
            // system.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var program = System.Diagnostics.Process.Start(info))
            {
                try
                {
                    // WaitForExit returns false if the program is still running after 15 seconds,
                    // and that is the pass.
                    Assert.False(program.WaitForExit(15000));
                }
                finally
                {
                    // Kills the program even when the assertion failed, so no process is left
                    // behind.
                    if (!program.HasExited) program.Kill();
                }
            }
        }

        [Fact]
        public void TheReportShowsTheLaneSensorsAndGroupsOfTheSnapshot()
        {
            MakeSnapshot();
            using (var form = Open())
            {
                var list = Find<ListBox>(form, "lstSnapshots");
                Assert.Single(list.Items);
                // "L1, #001" comes from the folder name Snapshot_L1_#001.
                Assert.StartsWith("L1, #001", (string)list.Items[0]);
                string report = Find<TextBox>(form, "txtReport").Text;
                // Lane, 2 sensors and 2 groups each count the 3 parts.
                Assert.Equal(5, report.Split('\n').Count(l => l.Contains("Total Parts = 3")));
                Assert.Contains("Sensor 2", report);
                Assert.Contains("Group 2", report);
                // The names are the snapshot's name table's: lane, sensor 2, group 2 of part program 3.
                Assert.Contains("Line A", report);
                Assert.Contains("Side", report);
                Assert.Contains("Labels", report);
                // The lane, sensor 2 and group 2 have the one bad part.
                Assert.Equal(3, report.Split('\n').Count(l => l.StartsWith("Bad = 1")));
                // Two images, one per .bmp written under Images.
                Assert.Contains("2 images", Find<Control>(form, "lblStatus").Text);
            }
        }

        [Fact]
        public void SaveAsWritesTheReportAndImagesAndMarksTheSnapshot()
        {
            MakeSnapshot();
            string target = Path.Combine(m_base, "USB");
            Directory.CreateDirectory(target);
            using (var form = Open())
            {
                string status = SaveAsInTheDialog(form, target);
                Assert.Contains("saved to " + target, status);
            }
            // Single also fails if Save As wrote more than one report.
            string report = Directory.GetFiles(target, "*.txt", SearchOption.AllDirectories).Single();
            Assert.Contains("Total Parts = 3", File.ReadAllText(report));
            var images = Directory.GetFiles(target, "*.bmp", SearchOption.AllDirectories).Select(Path.GetFileName).ToList();
            Assert.Contains("Snapshot_L1_#001_ppID0003_S1_#0001.bmp", images);
            Assert.Contains("Snapshot_L1_#001_ppID0003_S2_#0002.bmp", images);
            // The snapshot remembers where it was saved to.
            Assert.Contains(target, File.ReadAllText(Path.Combine(m_snapshot, "Extracted.txt")));
        }

        [Fact]
        public void SaveAsToADriveThatIsGoneSaysSo()
        {
            MakeSnapshot();
            string cwd = System.Environment.CurrentDirectory;
            // Q:\\Export names a drive that is not present. Moving the current directory to the
            // temp base keeps anything resolved relative to it inside that base, and the finally
            // block restores it.
            System.Environment.CurrentDirectory = m_base;
            try
            {
                using (var form = Open())
                {
                    Assert.Contains("disconnected", SaveAs(form, @"Q:\Export"));
                }
            }
            finally
            {
                System.Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void DeleteRemovesTheSnapshot()
        {
            MakeSnapshot();
            using (var form = Open())
            {
                // As the button does once the question (PMessageBox, 047) is answered yes.
                var snapshot = typeof(FormGenerateSnapshotReport).GetProperty("SelectedSnapshot", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Invoked directly, as if the confirmation had been answered yes.
                typeof(FormGenerateSnapshotReport).GetMethod("DeleteSnapshot", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { snapshot });
                Assert.False(Directory.Exists(m_snapshot));
                Assert.Empty(Find<ListBox>(form, "lstSnapshots").Items);
                // Leading backticks are trimmed before the text is compared.
                Assert.Equal("No Snapshots Found", Find<Control>(form, "lblStatus").Text.TrimStart('`'));
            }
        }

        // Open Folder hands the snapshot's folder to the desktop's opener, xdg-open on PATH: here a
        // script first on PATH that writes down what it was given.
        [Fact]
        public void OpenFolderOpensTheSnapshotsFolder()
        {
            MakeSnapshot();
            string bin = Path.Combine(m_base, "bin"), opened = Path.Combine(m_base, "opened.txt");
            Directory.CreateDirectory(bin);
            // The script writes to a .new file and then renames it, so the polling loop below
            // never reads a half-written file.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"" + opened + ".new\" && mv \"" + opened + ".new\" \"" + opened + "\"\n");
            // The script must be executable to be found as a command on PATH.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"") { UseShellExecute = false }).WaitForExit();
            string path = System.Environment.GetEnvironmentVariable("PATH");
            // Put first so this script is found before any real xdg-open.
            System.Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (var form = Open())
                    typeof(FormGenerateSnapshotReport).GetMethod("Event_btnOpenFolder_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                // Restored even if the form fails. The opener may still run after this, so the
                // file is awaited below.
                System.Environment.SetEnvironmentVariable("PATH", path);
            }
            // Waits for up to 100 × 100 ms = 10 seconds for the script to write.
            for (int i = 0; i < 100 && !File.Exists(opened); i++)
                System.Threading.Thread.Sleep(100);
            // Both sides are made full paths so differences such as relative parts do not fail the
            // comparison.
            Assert.Equal(Path.GetFullPath(m_snapshot), Path.GetFullPath(File.ReadAllText(opened).Trim()));
        }

        [Fact]
        public void WithNoSnapshotsItSaysNoneWereFound()
        {
            // No MakeSnapshot here, so the SnapshotSampling folder does not exist.
            using (var form = Open())
            {
                Assert.Equal("No Snapshots Found", Find<Control>(form, "lblStatus").Text.TrimStart('`'));
                Assert.False(Find<Control>(form, "btnSaveAs").Enabled);
                Assert.False(Find<Control>(form, "btnDelete").Enabled);
            }
        }
    }
}
