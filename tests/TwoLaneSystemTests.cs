using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DiscoveryLib;
using GUIElementsLib;
using Lane_GUI;
using Microsoft.Win32;
using Misc.Intellispec;
using PermissionsLib;
using UserManagementLib;
using Xunit;
using static Misc.Text.Message;

namespace Intellispec.Tests
{
    // System_Overview.exe (in a domain of the test's process) on a station of two lanes: it starts
    // Lane_GUI.exe for each (installed under the base folder, each with its LaneRT stand-in) and
    // works them through their LaneRemote (ports 8086, 8087). The station's OPC server is registered
    // (OPC on). One system for the class; exiting it (the fixture's end) ends the lanes.
    public sealed class TwoLaneSystem : IDisposable
    {
        public readonly string Base = Run.TempFolder();
        internal readonly ProgramInDomain Program;
        public OverviewProbe Probe { get { return SystemOverviewTests.ProbeOf(Program); } }

        public TwoLaneSystem()
        {
            Configure();
            // The programs where the station has them installed (ProjectFileLocations.LaneGUIApp, LaneRTApp).
            string bin = Path.Combine(Base, "Selmerix", "bin");
            Directory.CreateDirectory(Path.Combine(bin, "LaneRT"));
            File.Copy(Path.Combine(Run.Bin, "Lane_RT.exe"), Path.Combine(bin, "LaneRT", "Lane_RT.exe"));
            Directory.CreateDirectory(Path.Combine(Base, "Selmerix", "Bin", "Tools"));
            foreach (string folder in new[] { Path.Combine(bin, "LaneGUI"), Path.Combine(Base, "Selmerix", "Bin", "Tools", "HangDump") })
                Process.Start("ln", "-s \"" + Run.Bin + "\" \"" + folder + "\"").WaitForExit();
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", Base);
            Registry.ClassesRoot.CreateSubKey(OPCServerKey).Close();
            Registry.LocalMachine.DeleteSubKeyTree(OPCValues, false);
            Program = SystemOverviewTests.Start(Ports);
            for (int i = 0; i < 300 && !Program.Probe.IsOpen(SystemOverviewTests.Overview) && !Program.Ended(0); i++)
                Thread.Sleep(1000);
        }

        // Two lanes without hardware, as the discovery writes them, and a user Alice (password "secret").
        void Configure()
        {
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Selmerix.Localization.StrID.Initialize();
                Selmerix.Localization.ResStr.Recreate(Base);
                ProjectFileLocations.BaseDrive = Base;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                DiscoveryConfiguration.NumberOfLanes = 2;
                DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration { Name = "Line A" };
                LaneDiscoveryConfiguration lineB = DiscoveryConfiguration.LaneConfiguration[1] = new LaneDiscoveryConfiguration { Name = "Line B" };
                // Line B with a (simulated) sensor and two part programs, Bottle selected: it can go online.
                lineB.NumberOfInspectionModules = 1;
                lineB.InspectionModuleConfiguration[0].NumberOfSensors = 1;
                lineB.InspectionModuleConfiguration[0].SensorConfiguration[0].Name = "Sensor 1";
                lineB.InspectionModuleConfiguration[0].SensorConfiguration[0].SensorType = DeviceTypes.SIM;
                Assert.True(DiscoveryConfiguration.Save());
                Discovery.UpdateLaneConfigurationFiles();
                AppDomain domain = AppDomain.CreateDomain("PartProgram", null, new AppDomainSetup { ApplicationBase = Run.Tests });
                var saver = (PartProgramSaver)domain.CreateInstanceFromAndUnwrap(typeof(PartProgramSaver).Assembly.Location, typeof(PartProgramSaver).FullName);
                saver.Save(Base, 2, "Jar");
                saver.Save(Base, 2, "Bottle");

                var msgs = new Recorder();
                Users.ReloadInstance(msgs);
                Users.Instance().BeginRegisterUsers();
                User alice = Users.Instance().RegisterUser("Alice");
                Users.Instance().EndRegisterUsers(msgs);
                var db = new UserDatabaseV2();
                db.Load();
                db.AddNewUser(new UserDatabaseV2.UserDatabaseRecord { UserID = alice.ID, Password = "secret" });
                db.Save(ProjectFileLocations.BuildUserAccountsPath(), msgs);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                ProjectFileLocations.ResetBaseDriveAndDirectory();
                Directory.SetCurrentDirectory(cwd);
            }
        }

