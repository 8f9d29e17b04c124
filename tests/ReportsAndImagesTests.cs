using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using DiscoveryLib;
using GUIElementsLib;
using PopupDialogLib;
using Lane_GUI;
using Xunit;

namespace Intellispec.Tests
{
    // Lane_GUI's window (its tool bar, its texts, the user's clicks) and its statistics, reports and images menus,
    // pressed in Lane_GUI.exe itself (/LaneID:5 /LaneCount:5), run in an application domain of the test's process
    // with the LaneRT stand-in as its real-time process.
    public class ReportsAndImagesTests : IClassFixture<ReportsAndImagesTests.LaneInDomain>
    {
        public sealed class LaneInDomain : IDisposable
        {
            readonly string m_cwd = Directory.GetCurrentDirectory();
            readonly string m_base = System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE");
            readonly Thread m_main;
            public readonly string BaseFolder = Run.TempFolder();
            public readonly LaneDriver Driver;

            public LaneInDomain()
            {
                Directory.CreateDirectory(Path.Combine(BaseFolder, "Selmerix", "Logs"));
                // A station of five lanes without hardware, as the discovery writes it (lane 5: its ports are no other test's),
                // with the real-time process where it is installed.
                Directory.SetCurrentDirectory(LocalizationTests.Texts);
                LaneGuiTests.Configure(BaseFolder, 5, null);
                string laneRT = Path.Combine(BaseFolder, "Selmerix", "bin", "LaneRT");
                Directory.CreateDirectory(laneRT);
                File.Copy(Path.Combine(Run.Bin, "Lane_RT.exe"), Path.Combine(laneRT, "Lane_RT.exe"));
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", BaseFolder);
                AppDomain domain = AppDomain.CreateDomain("Lane_GUI", null, new AppDomainSetup { ApplicationBase = Run.Bin });
                domain.Load(AssemblyName.GetAssemblyName(Path.Combine(Run.Bin, "Intellispec.dll")));
                m_main = new Thread(() => { try { domain.ExecuteAssembly(Path.Combine(Run.Bin, "Lane_GUI.exe"), new[] { "/LaneID:5", "/LaneCount:5" }); } catch (Exception e) { Console.WriteLine("Lane_GUI: " + e); } });
                m_main.IsBackground = true;
                m_main.Start();
                Driver = (LaneDriver)domain.CreateInstanceFromAndUnwrap(typeof(LaneDriver).Assembly.Location, typeof(LaneDriver).FullName);
                Driver.WaitForWindow();
            }

            public void Dispose()
            {
                // Not unloaded (as ProgramInDomain): under Mono an unloaded domain's generic code crashes the next test.
                Driver.Press("Event_tsmiExitSystem_Click", null);
                // Its save of the lane configuration is refused to a process not named Lane_GUI (this one), which ends the
                // handler before its ShutDown: that follows here.
                Driver.ShutDown();
                // The boxes it shows on its way out (a lane alone that ended with an error says so) are answered.
                for (int i = 0; i < 120 && !m_main.Join(500); i++)
                    Driver.AnswerBoxes();
                Driver.Stop();
                Directory.SetCurrentDirectory(m_cwd);
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", m_base);
            }
        }

        // Lives in Lane_GUI's domain: presses frmLane's menu items on its thread and answers the dialogs they open.
        public sealed class LaneDriver : MarshalByRefObject
        {
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

            // (Found by its type's name: the library the exe loaded may not be the one this assembly names.)
            static Form Lane { get { return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == "Lane_GUI.frmLane"); } }

