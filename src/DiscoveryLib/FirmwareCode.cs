/*
 * Checks the firmware revision of the part trackers, gateways, Brinorel sensors and SIM sensors
 * listed in the discovery configuration. When any reachable device reports an unexpected revision,
 * it launches the external upgrade program and waits for it to finish. CheckFirmware is the entry
 * point: it calls CheckFirmwareRevs, which walks the lane configuration, maps each MAC address to
 * an IP through FindIPAddress and reads each revision through GetDeviceRev, a short-lived
 * HardwareAccess connection. Every step is traced and appended to a timestamped log file, which
 * CheckFirmwareRevs trims with PurgeLogFile. Trackers with an old revision found during the walk
 * are collected in static fields and reported to the operator after the upgrade program exits.
 */
namespace DiscoveryLib
{
   using System;
   using System.Diagnostics;
   using System.Collections.Generic;
   using Selmerix.Localization;  // for certain Msg types
   using M = Misc.Intellispec;


   /// <summary>
   /// All members are static, so the process holds one shared set of detection state and one log
   /// file path.
   /// </summary>
   public class FirmwareCode
   {
      #region Fields

      /// <summary>
      /// CheckFirmware launches this program in AUTO_DISCOVER_MODE with the current language code.
      /// The path is built once, when the class is first used, from the project drive and base
      /// directory.
      /// </summary>
      private static string appFilespec = GUIElementsLib.ProjectFileLocations.BaseDrive + "\\" + GUIElementsLib.ProjectFileLocations.BaseDirectory + @"\bin\SystemOverview\FirmwareUpgradeApp.exe";
      private static string resetAppFilespec = GUIElementsLib.ProjectFileLocations.BaseDrive + "\\" + GUIElementsLib.ProjectFileLocations.BaseDirectory + @"\bin\SystemOverview\DPTFS\FirmwareUpgradeSettings.exe";

      /// <summary>
      /// Each line starts with the DateTime.Now text. PurgeLogFile parses that first space-separated
      /// token as a date in the current culture and keeps any line it cannot parse.
      /// </summary>
      private static string logFilespec = GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\FWUG.log";

      /// <summary>
      /// CheckFirmwareRevs sets this when a tracker's low 12 revision bits fall below 0x181. Like
      /// oldTrackerCodeMsgs, it is static and persists across CheckFirmware calls in one process,
      /// and nothing in this class clears either of them.
      /// </summary>
      private static bool trackerWithNoResetDetected = false;
      /// <summary>
      /// Holds one warning per old tracker, each followed by two line breaks, for the operator
      /// dialog at the end of CheckFirmware.
      /// </summary>
      private static RecursiveMsgList oldTrackerCodeMsgs = new RecursiveMsgList();
      #endregion

      #region Methods

      // private <void RunExe(...)>   // RunExe
      // -----------------------------------
      private static void RunExe(              // {MISRA14<Justification="May want to return status later">}
         string exeToRun,
         string args,
         bool waitForAppClose)
      {
         // The command line is traced and logged before the start, so the log records what was
         // about to run even if Process.Start throws.
         string s = "Running " + exeToRun + " " + args;
         TraceLine(s);
         appendlogfile(s);
                               // write debug message to file since this app will write to the console

         ProcessStartInfo psi = new ProcessStartInfo(exeToRun, args);
         // Process.Start does not wait for the program; any exception from starting it reaches the
         // caller.
         Process proc = Process.Start(psi);

         // Without waiting, the "Back from running" entries below are written right after the
         // start, not after the program exits, and the Process object is not closed here.
         if (waitForAppClose)
         {
            // Blocks until the program exits; CheckFirmware depends on this because it reads the
            // upgrade results right after RunExe returns.
            proc.WaitForExit();
            proc.Close();
         }
         s = "Back from running " + exeToRun + " " + args;
         TraceLine(s);
         appendlogfile(s);
                               // write debug message to file since this app will write to the console
      }