        /// <summary>A process runs (an ended one, not yet reaped, has no command line).</summary>
        static bool Alive(int id)
        {
            try { return File.ReadAllText("/proc/" + id + "/cmdline") != ""; }
            catch (Exception) { return false; }
        }

        public static LaneRemote Lane(int laneID)
        {
            if (ChannelServices.GetChannel("overview test client") == null)
                ChannelServices.RegisterChannel(new TcpClientChannel("overview test client", null), false);
            return (LaneRemote)Activator.GetObject(typeof(LaneRemote), "tcp://127.0.0.1:" + (8085 + laneID) + "/LaneRemote");
        }

        /// <summary>The OPC server's class registration, OPC's enable key (Misc.OPCInterface.OPCInterface.IsEnabled).</summary>
        static readonly string OPCServerKey = (Misc.Win32.OperatingSystemInfo.BitCount == 64 ? @"Wow6432Node\" : "") + @"CLSID\{031BBBE9-A552-4175-9135-FB217604378C}";

        /// <summary>Where the programs hand values to the OPC server (Misc.OPCInterface.OPCInterface.SetValue).</summary>
        internal static readonly string OPCValues = (Misc.Win32.OperatingSystemInfo.BitCount == 64 ? @"SOFTWARE\Wow6432Node" : "SOFTWARE") + @"\SelmerixTechnology\Intellispec\OPC Server\Values";

        /// <summary>The ports of the overview, the lanes and their LaneRT stand-ins.</summary>
        static readonly int[] Ports = { RemoteClassLib.SystemRemoteService._Port, 8086, 8087, 6002, 6004 };

        /// <summary>Exit the system: the overview shuts each lane down and ends.</summary>
        public void Dispose()
        {
            int[] lanes = new int[0];
            try
            {
                lanes = Probe.LaneProcessIds();
                Probe.Exit(SystemOverviewTests.Overview);
                Assert.True(Program.Ended(60000), "System_Overview ended");
                for (int i = 0; i < 200 && lanes.Any(Alive); i++)
                    Thread.Sleep(100);
                Assert.DoesNotContain(lanes, Alive);
            }
            finally
            {
                // Whatever failed, the system's ports are free for the next class.
                foreach (int id in lanes.Where(Alive))
                    try { Process.GetProcessById(id).Kill(); } catch (Exception) { }
                Program.Dispose();
                Run.WaitForFreePorts(Ports);
                Registry.ClassesRoot.DeleteSubKeyTree(OPCServerKey, false);
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", null);
                ProjectFileLocations.ResetBaseDriveAndDirectory();
            }
        }
    }

    public class TwoLaneSystemTests : IClassFixture<TwoLaneSystem>
    {
        const string Overview = SystemOverviewTests.Overview;
        readonly TwoLaneSystem m_system;

        public TwoLaneSystemTests(TwoLaneSystem system) { m_system = system; }

        [Fact]
        public void TheOverviewStartsBothLanesAndShowsTheirState()
        {
            OverviewProbe probe = m_system.Probe;
            Assert.Equal(new[] { true, true }, ((bool[])probe.Value(Overview, "m_LaneIsRunning")).Take(2).ToArray());
            Assert.Equal("Line A", m_system.Program.Probe.Field(Overview, "m_LaneButtons", 0));
            Assert.Equal("Line B", m_system.Program.Probe.Field(Overview, "m_LaneButtons", 1));
            // Each lane's traffic light: offline, as the lane says (none goes online at start-up).
            Assert.Equal(new[] { OnlineState.Offline, OnlineState.Offline }, ((OnlineState[])probe.Value(Overview, "m_LaneOnlineState")).Take(2).ToArray());
            Assert.Equal(OnlineState.OFFLINE, TwoLaneSystem.Lane(2).GetOnline());
        }