            public void WaitForWindow()
            {
                for (int i = 0; i < 1800 && !(Lane != null && Lane.IsHandleCreated && Lane.InvokeRequired); i++)
                    Thread.Sleep(100);
                if (Lane == null || !Lane.IsHandleCreated) throw new TimeoutException("no lane window; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text)));
                // Hidden: under Xvfb its painting keeps its thread too busy to show the dialogs.
                Lane.Invoke(new Action(Lane.Hide));
            }

            // The tool bar's buttons, Home to Help: where each is and whether it has its picture.
            public System.Drawing.Rectangle[] ToolBar(out bool[] pictured)
            {
                Control[] buttons = new[] { "pushButtonHome", "pushButtonAlarms", "pushButtonConfiguration", "pushButtonFavorites", "pushButtonBackupRestore", "pushButtonLanguage", "pushButtonHelp" }
                    .Select(name => (Control)Lane.GetType().GetField(name, Private).GetValue(Lane)).ToArray();
                pictured = buttons.Select(b => b.GetType().GetProperty("UnpressedImage").GetValue(b) != null).ToArray();
                return buttons.Select(b => b.Bounds).ToArray();
            }

            // The window's title, the lane button's text, the alarms menu's title, an item of it and of a sub-menu, a label
            // and the first of the lane details' selections.
            public string[] Texts()
            {
                Func<string, object> field = name => Lane.GetType().GetField(name, Private).GetValue(Lane);
                return (string[])Lane.Invoke(new Func<string[]>(() => new[] { Lane.Text, ((Control)field("laneButton1")).Text,
                    ((ToolStripItem)field("tslAlarmsTitle")).Text, ((ToolStripItem)field("tsmiViewClearAlarms")).Text,
                    ((ToolStripItem)field("tsmiLaneSummaryReport")).Text, ((Control)field("labelLaneInspection1")).Text,
                    ((Control)field("punchPanel_LaneDetailsTopView")).Controls[0].Text }));
            }

            // Whether the window takes a user's clicks: the form is enabled, and so is its X window (under Mono the
            // X server's clicks on a disabled window's controls go to the form).
            public bool[] TakesClicks()
            {
                MethodInfo isEnabled = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.NonPublic);
                return (bool[])Lane.Invoke(new Func<bool[]>(() => new[] { Lane.Enabled, (bool)isEnabled.Invoke(null, new object[] { Lane.Handle }) }));
            }

            static string AllText(Control c)
            {
                return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(AllText));
            }

