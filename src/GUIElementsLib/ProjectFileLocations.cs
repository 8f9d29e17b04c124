/*
 * Turns a configurable root, BaseDrive plus BaseDirectory, into absolute path strings for the
 * station's programs, logs, system files and lane folders, using the public name and extension
 * fields below. Getters and builders concatenate on each call, so assigning the root or a name
 * field changes paths built afterwards. The two firmware log fields are the exception: they are
 * computed once at type initialization, which needs the root fields declared before them. Builders
 * without a laneID use the global settings lane at call time. RemoveBasePath and
 * FindRootRelativeToLogPath work the other way, stripping or recovering the root from a given
 * path.
 */
using System;
using System.IO;

using Misc.File;

using System.Collections.Generic;
using System.Reflection;
using Path = System.IO.Path;

namespace GUIElementsLib
{
  public class ProjectFileLocations
  {
    #region Root Path
    /// <summary>
    /// The drive is stored without a trailing backslash and builders insert one. With the defaults,
    /// "C:" + "\" + "Selmerix" gives C:\Selmerix.
    /// </summary>
    public static string BaseDrive = DefaultOf("SELMERIX_BASEDRIVE", "C:");
    /// <summary>
    /// Every getter reads this at call time, so reassigning it moves all later paths; BuildBasePath
    /// joins it to BaseDrive with one backslash.
    /// </summary>
    public static string BaseDirectory = DefaultOf("SELMERIX_BASEDIRECTORY", "Selmerix");

    /// <summary>
    /// Rereads both environment variables, so a variable set after startup takes effect here and
    /// any root assigned in code is discarded.
    /// </summary>
    public static void ResetBaseDriveAndDirectory()
    {
      BaseDrive = DefaultOf("SELMERIX_BASEDRIVE", "C:");
      BaseDirectory = DefaultOf("SELMERIX_BASEDIRECTORY", "Selmerix");
    }

    /// <summary>
    /// A machine other than the station's points the base at one of its own folders through these
    /// environment variables (e.g. SELMERIX_BASEDRIVE=/srv/station under MONO_IOMAP=all).
    /// </summary>
    private static string DefaultOf(string variable, string stationDefault)
    {
      string value = System.Environment.GetEnvironmentVariable(variable);
      // An unset variable returns null and a set-but-empty one returns "", and both fall back to
      // the station default.
      return string.IsNullOrEmpty(value) ? stationDefault : value;
    }