        // A lane's button makes it the active lane and brings its window (another process's) in front of the others.
        [Fact]
        public void ALaneButtonOpensThatLane()
        {
            OverviewProbe probe = m_system.Probe;
            probe.Handle(Overview, "Event_LaneButton_Click", "m_LaneButtons", 0);
            Assert.Equal("Lane 1 Overview", TopWindowName(300, 300));
            Thread.Sleep(1000);   // (a lane brought in front tells the overview so: Line A's word comes before the click on Line B)
            probe.Handle(Overview, "Event_LaneButton_Click", "m_LaneButtons", 1);
            Assert.Equal("Lane 2 Overview", TopWindowName(300, 300));
            Assert.Equal(2, probe.Global(Overview, "ActiveLaneID"));
            Assert.False((bool)probe.Value(Overview, "m_timerStateDisplay", "IsEnabled"));
        }

        /// <summary>The overview brought in front again, as a lane's Home does it (this process holds its windows): it is the
        /// active screen once more and its display reads the lanes (their state, which Exit System's enabling follows).</summary>
        void BackToTheOverview()
        {
            Misc.Win32.WindowsActivation.ForceForegroundWindow(Process.GetCurrentProcess());
            for (int i = 0; i < 100 && !(bool)m_system.Probe.Value(Overview, "m_timerStateDisplay", "IsEnabled"); i++)
                Thread.Sleep(100);
            Assert.True((bool)m_system.Probe.Value(Overview, "m_timerStateDisplay", "IsEnabled"));
            Assert.Equal(0, m_system.Probe.Global(Overview, "ActiveLaneID"));
        }

        // Back from each lane the overview is active again (under Mono it was activated only when another of its own
        // windows had been active: after the second lane its lanes' states stood still, Exit System stayed disabled).
        [Fact]
        public void BackFromALaneTheOverviewReadsTheLanesAgain()
        {
            for (int lane = 0; lane < 2; lane++)
            {
                m_system.Probe.Handle(Overview, "Event_LaneButton_Click", "m_LaneButtons", lane);
                Thread.Sleep(1000);   // (the lane's word that it is in front comes first)
                Assert.False((bool)m_system.Probe.Value(Overview, "m_timerStateDisplay", "IsEnabled"));
                BackToTheOverview();
            }
        }

        // A lane changing its part program is busy until it tells the change done, whatever state it is in meanwhile
        // (the display ended any busy state of a lane that was not going on- or offline).
        [Fact]
        public void ALaneIsBusyWhileItsPartProgramChanges()
        {
            BackToTheOverview();
            if (ChannelServices.GetChannel("overview test client") == null)
                ChannelServices.RegisterChannel(new TcpClientChannel("overview test client", null), false);
            var remote = (RemoteClassLib.ISystemRemote)Activator.GetObject(typeof(RemoteClassLib.ISystemRemote), RemoteClassLib.SystemRemoteService._URL);
            remote.NotifyPartProgramChanging(RemoteClassLib.ActionSource.Local, 1, RemoteClassLib.PartProgramChangeType.Select, new[] { 1, 2 });
            Thread.Sleep(3000);
            Assert.Equal(new[] { 0, 1 }, ((int[])m_system.Probe.Value(Overview, "m_ctrBeginRemoteUpdate")).Take(2).ToArray());
            remote.NotifyPartProgramChanged(RemoteClassLib.ActionSource.Local, 1, RemoteClassLib.PartProgramChangeType.Select, new[] { 1, 2 });
            Assert.Equal(new[] { 0, 0 }, ((int[])m_system.Probe.Value(Overview, "m_ctrBeginRemoteUpdate")).Take(2).ToArray());
        }