            // Presses the menu item (calls its handler on the window's thread). Each dialog it opens is answered by
            // answer (by its type name, OK if none); returns the dialogs' types and texts, one a line.
            public string Press(string handler, Dictionary<string, string> answers)
            {
                // What runs on the window's thread from here runs in this thread's culture: Lane_GUI's own (its Main sets it).
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                var shown = new StringBuilder();
                var seen = new HashSet<Form>();
                MethodInfo m = Lane.GetType().GetMethod(handler, Private);
                IAsyncResult done = Lane.BeginInvoke(new Action(() => m.Invoke(Lane, new object[] { null, EventArgs.Empty })));
                while (!done.IsCompleted)
                {
                    Thread.Sleep(200);
                    Form dialog = (Form)Lane.Invoke(new Func<Form>(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Lane && f.Visible && f.Modal && !seen.Contains(f))));
                    if (dialog == null) continue;
                    seen.Add(dialog);
                    string name = dialog.GetType().Name, answer;
                    shown.AppendLine(name + ": " + (string)Lane.Invoke(new Func<string>(() => AllText(dialog))));
                    answers = answers ?? new Dictionary<string, string>();
                    answers.TryGetValue(name, out answer);
                    Lane.Invoke(new Action(() => Answer(dialog, answer)));
                }
                Lane.EndInvoke(done);
                return shown.ToString();
            }

            // What the end of its process would end: its remoting service and its link to the real-time process.
            public void Stop()
            {
                foreach (System.Runtime.Remoting.Channels.IChannel channel in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels)
                {
                    var receiver = channel as System.Runtime.Remoting.Channels.IChannelReceiver;
                    if (receiver != null) receiver.StopListening(null);
                    System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
                }
                foreach (Assembly library in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "Intellispec"))
                {
                    var messenger = (IDisposable)library.GetType("RemoteClassLib.Messenger").GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    if (messenger != null) messenger.Dispose();
                    // (the lighting adjuster's thread, which the lane's own end stops, when the domain's lane was cut short)
                    object adjuster = library.GetType("Lane_GUI.Lane_GUI_LightMeter+LightingAdjuster").GetMethod("Instance").Invoke(null, null);
                    adjuster.GetType().GetMethod("ShutDown").Invoke(adjuster, null);
                }
            }

            public void ShutDown()
            {
                if (Lane != null) Lane.GetType().GetMethod("ShutDown").Invoke(Lane, null);
            }

            public void AnswerBoxes()
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.IsHandleCreated).ToList())
                    box.BeginInvoke(new Action(() => Answer(box, null)));
                // Once the window is closed, its real-time process ends, as the lane's shut-down event (not shared under Mono) ends it.
                if (Lane == null)
                    foreach (Assembly library in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "Intellispec"))
                    {
                        var rt = (System.Diagnostics.Process)library.GetType("Lane_GUI.Program").GetField("s_processRT", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                        if (rt != null && !rt.HasExited) rt.Kill();
                    }
            }

            static void Answer(Form dialog, string answer)
            {
                Type selection = dialog.GetType();
                while (selection != null && selection.Name != "FormSelectionDialog") selection = selection.BaseType;
                if (selection != null && answer != null)
                {
                    // The button of the item answer names.
                    var buttons = (Control[])selection.GetField("m_buttons", Private).GetValue(dialog);
                    Control button = buttons.First(b => { object item = b.Tag.GetType().GetField("_Selection").GetValue(b.Tag); return Equals(item, Enum.Parse(item.GetType(), answer)); });
                    selection.GetMethod("Event_btnSelection_Click", Private).Invoke(dialog, new object[] { button, EventArgs.Empty });
                    return;
                }
                if (dialog.GetType().Name == "FormReportSave" && answer != null)
                {
                    dialog.GetType().GetProperty("_SavePath").SetValue(dialog, Path.GetDirectoryName(answer));
                    dialog.GetType().GetProperty("_Filename").SetValue(dialog, Path.GetFileName(answer));
                }
                // OK as the form's own DialogResult sets it (PShadowForm's lets the form close).
                Type t = dialog.GetType();
                while (t.GetProperty("DialogResult", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null) t = t.BaseType;
                t.GetProperty("DialogResult", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).SetValue(dialog, DialogResult.OK);
            }
        }

        readonly LaneInDomain m_lane;

        public ReportsAndImagesTests(LaneInDomain lane) { m_lane = lane; }

        // Statistics > the reports into Excel: the user picks the Excel output and a file; the .xlsx holds the lane's rows.
        // (The SPC report writes a file a data set, the continuous one here.)
        [Theory]
        [InlineData("Event_tsmiLaneSummaryReport_Click", "", "Lane 5")]
        [InlineData("Event_tsmiLaneDetailReport_Click", "", "Lane 5")]
        [InlineData("Event_tsmiCorrelationReport_Click", "", "Lane 5")]
        [InlineData("Event_tsmiSPCCorrelationReport_Click", "_Continuous", "SPCReport:")]
        public void AReportGoesToTheExcelFileChosen(string handler, string dataSet, string firstCell)
        {
            string file = Path.Combine(m_lane.BaseFolder, "reports", handler + ".xlsx");
            string shown = m_lane.Driver.Press(handler, new Dictionary<string, string> { { "FormReportOutput", "ExcelSpreadsheet" }, { "FormReportSave", file } });
            file = Path.ChangeExtension(file, null) + dataSet + ".xlsx";
            Assert.True(File.Exists(file), shown);
            using (var book = new XLWorkbook(file))
                Assert.Equal(firstCell, book.Worksheets.First().Cell(1, 1).GetString());
        }
    
        string Logs()
        {
            return string.Join("\n", Directory.GetFiles(Path.Combine(m_lane.BaseFolder, "Selmerix", "Logs"), "*.log").Select(f => { using (var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); }));
        }

        // Statistics > the resets: each clears its statistics in the real-time process and says so (who did) in the
        // lane's log, an information entry.
        [Theory]
        [InlineData("Event_tsmiStatisticsReset_Click")]
        [InlineData("Event_tsmiLastNStatisticsReset_Click")]
        [InlineData("Event_tsmiMachinePartStatisticsReset_Click")]
        [InlineData("Event_tsmiSPCStatisticsReset_Click")]
        [InlineData("Event_tsmiStatisticsResetAndClearDefectImages_Click")]
        public void AResetClearsItsStatistics(string handler)
        {
            const string info = "[Intellispec,I]";
            int before = Logs().Split('\n').Count(l => l.Contains(info));
            string shown = m_lane.Driver.Press(handler, null);
            Assert.True(Logs().Split('\n').Count(l => l.Contains(info)) > before, shown);
        }

        // The tool bar: its seven buttons side by side along the top of the window, in order, each with its picture.
        [Fact]
        public void TheToolBarsButtonsAreLaidOutWithTheirPictures()
        {
            bool[] pictured;
            System.Drawing.Rectangle[] buttons = m_lane.Driver.ToolBar(out pictured);
            for (int i = 1; i < buttons.Length; i++)
                Assert.True(buttons[i].Left >= buttons[i - 1].Right, buttons[i - 1] + " " + buttons[i]);
            Assert.All(buttons, b => Assert.InRange(b.Top, 1, 20));
            Assert.DoesNotContain(false, pictured);
        }

        // The lane's number in the window's title and its name as its configuration gives it on its button, and the alarms menu's
        // title from the text tables; the menus' items and the labels as the designer names them, translated (without
        // its must-translate mark), and the lane details' selections named.
        [Fact]
        public void TheWindowShowsTheLanesName()
        {
            Assert.Equal(new[] { "Lane 5 Overview", "Lane 5", "Alarms Menu", "View/Clear Alarms", "Lane Summary Report", "Inspection:", "Trend Graphs" },
                m_lane.Driver.Texts());
        }

        // The window takes no clicks until System_Overview hands it the user (LaneRemote.SetUser), then it takes them.
        [Fact]
        public void TheWindowTakesClicksOnceTheUserIsSet()
        {
            Assert.False(m_lane.Driver.TakesClicks()[0]);
            LaneGuiTests.Lane(5).SetUser(0, null);
            bool[] clicks = null;
            for (int i = 0; i < 50 && !(clicks = m_lane.Driver.TakesClicks())[0]; i++)
                Thread.Sleep(100);
            Assert.Equal(new[] { true, true }, clicks);
        }

        // Print Screen: the capture is named in its dialog and saved as a .png among the screen shots.
        [Fact]
        public void PrintScreenSavesTheCapture()
        {
            string shown = m_lane.Driver.Press("Event_tsmiPrintScreen_Click", null);
            Assert.True(Directory.GetFiles(m_lane.BaseFolder, "*.png", SearchOption.AllDirectories).Length > 0, shown);
        }

        // Help > About: the program's name and version in a box, and in About.txt for support.
        [Fact]
        public void AboutShowsTheVersion()
        {
            string shown = m_lane.Driver.Press("Event_tsmiHelpAbout_Click", null);
            Assert.Contains("Lane_GUI", shown);
            Assert.NotEmpty(Directory.GetFiles(m_lane.BaseFolder, "About.txt", SearchOption.AllDirectories));
        }

        // Backup: Create / Restore Support Package start their programs from the lane GUI's folder, there.
        [Theory]
        [InlineData("Event_tsmiCreateSupportPackage_Click", "SupportPackaging.exe")]
        [InlineData("Event_tsmiRestoreSupportPackage_Click", "RestoreSupportPackage.exe")]
        public void ASupportPackageMenuStartsItsProgram(string handler, string exe)
        {
            // The installed program: a script that writes down where it ran.
            string folder = Path.Combine(m_lane.BaseFolder, "Selmerix", "Bin", "LaneGUI"), ran = Path.Combine(m_lane.BaseFolder, exe + ".txt");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, exe), "#!/bin/sh\npwd > \"" + ran + ".new\" && mv \"" + ran + ".new\" \"" + ran + "\"\n");
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x \"" + Path.Combine(folder, exe) + "\"") { UseShellExecute = false }).WaitForExit();
            string shown = m_lane.Driver.Press(handler, null);
            for (int i = 0; i < 100 && !File.Exists(ran); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(ran), shown);
            Assert.Equal(Path.GetFullPath(folder), File.ReadAllText(ran).Trim());
        }
    
        // Statistics > the missed parts and the part tracker's rejects, the SPC report's configuration, the time line,
        // the snapshot sampling's configuration: each opens its view.
        [Theory]
        [InlineData("Event_tsmiSPCCorrelationReportConfiguration_Click", "FormSPCReportConfiguration")]
        [InlineData("Event_tsmiSnapshotSamplingConfig_Click", "FormSnapshotSamplingConfiguration")]
        [InlineData("Event_tsmiSensorMissedStatistics_Click", "frmSensorMissedStatistics")]
        [InlineData("Event_tsmiPartTrackerRejectStatistics_Click", "FormPartTrackerRejectStatistics")]
        [InlineData("Event_tsmiTimeLineViewer_Click", "Form")]
        public void AViewOpens(string handler, string form)
        {
            string shown = m_lane.Driver.Press(handler, null);
            Assert.True(shown.StartsWith(form + ": "), shown);
        }
    
        // Images > Clear All Defect Images: the real-time process is asked to clear them (no dialog, no error).
        [Fact]
        public void ClearAllDefectImagesAsksTheRealTimeProcess()
        {
            Assert.Equal("", m_lane.Driver.Press("Event_tsmiClearAllDefectImages_Click", null));
        }

        // Log Reader: LogReader.exe beside the program, on this lane's log: the reader's Main, with the arguments as the
        // started reader got them, shows the entries that the lane wrote (ISpecV.lane5+0.log).
        [Fact]
        public void LogReaderStartsOnThisLane()
        {
            m_lane.Driver.Press("Event_tsmiLogReader_Click", null);
            System.Diagnostics.Process reader = null;
            for (int i = 0; i < 100 && reader == null; i++, Thread.Sleep(100))
                reader = System.Diagnostics.Process.GetProcesses().FirstOrDefault(p => { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("LogReader.exe\0/in:") && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("/lane-index:4"); } catch (Exception) { return false; } });
            Assert.NotNull(reader);
            string cmdline = File.ReadAllText("/proc/" + reader.Id + "/cmdline");
            reader.Kill();
            string[] args = cmdline.Substring(cmdline.IndexOf("LogReader.exe\0") + "LogReader.exe\0".Length).TrimEnd('\0').Split('\0');
            using (var program = new ProgramInDomain("LogReader.exe", args))
            {
                Assert.EndsWith(@"\Selmerix\Logs\ISpecV.log", program.Probe.Field("LogReading.FormLogReader", "this"));
                Assert.True((int)program.Probe.Get("LogReading.FormLogReader", "m_dgv", "RowCount") > 0);
            }
        }
    
        // Alarms > by sensor, rejector or machine part: each opens the alarm configuration on its source.
        [Theory]
        [InlineData("Event_tsmiSensorAlarmConfig_Click")]
        [InlineData("Event_tsmiRejectorAlarmConfig_Click")]
        [InlineData("Event_tsmiMachinePartAlarmConfig_Click")]
        public void AnAlarmConfigurationOpens(string handler)
        {
            string shown = m_lane.Driver.Press(handler, null);
            Assert.True(shown.StartsWith("FormAlarmConfigurationV2: "), shown);
        }
    
        // Help > Remote Support: the user picks the program; where it is not installed, a box says why.
        [Fact]
        public void RemoteSupportSaysWhyItDoesNotStart()
        {
            string shown = m_lane.Driver.Press("Event_tsmiRemoteSupport_Click", new Dictionary<string, string> { { "FormSelectionDialog", "GoToMeeting" } });
            Assert.StartsWith("FormSelectionDialog: ", shown);
            Assert.Contains("\nPMessageBoxDlg: ", shown);
        }
    }
}
