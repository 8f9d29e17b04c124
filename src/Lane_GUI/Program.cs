/*
 * Starts one lane's user interface process. Main parses the command line, writes a start entry to
 * a per-lane life-time log, sets named cross-process events whose names end in the lane number,
 * loads the lane and system configurations, registers a TCP remoting service, launches the lane's
 * real-time process and runs the main form until it closes. After the form closes, Main waits up
 * to 30 seconds for the real-time process to exit, may delete a lane-specific copy of its
 * executable and writes one exit entry. FormLane_Loaded, InitializationFailed and
 * NotifyPrepareShutdown are called during the form's life and set further named events. Unhandled
 * exceptions go to timestamped log files, and fatal ones end the application with an error exit
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

using System.IO;
using Misc.Intellispec;

using static Environment.SeriesV;


using GUIElementsLib;

using Selmerix.Localization;
using Logging;
using ISpecSharedMemory_GUI;
using Misc;
using System.Runtime.Remoting;
using IntellispecResources;
using IntellispecResources.Themes;
using Misc.CommandLine;
using ImageLib;
using static Environment.SeriesV.UserInterface;


namespace Lane_GUI
{
    /// <summary>
    /// All state is held in static fields, so every member reads and writes the same lane number,
    /// event handles, real-time process and flags.
    /// </summary>
    static class Program
    {
		#region Constants
        /// <summary>
        /// Base names of the two named events used only when IsDebug is true; the lane number is
        /// appended, so lane 2 uses LaneGUIDebugBreakEvent2 and LaneGUIDebugReleaseEvent2.
        /// </summary>
        private const string LANE_GUI_DEBUG_BREAK_EVENT_NAME = "LaneGUIDebugBreakEvent";
        
        /// <summary>
        /// With IsDebug false, Main installs the unhandled exception handlers and skips the debug
        /// break and release wait; with IsInstall true, StartRTProcess skips the branch that warns
        /// about starting the real-time process from the install path.
        /// </summary>
        public static readonly bool IsDebug = false;
        public static readonly bool IsInstall = true;
		private const string LANE_GUI_DEBUG_RELEASE_EVENT_NAME = "LaneGUIDebugReleaseEvent";
		#endregion

		#region Fields
        /// <summary>
        /// The OPC server and defect database flags are copied from the parsed options in Main; the
        /// third flag is read from the lane configuration after it loads.
        /// </summary>
        static private bool _IsOPCServerEnabled = false;
        static private bool _IsEquinoxInstalled = false;
        static private bool _IsDefectDBEnabled = false;
        /// <summary>
        /// Assigned inside the startup lock in Main and passed to Application.Run; FormLane_Loaded
        /// dereferences it, so that method relies on the form having been created first.
        /// </summary>
        public static frmLane FormLane;
		/// <summary>
		/// Set as soon as an exit entry is attempted, so UpdateLifeTimeLog writes at most one exit
		/// entry per process even when the normal path and an exception handler both try.
		/// </summary>
		static private bool s_exitLogged = false;
        /// <summary>
        /// Kept only when the real-time process reported that it started, so the Exited handler is
        /// attached only to a process that got that far.
        /// </summary>
        private static System.Diagnostics.Process s_processRT;
        /// <summary>
        /// Path of the real-time executable that StartRTProcess launches; Main uses it again after
        /// shutdown to delete the lane-specific copy.
        /// </summary>
        public static string LaneRTApp;
       
        /// <summary>
        /// Named events that other processes can open by name; each name ends with the lane number.
        /// </summary>
        private static EventWaitHandle m_hProcessStarted;
        private static EventWaitHandle m_hLaneLoaded;
        private static EventWaitHandle m_hLaneInitializationFailed;
		/// <summary>
		/// Unnamed and manual-reset, so once Event_RT_Exited sets it every later WaitOne returns at
		/// once; if the real-time process never reported its start, nothing sets it and Main's 30
		/// second wait runs out.
		/// </summary>
		private static EventWaitHandle s_whRTProcessExited = new EventWaitHandle(false, EventResetMode.ManualReset);
        static public EventWaitHandle whRTProcessExited
        {
            get { return Program.s_whRTProcessExited; }
        }
       
        private static EventWaitHandle s_whGUIShown = null;
        /// <summary>
        /// Created only by NotifyPrepareShutdown; Main closes it at the very end only if that call
        /// happened.
        /// </summary>
        private static EventWaitHandle s_whGUIShutdownStarted = null;
		/// <summary>
		/// Set by InitializationFailed; FormLane_Loaded then skips all loaded signalling, and Main
		/// writes an error exit entry instead of a normal one.
		/// </summary>
		public static bool _StartupInitializationFailed = false;
        
        /// <summary>
        /// Guards the block in Main that sets up localization, logging, configuration, the remoting
        /// channel, the real-time process and the main form.
        /// </summary>
        static private object lockThis = new object();
		/// <summary>
		/// indicates whether the Lane_GUI has been started by the Visual Studio AddIn; 
		/// TRUE indicates that the add-in is used, false otherwise.
		/// </summary>
		private static bool m_startedByAddIn = false;

        public static bool IsOPCServerEnabled
        {
            get { return _IsOPCServerEnabled;}
        }

        public static bool IsEquinoxInstalled
        {
            get { return _IsEquinoxInstalled;}
        }
        public static bool IsDefectDBEnabled
        {
            get { return _IsDefectDBEnabled;}
        }

		#region DeferredStartupFailures Internal Static Class
		/// <summary>
		/// Holds failures found before logging exists; ReportDeferredStartupFailures logs them from
		/// FormLane_Loaded once the log is set up.
		/// </summary>
		private static class DeferredStartupFailures
		{
			public static bool TurnOffExceptionGobblingFailed = false;
		}
		#endregion	DeferredStartupFailures Internal Static Class
        #endregion

        #region MAIN, GUI event handlers

        /// <summary>
        /// Windows Forms requires the main thread to be in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            TraceLine("Program starts (Main)");

            // Fixing the thread culture to en-US keeps number and date formatting on this thread
            // independent of the machine's regional settings; the user interface language is taken
            // separately from the options.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            // A thread name can be set only once, so a second assignment throws, and that
            // exception is ignored.
            try
            {
                System.Threading.Thread.CurrentThread.Name = "Main";
            }
            catch (Exception)
            {
                
            }

            // This variable should be different FROM 0 AFTER the Options object is instantiated
            int laneNum = -1;

            // The handlers are installed before anything else can fail, so exceptions during the
            // rest of startup reach LogException; CatchException sends UI thread exceptions to
            // Event_UnhandledUIException instead of the default dialog.
            if (!IsDebug)
            {
                System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Event_UnhandledUIException);
                System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Event_ThreadException);
            }
			// This call should stay immediately after we set the unhandled exception events above.
			if (!Misc.Win32.Kernel32Dll.TurnOffExceptionGobbling())
			{
				// We can't log at this point, so we have to defer until later.
				DeferredStartupFailures.TurnOffExceptionGobblingFailed = true;
			}
            
            try
            {
                Misc.Intellispec.GlobalSettings.IsLaneOnly = false;

				TraceLine("Lane GUI Starting. Arguments: " + ArgumentString(args));
                // parse command line arguments
                Options options = new Options();
                // When the base parser rejects the arguments, ProcessArgumentList still accepts a
                // leading bare number as the lane ID, so a single argument of 2 starts lane 2.
                CommandLineResult commandLineResult = options.ProcessArgumentList(args);


                TraceLine("Parsed Options: " + options);

                // An argument error ends the process before any named event, log file or
                // configuration is touched.
                if (commandLineResult._IsError)
                {
                    System.Windows.Forms.MessageBox.Show("Argument error to LaneGUI: " + commandLineResult._ErrorMessage);
                    return;
                }

                // Global settings are filled before anything builds per-lane names, because
                // ResetSystemGlobalEvents and later members read GlobalSettings.LaneID.
                Misc.Intellispec.GlobalSettings.IsLaneOnly = options._IsLaneOnly;
                Misc.Intellispec.GlobalSettings.LaneID = laneNum = options._LaneID;

                Misc.Intellispec.GlobalSettings.LaneCount = options._LaneCount;

                _IsOPCServerEnabled = options._IsOPCServerEnabled;
                _IsDefectDBEnabled = options._IsDefectDBEnabled;

				if (IsDebug) // allow Lane_GUI to be destarted by a VS extension while running in debug mode.
				{
					// The break event is created signalled and set, then Main blocks with no
					// timeout until another process sets the release event; WaitOne then returns
					// true, so m_startedByAddIn becomes true and StartRTProcess later uses the
					// build directory path.
					EventWaitHandle whDebugBreak = new EventWaitHandle(true, EventResetMode.ManualReset, LANE_GUI_DEBUG_BREAK_EVENT_NAME + laneNum);
					whDebugBreak.Set();

					EventWaitHandle whDebugRelease = new EventWaitHandle(false, EventResetMode.AutoReset, LANE_GUI_DEBUG_RELEASE_EVENT_NAME + laneNum);
					TraceLine("Wait for Debug-Release event.");
					m_startedByAddIn = whDebugRelease.WaitOne();
					TraceLine("DONE Wait for Debug-Release event.");
				}



                TraceLine("Startup options parsed.");

                if (options._IsLaneOnly)
                {
					Misc.Intellispec.Startup.Startup.UpdateStartupSession();
                }

				// Clears the shutdown and main-exit events that may still be signalled from an
				// earlier run of this lane, before any other process starts waiting on them.
				ResetSystemGlobalEvents();

                GlobalDataExchange.Instance().SetData();

				// Created unsignalled; InitializationFailed sets it, so a process waiting on
				// GUILaneStartupFailed plus the lane number learns of the failure.
				m_hLaneInitializationFailed = new EventWaitHandle(false, EventResetMode.ManualReset,
					"GUILaneStartupFailed" + laneNum);
				s_whGUIShown = new EventWaitHandle(false, EventResetMode.ManualReset,
					"GUILaneShownEvent" + laneNum);


                // first make a log entry.
                string[] oldAndNewBuildNumber = UpdateLifeTimeLog(laneNum, LifeTimeLogEntry.Started);


                // then start the lane up.
                lock (lockThis)
                {
                    // This method allows our code to locate the localized resource DLL in the sub directory for the current locale.
                    WelsaRia.PResources.Accessor.setResourceAssemblyPath("IntellispecResources.exe");

                    // The started event is created signalled and also set explicitly, so it ends
                    // up signalled whether this call created it or opened one that another process
                    // had already created unsignalled.
                    string eventNameGUIProcessStarted = "GUIProcessStartedEvent" + laneNum.ToString();

                    m_hProcessStarted = new EventWaitHandle(true, EventResetMode.ManualReset, eventNameGUIProcessStarted);

                    TraceLine("Setting event: '" + eventNameGUIProcessStarted + "'");
                    m_hProcessStarted.Set();

                    Environment.Environment.readFromRegistry();

                    // this call MUST follow the Setting of the event above
                    // and must follow the reading of the registry.
                    Selmerix.Localization.StrID.Initialize();


                    // Log setup happens only here; the earlier start entry was written straight to
                    // the life-time log file and does not depend on it.
                    ISpecLog.init(laneNum);


                    // Development builds cover both debug builds and experimental versions.
                    Msg.IsDevelopmentBuild = (IsDebug || BuildInfoAccess.IsExperimentalVersion());

                    Log.MarkLaneStart();
                    Logging.Log.BeginMarkup(Logging.LogMarkup.System);

					// Enable re-triggering of system critical aborts.
					Lane_GUI_Alarms.Instance().Start();

                    // Write some diagnostic entries.
                    string[] allEnabled = Environment.Environment.getEnabledItemsAndValues();
                    // Each enabled environment item becomes one nested message; when there are
                    // none, a single placeholder line is logged instead of an empty list.
                    Msg.MsgList msgs = new Msg.MsgList();

                    foreach (string name in allEnabled)
                    {
                        msgs.add(Msg.L("@" + name));
                    }
                    
                    Log.LogEntryList entries = new Log.LogEntryList(Log.LogType.UI);
                    entries.add(0, Msg.L("@Items read from environment:"));
                    if (allEnabled.Length == 0)
                    {
                        entries.add(1, Msg.L("@(No enabled items found)"));
                    }
                    else
                    {
                        entries.add(1, msgs);
                    }

                    Log.writeDiagnostic(ISpecLog.Main, entries.Entries);

					// Check in here if the process is automatically restarted following a restore.
					// The SystemRestoreStateTracker checks if a restore is, actually, the cause of the restart.
					if (options._IsLaneOnly)
					{
						RestoreSupportPackage.SystemRestoreStateTracker.HandleSystemRestart();
					}

					// Read the last heart beat time from log.
					GlobalSettings.PreviousLastHeartBeatTime =
						Misc.GUI.TimerManager.ReadLastHeartBeatTime(
							System.IO.Path.Combine(ProjectFileLocations.SystemLogDirectory, "Timing"));
					TraceLine("Previous last heart beat time: " + GlobalSettings.PreviousLastHeartBeatTime);

					CurrentLanguageSettings._LanguageSettings = options._UILanguage;
					CurrentLanguageSettings._ReportLanguageSettings = options._ReportLanguage;




					Log.writeInfo(ISpecLog.Main, Msg.S(Str.System_R0_started_on_lane_R1_.Dflt,
                                             (Name)ISpecLog.SystemName,
                                             laneNum));
					BuildInfoAccess.LogInfo(Log.LogType.UI);

					// The start entry returned the last recorded build and the running build; when
					// they differ, including a first run where the old string is empty, the change
					// is logged once as a status entry.
					if (oldAndNewBuildNumber[0] != oldAndNewBuildNumber[1])
					{
						Log.BeginMarkup(LogMarkup.Status);
						Log.writeInfo(
							Msg.S(Str.Build_changed_from_R0_to_R1_.Dflt, (Literal)oldAndNewBuildNumber[0], (Literal)oldAndNewBuildNumber[1]));
						Log.EndMarkup(LogMarkup.Status);
					}


					// A failed load only shows a message box; startup continues with whatever the
					// configuration object holds.
					LaneConfigurationLib.LaneConfiguration laneConfig = LaneConfigurationLib.LaneConfiguration.Instance();
					if (!laneConfig.Load())
                    {
                        MessageBox.Show("Error loading lane configuration in Main()");
                    }

					// Load the system configuration and merge subset to lane configuration
                    System_Overview.SystemConfiguration sysConfig = System_Overview.SystemConfiguration.Instance();
					// The system configuration is loaded and merged after the lane load, so the
					// merge works on the loaded lane values.
					sysConfig.Load();
					sysConfig.MergeSharedTo(laneConfig, RemoteClassLib.SystemSharedLaneSettings.All);

                    DiscoveryLib.DiscoveryConfiguration.Load();

					// Lane numbers are one-based here, so lane 1 reads entry 0 of the discovery
					// configuration; the address bytes are cloned so later changes to the global
					// copy do not reach the discovery configuration.
					Misc.Intellispec.GlobalSettings.PartTrackerMAC =
						(byte[])DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[laneNum - 1].PartTracker_MACAddress.Address.Clone();
					Misc.Intellispec.GlobalSettings.DiscoveryLaneCount =
						DiscoveryLib.DiscoveryConfiguration.NumberOfLanes;


					_IsEquinoxInstalled = LaneConfigurationLib.LaneConfiguration.Instance().EquinoxInstalled;






					//this must be called BEFORE the window is displayed to avoid
					//a Form.Location==0,0 bug:
					TraceLine("Position on screen (select screen)");
					Screens.Positioning.SystemScreenIndex = Environment.SeriesV.UserInterface.SystemScreenIndex.Value;
					Screens.Positioning.UseDefaultScreen();

					Initializer.InitializeAll();

					// The theme is chosen before any form exists, so every control created later
					// picks up the selected theme.
					if (Misc.GUI.ThemesHelper.Is6i)
					{
						ThemesManagerV2.Instance().SelectTheme(Theme._6i);
					}
					else
					{
						ThemesManagerV2.Instance().SelectTheme(Theme._3i);
					}


					// This default must be set before the first window of the application is
					// created, which is why it comes before frmLane is built below.
					Application.SetCompatibleTextRenderingDefault(false);

					TraceLine("Run tests (force static initialization, fail fast)");
					Tests.runAll();

                    TraceLine("Initialize shared objects");
					// Shared objects are set up per lane before the remoting service starts, so
					// remote calls can find them.
					SharedLaneObjects.init(laneNum);

				    GlobalSettings.InvalidImageDisplaySettings = new InvalidImageDisplaySettings(
				        sysConfig.InvalidImage_Background_Enabled, sysConfig.InvalidImage_Text_Enabled,
				        sysConfig.InvalidImage_Background_Color);

					//
					// Ensure program files are consistent in all lanes before starting, but only if we actually run lanes independently.
					//
					if (GlobalSettings.IsLaneOnly)
					{
						InspectionManagerLib.PartProgramFileHelper.EnsureConsistencyInAllLanes();
					}

					// Each lane listens on its own port, so lane 1 uses 8086 and lane 3 uses 8088;
					// rejectRemoteRequests limits the channel to callers on this machine, and
					// TypeFilterLevel.Low restricts which types the binary formatter deserializes.
					int serverPort = 8085 + laneNum;
					TraceLine("Start lane remote service");
					System.Collections.IDictionary properties = new System.Collections.Generic.Dictionary<string, object>
					 {
						 {"rejectRemoteRequests", true},
						 {"port", serverPort},
						 {"name", String.Empty}
					 };

					TcpChannel tcpServerChannel = new TcpChannel(properties, new BinaryClientFormatterSinkProvider(),
						                                             new BinaryServerFormatterSinkProvider
						                                             {
							                                             TypeFilterLevel = TypeFilterLevel.Low
						                                             });
					// A port that is already taken ends startup: the wrapped exception reaches the
					// final catch in Main, which writes an exit log and an error exit entry.
					try
					{
						ChannelServices.RegisterChannel(tcpServerChannel, false);
					}
					catch (RemotingException remotingException)
					{
						TraceLine("ERROR starting remote service on tcp port " + serverPort +
							          "; channel may be in use by a different program.");
						TraceLine("Message: " + remotingException.Message);
						throw new Misc.Exceptions.PropagatedException(remotingException);
					}

					// Singleton mode means one LaneRemote instance serves every remote call on
					// this channel.
					RemotingConfiguration.RegisterWellKnownServiceType(typeof(LaneRemote), "LaneRemote",
						                                                   WellKnownObjectMode.Singleton);

                    TraceLine("Load bitmaps");
					// Bitmaps are loaded before the form is created, so the form's controls can
					// use them during construction.
					Bitmaps.LoadBitmaps();
					OverviewControlsLib.OverviewBitmaps.LoadBitmaps();
                    PopupDialogLib.PopupBitmaps.LoadBitmaps();
                    WalkByBitmaps.LoadBitmaps(0);


                    // START RT PROCESS.
                    TraceLine("Start RT");
                    // A failed start only shows a message; the form is still created and run
                    // without a real-time process.
                    if (!StartRTProcess(laneNum, Misc.Intellispec.GlobalSettings.LaneCount))
                    {
                        TraceLine("FAILED Start RT");
                        PopupDialogLib.PMessageBox.Show(Msg.S(Str.The_real_minus_time_process_for_lane_R0_failed_to_start_.Dflt, laneNum));
                    }
                    else
                    {
                        TraceLine("DONE Start RT (OK)");
                    }

                    PartProgramDescriptor._DisplayWithID = Environment.SeriesV.PartPrograms.DisplayID.On;
                    PartProgramDescriptor._DisplayIndicateLoaded = Environment.SeriesV.PartPrograms.DisplayIndicatesIfNotLoaded.On;


					PermissionsLib.Permissions.EnsureInstance();

                    TraceLine("Create GUI");
                    // The form is built inside the lock after the real-time process and shared
                    // objects, then becomes the global main control.
                    FormLane = new frmLane();
                    TraceLine("DONE Create GUI");

                    GlobalSettings.MainControl = FormLane;
                }


                Lane_GUI_GoOnline.StartListening();

                //
                // Start Background Garbage Collection 
                //
                Misc.GarbageCollection.GCMonitor.Start();

                TraceLine("Show Lane");
                // Application.Run blocks until the form closes; everything after this is shutdown.
                System.Windows.Forms.Application.Run(FormLane);


                TraceLine("Lane has closed.");

				// Waits at most 30000 ms for Event_RT_Exited; a real-time process that never
				// reported its start never signals, so in that case the wait always runs out.
				bool rtProcessExited = whRTProcessExited.WaitOne(30000);
				if (!rtProcessExited)
				{
					var msg = Msg.L("@RT process is still alive after the timeout of {0} milliseconds.", 30000);
					Log.writeDiagnostic(msg);
					TraceLine(msg.ToEnglishString());
				}
				else
				{
					TraceLine("RT process has exited.");
				}


                // Only the OPC server mode with more than one lane made a lane-specific copy, so
                // only then is it deleted; the 100 ms pause comes after the exit signal and before
                // the delete.
                if (IsOPCServerEnabled && GlobalSettings.LaneCount > 1)
                {
                    // If process exited, try to delete it
                    if (rtProcessExited)
                    {
                        // Wait to delete
                        System.Threading.Thread.Sleep(100);

                        TraceLine("Deleting \"{0}\"", LaneRTApp);
                        try
                        {
                            System.IO.File.Delete(LaneRTApp);
                        }
                        catch (Exception delEx)
                        {
                            TraceLine("Error deleting copied Lane_RT.exe: {0}", delEx.Message);
                        }
                    }
                    else
                    {
                        TraceLine("Cannot delete {0} -- timed out waiting for process to exit.", LaneRTApp);
                    }
                }

                // The garbage collection monitor started before Application.Run is closed here on
                // the normal path.
                Misc.GarbageCollection.GCMonitor.Close();
                
                // A failure recorded while the form was running turns the exit entry into an error
                // entry; the popup is shown only for a lane-only process.
                if (_StartupInitializationFailed)
                {
                    Log.writeDiagnostic(Msg.L("@System '{0}' exits on failure on lane {1}.", ISpecLog.SystemName, laneNum));
                    UpdateLifeTimeLog(laneNum, LifeTimeLogEntry.ExitedWithError);
                    if (GlobalSettings.IsLaneOnly)
                    {
                        PopupDialogLib.PMessageBox.Show(Msg.S(Str.Lane_process_failed_to_initialize_.Dflt), MessageBoxIcon.Error);
                    }
                }
                else
                {
                    Log.writeDiagnostic(Msg.L("@System '{0}' exits normally on lane {1}.", ISpecLog.SystemName, laneNum));
                    UpdateLifeTimeLog(laneNum, LifeTimeLogEntry.ExitedNormally);
                }

                Application.Exit();
            }
            catch (Exception exception)
            {
				// Any exception escaping startup or shutdown is written to an exit log, then
				// ExitOnException writes an error exit entry unless an exit entry was already
				// written.
				LogException("Final Catch", new ThreadExceptionEventArgs(exception));
				ExitOnException();
			}

			// The handles are closed after the try, so they close on both the normal and the
			// exception path.
			if (m_hProcessStarted != null)
			{
				m_hProcessStarted.Close();
			}
			
			if (m_hLaneLoaded != null)
			{
				m_hLaneLoaded.Close();
			}
			



            TraceLine("Program Exits.");

			Logging.Log.EndMarkup(LogMarkup.Device_Close_Down);

			// This call must remain towards the end of the application code path.
		    Misc.Win32.Kernel32Dll.RestoreExceptionGobbling();

            if (s_whGUIShutdownStarted != null)
            {
                s_whGUIShutdownStarted.Close();
            }


            {
                // Set last, after logging and cleanup, so a process waiting on GUIMainThreadExits
                // plus the lane number knows this thread has finished its shutdown work.
                EventWaitHandle whMainExits = new EventWaitHandle(false, EventResetMode.ManualReset,
                    "GUIMainThreadExits" + GlobalSettings.LaneID);
                whMainExits.Set();
            }
        }

        /// <summary>
        /// Handles AppDomain.UnhandledException despite its name; only a terminating exception
        /// leads to the error exit.
        /// </summary>
        static void Event_ThreadException(object sender, UnhandledExceptionEventArgs e)
        {
			LogException("Thread Exception", e);
            if(e.IsTerminating)
            {
				ExitOnException();
            }
        }

        /// <summary>
        /// Handles Application.ThreadException: fatal exceptions end the application, others go to
        /// the default handler and the user interface keeps running.
        /// </summary>
        static void Event_UnhandledUIException(object sender, ThreadExceptionEventArgs e)
        {
            LogException("Unhandled UI Exception", e);
			if (Misc.Exceptions.DefaultExceptionHandler.IsFatalException(e.Exception))
			{
				ExitOnException();
			} else
			{
                Misc.Exceptions.DefaultExceptionHandler.Handle(e.Exception);
			}
        }

        /// <summary>
        ///     Writes an 'exit-log' file.
        ///     Log files in LaneGUI are intended as exit-logs. An exit-log is supposed to include any and all necessary information
        ///     to diagnose whatever conditions caused this application to exit prematurely.
        /// </summary>
        private static void LogException(string caller, EventArgs args)
        {
            string logFilename, outputName;
			// The round-trip format keeps fractional seconds, so two exceptions within the same
			// second still get different file names.
			string timestamp = DateTime.Now.ToString("o").Replace(':', '-');	// colons are not valid in Windows paths/filenames.
            object exceptionObj;
			// Three file name prefixes separate terminating crashes, non-terminating thread
			// exceptions and UI exceptions; a terminating crash also marks the header line as
			// fatal.
			if (args is UnhandledExceptionEventArgs)
			{
				UnhandledExceptionEventArgs exceptionArgs = (UnhandledExceptionEventArgs)args;
				outputName = "Thread crash on Lane_GUI, lane = " + GlobalSettings.LaneID + ", Time = " + timestamp;
				if (exceptionArgs.IsTerminating)
				{
					logFilename = ProjectFileLocations.SystemLogDirectory + @"\post-mortem-lane-gui-lane-" + GlobalSettings.LaneID + "-" + timestamp + ".log";
					outputName = "Fatal " + outputName + ", terminating";
				}
				else
				{
					logFilename = ProjectFileLocations.SystemLogDirectory + @"\thread-exception-lane-gui-lane-" + GlobalSettings.LaneID + "-" + timestamp + ".log";
				}
				exceptionObj = exceptionArgs.ExceptionObject;
			}
			else
			{
				logFilename = ProjectFileLocations.SystemLogDirectory + @"\ui-exception-lane-gui-lane-" + GlobalSettings.LaneID + "-" + timestamp + ".log";
				outputName = "Unhandled UI exception on Lane_GUI, lane = " + GlobalSettings.LaneID + ", Time = " + timestamp;
				// Any other EventArgs type leaves the exception null, which is logged as an
				// unknown exception object with no type or value.
				exceptionObj = args is ThreadExceptionEventArgs ? ((ThreadExceptionEventArgs)args).Exception : null;
			}

			// Log the exception regardless of whether it is caught or not.
			using (StreamWriter sw = new StreamWriter(logFilename))
            {
                sw.WriteLine(outputName);
                // Flushing after each line leaves the header on disk even if gathering the
                // exception details throws.
                sw.Flush();

                sw.WriteLine(caller);
                sw.Flush();

				string exceptionString;
				// A thrown object that is not an Exception is logged by its type name and ToString
				// value.
				if (exceptionObj is Exception)
				{
					exceptionString = Misc.Exceptions.ExceptionTracker.getFullInfo((Exception)exceptionObj);
				}
				else
				{
					exceptionString = "Unknown exception object. ";
					if (exceptionObj != null)
					{
						exceptionString += "Type: " + exceptionObj.GetType().Name + "\r\n";
						exceptionString += "Value: " + exceptionObj + "\r\n";
					}
				}
				sw.Write(exceptionString);
				sw.Flush();
			}
        }

        /// <summary>
        /// The error exit entry is skipped if an exit was already logged; Application.Exit then
        /// closes the open forms so Application.Run returns.
        /// </summary>
        private static void ExitOnException()
        {
            UpdateLifeTimeLog(Misc.Intellispec.GlobalSettings.LaneID, LifeTimeLogEntry.ExitedWithError);

            Application.Exit();
        }
        private static void showFormState(Form frm)
        {
        }
        #endregion

        #region run-time support

        /// <summary>
        /// After an initialization failure this only closes the system log markup and signals
        /// nothing, so waiters for the loaded and startup-done events are not released.
        /// </summary>
        internal static void FormLane_Loaded()
        {
            if (_StartupInitializationFailed)
            {
                Log.EndMarkup(LogMarkup.System);
                TraceLine("FormLane NOT Loaded");
                return;
            }


            // For defect database version 2, an unprepared database turns off both defect saving
            // options and saves the configuration; an unreadable registry state counts as not
            // prepared.
            if (Environment.SeriesV.DefectDatabase.UseVersion.Value == 2)
            {
                // Prepare the defect database for a version 2 system (if it was not prepared for version 2 yet).
                bool? dbPreparedForV2 = DefectDB.DefectDBAccess.IsPreparedForVersion2(Misc.Intellispec.GlobalSettings.LaneID);
                if (!dbPreparedForV2.HasValue)
                {
                    Log.writeIntErr(
                        Msg.L(
                            "@Unable to access registry to determine defect db / defect data saving is prepared for use - assume defect db is not prepared."));
                    dbPreparedForV2 = false;
                }
                if (!dbPreparedForV2.Value)
                {
                    if (LaneConfigurationLib.LaneConfiguration.Instance().SaveDefectsInDatabase
                        || LaneConfigurationLib.LaneConfiguration.Instance().SaveDefectiveImages)
                    {
                        Log.writeDiagnostic(
                            Msg.L("@Defect DB is not prepared for use with version 2 - disable db and defect data saving."));
                        LaneConfigurationLib.LaneConfiguration.Instance().SaveDefectiveImages = false;
                        LaneConfigurationLib.LaneConfiguration.Instance().SaveDefectsInDatabase = false;
                        LaneConfigurationLib.LaneConfiguration.Instance().Save();
                    }
                }
            }
            string eventName = "GUILaneLoadedEvent" + Misc.Intellispec.GlobalSettings.LaneID.ToString();
            // Created signalled and then set, so the event is signalled even if another process
            // had already created it unsignalled.
            m_hLaneLoaded = new EventWaitHandle(true, EventResetMode.ManualReset, eventName);

			TraceLine("Setting event '{0}'", eventName);
	    	m_hLaneLoaded.Set();

			// Moves the form to the top-left corner of the system screen chosen during startup.
			FormLane.Location = Screens.SystemScreen.GetSystemScreen().Bounds.Location;

			ReportDeferredStartupFailures();

            Log.EndMarkup(LogMarkup.System);
            // The startup flag is cleared only after the loaded event is set and deferred failures
            // are logged.
            GlobalSettings._IsStartup = false;

			// Created unsignalled, set and closed at once; a process that already holds this
			// manual-reset event by name still sees it set.
			EventWaitHandle mainGUIProcessStartupDone = new EventWaitHandle(false, EventResetMode.ManualReset,
				"GUIProcessStartupDoneEvent" + Misc.Intellispec.GlobalSettings.LaneID);

			using (mainGUIProcessStartupDone)
			{
				mainGUIProcessStartupDone.Set();
			}

	    	TraceLine("Lane Startup Complete");
		}

		private static void ReportDeferredStartupFailures()
		{
			if (DeferredStartupFailures.TurnOffExceptionGobblingFailed)
			{
				Log.writeIntWrn(
					Msg.L("@System was unable to turn off Exception Gobbling. OS Info: {0}",
					      System.Environment.OSVersion.VersionString));
			}
		}

		/// <summary>
		/// Starts the lane's real-time executable and waits up to about 60 seconds for it to
		/// report; returns false if it exits first or never reports.
		/// </summary>
		private static bool StartRTProcess(int laneNum, int LaneCount)
        {
			TraceLine("In StartRTProcess -- laneNum {0} IsOPCServerEnabled {1} IsEquinoxInstalled {2} IsDefectDBEnabled {3}", laneNum, IsOPCServerEnabled, IsEquinoxInstalled, IsDefectDBEnabled);

            // Auto-reset, so one successful WaitOne consumes the signal.
            EventWaitHandle whRTProcessStarted = new EventWaitHandle(false, EventResetMode.AutoReset, "RTProcessStartedEvent" + laneNum.ToString());

            System.Diagnostics.Process procRT = new System.Diagnostics.Process();

            string numberedLaneRTApp, genericLaneRTApp = "Lane_RT.exe";
            string programLaneRTApp = ProjectFileLocations.LaneRTApp;

            // With the OPC server option and several lanes, each lane runs its own copy at the
            // path ProjectFileLocations gives for index laneNum - 1; a failed copy is only traced,
            // and the existence check below then decides which path is used.
            if (IsOPCServerEnabled && LaneCount > 1)
            {
                numberedLaneRTApp = "Lane" + laneNum.ToString() + "_RT.exe";
                LaneRTApp = ProjectFileLocations.GetNumberedLaneRTApp(laneNum - 1);

                if (File.Exists(programLaneRTApp))
                {
                    TraceLine("Copying \"{0}\" to \"{1}\"", programLaneRTApp, LaneRTApp);
                    try
                    {
                        File.Copy(programLaneRTApp, LaneRTApp, true);
                    }
                    catch
                    {
                        TraceLine("Error creating lane-specific copy of Lane_RT.exe");
                    }
                }
            }
            else
            {
                // multi lane support
                numberedLaneRTApp = genericLaneRTApp;
                LaneRTApp = programLaneRTApp;
            }

            // When started through the debug release event, or when the chosen executable is
            // missing, the path switches to the relative Install folder three levels up, with x64
            // inserted for a 64-bit process (IntPtr.Size is 8).
            if (m_startedByAddIn || !File.Exists(LaneRTApp))
            {
                string path = "Install\\";

                LaneRTApp = "..\\..\\..\\";

                if (IntPtr.Size == 8)
                {
                    LaneRTApp += "x64\\"; // point to the 64-bit solution build directory
                }

                LaneRTApp += path;

                if (IsOPCServerEnabled && LaneCount > 1)
                {
                    programLaneRTApp = LaneRTApp + genericLaneRTApp;
                    LaneRTApp += numberedLaneRTApp;
                    
                    TraceLine("Copying \"{0}\" to \"{1}\"", programLaneRTApp, LaneRTApp);
                    try
                    {
                        File.Copy(programLaneRTApp, LaneRTApp, true);
                    }
                    catch
                    {
                        TraceLine("Error creating lane-specific copy of Lane_RT.exe");
                    }
                }
                else
                {
                    LaneRTApp += genericLaneRTApp; 
                }
            }
            else if (IsInstall == false)
            {
                // Path to indicate if we are not at install
                if (System.Diagnostics.Debugger.IsAttached && Misc.Intellispec.GlobalSettings.IsLaneOnly)
                {
                    PopupDialogLib.PMessageBoxV2.Show(
                        Msg.L(
                            "@RT process starts from INSTALL PATH {0}. Code will not be in sync with IDE and IDE may not be available for RT.",
                            LaneRTApp));
                }
            }

            // Lane and lane count come first, then the parent process ID; lane 2 of 4 from process
            // 1234 with no debugger gives '2/4 -p1234 NODEBUG', followed by one word for each
            // enabled option.
            string rtOptions = laneNum + "/" + LaneCount + " -p" + System.Diagnostics.Process.GetCurrentProcess().Id;

            if (!System.Diagnostics.Debugger.IsAttached)
            {
                rtOptions += " " + "NODEBUG";
            }

            if (IsOPCServerEnabled)
            {
                rtOptions += " " + "OPCServer";
            }

            if (IsEquinoxInstalled)
            {
                rtOptions += " " + "Equinox";
            }

            procRT.StartInfo.FileName = LaneRTApp;
            procRT.StartInfo.Arguments = rtOptions;
            procRT.StartInfo.CreateNoWindow = true;
            procRT.Start();

            // Under Mono the named event is not shared between processes: the RT process has
            // started once its messenger (RemoteClassBase's 127.0.0.1:6000+2*lane) accepts a connection.
            bool ok = false;
            // Polls up to 600 times at 100 ms, about 60 seconds, and stops early when the named
            // event fires, the messenger port accepts a connection or the process has exited.
            for (int i = 0; i < 600 && !ok && !procRT.HasExited; i++)
                ok = whRTProcessStarted.WaitOne(100, false) || RTMessengerListening(laneNum);

            // Exited is raised only once EnableRaisingEvents is true; the handler is attached only
            // for a process that reported in time.
            if (ok)
            {
                s_processRT = procRT;
                s_processRT.EnableRaisingEvents = true;
                   
                procRT.Exited += new EventHandler(Event_RT_Exited);
            }

            return ok;
        }
        /// <summary>
        /// A completed connect is the signal, and the client is disposed at once; lane 2 probes
        /// port 6004.
        /// </summary>
        private static bool RTMessengerListening(int laneNum)
        {
            try
            {
                using (var client = new System.Net.Sockets.TcpClient())
                {
                    client.Connect("127.0.0.1", 6000 + 2 * laneNum);
                    return true;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }
        private static bool IsRunningFromIDE()
        {
            return System.Diagnostics.Debugger.IsAttached;
        }
        #endregion

        #region logging

        /// <summary>
        /// Record a entry to the system life time log that tells when the Lane process is started and exited.
        /// </summary>
        /// <param name="laneID">The number of the lane in the system.</param>
        /// <param name="entry">What action to record: start, normal exit, exit due to error.</param>
        /// <returns>Array of<br />
        /// - old build number<br />
        /// - new build number</returns>
        private static string[] UpdateLifeTimeLog(int laneID, LifeTimeLogEntry entry)
        {
			// Both strings start empty, so a first run or a failed read returns an empty old
			// build.
			string newBuildNumber = string.Empty;
			string oldBuildNumber = string.Empty;

			try
            {
                if (s_exitLogged)
                {
                    // logging exit only once, can happen now as form is closing and finally block is executing.
                    return new string[] { oldBuildNumber, newBuildNumber };
                }
                // The flag is set before the file is written, so a failed write still counts as
                // the single exit entry.
                if (entry == LifeTimeLogEntry.ExitedNormally || entry == LifeTimeLogEntry.ExitedWithError)
                {
                    s_exitLogged = true;
                }

				newBuildNumber = BuildInfoAccess.GetVersionString();

                string logFilePath = GUIElementsLib.ProjectFileLocations.SystemLogDirectory;
                string logFileName = string.Format("lifeTimeLog-LaneGUI-{0}.log", laneID);
                string logFile = System.IO.Path.Combine(logFilePath, logFileName);

                if (!System.IO.Directory.Exists(logFilePath))
                {
                    System.IO.Directory.CreateDirectory(logFilePath);
                }

                // The enum value indexes s_lifeTimeLogEntryHeaders: Started gives 's',
                // ExitedNormally 'e' and ExitedWithError 'x'.
                string entryLabel = s_lifeTimeLogEntryHeaders[(int)entry];

                bool logFileCreated = !System.IO.File.Exists(logFile);
                if (!logFileCreated)
                {
					// Every line is read and the last one with text after its first ']' wins; a
					// line 'e[...] abc' yields ' abc', trimmed to 'abc' on return.
					System.IO.StreamReader streamReader = new System.IO.StreamReader(logFile, true);
                    using (streamReader)
                    {
						// report the last build number
                        while (!streamReader.EndOfStream)
                        {
                            string currentLine = streamReader.ReadLine();
                            int endLabel = currentLine.IndexOf(']');
                            if (endLabel >= 0 && endLabel + 1 < currentLine.Length)
                            {
                                oldBuildNumber = currentLine.Substring(endLabel + 1);
                            }
                        }
                    }
                }

				// headers
				System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(logFile, true);
                using (streamWriter)
                {
                    // A new file first gets three header lines, the last listing each label with
                    // its entry name, such as 's:Started e:ExitedNormally x:ExitedWithError '.
                    if (logFileCreated)
                    {
                        streamWriter.WriteLine("# Selmerix Intellispec Life Time Log, Version 1");
                        streamWriter.WriteLine(string.Format("# LaneGUI, Lane {0}", laneID));

                        string row = "# ";
                        foreach (LifeTimeLogEntry enumInstance in Enum.GetValues(typeof(LifeTimeLogEntry)))
                        {
                            row = row + s_lifeTimeLogEntryHeaders[(int)enumInstance] + ":" + enumInstance.ToString() + " ";
                        }

                        streamWriter.WriteLine(row);
                    }

					// The sortable format with T replaced by a space gives the bracketed local
					// time; the build string follows after one space, and that is the text the
					// next start reads back.
					string formattedLogLine = string.Format("{0}[{1}] {2}", entryLabel, DateTime.Now.ToString("s").Replace('T', ' '), newBuildNumber);
					streamWriter.WriteLine(formattedLogLine);
                }
            }

			catch (Exception)
			{
			}

			// Any failure above is swallowed, so the life-time log never stops startup or exit;
			// the strings hold whatever was read before the failure.
			return new string[] {oldBuildNumber.Trim(), newBuildNumber.Trim()};
        }

		#endregion

		#region util

        /// <summary>
        /// Joins the arguments with single spaces for the trace; no arguments give an empty string.
        /// </summary>
        private static string ArgumentString(string[] args)
        {
            string A = "";
            for (int i = 0; i < args.Length; i++)
            {
                A += args[i];
                if (i < args.Length - 1)
                {
                    A += " ";
                }
            }
            return A;
        }

        /// <summary>
        /// Runs on a thread-pool thread when the real-time process exits; setting the manual-reset
        /// event releases Main's wait after Application.Run.
        /// </summary>
        private static void Event_RT_Exited(object sender, EventArgs e)
        {
            s_whRTProcessExited.Set();
        }

		/// <summary>
		/// Enum entries must implement a map of an arbitrary name with a single letter that represents an entry type.
		/// The letters must be unique !!!
		/// </summary>
		private enum LifeTimeLogEntry
		{
			/// <summary>
			/// The lane application has started
			/// </summary>
			Started = 0,

			/// <summary>
			/// The lane application exited without problems
			/// </summary>
			ExitedNormally = 1,

			/// <summary>
			/// The lane application crashed or abnormally terminated
			/// </summary>
			ExitedWithError = 2,
		}

		/// <summary>
		/// Indexed by the enum's integer value, so its order must follow Started, ExitedNormally,
		/// ExitedWithError.
		/// </summary>
		private static string[] s_lifeTimeLogEntryHeaders = new[] { "s", "e", "x" };

		/// <summary>
		/// Marks startup as failed, signals the named failure event if Main created it, and cleans
		/// up the form; any exception from the cleanup, including one from a form not yet created,
		/// is ignored.
		/// </summary>
		internal static void InitializationFailed()
		{
			_StartupInitializationFailed = true;
			if (m_hLaneInitializationFailed != null)
			{
				m_hLaneInitializationFailed.Set();
			}


			try
			{
				Log.BeginMarkup(LogMarkup.Device_Close_Down);
				FormLane.Cleanup();
			}
			catch
			{
				// Ignored.
			}
		}

		internal static void NotifyPrepareShutdown()
		{
			// Main closes this handle only at the very end of its shutdown path.
			s_whGUIShutdownStarted = new EventWaitHandle(false, EventResetMode.ManualReset,
								"GUIProcessShutdownStartedEvent" + GlobalSettings.LaneID);
			s_whGUIShutdownStarted.Set();
		}

		/// <summary>
		/// Initialization of the global events that the Lane-GUI process will use to indicate that it started its closedown (the other process should wait 
		/// until this is completed) and the event used to indicate that execution of Application.Run has completed.
		/// </summary>
        private static void ResetSystemGlobalEvents()
        {
            // Each event is opened or created by its lane name and reset, so a waiter does not see
            // a signal left from an earlier run; the shutdown-started name is also passed to the
            // GUI utility.
            EventWaitHandle whMainExits = new EventWaitHandle(false, EventResetMode.ManualReset,
                "GUIMainThreadExits" + GlobalSettings.LaneID);
            whMainExits.Reset();

            EventWaitHandle whGUIShutdownStarted =
                new EventWaitHandle(false, EventResetMode.ManualReset,
                                    "GUIProcessShutdownStartedEvent" + GlobalSettings.LaneID);

            whGUIShutdownStarted.Reset();

			Utility.GuiUtility.SetShuttingDownEventName(
				"GUIProcessShutdownStartedEvent" + GlobalSettings.LaneID);

			EventWaitHandle whGUIShutdownComplete =
				new EventWaitHandle(false, EventResetMode.ManualReset,
									"GUIProcessShutdownDoneEvent" + GlobalSettings.LaneID);
			whGUIShutdownComplete.Reset();
           
        }

		private static void TraceLine(string fmt, params object[] args)
		{
			// Every trace from this class carries the category Main.
			DebugOut.TraceLine("Main", fmt, args);
		}

		#endregion

		#region Inner Classes

		#region Options Class
		/// <summary>
		/// Manages the command line arguments of the Lane_GUI process
		/// </summary>
		class Options : CommandLineOptions
		{

			#region Fields

			/// <summary>
			/// Default value is 1, meaning that when this class is instantiated, it will 
			/// receive the lane ID to be used by the program set as "1", if there is no other
			/// assignment of ID. 
			/// </summary>
			private int m_laneID = 1;
			private bool m_isLaneOnly;
			private int m_LaneCount;

			private bool m_IsOPCServerEnabled;
            private bool m_IsDefectDBEnabled;

			#region Constant Strings
			#region Recognized Options
			/// <summary>
			/// Option keys include the colon, and the value follows it, as in /LaneID:2.
			/// </summary>
			const string LANE_ID = "/LaneID:";
			const string LANE_COUNT = "/LaneCount:";
			const string LANGUAGE = "/Language:";
			const string REPORT_LANGUAGE = "/ReportLanguage:";
			const string OPC_SERVER_ENABLED = "/OPCServerEnabled:";
			const string DEFECT_DB_ENABLED = "/DefectDBEnabled:";

			#endregion
			#endregion

			/// <summary>
			/// Both languages default to en-US until ProcessArgumentList replaces them.
			/// </summary>
			LanguageSettings m_uiLanguage = new LanguageSettings { _LanguageCode = "en-US" };
			LanguageSettings m_reportLanguage = new LanguageSettings { _LanguageCode = "en-US" };
			#endregion
			
			#region Properties
			public bool _IsLaneOnly
			{
				get { return m_isLaneOnly; }
				private set { m_isLaneOnly = true; } // IGNORE PASSED ARGUMENTS FOR NOW.
			}
			/// <summary>
			/// Determines per which lane ID the program works. 
			/// Defaults to 1 (the first lane).
			/// </summary>
			public int _LaneID
			{
				get { return m_laneID; }
				private set { m_laneID = value; }
			}

			public int _LaneCount
			{
				get { return m_LaneCount; }
				private set { m_LaneCount = value; }
			}

			public bool _IsOPCServerEnabled 
			{
				get { return m_IsOPCServerEnabled;}
				private set {m_IsOPCServerEnabled = value;}
			}
            public bool _IsDefectDBEnabled
            {
                get { return m_IsDefectDBEnabled; }
                private set { m_IsDefectDBEnabled = value; }
            }
			public LanguageSettings _UILanguage
			{
				get { return m_uiLanguage; }
				private set { m_uiLanguage = value; }
			}

			public LanguageSettings _ReportLanguage
			{
				get { return m_reportLanguage; }
				private set { m_reportLanguage = value; }
			}

			protected override HashSet<string> _RecognizedOptions
			{
				get
				{
					// A new set is built on each read; no option is required and no bare flag is
					// recognized.
					return new HashSet<string>
                    {
                        LANE_ID,
                        LANE_COUNT,
                        LANGUAGE,
                        REPORT_LANGUAGE,
						OPC_SERVER_ENABLED,
                        DEFECT_DB_ENABLED
                    };
				}
			}
			protected override HashSet<string> _RequiredOptions
			{
				get
				{
					return new HashSet<string>
                           {

                           };
				}
			}
			protected override HashSet<string> _RecognizedFlags
			{
				get
				{
					return new HashSet<string>
                    {
                    };
				}
			}
			#endregion

			public override string ToString()
			{
				return "LaneID = " + _LaneID + ", LaneCount = " + _LaneCount + ", UILanguage = " + _UILanguage._LanguageCode + ", ReportLanguage = " + _ReportLanguage._LanguageCode + ", IsLaneOnly = " + _IsLaneOnly + ", IsOPCServerEnabled = " + _IsOPCServerEnabled + ", IsDefectDBEnabled = " + _IsDefectDBEnabled;
			}

			private LanguageSettings GetLanguageSettings(String key)
			{
				// A missing option gives en-US; the stored code is the culture's own Name, so
				// differently cased input such as 'EN-us' is stored as 'en-US'.
				string settings = GetOptionValue(key, "en-US");
				CultureInfo ci = CultureInfo.GetCultureInfo(settings);
				if (ci == null)
				{
					ci = CultureInfo.GetCultureInfo("en-US");
				}
				return new LanguageSettings { _LanguageCode = ci.Name };
			}

			public override CommandLineResult ProcessArgumentList(string[] args)
			{
				// When the base parser accepts the list, each value falls back to its default if
				// it fails to parse: lane ID and count to 1, the two options to false, so
				// '/LaneCount:x' gives 1.
				CommandLineResult commandLineResult = base.ProcessArgumentList(args);
				if (commandLineResult._IsOK)
				{

                    string laneID = base.GetOptionValue(LANE_ID, "1");
					if (!int.TryParse(laneID, out m_laneID))
                        m_laneID = 1;

                    string laneCount = base.GetOptionValue(LANE_COUNT, "1");
					if (!int.TryParse(laneCount, out m_LaneCount))
                        m_LaneCount = 1;

                    string OPCServerEnabled = base.GetOptionValue(OPC_SERVER_ENABLED, "false");
					if (!bool.TryParse(OPCServerEnabled, out  m_IsOPCServerEnabled) )
						m_IsOPCServerEnabled = false;

                    string DefectDBEnabled = base.GetOptionValue(DEFECT_DB_ENABLED, "false");
                    if (!bool.TryParse(DefectDBEnabled, out  m_IsDefectDBEnabled))
                        m_IsDefectDBEnabled = false;


                    LanguageSettings uiLanguage = GetLanguageSettings(LANGUAGE);

                    string reportSettings = base.GetOptionValue("/ReportSettings:", "");
                    if (reportSettings != "")
                    {
                        // obsolete format
                        LanguageSettings reportLanguage = GetLanguageSettings(REPORT_LANGUAGE);
                    }

                    _UILanguage = GetLanguageSettings(LANGUAGE);
                    _ReportLanguage = GetLanguageSettings(REPORT_LANGUAGE);
                }
				else
				{
					int laneID;
					// When the base parser rejects the list, a first argument that parses as an
					// integer becomes the lane ID, the process is marked lane-only and the result
					// is replaced with success; any other error is returned unchanged.
					if (args.Length > 0 && int.TryParse(args[0], out laneID)) // supports declaring (by convention) that
					{
						// this is a lane-only process
						_LaneID = laneID;
						_IsLaneOnly = true;
						commandLineResult = new CommandLineResult(0, "OK");
					}
				}
				return commandLineResult;
			}
		}
		#endregion

		#endregion
    }
}