        // A part program chosen on the overview for an online lane: the lane (which changes it only offline) goes offline,
        // selects it and goes online again, busy on the overview until then (it refused the change: the overview offers
        // the choice only while the lane is online).
        [Fact]
        public void APartProgramChosenOnTheOverviewForAnOnlineLaneIsSelectedOnIt()
        {
            BackToTheOverview();
            LaneRemote lane = TwoLaneSystem.Lane(2);
            lane.GoOnline();
            for (int i = 0; i < 300 && lane.GetOnline() != OnlineState.Online; i++)
                Thread.Sleep(100);
            try
            {
                m_system.Probe.Pick(Overview, "m_PartProgramControls", 1, "Jar");
                Assert.Equal(1, ((int[])m_system.Probe.Value(Overview, "m_ctrBeginRemoteUpdate"))[1]);
                for (int i = 0; i < 600 && ((int[])m_system.Probe.Value(Overview, "m_ctrBeginRemoteUpdate"))[1] > 0; i++)
                    Thread.Sleep(100);
                Assert.Equal(OnlineState.Online, lane.GetOnline());
                List<string> names; List<int> ids; List<bool> loaded;
                lane.GetPartProgramDescriptors(out names, out ids, out loaded);
                Assert.Equal("Jar", names[lane.GetPartProgramSelection()]);
            }
            finally
            {
                lane.GoOffline();
                for (int i = 0; i < 300 && lane.GetOnline() != OnlineState.Offline; i++)
                    Thread.Sleep(100);
            }
        }

        /// <summary>The name of the window the X server shows on top at a point of the screen.</summary>
        static string TopWindowName(int x, int y)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero), child, name;
            int childX, childY;
            XTranslateCoordinates(display, XDefaultRootWindow(display), XDefaultRootWindow(display), x, y, out childX, out childY, out child);
            XFetchName(display, child, out name);
            XCloseDisplay(display);
            return Marshal.PtrToStringAnsi(name);
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XTranslateCoordinates(IntPtr display, IntPtr source, IntPtr destination, int x, int y, out int destinationX, out int destinationY, out IntPtr child);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        [Fact]
        public void TheStatisticsMenuResetsALanesStatistics()
        {
            DateTime before = TwoLaneSystem.Lane(2).GetStatisticsLastReset();
            Thread.Sleep(1100);
            m_system.Probe.Handle(Overview, "Event_toolStripMenuItemStatisticsReset_Click", "m_tsmisStatisticsReset", 1);
            for (int i = 0; i < 100 && TwoLaneSystem.Lane(2).GetStatisticsLastReset() <= before; i++)
                Thread.Sleep(100);
            Assert.True(TwoLaneSystem.Lane(2).GetStatisticsLastReset() > before);
        }

        // A lane that the overview started (as /usr/bin/mono-sgen …/Lane_GUI.exe) may save its own configuration.
        [Fact]
        public void ALaneSavesItsConfiguration()
        {
            ProjectFileLocations.BaseDrive = m_system.Base;
            string path = ProjectFileLocations.BuildLaneConfigurationFilePath(2);
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            bool recording = !File.ReadAllText(path).Contains("<save_defective_images>True<");
            TwoLaneSystem.Lane(2).SetDefectWritingInfo(new DefectWritingInfo { DefectRecordingEnabled = recording });
            Assert.Contains("<save_defective_images>" + recording + "</save_defective_images>", File.ReadAllText(path));
        }

