/*
 * Builds absolute paths to the application's executables, logs, lane folders and configuration
 * files by joining a base drive and a base directory with fixed folder and file names. BaseDrive
 * and BaseDirectory come from two environment variables when those are set, else from built-in
 * defaults. Every path property and Build method reads them at call time, so reassigning them or
 * calling ResetBaseDriveAndDirectory changes all later results. Lane paths add LaneBaseDirectory
 * and the lane number to the base, and per-lane folders and files nest under that. A separate
 * helper walks up from the entry assembly's folder to find the solution directory in a development
 * tree.
 */
namespace HangDump
{
    using System;
    using System.IO;

    public class ProjectFileLocations
    {
        /// <summary>
        /// Both fields are set once when the type is first used, and they are public and writable,
        /// so any caller can repoint every derived path. ResetBaseDriveAndDirectory reads the
        /// variables again.
        /// </summary>
        public static string BaseDrive = DefaultOf("SELMERIX_BASEDRIVE", @"C:");
        public static string BaseDirectory = DefaultOf("SELMERIX_BASEDIRECTORY", @"Selmerix");

        /// <summary>
        /// A machine other than the station's points the base at one of its own folders through
        /// these environment variables (as GUIElementsLib.ProjectFileLocations does).
        /// </summary>
        private static string DefaultOf(string variable, string stationDefault)
        {
            string value = System.Environment.GetEnvironmentVariable(variable);
            // An unset variable gives null and a set-but-empty one gives an empty string; both
            // fall back to the default.
            return string.IsNullOrEmpty(value) ? stationDefault : value;
        }

        /// <summary>
        /// Use this after changing either environment variable or after code has overwritten
        /// BaseDrive or BaseDirectory. Paths built before the call keep their old values.
        /// </summary>
        public static void ResetBaseDriveAndDirectory()
        {
            BaseDrive = DefaultOf("SELMERIX_BASEDRIVE", @"C:");
            BaseDirectory = DefaultOf("SELMERIX_BASEDIRECTORY", @"Selmerix");
        }
        /// <summary>
        /// The trailing space separates the word from the lane number, so lane 2 gives the folder
        /// "Lane 2". ExtractLaneID depends on this space.
        /// </summary>
        public static string LaneBaseDirectory = "Lane ";
        public static string SensorBaseDirectory = "Sensor ";

        #region Application and Exe files

