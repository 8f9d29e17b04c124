using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BackgroundProgressHandling;
using ClosedXML.Excel;
using DiscoveryLib;
using GUIElementsLib;
using LaneConfigurationLib;
using Lane_GUI;
using Misc.Intellispec;
using PopupDialogLib;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI's scheduled reports, image saves, time line, snapshot samples and diverter interface, pressed in
    // Lane_GUI itself: lane 3 of 3 (ports 8088/6006: a station has at most 8 lanes, 3 is no other test's), with a simulated sensor, the part program "Bottle" and the
    // LaneRT stand-in as its real-time process. The process is a Lane_GUI.exe of the test's own (only a process of
    // that name may save its lane's configuration) whose Main runs the program's own Main and, beside it, the jobs
    // the test names on its input (the static methods below, run in the lane).
    public class ReportsRestTests : IClassFixture<ReportsRestTests.LaneProcess>
    {
        const int Lane = 3;
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public sealed class LaneProcess : IDisposable
        {
            public readonly string BaseFolder = Run.TempFolder();
            readonly Process m_lane;

            public LaneProcess()
            {
                Directory.CreateDirectory(Path.Combine(BaseFolder, "Selmerix", "Logs"));
                LaneGuiTests.Configure(BaseFolder, Lane, () =>
                {
                    var lane = DiscoveryConfiguration.LaneConfiguration[Lane - 1] = new LaneDiscoveryConfiguration { Name = "Lane " + Lane };
                    lane.NumberOfInspectionModules = 1;
                    lane.InspectionModuleConfiguration[0].NumberOfSensors = 1;
                    lane.InspectionModuleConfiguration[0].SensorConfiguration[0].Name = "Top";
                    lane.InspectionModuleConfiguration[0].SensorConfiguration[0].SensorType = DeviceTypes.SIM;
                    Assert.True(DiscoveryConfiguration.Save());
                    Discovery.UpdateLaneConfigurationFiles();
                    AppDomain domain = AppDomain.CreateDomain("PartProgram", null, new AppDomainSetup { ApplicationBase = Run.Tests });
                    ((PartProgramSaver)domain.CreateInstanceFromAndUnwrap(typeof(PartProgramSaver).Assembly.Location, typeof(PartProgramSaver).FullName)).Save(BaseFolder, Lane, "Bottle");
                });
                string laneRT = Path.Combine(BaseFolder, "Selmerix", "bin", "LaneRT");
                Directory.CreateDirectory(laneRT);
                File.Copy(Path.Combine(Run.Bin, "Lane_RT.exe"), Path.Combine(laneRT, "Lane_RT.exe"));

                // An empty Lane_GUI.exe whose Main runs Host, on the library and tests of out/tests.
                ProcessStartInfo info = PartAndLaneSetupTests.LaneProcess.HostExe(Path.Combine(BaseFolder, "exe"), typeof(ReportsRestTests), " /LaneID:" + Lane + " /LaneCount:" + Lane, BaseFolder);
                info.WorkingDirectory = Run.Bin;
                m_lane = Process.Start(info);
                Ask("Ready");
            }

            // Runs the job in the lane; its answer, or its failure as the test's.
            public string Ask(string job)
            {
                m_lane.StandardInput.WriteLine(job);
                var read = Task.Run(() =>
                {
                    string line;
                    while ((line = m_lane.StandardOutput.ReadLine()) != null && !line.StartsWith("@@")) { }
                    return line;
                });
                Assert.True(read.Wait(120000), job + ": no answer");
                Assert.True(read.Result != null, "the lane ended");
                Assert.False(read.Result.StartsWith("@@!"), read.Result.Replace('\t', '\n'));
                return read.Result.Substring(2);
            }

            public void Dispose()
            {
                // (its real-time stand-in ends with it)
                if (!m_lane.HasExited) m_lane.Kill();
                m_lane.Dispose();
            }
        }

        // The lane process: Lane_GUI's own Main, and the jobs named on its input, each answered "@@" and its
        // outcome ("@@!" and the error; an exception that the lane hands to its default handler fails the job).
        static readonly List<Exception> handled = new List<Exception>();

        public static void Host(string[] args)
        {
            var jobs = new Thread(() =>
            {
                // (what it runs on the window's thread runs in this thread's culture, as with ReportsAndImagesTests.LaneDriver)
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string reply;
                    try
                    {
                        reply = "@@" + (string)typeof(ReportsRestTests).GetMethod(line, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                        if (line == "Ready")
                        {
                            Action<Exception> log = Misc.Exceptions.DefaultExceptionHandler.LogException;
                            Misc.Exceptions.DefaultExceptionHandler.LogException = e => { lock (handled) handled.Add(e); if (log != null) log(e); };
                        }
                        lock (handled)
                            if (handled.Count > 0) throw handled[0];
                    }
                    catch (Exception e)
                    {
                        reply = "@@!" + (e.InnerException ?? e).ToString().Replace("\n", "\t");
                    }
                    lock (handled) handled.Clear();
                    Console.WriteLine(reply);
                }
            });
            jobs.IsBackground = true;
            jobs.Start();
            typeof(frmLane).Assembly.GetType("Lane_GUI.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
        }

        static string Ready()
        {
            new ReportsAndImagesTests.LaneDriver().WaitForWindow();
            return "";
        }

        static string AllText(Control c) { return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(AllText)); }

        static frmLane Window { get { return (frmLane)typeof(frmLane).Assembly.GetType("Lane_GUI.Program").GetField("FormLane").GetValue(null); } }

        static object F(object o, string field)
        {
            return o.GetType().GetField(field, Private | BindingFlags.Public).GetValue(o);
        }

        static void OK(Form form)
        {
            form.GetType().GetMethod("Event_ucControlButtons_ButtonClicked", Private).Invoke(form, new object[] { form, new ControlButtonClickedEventArgs(ControlButton.OK) });
        }

        // Presses frmLane's menu item (its handler, on the window's thread); answer acts on each dialog it opens, on
        // that thread (a dialog it fails on is closed).
        static void Press(string handler, Action<Form> answer)
        {
            Press(() => typeof(frmLane).GetMethod(handler, Private).Invoke(Window, new object[] { null, EventArgs.Empty }), answer);
        }

        // ... or does what press does there.
        static void Press(Action press, Action<Form> answer)
        {
            frmLane lane = Window;
            var seen = new HashSet<Form>();
            IAsyncResult done = lane.BeginInvoke(press);
            while (!done.IsCompleted)
            {
                Thread.Sleep(200);
                lane.Invoke(new Action(() =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != lane && f.Visible && f.Modal && !seen.Contains(f));
                    if (dialog == null) return;
                    seen.Add(dialog);
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception)
                    {
                        Close(dialog);
                        throw;
                    }
                }));
            }
            lane.EndInvoke(done);
        }

        // Closes the dialog as its Cancel does (a PShadowForm closes once its own DialogResult is set).
        static void Close(Form dialog)
        {
            Type t = dialog.GetType();
            while (t.GetProperty("DialogResult", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null) t = t.BaseType;
            t.GetProperty("DialogResult", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).SetValue(dialog, DialogResult.Cancel);
        }

        readonly LaneProcess m_lane;

        public ReportsRestTests(LaneProcess lane) { m_lane = lane; }

        // Schedule Reports: the lane summary every minute, into an Excel file kept by its name; OK saves it in the
        // lane's file.
        static string ScheduleTheLaneSummary()
        {
            string file = Path.Combine(ProjectFileLocations.BaseDrive, "reports", "Summary.xlsx");
            Press("Event_tsmiScheduleReports_Click", form =>
            {
                foreach (object c in (IList)F(form, "m_schedules"))
                    if (((ScheduleSettings)F(c, "Schedule")).WhichReport == ReportTypes.LaneSummary)
                    {
                        ((CheckBox)F(c, "Enable")).Checked = true;
                        ((ComboBox)F(c, "OutputType")).SelectedItem = ReportOutputTypes.ExcelSpreadsheet;
                        ((TextBox)F(c, "Filename")).Text = file;
                        ((CheckBox)F(c, "KeepFilename")).Checked = true;
                        ((NumericUpDown)F(c, "Interval_min")).Value = 1;
                    }
                OK(form);
            });
            var saved = new LaneConfiguration(Lane);
            Assert.True(saved.Load(Lane));
            ScheduleSettings summary = saved.ScheduleConfiguration.LaneSummaryReportSettings;
            return summary.Enable + " " + summary.OutputType + " " + summary.Filename;
        }

        // A number typed into the box again after the box was left once (its text, as typing leaves it).
        static void Retype(NumericUpDown box, string first, string then)
        {
            box.Text = first;
            box.Value.ToString();   // (as leaving the box takes its text)
            box.Text = then;
        }

        // Schedule Reports (the lane details' time of day and interval) and SPC Report Configuration (last N, font
        // size): numbers typed again after their box was left; OK saves them so in the lane's file.
        static string RetypedNumbers()
        {
            Press("Event_tsmiScheduleReports_Click", form =>
            {
                foreach (object c in (IList)F(form, "m_schedules"))
                    if (((ScheduleSettings)F(c, "Schedule")).WhichReport == ReportTypes.LaneDetails)
                    {
                        Retype((NumericUpDown)F(c, "ReferenceTime_min"), "30", "5");
                        Retype((NumericUpDown)F(c, "Interval_min"), "30", "5");
                    }
                OK(form);
            });
            Press("Event_tsmiSPCCorrelationReportConfiguration_Click", form =>
            {
                Retype((NumericUpDown)F(form, "m_lastN"), "400", "7");
                Retype((NumericUpDown)F(form, "m_fontSize"), "10", "6");
                OK(form);
            });
            var saved = new LaneConfiguration(Lane);
            Assert.True(saved.Load(Lane));
            ScheduleSettings details = saved.ScheduleConfiguration.LaneDetailReportSettings;
            return details.ReferenceTime_min + " " + details.Interval_min + " " + saved.SPCReportConfiguration.LastNSize + " " + saved.SPCReportConfiguration.PrintFontSize;
        }

        [Fact]
        public void RetypedNumbersOfTheReportDialogsAreSaved()
        {
            Assert.Equal("5 5 7 6", m_lane.Ask("RetypedNumbers"));
        }

        // Help > Help Documents > Operator's Guide, no manual on the station: the box names the manual as the menu does.
        static string MissingManual()
        {
            string shown = null;
            Press(() =>
            {
                typeof(frmLane).GetMethod("Event_tsmiHelpDocuments_DropDownOpening", Private).Invoke(Window, new object[] { null, EventArgs.Empty });
                ((ToolStripMenuItem)F(Window, "tsmiHelpDocuments")).DropDownItems["tsmiOperatorGuide"].PerformClick();
            }, box => { shown = AllText(box); Close(box); });
            return shown;
        }

        [Fact]
        public void AMissingManualIsNamedAsTheMenuNamesIt()
        {
            Assert.Contains("The manual 'Operator's Guide' was not found.", m_lane.Ask("MissingManual"));
        }

        // ... and the lane's schedule check writes the report once it is due (the next minute).
        [Fact]
        public void AScheduledReportIsWrittenWhenDue()
        {
            string file = Path.Combine(m_lane.BaseFolder, "reports", "Summary.xlsx");
            Assert.Equal("True " + ReportOutputTypes.ExcelSpreadsheet + " " + file, m_lane.Ask("ScheduleTheLaneSummary"));
            Exception last = null;
            for (int i = 0; i < 150; i++, Thread.Sleep(1000))
            {
                try
                {
                    using (var book = new XLWorkbook(file))
                        Assert.Equal("Lane " + Lane, book.Worksheets.First().Cell(1, 1).GetString());
                    return;
                }
                catch (Exception e) { last = e; }
            }
            throw new Exception("no report", last);
        }

        // The lane runs online for a while: the stand-in makes a part every 200 ms.
        static void RunOnline()
        {
            var remote = new LaneRemote();
            remote.GoOnline();
            for (int i = 0; i < 60 && remote.GetOnline() != OnlineState.ONLINE; i++) Thread.Sleep(1000);
            Thread.Sleep(3000);
            remote.GoOffline();
            for (int i = 0; i < 60 && remote.GetOnline() != OnlineState.OFFLINE; i++) Thread.Sleep(1000);
            // (under Mono the real-time process's "gone offline" event does not reach the lane: its wait times out)
            lock (handled) handled.RemoveAll(e => e.Message.StartsWith("Smart Offline: unexpected timeout"));
            // (the box that warned of the sensor's part present delay and its missing inspections is answered)
            for (int i = 0; i < 20 && (bool)Window.Invoke(new Func<bool>(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Modal))); i++, Thread.Sleep(500))
                new ReportsAndImagesTests.LaneDriver().AnswerBoxes();
        }

        // Images > Save Last 100 / Save Sensor Defects on the sensor's menu, after the lane ran online a while: the user names the folder (or the sensor's
        // images folder, a path of backslashes, as a new station offers it) and file; the save runs as a background task of that name, the
        // real-time process writes the pictures of the set as the file name and the part's number, and reports the task's count and its end.
        static string Save(string handler, string saveTo)
        {
            RunOnline();
            string folder = saveTo == null ? ProjectFileLocations.BuildSensorImagesPath(0) : Path.Combine(ProjectFileLocations.BaseDrive, saveTo);
            Window.Invoke(new Action(() => typeof(frmLane).GetField("m_ndxSensorLastClicked", Private).SetValue(Window, 0)));
            Press(handler, form =>
            {
                if (!(form is FormImageSave)) throw new Exception(form.GetType().Name + ": " + AllText(form));
                ((FormImageSave)form)._SavePath = folder;
                ((FormImageSave)form)._Filename = "Top";
                OK(form);
            });
            BackgroundTaskInfo task = null;
            for (int i = 0; i < 150 && (task = BackgroundProgressManager.Instance().GetTasks().Last()).State == BackgroundProgressState.eBPSRunning; i++) Thread.Sleep(200);
            return task.Name.ToTranslatedString() + " | " + task.State + " " + task.Last_Count + " | " + string.Join(" ", Directory.GetFiles(folder, "*.bmp").Select(Path.GetFileName).OrderBy(f => f));
        }

        static string SaveLast100() { return Save("Event_tsmiSaveLast100Images_Click", null); }
        static string SaveLatestDefects() { return Save("Event_tsmiSaveLatestDefects_Click", "LatestDefects"); }

        [Fact]
        public void SaveLast100WritesTheLastPartsPictures()
        {
            string[] shown = m_lane.Ask("SaveLast100").Split(new[] { " | " }, StringSplitOptions.None);
            Assert.Equal("Save Last 100 Images for Top", shown[0]);
            int[] parts = shown[2].Split(' ').Select(f => int.Parse(f.Substring(3, f.Length - 7))).ToArray();
            Assert.InRange(parts.Length, 10, 100);
            Assert.Equal(Enumerable.Range(parts[0], parts.Length), parts);
            Assert.Equal("eBPSCompleted " + parts.Length, shown[1]);
            using (var picture = new System.Drawing.Bitmap(Path.Combine(m_lane.BaseFolder, "Selmerix", "Lane " + Lane, "Images", "Sensor 1", shown[2].Split(' ')[0])))
                Assert.Equal(160, picture.Width);
        }

        // (the stand-in's parts 0, 3, 6, 11 and 12 have a flaw on sensor 0; no defect images were cleared)
        [Fact]
        public void SaveSensorDefectsWritesTheFlawedPartsPictures()
        {
            Assert.Matches(@"^Save Latest Defects for Top \| eBPSCompleted \d+ \| Top000.bmp Top003.bmp Top006.bmp Top011.bmp ", m_lane.Ask("SaveLatestDefects"));
        }

        // Images > Auto-Save Images: the window for the clicked sensor; Start hands its settings to the real-time process,
        // which saves the sensor's pictures of the next parts (5 asked) as the root, the date and time and the part's number.
        static string AutoSave()
        {
            string folder = Path.Combine(ProjectFileLocations.BaseDrive, "AutoSave");
            Window.Invoke(new Action(() => typeof(frmLane).GetField("m_ndxSensorLastClicked", Private).SetValue(Window, 0)));
            Press("Event_tsmiAutoSaveImages_Click", form => { throw new Exception("a dialog: " + form.Text); });
            Func<frmImageAutoSave> form = () => Application.OpenForms.OfType<frmImageAutoSave>().Single();
            string shown = (string)Window.Invoke(new Func<string>(() =>
            {
                form()._SetSavePath = folder;
                form()._InitialQuantity = 5;
                form()._AutoSaveFilenameRoot = "Auto";
                typeof(Control).GetMethod("OnClick", Private).Invoke(F(form(), "m_start"), new object[] { EventArgs.Empty });
                return form()._SelectedSensor + " " + form()._HideLocation + " " + form()._FilenameMode;
            }));
            RunOnline();
            Window.Invoke(new Action(() =>
            {
                typeof(Control).GetMethod("OnClick", Private).Invoke(F(form(), "m_stop"), new object[] { EventArgs.Empty });
                form().Close();
            }));
            string[] saved = Directory.GetFiles(folder, "Auto_*.bmp");
            return shown + " | " + saved.Length;
        }

        [Fact]
        public void AutoSaveSavesTheClickedSensorsNextPictures()
        {
            Assert.Equal("0 False FilenameIncludesDateTime | 5", m_lane.Ask("AutoSave"));
        }

        // Time Line Viewer: the day files of the lane's time line, the one picked shown.
        static string TimeLine()
        {
            Directory.CreateDirectory(ProjectFileLocations.TimeLineDirectory);
            File.WriteAllText(Path.Combine(ProjectFileLocations.TimeLineDirectory, "2026-12-13.txt"), "08:00 Online");
            string shown = null;
            Press("Event_tsmiTimeLineViewer_Click", form =>
            {
                ListBox days = form.Controls.OfType<ListBox>().Single();
                days.SelectedIndex = days.Items.IndexOf("2026-12-13.txt");
                shown = form.Text + ": " + form.Controls.OfType<TextBox>().Single().Text;
                Close(form);
            });
            return shown;
        }

        [Fact]
        public void TheTimeLineViewerShowsADay()
        {
            Assert.Equal("Time Line - Lane " + Lane + ": 08:00 Online", m_lane.Ask("TimeLine"));
        }

        // Snapshot Sampling > Manage Snapshot Samples: 043's reports on the lane's snapshots on disk.
        static string ManageSnapshots()
        {
            Directory.CreateDirectory(Path.Combine(SnapshotSampling.SnapshotFileLocations.GetSnapshotSystemRoot(), "Snapshot_L" + Lane + "_#001"));
            string shown = null;
            Press("Event_tsmiSnapshotSamplingManage_Click", form =>
            {
                shown = form.GetType().Name + ": " + string.Join(", ", ((ListBox)form.Controls.Find("lstSnapshots", true).Single()).Items.Cast<object>());
                Close(form);
            });
            return shown;
        }

        [Fact]
        public void ManageSnapshotSamplesListsTheLanesSnapshots()
        {
            Assert.StartsWith("FormGenerateSnapshotReport: L" + Lane + ", #001", m_lane.Ask("ManageSnapshots"));
        }

        // Snapshot Sampling > Configuration, 1000 parts saved: the number beside the slider shows 10 (x100), a click up
        // 15 and OK saves 1500; 20 typed into it, then Enter, saves 2000.
        static string SnapshotPartCount()
        {
            LaneConfiguration.Instance().SnapshotSamplingConfiguration.NumberOfParts = 1000;
            string shown = "";
            foreach (Action<PNumericUpDownV2, TextBox> edit in new Action<PNumericUpDownV2, TextBox>[] { (n, box) => n.Step(1, false), (n, box) => { box.Text = "20"; typeof(TextBox).GetMethod("OnKeyDown", Private).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) }); } })
            {
                Press("Event_tsmiSnapshotSamplingConfig_Click", form =>
                {
                    var number = ((Control)F(form, "m_sliderPartCount")).Controls.OfType<PNumericUpDownV2>().Single();
                    TextBox box = number.Controls.OfType<ucValidatedNumberEntry>().Single().GetTextInputBox();
                    shown += box.Text + " ";
                    edit(number, box);
                    shown += box.Text + " ";
                    OK(form);
                });
                var saved = new LaneConfiguration(Lane);
                Assert.True(saved.Load(Lane));
                shown += saved.SnapshotSamplingConfiguration.NumberOfParts + ", ";
            }
            return shown;
        }

        [Fact]
        public void SnapshotSamplingConfigurationShowsAndTakesTheNumberOfParts()
        {
            Assert.Equal("10 15 1500, 15 20 2000, ", m_lane.Ask("SnapshotPartCount"));
        }

        // Good Images, 15 saved (at most 100): 500 typed (5, 50, 500), then Enter: the number is refused as a
        // whole, the box and the slider are back at 15, and OK saves 15 (text that is no number takes the same way).
        static string SnapshotGoodImagesPastTheLimit()
        {
            LaneConfiguration.Instance().SnapshotSamplingConfiguration.GoodResultDataBuffersSavedPerSensor = 15;
            string shown = "";
            Press("Event_tsmiSnapshotSamplingConfig_Click", form =>
            {
                var slider = (ucHSlider)F(form, "m_sliderGoodImagesPerSensor");
                TextBox box = slider.Controls.OfType<PNumericUpDownV2>().Single().Controls.OfType<ucValidatedNumberEntry>().Single().GetTextInputBox();
                foreach (string typed in new[] { "5", "50", "500" })
                    box.Text = typed;
                shown += box.Text + " ";
                typeof(TextBox).GetMethod("OnKeyDown", Private).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
                shown += box.Text + " " + slider.ScaledValue + " ";
                OK(form);
            });
            var saved = new LaneConfiguration(Lane);
            Assert.True(saved.Load(Lane));
            return shown + saved.SnapshotSamplingConfiguration.GoodResultDataBuffersSavedPerSensor;
        }

        [Fact]
        public void SnapshotSamplingConfigurationRefusesANumberTypedPastItsLimit()
        {
            Assert.Equal("500 15 15 15", m_lane.Ask("SnapshotGoodImagesPastTheLimit"));
        }

        // Diverter Interface: the diverter's window connects to its PLC's OPC server and shows the lane's part program.
        static string Diverter()
        {
            string shown = null;
            Press("Event_tsmiDiverterInterface_Click", form =>
            {
                // (it connects once shown, on its timer)
                var wait = new System.Windows.Forms.Timer { Interval = 100 };
                int ticks = 0;
                wait.Tick += (s, e) =>
                {
                    if (!(bool)F(form, "IsConnected") && ++ticks < 100) return;
                    wait.Dispose();
                    shown = F(form, "IsConnected") + " " + ((Control)F(form, "lblPartProgramName")).Text;
                    Close(form);
                };
                wait.Start();
            });
            return shown;
        }

        [Fact]
        public void TheDiverterInterfaceConnectsToItsPLC()
        {
            Assert.Equal("True Bottle", m_lane.Ask("Diverter"));
        }
    }
}