      // public <UInt32 FindIPAddress(...)>// FindIPAddress
      // -------------------------------
      public static UInt32 FindIPAddress(     // {MISRA14<Justification="May want to return status later">}
         MACAddress mac)
      {
         // Zero doubles as the not-found result: callers test for 0, and HardwareAccess.Connect
         // gives up at once on 0.
         UInt32 ip = 0;

         if (mac != null && !mac.IsNull())
         {
            // Linear scan of the discovered devices. The first entry with a matching MAC wins, so
            // a later duplicate is never returned.
            for (int i = 0; i < DiscoveredDevices.Count; ++i)
            {
               if (mac.Compare(DiscoveredDevices.Devices[i].MACAddress))
               {
                  ip = DiscoveredDevices.Devices[i].IPAddress;
                  break;
               }
            }
         }
         return ip;
      }



      // private <void PurgeLogFile(...)>   // PurgeLogFile
      // -----------------------------------
      private static void PurgeLogFile()
      {
         // There is nothing to trim when no log exists yet; appendlogfile creates the file on its
         // first write.
         if (!System.IO.File.Exists(logFilespec))
            return;
         List<string> lines = new List<string>();

         TraceLine("===============================");

         // The whole file is read into memory and the reader is closed before CreateText truncates
         // the same path. Exceptions from reading or rewriting are not caught here and reach
         // CheckFirmwareRevs's caller.
         using (System.IO.StreamReader file = new System.IO.StreamReader(logFilespec))
         {
            while (!file.EndOfStream)
            {
               string s = file.ReadLine();
               string[] splitResult = s.Split(' ');
               DateTime dt;
               // Lines whose first token is not a date are kept unchanged. This includes empty
               // lines, for which Split returns one empty token.
               if (!DateTime.TryParse(splitResult[0], out dt))
               {
                  lines.Add(s);
                  continue;
               }

               TimeSpan ts = DateTime.Now - dt;

               // Every dated line is traced along with its parsed date and age.
               TraceLine(s);
               TraceLine(" dt = {0}", dt.ToString());
               TraceLine("ts = {0}", ts.ToString());
               if (ts.Days < 120)
               {
                                       // save only the lines that are under 120 days old
                  lines.Add(s);
               }
            }
                                       // ends "while(!file.EndOfStream)"
         }
                                       // ends "using(...file)"

         using (System.IO.StreamWriter file = System.IO.File.CreateText(logFilespec))
         {
            // The kept lines are written back in their original order, each ending in CRLF.
            file.NewLine = "\r\n";
            for (int i = 0; i < lines.Count; ++i)
               file.WriteLine(lines[i]);
         }
      }


      // private <void appendlogfile(...)>  // appendlogfile
      // ---------------------------------
      private static void appendlogfile(string logfiletext1)
      {
         // Each entry is the current time in the current culture, two spaces, then the text;
         // PurgeLogFile later reads the first token of that timestamp to work out the line's age.
         string logtext = DateTime.Now + "  " + logfiletext1;
         try
         {
            // A missing file is created with a plain StreamWriter and the method returns early,
            // skipping the read-only handling that applies only to an existing file.
            if (!System.IO.File.Exists(logFilespec))
            {
               using (System.IO.StreamWriter sw = new System.IO.StreamWriter(logFilespec))
               {
                  sw.WriteLine(logtext);
               }
               return;
            }
            System.IO.FileInfo fi = new System.IO.FileInfo(logFilespec);
            // Clears only the read-only bit and keeps the other attributes, so AppendText is not
            // refused on a file marked read-only.
            fi.Attributes &= ~System.IO.FileAttributes.ReadOnly;    // remove readonly bit // {FxCop<Justification="Bit wise file manipulation">}

            using (System.IO.StreamWriter sw = System.IO.File.AppendText(logFilespec))
            {
               sw.WriteLine(logtext);
            }
         }
         catch (Exception ex)
         {

            // A failure in the attribute change or the append is reported in a modal message box
            // showing the file name, the exception text and the current attributes (empty if the
            // file is gone). The box blocks the calling thread until it is dismissed, and every
            // failing log call shows its own box.
            string attr = System.IO.File.Exists(logFilespec) ? System.IO.File.GetAttributes(logFilespec).ToString() : "";

            string msg = Msg.S(Str.Failed_to_write_to_file_R0_.Dflt, (Name)logFilespec).ToTranslatedString() + System.Environment.NewLine + System.Environment.NewLine +
                Msg.S(Str.Message_R0_.Dflt, (Literal)ex.Message).ToTranslatedString() + System.Environment.NewLine + System.Environment.NewLine +
                Msg.L("@Log File Attributes: " + attr).ToTranslatedString();
            System.Windows.Forms.MessageBox.Show(msg, Msg.F(Str.INTELLISPEC_Firmware_Upgrade_Log_File.Dflt).ToTranslatedString());
         }

      }


