using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;

using GUIElementsLib;
using Misc.Intellispec;

namespace System_Overview
{
    /// <summary>
    /// System_Overview.exe [--discovery]: starts Lane_GUI for each lane of the discovery configuration
    /// and opens the overview over them; with --discovery it opens the discovery window instead.
    /// </summary>
    static class Program
    {
        const string OPC_SERVER_ENABLED = "/OPCServerEnabled:";
        const int LANE_LOAD_TIMEOUT_S = 180;

        /// <summary>The Lane_GUI process of each lane (null where it did not start).</summary>
        internal static Process[] LaneProcess = new Process[0];

        internal static FormSystemOverview MainForm;

        /// <summary>The hardware monitor that the CPU temperature dialog reads.</summary>
        internal static HardwareMonitorSDK.SDK pSDK = new HardwareMonitorSDK.SDK();

        static readonly ManualResetEvent s_dispatchGlobalEventsStarted = new ManualResetEvent(false);

        /// <summary>OPC is on where the station's OPC server is registered (its enable key); the lanes are told so.</summary>
        internal static bool IsOPCServerEnabled()
        {
            return Misc.OPCInterface.OPCInterface.IsEnabled;
        }

        internal static string GetShortVersionString()
        {
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            return v.Major + "." + v.Minor + "." + v.Build;
        }

        /// <summary>Called by the window's global event thread once its events are open.</summary>
        internal static void ExitThread_DispatchGlobalEventsStartup()
        {
            s_dispatchGlobalEventsStarted.Set();
        }

        /// <summary>
        /// Waits until the lane's window answers on its LaneRemote (its GUILaneLoadedEvent does not reach
        /// other processes under Mono); false when its process ends or it does not answer in time.
        /// </summary>
        static bool WaitForLaneLoaded(int ndxLane)
        {
            var lane = (Lane_GUI.LaneRemote)Activator.GetObject(typeof(Lane_GUI.LaneRemote), "tcp://127.0.0.1:" + (8086 + ndxLane) + "/LaneRemote");
            for (int second = 0; second < LANE_LOAD_TIMEOUT_S && !LaneProcess[ndxLane].HasExited; second++, Thread.Sleep(1000))
            {
                try
                {
                    lane.CanGoOnline();
                    return true;
                }
                catch (Exception)
                {
                    // not loaded yet
                }
            }
            Trace.WriteLine("Lane " + (ndxLane + 1) + " did not load");
            return false;
        }

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Selmerix.Localization.StrID.Initialize();
            // The themed images (IconPool) the windows' controls paint with.
            IntellispecResources.Initializer.InitializeAll();

            if (args.Contains("--discovery"))
            {
                // The window shows what the discovery finds against the saved configuration.
                DiscoveryLib.Camera.DiscoveredCameras cameras;
                bool isNewSystem, cancelled, cancelledByUser;
                int newDevices;
                DiscoveryLib.Discovery.CheckConfiguration(out cameras, out isNewSystem, out newDevices, out cancelled, out cancelledByUser);
                // Its OK (the Close below the tree) checks and saves the configuration and closes the modal
                // window; the lanes' folders and configuration files are then written from it.
                using (var discovery = new DiscoveryLib.FormDiscoveryOverview())
                    if (discovery.ShowDialog() == DialogResult.OK)
                        DiscoveryLib.Discovery.UpdateLaneConfigurationFiles();
                return;
            }

            new CrashReporting().Configure();
            SystemConfiguration.Instance().Load();
            GlobalSettings._SerialNumber = SystemConfiguration.Instance().SerialNumber;
            DiscoveryLib.DiscoveryConfiguration.Load();
            int laneCount = DiscoveryLib.DiscoveryConfiguration.NumberOfLanes;
            GlobalSettings.LaneCount = laneCount;
            GlobalSettings.DiscoveryLaneCount = laneCount;

            LaneProcess = new Process[laneCount];
            bool[] laneIsRunning = new bool[laneCount];
            // The window reaches each lane's LaneRemote (tcp://127.0.0.1:8086+index/LaneRemote) through a client channel.
            ChannelServices.RegisterChannel(new TcpClientChannel("lane client", null), false);
            // Each lane starts once the one before has loaded: the lanes' shared log files (temporaryIDs.txt)
            // are kept apart by file locks that don't reach other processes under Mono.
            for (int i = 0; i < laneCount; i++)
            {
                string arguments = "/LaneID:" + (i + 1) + " /LaneCount:" + laneCount
                    + " /Language:" + CurrentLanguageSettings._LanguageSettings._LanguageCode
                    + " /ReportLanguage:" + CurrentLanguageSettings._ReportLanguageSettings._LanguageCode
                    + " " + OPC_SERVER_ENABLED + IsOPCServerEnabled().ToString().ToLowerInvariant();
                try
                {
                    // The exe's own path (not one that only MONO_IOMAP maps): its folder is where its assemblies are found.
                    LaneProcess[i] = Process.Start(FormSystemOverview.NativePath(ProjectFileLocations.LaneGUIApp), arguments);
                    laneIsRunning[i] = LaneProcess[i] != null && WaitForLaneLoaded(i);
                }
                catch (Exception x)
                {
                    Trace.WriteLine("Lane " + (i + 1) + " did not start: " + x.Message);
                }
            }

            OverviewControlsLib.OverviewBitmaps.LoadBitmaps();
            PopupDialogLib.PopupBitmaps.LoadBitmaps();
            MainForm = new FormSystemOverview(laneIsRunning);
            // The lanes reach the overview through RemoteClassLib.SystemRemoteProxy.
            RemoteClassLib.SystemRemoteService.StartService(typeof(FormSystemOverview.SystemRemote));
            new Thread(MainForm.DispatchGlobalEventsThread) { IsBackground = true, Name = "DispatchGlobalEvents" }.Start();
            s_dispatchGlobalEventsStarted.WaitOne();
            Application.Run(MainForm);
        }
    }
}