    public static string RemoveBasePath(string sPath)
    {
      // Null becomes empty, and forward slashes become backslashes so prefixes can be matched
      // against the backslash-built base path.
      sPath = (sPath ?? "").Trim().Replace("/", "\\");

      if (sPath.StartsWith(@"\")) // Remove leading backslash. We expect paths not to start with backslash.
      {
        sPath = sPath.Substring(1);
      }
      string basePath = ProjectFileLocations.BuildBasePath();
      // The match ignores case, e.g. "c:/selmerix/Lane 1/Images" becomes "Lane 1\Images".
      if (sPath.StartsWith(basePath, StringComparison.InvariantCultureIgnoreCase))
      {
        sPath = sPath.Substring(basePath.Length);
      }
      else
      {
        // This branch handles paths outside the configured root. If the path is
        // "<root>\<BaseDirectory>" on any drive, that whole prefix is dropped, e.g.
        // "D:\Selmerix\Logs" gives "Logs". Otherwise only the root is dropped, e.g. "D:\Data\x"
        // gives "Data\x". A relative path has an empty root, so only a leading "Selmerix" would be
        // removed.
        string drive = System.IO.Path.GetPathRoot(sPath) ?? "";
        string expPath = System.IO.Path.Combine(drive, BaseDirectory);
        if (sPath.StartsWith(expPath, StringComparison.InvariantCultureIgnoreCase))
        {
          drive = expPath;
        }
        // A relative path that does not start with BaseDirectory has an empty root and passes
        // through apart from the trimming and leading-backslash removal.
        if (drive != "")
        {
          sPath = sPath.Substring(drive.Length);
        }
      }
      // Dropping a prefix usually leaves one separator, e.g. "C:\Selmerix\Lane 1" minus
      // "C:\Selmerix" is "\Lane 1"; only one backslash is removed.
      if (sPath.StartsWith("\\")) // Remove leading backslash. We expect paths not to start with backslash.
      {
        sPath = sPath.Substring(1);
      }
      return sPath;
    }

    #endregion Root Path

    #region Application Paths

    /// <summary>
    /// Each application path is rebuilt from the current root on every read; these hard-code a
    /// lowercase "bin" folder rather than using BinDirectory.
    /// </summary>
    public static string LaneGUIApp // C:\Selmerix\bin\LaneGUI\Lane_GUI.exe
    {
      get { return BaseDrive + "\\" + BaseDirectory + "\\bin\\LaneGUI\\Lane_GUI.exe"; }
    }

    public static string LaneRTApp // C:\Selmerix\bin\LaneRT\Lane_RT.exe
    {
      get { return BaseDrive + "\\" + BaseDirectory + "\\bin\\LaneRT\\Lane_RT.exe"; }
    }

    /// <summary>
    /// laneIndex0 is zero-based and is shifted by one, so 0 gives ...\bin\LaneRT\Lane1_RT.exe;
    /// unlike lane folders there is no space before the number.
    /// </summary>
    public static string GetNumberedLaneRTApp(int laneIndex0)
    {
      return BaseDrive + "\\" + BaseDirectory + "\\bin\\LaneRT\\Lane" + (laneIndex0 + 1) + "_RT.exe";
    }

    public static string SystemOverviewApp // C:\Selmerix\bin\SystemOverview\System_Overview.exe
    {
      get { return BaseDrive + "\\" + BaseDirectory + "\\bin\\SystemOverview\\System_Overview.exe"; }
    }

    public static string CrashNotificationDialogApp // C:\Selmerix\bin\SystemOverview\CrashNotificationDialog.exe
    {
      get { return BaseDrive + "\\" + BaseDirectory + "\\bin\\SystemOverview\\CrashNotificationDialog.exe"; }
    }

    public static string HangDumpToolApp // C:\Selmerix\Bin\Tools\HangDump\HangDump.exe
    {
      // Built through ToolsDirectory, so it follows BinDirectory, unlike the other application
      // paths.
      get { return HangDumpToolDirectory + "\\HangDump.exe"; }
    }
    #endregion Application Paths

    #region System/Lane Paths

    private static int LaneID
    {
      // Read from global settings on every access, so builders without a laneID follow whatever
      // lane is current at that moment.
      get { return Misc.Intellispec.GlobalSettings.LaneID; }
    }

    public static string SystemLogDirectory // C:\Selmerix\Logs
    {
      get { return BaseDrive + "\\" + BaseDirectory + "\\Logs"; }
    }

    public static string AuxiliaryLogDirectoryName // Logs2
    {
        get { return "Logs2"; }
    }

    public static string AuxiliaryLogDirectory // C:\Selmerix\Logs2
    {
        get { return BaseDrive + "\\" + BaseDirectory + "\\" + AuxiliaryLogDirectoryName; }
    }

    public static string TimeLineDirectory // C:\Selmerix\Logs\TimeLine
    {
      get { return SystemLogDirectory + "\\TimeLine"; }
    }

    public static string DiscoveryLogDirectory // C:\Selmerix\Logs\Discovery
    {
      get { return SystemLogDirectory + "\\Discovery"; }
    }

    public static string DiagnosticServiceOutputDirectory // C:\Selmerix\Logs\DiagnosticService
    {
      get { return SystemLogDirectory + "\\DiagnosticService"; }
    }

    public static string SupportDirectory // C:\Selmerix\Support
    {
      get { return BaseDrive + "\\" + BaseDirectory + "\\Support"; }
    }

    public static string HelpDirectory // C:\Selmerix\Help
    {
      get { return BaseDrive + "\\" + BaseDirectory + "\\Help"; }
    }

    public static string ManualsDirectory // C:\Selmerix\Help\Manuals
    {
      get { return HelpDirectory + "\\Manuals"; }
    }

    public static string ToolsDirectory // C:\Selmerix\Bin\Tools
    {
      get { return BaseDrive + "\\" + BaseDirectory + "\\" + BinDirectory + "\\Tools"; }
    }

    public static string HangDumpToolDirectory // C:\Selmerix\Bin\Tools\HangDump
    {
      get { return ToolsDirectory + "\\HangDump"; }
    }

    public static string ProcessObserverLogFullPath // C:\Selmerix\Logs\process_observer.log
    {
      get { return SystemLogDirectory + "\\" + ProcessObserverLogFile; }
    }

    public static string BuildAppDirectoryPath(string SubDirectory)
    {
      // SubDirectory is appended as given: null or empty leaves a trailing backslash, e.g.
      // C:\Selmerix\, and nested parts such as "A\B" pass through.
      return BaseDrive + "\\" + BaseDirectory + "\\" + SubDirectory;
    }

    /// <summary>
    /// Recovers the root above a log folder by matching the candidate's trailing components against
    /// those of SystemLogDirectory left after PathHelper.substract removes the base path. If that
    /// leaves just Logs, "E:\Backup\Logs" gives "E:\Backup". A path made only of the matched
    /// components gives "", and any mismatch gives null. The result has no trailing backslash.
    /// </summary>
    public static string FindRootRelativeToLogPath(string sLogDirFullPath)
    {
      if (sLogDirFullPath == null)
      {
        return null;
      }

      // The suffix test is case-sensitive and needs the backslash, so "E:\Backup\logs", "Logs"
      // alone or a path ending in a separator all return null.
      if (!sLogDirFullPath.EndsWith("\\Logs"))
      {
        return null;
      }

      // Split both strings into components.
      string remaining;
      Misc.File.PathHelper.substract(SystemLogDirectory, BuildBasePath(), out remaining);
      // Empty entries from doubled, leading or trailing separators are dropped, so
      // "\\srv\share\Logs" splits into srv, share and Logs.
      string[] compsForMatching = remaining.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
      string[] candidateComps = sLogDirFullPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

      // Guards the backward walk below, which would otherwise index past the start of
      // candidateComps.
      if (candidateComps.Length < compsForMatching.Length)
      {
        return null;
      }

      int compForMatchingIndex = compsForMatching.Length - 1;
      int candidateIndex = candidateComps.Length - 1;

      while (compForMatchingIndex >= 0)
      {
        // Component comparison is ordinal and case-sensitive, unlike the case-insensitive matching
        // in RemoveBasePath.
        if (compsForMatching[compForMatchingIndex] != candidateComps[candidateIndex])
        {
          return null;
        }
        compForMatchingIndex--;
        candidateIndex--;
      }
      int diff = candidateComps.Length - compsForMatching.Length;
      string result = "";

      // Rejoins the unmatched leading components with single backslashes and no trailing one.
      for (int index = 0; index < diff; index++)
      {
        result += candidateComps[index];
        if (index < diff - 1)
        {
          result += "\\";
        }
      }
      return result;

    }


    //C:\Selmerix\Lane x
    public static string BuildLaneDirectoryPath(string SubDirectory)
    {
      // Delegates with the current LaneID, so the result changes if global settings switch lanes.
      return BuildLaneDirectoryPath(LaneID, SubDirectory);
    }

    /// <summary>
    /// LaneBaseDirectory ends in a space, so lane 2 with "Images" gives C:\Selmerix\Lane 2\Images.
    /// An empty SubDirectory leaves a trailing backslash.
    /// </summary>
    public static string BuildLaneDirectoryPath(int laneID, string SubDirectory)
    {
      return BaseDrive + "\\" + BaseDirectory + "\\" + LaneBaseDirectory + laneID + "\\" + SubDirectory;
    }

    /// <summary>
    /// Returns the lane folder with no trailing backslash, unlike the two-argument form given an
    /// empty SubDirectory.
    /// </summary>
    public static string BuildLaneDirectoryPath()
    {
      return BuildLaneDirectoryPath(LaneID);
    }

    public static string BuildLaneDirectoryPath(int laneID)
    {
      return BaseDrive + "\\" + BaseDirectory + "\\" + LaneBaseDirectory + laneID;
    }

    /// <summary>
    /// Path.Combine supplies the separator, giving C:\Selmerix\Lane 2\Configuration for lane 2 with
    /// the default root.
    /// </summary>
    public static string BuildLaneConfigurationDirectoryPath(int laneID)
    {
      return System.IO.Path.Combine(
          BuildLaneDirectoryPath(laneID),
          LaneConfigDirectory);
    }

    public static string BuildLaneStatisticsPath(int laneID)
    {
      return System.IO.Path.Combine(
          BuildLaneDirectoryPath(laneID),
          LaneStatisticsDirectory);
    }

    /// <summary>
    /// DefectDatabaseFile has no extension, so the result is the bare name directly in the lane
    /// folder, e.g. ...\Lane 2\SeriesV.
    /// </summary>
    public static string BuildDefectDatabaseFilePath(int laneID)
    {
      return Path.Combine(
          BuildLaneDirectoryPath(laneID),
          DefectDatabaseFile);
    }

    public static string BuildLaneConfigurationFilePath(int laneID)
    {
      // Nests LaneConfigurationFile inside the lane's Configuration folder, e.g. ...\Lane
      // 2\Configuration\Configuration.SC.
      return System.IO.Path.Combine(
          BuildLaneConfigurationDirectoryPath(laneID),
          LaneConfigurationFile);
    }

    public static List<string> FindLanePaths()
    {
      // DirectoryHelper.MatchDirectories expands the wildcard pattern. Matches whose text after
      // the last space is not a non-negative integer are then dropped, so "Lane 3" stays and "Lane
      // ab" goes.
      List<string> retVal = DirectoryHelper.MatchDirectories(BuildLaneDirectoryPattern());
      retVal.RemoveAll(
        candidate =>
        {
          return ExtractLaneID(candidate) < 0;
        });
      return retVal;
    }

    public static int ExtractLaneID(string pathEndingOnLaneDir)
    {
      // Takes everything from the last space, which must be the separator in LaneBaseDirectory; a
      // path without a space gives -1, and a null path throws.
      int index = pathEndingOnLaneDir.LastIndexOf(' ');
      if (index < 0)
      {
        return -1;
      }
      // The substring keeps the space, e.g. " 12". int.TryParse with default styles accepts
      // leading whitespace, so this parses to 12, while a trailing backslash as in " 12\" fails
      // and gives -1.
      string sID = pathEndingOnLaneDir.Substring(index);
      int id;
      if (!int.TryParse(sID, out id))
      {
        return -1;
      }
      return id;
    }

    /// <summary>
    /// With the defaults this is C:\Selmerix\Lane ??, a wildcard on the lane number only.
    /// </summary>
    public static string BuildLaneDirectoryPattern()
    {
      return BaseDrive + "\\" + BaseDirectory + "\\" + LaneBaseDirectory + "??";
    }

    //C:\Selmerix\
    public static string BuildBasePath()
    {
      // No trailing separator is added, e.g. C:\Selmerix, which RemoveBasePath relies on when it
      // strips the prefix and then one leading backslash.
      return BaseDrive + "\\" + BaseDirectory;
    }

    /// <summary>
    /// Root-level folders such as Users, Bin and Themes are built with BuildAppDirectoryPath and
    /// shared by all lanes.
    /// </summary>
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
      return BuildThemesPath() + "\\" + StandardThemeDirectory;
    }

    /// <summary>
    /// Lane-relative for the current lane, C:\Selmerix\Lane n\Configuration, whereas
    /// BuildSystemConfigurationPath is at the root.
    /// </summary>
    public static string BuildConfigurationPath()
    {
      return BuildLaneDirectoryPath(LaneConfigDirectory);
    }

    /// <summary>
    /// Gets the System Configuration Folder full path.
    /// </summary>
    /// <returns>Returns the System Configuration Folder full path e.g. '/Selmerix/System'. </returns>
    public static string BuildSystemConfigurationPath()
    {
      return BuildAppDirectoryPath(SystemConfigDirectory);
    }

    /// <summary>
    /// Gets the System Configuration full path.
    /// </summary>
    /// <returns>Returns the System Configuration full path e.g. '/Selmerix/System/SystemConfiguration.SC'.</returns>
    public static string BuildSystemConfigurationFilePath()
    {
      return System.IO.Path.Combine(
          BuildSystemConfigurationPath(),
          SystemConfigurationFile);
    }

    /// <summary>
    /// Images at the root, C:\Selmerix\Images, separate from the per-lane folders returned by
    /// BuildImagesPath.
    /// </summary>
    public static string BuildProjectImagesPath()
    {
      return BuildAppDirectoryPath(ImagesDirectory);
    }

    public static string BuildImagesPath()
    {
      return BuildLaneDirectoryPath(ImagesDirectory);
    }

    public static string BuildImagesPath(int laneID)
    {
      return BuildLaneDirectoryPath(laneID, ImagesDirectory);
    }

    public static string BuildSensorImagesPath(int SensorIndex)
    {
      return BuildSensorImagesPath(LaneID, SensorIndex);
    }

    /// <summary>
    /// SensorIndex is zero-based and shifted by one: lane 2, sensor 0 gives C:\Selmerix\Lane
    /// 2\Images\Sensor 1.
    /// </summary>
    public static string BuildSensorImagesPath(int laneID, int SensorIndex)
    {
      return BuildLaneDirectoryPath(laneID, ImagesDirectory + "\\" + SensorBaseDirectory + (SensorIndex + 1));
    }

    public static string BuildPartProgramPath()
    {
      return BuildLaneDirectoryPath(PartProgramsDirectory);
    }

    public static string BuildPartProgramPath(int laneID)
    {
      return BuildLaneDirectoryPath(laneID, PartProgramsDirectory);
    }

    /// <summary>
    /// Builds path file system path to part tracker reject statistics file.
    /// </summary>
    public static string BuildPartTrackerRejectStatisticsPath(int laneID)
    {
      return BuildLaneStatisticsPath(laneID) + "\\" + PartTrackerRejectStatisticsFile;
    }

    /// <summary>
    /// Returns a lane pattern path that matches all lane part-programs directories.
    /// </summary>
    public static string BuildPartProgramLanePattern()
    {
      return BuildLaneDirectoryPattern() + "\\" + PartProgramsDirectory;
    }

    public static string BuildPartProgramFullPath(string partProgramName)
    {
      // Any folder and extension in partProgramName are discarded and PartProgramsExt is appended,
      // so "Old\A.xml" becomes "A.PPP" in the current lane's Part Programs folder.
      return System.IO.Path.Combine(
          BuildPartProgramPath(),
          System.IO.Path.GetFileNameWithoutExtension(partProgramName) + "." + PartProgramsExt);
    }

    public static string BuildPersistentStatesPath(int laneID)
    {
      return System.IO.Path.Combine(
          BuildLaneDirectoryPath(laneID),
          PersistentStatesDirectory);
    }

    public static string BuildInspectionTemplatesPath()
    {
      return BuildLaneDirectoryPath(InspectionTemplatesDirectory);
    }

    public static string BuildInspectionTemplatesPath(int laneID)
    {
      return BuildLaneDirectoryPath(laneID, InspectionTemplatesDirectory);
    }

    public static string BuildANCDirectoryPath()
    {
      return BuildLaneDirectoryPath(InspectionANCDirectory);
    }

    public static string Build_HPD_DirectoryPath()
    {
      return BuildLaneDirectoryPath(Inspection_HPD_Directory);
  }
    public static string BuildBMIDTemplatesPath()
    {
      return BuildLaneDirectoryPath(InspectionBMIDDirectory);
    }

    /// <summary>
    /// Archives nest inside the current lane's Part Programs folder: C:\Selmerix\Lane n\Part
    /// Programs\Archives.
    /// </summary>
    public static string BuildPartArchivesPath()
    {
      return BuildPartProgramPath() + "\\" + PartArchivesDirectory;
    }

    public static string BuildPartArchivesPath(int laneID)
    {
      return System.IO.Path.Combine(
          BuildPartProgramPath(laneID),
          PartArchivesDirectory);
    }

    /// <summary>
    /// Extends the lane wildcard pattern, so one pattern covers the archive folders of every lane.
    /// </summary>
    public static string BuildPartArchivesLanePattern()
    {
      return BuildPartProgramLanePattern() + "\\" + PartArchivesDirectory;
    }

    public static FileName BuildPartArchivesDirectory(FileName partProgramFileName)
    {
      // Always uses the current lane's archive root; the result is the given name joined under it
      // and cast to FileName.
      string partArchivesRootDirectory = ProjectFileLocations.BuildPartArchivesPath();
      return (FileName)System.IO.Path.Combine(partArchivesRootDirectory, partProgramFileName);
    }

    public static string BuildTemplatesPath(int sensorIndex_oneBased)
    {
      // Takes a one-based index, unlike BuildSensorImagesPath, and writes "Sensor " literally
      // instead of using SensorBaseDirectory: 1 gives ...\Part Programs\Templates\Sensor 1.
      return string.Format("{0}\\{1}\\Sensor {2}", BuildPartProgramPath(), TemplatesDirectory, sensorIndex_oneBased);
    }

    public static string BuildTemplatesLibraryPath()
    {
      // The templates library sits at the root, C:\Selmerix\Templates, shared by all lanes.
      return System.IO.Path.Combine(BuildBasePath(), TemplatesDirectory);
    }

    public static string BuildParametersChangeLogPath(int laneID)
    {
      // Change logs live directly in the lane's Part Programs folder, not in a subfolder.
      return BuildPartProgramPath(laneID);
    }

    public static string BuildParametersChangeLogFilePath(string fileName, int laneID)
    {
      string directory = BuildParametersChangeLogPath(laneID);
      // This is the only builder that touches the disk: it creates the folder when it is missing,
      // so it can throw on IO or permission errors. "Job" gives ...\Part Programs\Job.change-log.
      if (!Directory.Exists(directory))
      {
        Directory.CreateDirectory(directory);
      }
      return Path.Combine(directory, fileName + "." + ChangeLogExt);
    }
    public static string BuildLegacyParametersChangeLogPath()
    {
      // The legacy location is the current lane's Change Logs folder; the legacy file builder does
      // not create it.
      return BuildLaneDirectoryPath(LegacyChangeLogDirectory);
    }

    public static string BuildLegacyParametersChangeLogFilePath(string fileName)
    {
      string directory = BuildLegacyParametersChangeLogPath();
      return Path.Combine(directory, fileName + "." + ChangeLogExt);
    }

    public static string BuildParametersPath()
    {
      // Limits, application limits and defaults all share this one folder and differ only by
      // extension: "Job" gives Job.PL, Job.Application-Limits and Job.Defaults.
      return BuildPartProgramPath() + "\\" + ParameterLimitsDirectory;
    }

    public static string BuildParamtersFileName(string namePart)
    {
      return Path.Combine(BuildParametersPath(), namePart + "." + ParameterLimitsExt);
    }

    public static string BuildParametersAppsLimitsFileName(string namePart)
    {
      return Path.Combine(BuildParametersPath(), namePart + "." + ParameterAppsLimitsExt);
    }

    public static string BuildParametersDefaultsFileName(string namePart)
    {
      return Path.Combine(BuildParametersPath(), namePart + "." + ParameterDefaultsExt);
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
      return System.IO.Path.Combine(
          BuildDiscoveryPath(),
          DiscoveryConfigurationFile);
    }
    public static string BuildDataExportPath()
    {
      return System.IO.Path.Combine(BuildBasePath(), DataExportDirectory);
    }

    public static string BuildLaneDataExportPath()
    {
      // Hard-codes "\Lane " instead of LaneBaseDirectory, so changing that field does not move
      // this path or the reports under it.
      return BaseDrive + "\\" + BaseDirectory + "\\Lane " + LaneID + "\\" + DataExportDirectory;
    }

    public static string BuildScreenShotsPath()
    {
      // Screenshots go under the root DataExport folder, while BuildReportsPath uses the current
      // lane's DataExport folder.
      return System.IO.Path.Combine(
          BuildDataExportPath(),
          ScreenShotDirectory);
    }

    public static string BuildReportsPath()
    {
      return BuildLaneDataExportPath() + "\\" + ReportsDirectory;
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
      return HelpDirectory;
    }

    public static string BuildManualsPath()
    {
      return ManualsDirectory;
    }

    public static string BuildLastSettingPath()
    {
      return BuildAppDirectoryPath(LastSettings);
    }

    public static string TryBuildIDESolutionDir()
    {
      // Put together the directory in which the Intellispec SeriesV 
      // base directory is found
      string myExecutingDir = System.IO.Path.GetDirectoryName(@Assembly.GetEntryAssembly().Location);

      // Search backwards for the "SeriesV" directory.  Find the last one.
      string lastFoundIntellispec = null;
      // Scans from the end for the last "\SeriesV" that has at least one character after it. If
      // that candidate has no SeriesV.sln, it is cleared and scanning continues toward the start.
      for (int index = myExecutingDir.Length - 1 - @"\SeriesV".Length; index >= 0 && lastFoundIntellispec == null; index--)
      {
        if (myExecutingDir[index] == '\\' && myExecutingDir.Substring(index, @"\SeriesV".Length) == @"\SeriesV")
        {
          // The cut keeps one character past "\SeriesV", normally the backslash:
          // "C:\src\SeriesV\bin\Debug" gives "C:\src\SeriesV\" and tests
          // C:\src\SeriesV\SeriesV.sln.
          int end = index + @"\SeriesV\".Length;
          lastFoundIntellispec = myExecutingDir.Substring(0, end).Trim();
          string firstParts = Path.Combine(lastFoundIntellispec, "SeriesV.sln");
          if (!File.Exists(firstParts))
          {
            lastFoundIntellispec = null;
          }
        }
      }
      if (lastFoundIntellispec == null)
      {
        return null;
      }
      return lastFoundIntellispec;
    }

    public static string GetBestMatch(string Path, string Specs)
    {
      // Returns the first entry in DirectoryHelper's order, or null when Path is null or nothing
      // matches Specs.
      if (Path != null)
      {
        string[] files = Misc.File.DirectoryHelper.GetDirectoryFiles(Path, Specs);
        if (files.Length > 0)
        {
          return files[0];
        }
      }
      return null;
    }

    #endregion

    /// <summary>
    /// Its trailing space separates the name from the number; ExtractLaneID splits on it, and
    /// BuildLaneDirectoryPattern follows it with ??.
    /// </summary>
    public static string LaneBaseDirectory = "Lane ";
    public static string SensorBaseDirectory = "Sensor ";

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

    #region Part Programs Directory Paths

    public static string PartProgramsDirectory = "Part Programs";
    /// <summary>
    /// Appended after a dot by BuildPartProgramFullPath, so it is stored without one.
    /// </summary>
    public static string PartProgramsExt = "PPP";

    public static string LegacyChangeLogDirectory = "Change Logs";
    public static string ChangeLogExt = "change-log";

    public static string LaneStatisticsDirectory = "Statistics";

    public static string PartTrackerRejectStatisticsFile = "PTRejectStatistics.rejStat";
    public static string InspectionIDFile = "InspectionID.xml";

    public static string TemplateIDFile = "TemplateID.xml";
    
    public static string PartArchivesDirectory = "Archives";

    public static string DeletedArchiveDirectoryPrefix = "_d_";

    /// <summary>
    /// Copied from PartProgramsExt once at type initialization; reassigning PartProgramsExt later
    /// does not change it.
    /// </summary>
    public static string PartArchivesExt = PartProgramsExt;

    public static string InspectionTemplatesDirectory = "InspectionTemplates";
    public static string InspectionANCDirectory = "ANC";
    public static string InspectionBMIDDirectory = "BMID";
    public static string Inspection_HPD_Directory = "HPD";
    public static string InspectionLearnDataDirectory = "LearnData";

    public static string PersistentStatesDirectory = "Persistent States";

    public static string SensorInspectionSetsExt = "SIS";

    public static string InspectionExt = "PID";

    public static string CommonInspectionFile = "CommonInspections";
    
    public static string ParameterLimitsDirectory = "Parameters";
    public static string ParameterLimitsExt = "PL";

    /// <summary>
    /// All three parameter folder fields hold "Parameters"; the builders above use only
    /// ParameterLimitsDirectory.
    /// </summary>
    public static string ParameterAppsLimitsDirectory = "Parameters";
    public static string ParameterAppsLimitsExt = "Application-Limits";

    public static string ParameterDefaultsDirectory = "Parameters";
    public static string ParameterDefaultsExt = "Defaults";

    public static string TemplatesDirectory = "Templates";
    public static string TemplatesExt = "PIT";

    public static string ImagesDirectory = "Images";
    #endregion

    public static string PartDataListExt = "PDL";
    public static string SensorDataListExt = "SDL";

    public static string nominalTag = "ISPEC";
    public static string bmidTag = "BMID";
    public static string ancTag = "ANC";
    public static string imageTag = "IMAGES";
    public static string templateTag = "TEMPLATE";

    #region Lane/System files

    public static string LaneConfigDirectory = "Configuration";
    
    public static string DefectDatabaseFile = "SeriesV";
    
    /// <summary>
    /// Lane and system configuration files share the .SC extension but live in different folders:
    /// Lane n\Configuration versus System.
    /// </summary>
    public static string LaneConfigurationFile = "Configuration.SC";

    public static string SystemConfigDirectory = "System";
    
    public static string SystemConfigurationFile = "SystemConfiguration.SC";

    /// <summary>
    /// Joined to the root-level Discovery folder, giving C:\Selmerix\Discovery\Configuration.xml
    /// with the defaults.
    /// </summary>
    public static string DiscoveryConfigurationFile = "Configuration.xml";

    #endregion

    /// <summary>
    /// Location of log for monitoring and recyling certain processes.
    /// </summary>
    public static string ProcessObserverLogFile = "process_observer.log";

    /// <summary>
    /// Firmware upgrade log file.
    /// </summary>
    public static string FirmwareUpgradeLogFilespec = System.IO.Path.Combine(ProjectFileLocations.SystemLogDirectory, "FWUG.log");
    /// <summary>
    /// Second firmware upgrade log file.
    /// </summary>
    public static string UpgradeLogFilespec = System.IO.Path.Combine(ProjectFileLocations.SystemLogDirectory, "UpgradeFW.log");
  }
}