      // private <string uintToIP(...)>  // uintToIP
      // -------------------------------
      private static string uintToIP(
         UInt32 ip)
      {
         string s = "";
         // Splits the value into its four bytes and prints them lowest byte first. For example,
         // 0x0101A8C0 gives d1=1, d2=1, d3=168 and d4=192, so the result is 192.168.1.1.
         UInt32 d1 = (ip & 0xff000000) / 0x1000000;
         UInt32 d2 = (ip & 0x00ff0000) / 0x10000;
         UInt32 d3 = (ip & 0x0000ff00) / 0x100;
         UInt32 d4 = ip & 0x000000ff;

         s = String.Format("{0}.{1}.{2}.{3}", d4, d3, d2, d1);
         return s;
      }


      // private <string ResultsMsg(...)>   // ResultsMsg
      // --------------------------------
      private static string ResultsMsg(
         string device,
         MACAddress mac,
         UInt32 IpAddress,
         UInt32 revision,
         bool indOK)
      {
         // The revision is printed in hex without a prefix, so 0x312 appears as "Version: 312";
         // indOK chooses between OK and Old code.
         return String.Format("{0} [{1}] - {2} Version: {3:X} Status = {4}", device, mac, uintToIP(IpAddress), revision, indOK ? "OK" : "Old code");
      }