        // The login menu: log in (Switch User, answered with Alice's password), which the overview shows and hands
        // to each lane (the lane logs the change); change the password; log out, and in with the new password.
        [Fact]
        public void TheLoginMenuLogsInChangesThePasswordAndLogsOut()
        {
            OverviewProbe probe = m_system.Probe;
            const string login = "OverviewControlsLib.FormLogin";
            probe.LoginAction(Overview, "SwitchUser", login, true, "cmbUserName=Alice", "textBoxPassword=secret");
            Assert.Equal("Alice", probe.Value(Overview, "loginControl1", "UserName"));
            string log = Path.Combine(m_system.Base, "Selmerix", "Logs", "ISpecV.lane2+0.log");
            for (int i = 0; i < 100 && !ReadShared(log).Contains("\"Alice\""); i++)
                Thread.Sleep(100);
            Assert.Contains("\"Alice\"", ReadShared(log));

            probe.LoginAction(Overview, "ChangePassword", "System_Overview.FormChangePassword", true, "txtOldPassword=secret", "txtNewPassword=newer", "txtConfirm=newer");
            probe.LoginAction(Overview, "Logout");
            Assert.Equal("", probe.Value(Overview, "loginControl1", "UserName"));
            probe.LoginAction(Overview, "SwitchUser", login, true, "cmbUserName=Alice", "textBoxPassword=newer");
            Assert.Equal("Alice", probe.Value(Overview, "loginControl1", "UserName"));
            probe.LoginAction(Overview, "Logout");
        }

        // The automatic logout's set-up, saved in the system configuration.
        [Fact]
        public void TheLoginMenuSetsUpTheAutomaticLogout()
        {
            m_system.Probe.LoginAction(Overview, "AutoLogoutSetup", "System_Overview.FormAutoLogout", true, "chkLogoutOnTimer=True", "numLogoutTimeInMinutes=25");
            string saved = File.ReadAllText(Directory.GetFiles(Path.Combine(m_system.Base, "Selmerix"), "SystemConfiguration.SC", SearchOption.AllDirectories).Single());
            Assert.Matches("logout_on_timer\\W+[Tt]rue", saved);
            Assert.Matches("logout_time_in_minutes\\W+25\\W", saved);
        }

        [Fact]
        public void ThePrinterMenuOpensThePrintDialog()
        {
            m_system.Probe.Dialog(Overview, "Event_MenuItemPrinter_Click", null);
        }

        // The login menu's users and permissions editors open (014, 038 test what they do).
        [Fact]
        public void TheLoginMenuOpensTheUsersAndPermissionsEditors()
        {
            m_system.Probe.LoginAction(Overview, "ManageUsers", "System_Overview.FormManageUsersWizard");
            m_system.Probe.LoginAction(Overview, "ManagePermissions", "PermissionsLib.FormPermissionsEditor");
        }

        // The system report: each lane opens its statistics report dialog (and logs it).
        [Fact]
        public void TheSystemReportOpensEachLanesReport()
        {
            string[] logs = new[] { 1, 2 }.Select(lane => Path.Combine(m_system.Base, "Selmerix", "Logs", "ISpecV.lane" + lane + "+0.log")).ToArray();
            int[] before = logs.Select(log => Regex.Matches(ReadShared(log), "Modal dialog opens").Count).ToArray();
            m_system.Probe.Handle(Overview, "Event_toolStripMenuItemPrintSystemReport_Click", null, 0);
            for (int i = 0; i < 100 && Enumerable.Range(0, 2).Any(l => Regex.Matches(ReadShared(logs[l]), "Modal dialog opens").Count == before[l]); i++)
                Thread.Sleep(100);
            Assert.All(Enumerable.Range(0, 2), l => Assert.True(Regex.Matches(ReadShared(logs[l]), "Modal dialog opens").Count > before[l], logs[l]));
        }

        static string ReadShared(string path)
        {
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }
    

        [Fact]
        public void TheToolsMenusOpenTheirDialogs()
        {
            OverviewProbe probe = m_system.Probe;
            probe.Dialog(Overview, "Event_toolStripMenuItemCPUTemperature_Click", "System_Overview.FormCPUTemperature");
            Assert.Contains("not connected", probe.Dialog(Overview, "Event_toolStripMenuItemUPSInformation_Click", "PopupDialogLib.PMessageBoxDlg"));
            probe.Dialog(Overview, "Event_MenuCleanTouchScreen_Click", "TouchScreenCleaning.FormSettings");
            probe.Dialog(Overview, "Event_tsmiRemoteSupport_Click", "PopupDialogLib.FormSelectionDialog");
        }