        /// <summary>
        /// Each property rebuilds its string on every read, so it follows the current base.
        /// BaseDrive holds no backslash, which is why one is added here.
        /// </summary>
        public static string LaneGUIApp { get { return BaseDrive + @"\" + BaseDirectory + @"\bin\LaneGUI\Lane_GUI.exe"; } }
        public static string LaneRTApp { get { return BaseDrive + @"\" + BaseDirectory + @"\bin\LaneRT\Lane_RT.exe"; } }

        /// <summary>
        /// Takes a zero-based index and names the exe with the one-based lane number: index 0 gives
        /// ...\bin\LaneRT\Lane1_RT.exe. BuildLaneDirectoryPath, by contrast, uses its laneID
        /// unchanged.
        /// </summary>
        public static string GetNumberedLaneRTApp(int laneIndex0) { return @"" + BaseDrive + "\\" + BaseDirectory + @"\bin\LaneRT\Lane" + (laneIndex0 + 1) + @"_RT.exe"; }

        public static string SystemOverviewApp { get { return BaseDrive + @"\" + BaseDirectory + @"\bin\SystemOverview\System_Overview.exe"; } }

        public static string CrashNotificationDialogApp { get { return BaseDrive + @"\" + BaseDirectory + @"\bin\SystemOverview\CrashNotificationDialog.exe"; } }

        #endregion

        #region Refactored
        /// <summary>
        /// Bare folder names, file names and extensions follow. The extensions are stored without a
        /// leading dot, and the Build methods add the separators.
        /// </summary>
        public static string UserAccountsDirectory = "Users";

        public static string ChromaPulseDirectory = "ChromaPulse";
        public static string DataExportDirectory = "DataExport";
        public static string ScreenShotDirectory = "ScreenShots";
        public static string ReportsDirectory = "Reports";
        public static string DiscoveryDirectory = "Discovery";
        public static string InspectionModulePresetsDirectory = "InspectionModulePresets";
        public static string WalkByDirectory = "WalkBy";

        public static string BinDirectory = "Bin";

        public static string ThemeDirectoryRoot = "Themes";
        public static string StandardThemeDirectory = "Standard";
        public static string LastSettings = "LastSettings";

        public static string SystemLogDirectory
        {
            get { return BaseDrive + @"\" + BaseDirectory + @"\Logs"; }
        }

        public static string SupportDirectory
        {
            get { return BaseDrive + @"\" + BaseDirectory + @"\Support"; }
        }

        public static string HelpDirectory
        {
            get { return BaseDrive + @"\" + BaseDirectory + @"\Help"; }
        }

        public static string ProcessObserverLogFile = "process_observer.log";
        public static string ProcessObserverLogFullPath
        {
            get { return SystemLogDirectory + @"\" + ProcessObserverLogFile; }
        }

        /// <summary>
        /// Plain concatenation with backslashes. SubDirectory is not checked, so a nested value
        /// such as "Themes\Standard" passes through as written. For example, "Users" gives
        /// BaseDrive\BaseDirectory\Users.
        /// </summary>
        public static string BuildAppDirectoryPath(string SubDirectory)
        {
            return 
                BaseDrive + @"\" + 
                BaseDirectory + @"\" + 
                SubDirectory;
        }


        public static string PartProgramsDirectory = "Part Programs";
        public static string PartProgramsExt = "PPP";

        public static string LegacyChangeLogDirectory = "Change Logs";
        public static string ChangeLogExt = "change-log";

        public static string InspectionIDFile = "InspectionID.xml";
        public static string TemplateIDFile = "TemplateID.xml";

        public static string PartArchivesDirectory = "Archives";
        public static string DeletedArchiveDirectoryPrefix = "_d_";
        /// <summary>
        /// Copies the value PartProgramsExt holds when the type is initialized; reassigning
        /// PartProgramsExt later leaves this field unchanged.
        /// </summary>
        public static string PartArchivesExt = ProjectFileLocations.PartProgramsExt;

        public static string InspectionTemplatesDirectory = "InspectionTemplates";
        public static string InspectionBMIDDirectory = "BMID";
        public static string InspectionTEDirectory = "TemplateEnhancement";

        public static string SensorInspectionSetsExt = "SIS";
        public static string InspectionExt = "PID";
        public static string CommonInspectionFile = "CommonInspections";

        /// <summary>
        /// The limits, application-limits and defaults files share one folder name and are told
        /// apart only by their extensions.
        /// </summary>
        public static string ParameterLimitsDirectory = "Parameters";
        public static string ParameterLimitsExt = "PL";

        public static string ParameterAppsLimitsDirectory = "Parameters";
        public static string ParameterAppsLimitsExt = "Application-Limits";

        public static string ParameterDefaultsDirectory = "Parameters";
        public static string ParameterDefaultsExt = "Defaults";

        public static string TemplatesDirectory = "Templates";
        public static string TemplatesExt = "PIT";

        public static string ImagesDirectory = "Images";

        public static string PartDataListExt = "PDL";
        public static string SensorDataListExt = "SDL";

        public static string LaneConfigDirectory = "Configuration";
        public static string DefectDatabaseFile = "SeriesV";
        public static string LaneConfigurationFile = "Configuration.SC";

        public static string SystemConfigDirectory = "System";
        public static string SystemConfigurationFile = "SystemConfiguration.SC";

        public static string DiscoveryConfigurationFile = "Configuration.xml";

        /// <summary>
        /// Lane folders are numbered by laneID exactly as passed. For example, laneID 2 gives
        /// "C:\Selmerix\Lane 2\Images".
        /// </summary>
        public static string BuildLaneDirectoryPath(int laneID, string SubDirectory)
        {
            // Concatenates directly rather than using Path.Combine, so SubDirectory is appended
            // exactly as given.
            return
                BaseDrive + "\\" +
                BaseDirectory + "\\" +
                LaneBaseDirectory + laneID + "\\" +
                SubDirectory;
        }

        public static string BuildLaneDirectoryPath(int laneID)
        {
            return BaseDrive + "\\" +
                    BaseDirectory + "\\" +
                    LaneBaseDirectory + laneID;
        }

        public static string BuildLaneConfigurationDirectoryPath(int laneID)
        {
            // Path.Combine puts one backslash between the parts, giving the same layout as the
            // concatenating builders: lane 3 gives ...\Lane 3\Configuration.
            return Path.Combine(BuildLaneDirectoryPath(laneID), LaneConfigDirectory);
        }

        public static string BuildDefectDatabaseFilePath(int laneID)
        {
            // The defect database sits directly in the lane folder, not in its Configuration
            // subfolder.
            return Path.Combine(BuildLaneDirectoryPath(laneID), DefectDatabaseFile);
        }

        public static string BuildLaneConfigurationFilePath(int laneID)
        {
            return Path.Combine(BuildLaneConfigurationDirectoryPath(laneID), LaneConfigurationFile);
        }

        /// <summary>
        /// Returns -1 when the path has no space or the text after the last space is not an
        /// integer. A trailing backslash after the lane folder makes the parse fail. For example,
        /// "C:\Selmerix\Lane 12" gives 12.
        /// </summary>
        public static int ExtractLaneID(string pathEndingOnLaneDir)
        {
            // Only the last space counts, so a space in a deeper folder name, as in ...\Lane 3\My
            // Files, makes the parse fail.
            int p = pathEndingOnLaneDir.LastIndexOf(' ');
            if (p < 0)
                return -1;// has no space
            // The substring keeps the space itself. Int32.TryParse with its default style accepts
            // leading white space, so " 12" parses as 12.
            string pEndingOnLaneID = pathEndingOnLaneDir.Substring(p);
            int laneID;
            if (!Int32.TryParse(pEndingOnLaneID, out laneID))
                return -1;// did not parse

            return laneID;// all conditions passed, path has a lane, return the ID
        }

        public static string BuildLaneDirectoryPattern()
        {
            // Returns wildcard text with two '?' in place of the lane number, for a caller's
            // directory search; nothing is searched here.
            return BaseDrive + @"\" + BaseDirectory + @"\" + LaneBaseDirectory + "??";
        }

        public static string BuildBasePath()
        {
            return
                BaseDrive + @"\" +
                BaseDirectory;
        }

        public static string BuildUserAccountsPath()
        {
            return BuildAppDirectoryPath(UserAccountsDirectory);
        }

        public static string BuildBinPath()
        {
            return BuildAppDirectoryPath(BinDirectory);
        }

        public static string BuildThemesPath()
        {
            return BuildAppDirectoryPath(ThemeDirectoryRoot);
        }

        public static string BuildStandardThemesPath()
        {
            return BuildThemesPath() + @"\" + StandardThemeDirectory;
        }

        public static string BuildSystemConfigurationPath()
        {
            return BuildAppDirectoryPath(SystemConfigDirectory);
        }

        public static string BuildSystemConfigurationFilePath()
        {
            return Path.Combine(BuildSystemConfigurationPath(), SystemConfigurationFile);
        }

        public static string BuildProjectImagesPath()
        {
            return BuildAppDirectoryPath(ImagesDirectory);
        }

        public static string BuildImagesPath(int laneID)
        {
            return BuildLaneDirectoryPath(laneID, ImagesDirectory);
        }

        public static string BuildPartProgramPath(int laneID)
        {
            return BuildLaneDirectoryPath(laneID, PartProgramsDirectory);
        }

        public static string BuildPartProgramLanePattern()
        {
            // The lane-independent patterns nest fixed folder names under the wildcard lane
            // folder; BuildPartArchivesLanePattern, for example, ends in ...\Lane ??\Part
            // Programs\Archives.
            return BuildLaneDirectoryPattern() + @"\" + PartProgramsDirectory;
        }

        public static string BuildPartArchivesPath(int laneID)
        {
            return Path.Combine(BuildPartProgramPath(laneID), PartArchivesDirectory);
        }

        public static string BuildPartArchivesLanePattern()
        {
            return BuildPartProgramLanePattern() + @"\" + PartArchivesDirectory;
        }

        public static string BuildTemplatesLibraryPath()
        {
            // Templates live under the base, not under a lane, and Path.Combine gives the same
            // shape as BuildAppDirectoryPath.
            return System.IO.Path.Combine(ProjectFileLocations.BuildBasePath(), ProjectFileLocations.TemplatesDirectory);
        }

        /// <summary>
        /// Change logs share the lane's part-program folder, so the same laneID gives the same
        /// directory as BuildPartProgramPath.
        /// </summary>
        public static string BuildParametersChangeLogPath(int laneID)
        {
            //  Strong Analogy between Lane Change Log and Part Program
            return BuildPartProgramPath(laneID);
        }

        public static string BuildParametersChangeLogFilePath(string fileName, int laneID)
        {
            string directory = ProjectFileLocations.BuildParametersChangeLogPath(laneID);
            // Unlike the other builders, this one has a side effect: it creates the folder and any
            // missing parents before returning, so the caller can write the file at once. Errors
            // from CreateDirectory reach the caller.
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            // Adds a dot and the extension: fileName "Pump" with lane 1 gives ...\Lane 1\Part
            // Programs\Pump.change-log.
            return Path.Combine(directory, fileName + "." + ChangeLogExt);
        }

        public static string BuildChromaPulsePath()
        {
            return BuildAppDirectoryPath(ChromaPulseDirectory);
        }

        public static string BuildDiscoveryPath()
        {
            return BuildAppDirectoryPath(DiscoveryDirectory);
        }

        public static string BuildDiscoveryConfigurationFilePath()
        {
            return Path.Combine(BuildDiscoveryPath(), DiscoveryConfigurationFile);
        }

        public static string BuildDataExportPath()
        {
            // Export output sits under the base, and the screenshots and reports folders are
            // subfolders of it.
            return Path.Combine(BuildBasePath(), DataExportDirectory);
        }

        public static string BuildScreenShotsPath()
        {
            return Path.Combine(BuildDataExportPath(), ScreenShotDirectory);
        }

        public static string BuildReportsPath()
        {
            return Path.Combine(BuildDataExportPath(), ReportsDirectory);
        }

        public static string BuildInspectionModulePresetsPath()
        {
            return BuildAppDirectoryPath(InspectionModulePresetsDirectory);
        }

        public static string BuildWalkByPath()
        {
            return BuildAppDirectoryPath(WalkByDirectory);
        }

        public static string BuildHelpPath()
        {
            // Returns the same value as the HelpDirectory property.
            return HelpDirectory;
        }

        public static string BuildLastSettingPath()
        {
            return BuildAppDirectoryPath(LastSettings);
        }

        #endregion Refactored


       
        #region IDE support

        /// <summary>
        /// The search text starts with a backslash, so only a folder name that begins right after a
        /// separator matches. The second constant is one character longer, so the returned path
        /// keeps the trailing backslash.
        /// </summary>
        private const string SEARCHING_FOR = @"\SeriesV";
        private const string SEARCHING_FOR_WITH_BACKSLASH = @"\SeriesV\";
        private const string ROOT_SLN_NAME = "SeriesV.sln";

        /// <summary>
        /// Make best effort to determine the <directory> \SeriesV whose subtree
        /// includes the current source project of caller. In that case, the path returned
        /// will end with <directory> BACKSLASH SeriesV BACKSLASH . Else, returns null
        /// Worst case, this attempt fails and "null" is returned. Caller should handle gracefull.
        /// </summary>
        /// <returns></returns>
        public static string TryBuildIDESolutionDir()
        {
            // The search starts from the folder of the entry executable, not of this assembly.
            string exePath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            string workingDir = null;
            // work backwards from path of exe, finding first occurrence of     path \ SeriesV \
            // NOTE: ENTIRE PATH INCLUDING "src" subdirs, works regardless of where this lives on path, as long as it starts on a \SeriesV\ somewhere in path 
            for (int pos = (exePath.Length - 1 - SEARCHING_FOR.Length); (pos >= 0 && workingDir == null); pos--)
            {
                if (exePath[pos] == '\\')
                {
                    if (exePath.Substring(pos, SEARCHING_FOR.Length) == SEARCHING_FOR)
                    {
                        int endOfGoalDir = pos + SEARCHING_FOR_WITH_BACKSLASH.Length;// advance past first \ before "S" of "SeriesV"
                        workingDir = exePath.Substring(0, endOfGoalDir).Trim();         // trim away "\bin\debug" from path
                        string slnPath = Path.Combine(workingDir, ROOT_SLN_NAME);
                        // A folder with the right name but no solution file is rejected by
                        // resetting workingDir, which lets the loop keep scanning toward the root.
                        if (!File.Exists(slnPath))
                        {
                            workingDir = null;
                        }
                    }
                }
            }

            // Null when no ancestor folder with the searched name holds the solution file.
            return workingDir;
        }

        #endregion
    }
}