      // private <bool CheckFirmwareRevs(...)> // CheckFirmwareRevs
      // -------------------------------------
      private static bool CheckFirmwareRevs()   // {MISRA14<Justification="Should check and display message if any error reading firmware revs.">}
      {
         MACAddress mac;
         // Starts true and is cleared only by a reachable device whose revision differs from the
         // expected one. Unreachable devices are logged but leave it unchanged, so a system where
         // no device answers counts as up to date.
         bool isOkAll = true;
         bool isOk = false;
         string sFWver = "";

         TraceLine(" ");
         appendlogfile(" ");
         string s = "========================  start CheckFirmwareRevs ======================== ";
         TraceLine(s);
         appendlogfile(s);
         // check trackers
         for (int lane = 0; lane < DiscoveryConfiguration.NumberOfLanes; lane++)
         {
            int totalImods = 0;
            if (DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules > 0)
            {
               int i;
               for (i = 0; i < DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules; ++i)
                  totalImods += DiscoveryConfiguration.LaneConfiguration[lane].InspectionModuleConfiguration[i].NumberOfSensors;
            }
            mac = DiscoveryConfiguration.LaneConfiguration[lane].PartTracker_MACAddress;
            uint IpAddress = FindIPAddress(mac);

            // The tracker is queried even when FindIPAddress returned 0. Connect then gives up at
            // once, GetDeviceRev returns 0, and the could-not-connect branch logs the MAC.
            UInt32 revAndPort = GetDeviceRev(IpAddress, HardwareAccess.DeviceAcessType.Tracker, ref sFWver);
            if (revAndPort > 0)
            {
               // Only the low 16 bits are compared for trackers; the other device types below
               // compare the whole returned value.
               isOk = ((revAndPort & 0xffff) == 3078);     // ver 4.5xx
               // Independent of isOk: the low 12 bits are compared with 0x181. So 0x175 is
               // flagged, while 3078 (0xC06) is not, which means a tracker that passes the check
               // above is never flagged.
               if ((revAndPort& 0xfFF) < (0x100) + 0x81)   // old trackers
               {
                  trackerWithNoResetDetected = true;
                  oldTrackerCodeMsgs.Add(Msg.S(Str.Part_Tracker_with_MAC_address_R0_must_be_manually_reset_before_continuing_Cycle_power_to_the_part_tracker_or_press_its_reset_button_now_, (Literal)mac.ToString()));
                  oldTrackerCodeMsgs.Add(SpacingMsg.NewLine);
                  oldTrackerCodeMsgs.Add(SpacingMsg.NewLine);
               }
               isOkAll &= isOk;
               s = ResultsMsg("Tracker", mac, IpAddress, revAndPort, isOk);
               TraceLine(s);
               appendlogfile(s);
            }
            else
            {
               s = string.Format("Could not connect to tracker at MAC address {0}", mac);
               TraceLine(s);
               appendlogfile(s);
            }
            mac = DiscoveryConfiguration.LaneConfiguration[lane].Gateway_MACAddress;
            IpAddress = FindIPAddress(mac);

            // A gateway missing from the discovered list is skipped without a log entry, unlike
            // the tracker above.
            if (IpAddress != 0)  // if found gateway
            {
               revAndPort = GetDeviceRev(IpAddress, HardwareAccess.DeviceAcessType.Gateway, ref sFWver);
               if (revAndPort > 0)
               {
                  // GetVersion repacks the gateway value as upper * 0x100 + lower, so 0x200C
                  // means upper 0x20 and lower 0x0C.
                  isOk = (revAndPort == 0x200C);
                  isOkAll &= isOk;
                  s = ResultsMsg("Gateway", mac, IpAddress, revAndPort, isOk);
                  TraceLine(s);
                  appendlogfile(s);
               }
               else
               {
                  s = string.Format("Could not connect to gateway at MAC address {0}", mac.ToString());
                  TraceLine(s);
                  appendlogfile(s);
               }
            }
            int paramIndex = 0;           
            // Walks every sensor of every inspection module in the lane. Brinorel and SIM sensors
            // get their own revision check, and then every sensor, of any type, has its gateway
            // checked.
            for (int i = 0; i < DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules; ++i)
            {
               InspectionModuleDiscoveryConfiguration img = DiscoveryConfiguration.LaneConfiguration[lane].InspectionModuleConfiguration[i];
               for (int s2 = 0; s2 < img.NumberOfSensors; ++s2)
               {
                  if (img.SensorConfiguration[s2].SensorType == DeviceTypes.BrinoRelController)
                  {
                     mac = img.SensorConfiguration[s2].MACAddress;
                     IpAddress = FindIPAddress(mac);
                     revAndPort = GetDeviceRev(IpAddress, HardwareAccess.DeviceAcessType.Brinorel, ref sFWver);
                     if (revAndPort > 0)
                     {
                        // HardwareAccess parses Brinorel revisions as decimal digits, so the
                        // expected 0x0312 corresponds to a reply carrying 0786.
                        isOk = (revAndPort == 0x0312);
                        isOkAll &= isOk;
                        s = ResultsMsg("Brinorel  ", mac, IpAddress, revAndPort, isOk);
                        TraceLine(s);
                        appendlogfile(s);
                     }
                     else
                     {
                        string errmsg = string.Format("Could not connect to mass controller at MAC address {0}", mac);
                        TraceLine(errmsg);
                        appendlogfile(errmsg);
                     }
                  }
                  else if (img.SensorConfiguration[s2].SensorType == DeviceTypes.SIM)
                  {
                     mac = img.SensorConfiguration[s2].MACAddress;
                     IpAddress = FindIPAddress(mac);
                     revAndPort = GetDeviceRev(IpAddress, HardwareAccess.DeviceAcessType.SIM, ref sFWver);
                     if (revAndPort > 0)
                     {
                        // SIM revisions come from five decimal digits, so 0xA0C1 corresponds to a
                        // reply carrying 41153.
                        isOk = (revAndPort == 0xA0C1);
                        isOkAll &= isOk;
                        s = ResultsMsg("SIM  ", mac, IpAddress, revAndPort, isOk);
                        TraceLine(s);
                        appendlogfile(s);
                     }
                     else
                     {
                        string errmsg = string.Format("Could not connect to SIM at MAC address {0}", mac);
                        TraceLine(errmsg);
                        appendlogfile(errmsg);
                     }
                  }


                  // Each sensor's gateway is looked up on its own, so a gateway MAC shared by
                  // several sensors is connected to and logged once per sensor.
                  mac = img.SensorConfiguration[s2].Gateway_MACAddress;
                  IpAddress = FindIPAddress(mac);
                  if (IpAddress != 0)  // if found gateway
                  {
                     revAndPort = GetDeviceRev(IpAddress, HardwareAccess.DeviceAcessType.Gateway, ref sFWver);
                     if (revAndPort > 0)
                     {
                        isOk = (revAndPort == 0x200C);
                        isOkAll &= isOk;
                        s = ResultsMsg("Gateway", mac, IpAddress, revAndPort, isOk);
                        TraceLine(s);
                        appendlogfile(s);
                     }
                     else
                     {
                        string errmsg = string.Format("Could not connect to gateway at MAC address {0}", mac);
                        TraceLine(errmsg);
                        appendlogfile(errmsg);
                     }
                  }
                  ++paramIndex;
               }
            }
         }
         s = string.Format("============  end CheckFirmwareRevs(); OK = {0}", isOkAll);
         // The log is trimmed after all device results are written and before the closing summary
         // is appended, so the summary line is never removed by this purge.
         PurgeLogFile();
         TraceLine(s);
         appendlogfile(s);
         return isOkAll;
      }