        // OPC on: the lanes run with OPC (each its own numbered real-time process, told so), the overview offers
        // the OPC menus (the OPC test client opens) and hands the system's version to the OPC server.
        [Fact]
        public void WithTheOPCServerRegisteredTheSystemRunsWithOPC()
        {
            OverviewProbe probe = m_system.Probe;
            int[] lanes = probe.LaneProcessIds();
            for (int i = 0; i < 2; i++)
            {
                Assert.Contains("/OPCServerEnabled:true", File.ReadAllText("/proc/" + lanes[i] + "/cmdline"));
                Assert.NotEmpty(Running("Lane" + (i + 1) + "_RT.exe\0" + (i + 1) + "/2\0-p" + lanes[i] + "\0NODEBUG\0OPCServer"));
            }
            Assert.True((bool)probe.Value(Overview, "toolStripMenuItemOPCConfiguration", "Available"));
            Assert.True((bool)probe.Value(Overview, "tsmiOPCTestClient", "Available"));
            probe.Dialog(Overview, "Event_tsmiOPCTestClient_Click", "Lane_GUI.FormOPCTests");
            Assert.Equal(TwoLaneSystem.Lane(1).GetVersion(), probe.OPCValue("System.Version"));
        }

        // The serial number typed on the computer's keys with Return is the system's, saved in its configuration; the next
        // opening shows it in its field, and Escape leaves it.
        [Fact]
        public void TheSerialNumberIsSetAndSaved()
        {
            OverviewProbe probe = m_system.Probe;
            probe.Dialog(Overview, "Event_MenuItemSerialNumber_Click", "PopupDialogLib.KeyboardPopup", true, "SN-4711");
            Assert.Equal("SN-4711", probe.Global(Overview, "_SerialNumber"));
            Assert.Contains("SN-4711", File.ReadAllText(Directory.GetFiles(Path.Combine(m_system.Base, "Selmerix"), "SystemConfiguration.SC", SearchOption.AllDirectories).Single()));
            Assert.Contains("SN-4711", probe.Dialog(Overview, "Event_MenuItemSerialNumber_Click", "PopupDialogLib.KeyboardPopup", false, "X").Split('\n'));
            Assert.Equal("SN-4711", probe.Global(Overview, "_SerialNumber"));
        }

        internal static int[] Running(string exe)
        {
            return Process.GetProcesses().Where(p =>
            {
                try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(exe); }
                catch (Exception) { return false; }
            }).Select(p => p.Id).ToArray();
        }

        /// <summary>The action starts the program, which keeps running (a program started from a path it can't
        /// load its assemblies from ends at once); it is ended then.</summary>
        internal static void AssertStarts(Action action, string exe)
        {
            int[] before = Running(exe);
            action();
            int[] started = new int[0];
            for (int i = 0; i < 100 && (started = Running(exe).Except(before).ToArray()).Length == 0; i++)
                Thread.Sleep(100);
            Thread.Sleep(3000);
            int[] running = Running(exe).Intersect(started).ToArray();
            foreach (int id in started)
                try { Process.GetProcessById(id).Kill(); } catch (Exception) { }
            Assert.NotEmpty(running);
        }

        // Each program that a menu starts, started as the station has it installed.
        [Theory]
        [InlineData("Event_tsmiCreateSupportPackage_Click", "SupportPackaging.exe")]
        [InlineData("Event_toolStripMenuItemLogReader_Click", "LogReader.exe")]
        [InlineData("Event_tsmiConfigureHangDump_Click", "HangDump.exe")]
        public void AMenuStartsItsProgram(string handler, string exe)
        {
            AssertStarts(() => m_system.Probe.Handle(Overview, handler, null, 0), exe);
        }

    }
}