      // private <UInt32 GetDeviceRev(...)>// GetDeviceRev
      // --------------------------------
      private static UInt32 GetDeviceRev(      // {MISRA14<Justification="May want to return status later">}
         UInt32 IpAddress,
         HardwareAccess.DeviceAcessType devType,
         ref string sVersion)
      {
         // A new connection is made for each query and disposed before returning. An unreachable
         // device can cost three 5000 ms connect attempts, and a connected device that stays
         // silent can cost another 10 s inside GetVersion.
         HardwareAccess ha = new HardwareAccess();
         ha.Connect(IpAddress, devType);
         string sVer ="?";
         UInt32 version = 0;
         // When the connection fails, version stays 0 and sVersion becomes "?"; callers treat a
         // result of 0 as could not connect.
         if (ha.Connected)
         {
             sVer = ha.GetVersion(ref version);
         }
         sVersion = sVer;

         ha.Dispose();
         return version;
      }


      // public <void CheckFirmware(...)>   // CheckFirmware
      // -------------------------------
      public static void CheckFirmware()        // {MISRA14<Justification="Should check and display message if any error reading firmware revs.">}
      {
                                       // tracker, massigroller, gateway have no code upgrades for IntelliSpec 5.2
         if (M.SeriesVersion.Version < M.SeriesVersion.V5_4)
         {
            TraceLine("No CheckFirmwareRevs (SeriesVersion.Version < SeriesVersion.V5_4)");
            return;
         }
         // A configuration switch can turn the check off. Like the version gate above, it returns
         // before any device is contacted or any log entry is written.
         if (global::Environment.SeriesV.FirmwareUpdate.DisableAutoFirmwareUpdates.On)
         {
            TraceLine("No CheckFirmwareRevs (Environment.SeriesV.FirmwareUpdate.DisableAutoFirmwareUpdates.On)");
            return;
         }
         // check firmware revisions of devices to see if they need to be upgraded
         DateTime eventTime = System.DateTime.Now;
         TraceLine("Start CheckFirmwareRevs()");
         // Blocks while each configured device is contacted in turn, so the elapsed time logged
         // below grows with every unreachable device.
         bool isUpToDate = CheckFirmwareRevs();
         TimeSpan ET = System.DateTime.Now - eventTime;
         TraceLine("CheckFirmwareRevs ET = {0} seconds", ET.TotalSeconds);
         appendlogfile(string.Format("CheckFirmwareRevs ET = {0} seconds", ET.TotalSeconds));

         // Uses forced tracing, so the overall result is printed even when the auto-firmware trace
         // flag is off.
         TraceLine_Forced("FirmwareIsUpToDate = {0}", isUpToDate);
         // The else below covers only the Sleep. Because the if branch returns, all the code after
         // it runs for every result that is not up to date.
         if (isUpToDate)
         {
            TraceLine("FirmwareIsUpToDate");
            return;
         }
         else
                                       // this avoids situation where user rapidly clicks "enter system"...so DHCP has not assigned ip...but upgrade is already done..should still find ip by mac address
            System.Threading.Thread.Sleep(500);

                                       // create non modal message box - requires Selmerix
         RecursiveMsgList rml = new RecursiveMsgList();
         // The message box is non-modal so it stays on screen while RunExe blocks; it is closed
         // right after the upgrade program exits.
         rml.Add(Msg.S(Str.The_system_is_ensuring_your_devices_have_their_required_firmware_revision_.Dflt));
         rml.Add(SpacingMsg.NewLine);
         rml.Add(SpacingMsg.NewLine);
         rml.Add(Msg.S(Str.Upgrading_all_devices_can_take_as_much_as_10_minus_15_minutes_.Dflt));
         rml.Add(SpacingMsg.NewLine);
         rml.Add(SpacingMsg.NewLine);
         rml.Add(Msg.S(Str.Do_not_remove_power_from_any_hardware_during_this_process_.Dflt));
         rml.Add(SpacingMsg.NewLine);
         PopupDialogLib.PMessageBoxNonModal pmbnm = new PopupDialogLib.PMessageBoxNonModal();
         pmbnm.SetPreferredTopOffset(50);  // {FxCop<Justification="Arbitrary value but accounts for Windows Title Bar and is reasonable">}
         pmbnm.Show(rml, Msg.F(Str.Please_Wait_.Dflt), System.Windows.Forms.MessageBoxIcon.Asterisk);


         // Clearing this error value before the run means any error text found there afterwards
         // comes from this run.
         global::Environment.SeriesV.RemoteUpgrade.Error.Value = "";

         string rs_args = "AUTO_DISCOVER_MODE /language:" + Misc.Intellispec.CurrentLanguageSettings._LanguageSettings._LanguageCode;
         // Control returns here only after the upgrade program has exited.
         RunExe(appFilespec, rs_args, true);

         pmbnm.Close();

         // Read after the upgrade program exits; if the value is empty, nothing is logged.
         string device_Firmware_InfoString = global::Environment.SeriesV.RemoteUpgrade.DeviceUpgradeInfo.Value;

         if (!String.IsNullOrEmpty(device_Firmware_InfoString))
         {
                                       // Remote upgrader writes values into 2 registry keys: DEVICE_UPGRADE_INFO & ERRORS.
            TraceLine("Logging FW upgrades");
            Logging.Log.writeDiagnostic(Logging.ISpecLog.Main,
               Msg.L("@Firmware Registry Setting: " + device_Firmware_InfoString));

            // The empty value is written back to the stored setting, so a later CheckFirmware logs
            // only information produced by a later upgrade run.
            device_Firmware_InfoString = "";       // erase firmware revs upgraded from prior upgrade of revs
            global::Environment.SeriesV.RemoteUpgrade.DeviceUpgradeInfo.Value = device_Firmware_InfoString;
         }

         // The flag and messages were gathered by CheckFirmwareRevs before the upgrade ran, so the
         // warning lists the trackers that reported an old revision at that point.
         if (trackerWithNoResetDetected)
         {
            PopupDialogLib.PMessageBox.Show(
               oldTrackerCodeMsgs,
               Msg.F(Str.Operator_Action_Required.Dflt),
               System.Windows.Forms.MessageBoxIcon.Warning);
            // Blocks the calling thread for 20 s after the dialog call, before CheckFirmware
            // returns.
            System.Threading.Thread.Sleep(20000);
         }
      }

      #endregion

      #region TraceLine Methods

      /// <summary>
      /// Prints only when the TRACE_AUTO_FIRMWARE flag is set.
      /// </summary>
      private static void TraceLine(           // {MISRA14<Justification="Conditional complation so might be seen as unused">}
         string fmt,
         params object[] args)
      {
                                       // use same tracing flag as FirmwareUpgradeApp, set to TrFlags.AUTO
         TraceLine(M.TracingFlags.TRACE_AUTO_FIRMWARE, fmt, args);
      }

      private static void TraceLine_Forced(     // {MISRA14<Justification="Conditional complation so might be seen as unused">}
         string fmt,
         params object[] args)
      {
         TraceLine(M.TracingFlags.ForceViewing, fmt, args);
      }

                                       // ** most methods should call this one **
      private static void TraceLine(
         M.TracingFlags flags,
         string fmt,
         params object[] args)
      {
         // ForceViewing skips the flag test, so TraceLine_Forced output always appears; fmt is
         // used as a format string with args and is labelled with this class's name.
         if (M.Tracing.FlagsSet(flags) || flags == M.TracingFlags.ForceViewing)
            M.DebugOut.TraceLine(typeof(FirmwareCode).Name, fmt, args);
      }

      #endregion // TraceLine Methods
   }
}
