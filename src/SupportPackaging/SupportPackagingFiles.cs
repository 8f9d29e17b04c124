/*
 * Builds a support zip in phases that share this object's lists. ParseDefaultSpecs or ParseSpecs
 * fills the folder, registry and event log specs, and AddSpecialSpecs then makes sure the support
 * and discovery entries exist. FindAssemblyVersions must run before PreparePackage and
 * GetEffectiveVersionString, both of which read its results. PreparePackage writes the generated
 * files into the Support folder before FindAllFilteredFiles scans the disk, so that they are
 * picked up. PackageFiles writes the zip and VerifyFiles compares it with the disk; _Cancel and
 * the cancel callbacks stop the long loops, and errors are collected in caller lists instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

using Microsoft.Win32;

using GUIElementsLib;

namespace SupportPackaging
{
    /// <summary>
    /// Gathers what goes into a support package: the package configuration ("specs": folders with
    /// their include, exclude and skip-check patterns, registry keys and event logs, read from a
    /// .pcf file), the generated files (versions, registry values, event logs) and the optional
    /// file sets, then packs and verifies the zip. Paths in the package are relative to the base
    /// folder.
    /// </summary>
    class SupportPackagingFiles
    {
        /// <summary>
        /// This must equal the embedded resource's manifest name. If it does not,
        /// GetManifestResourceStream returns null and the StreamReader constructor throws.
        /// </summary>
        const string c_DefaultSpecsResource = "SupportPackaging.SupportPackaging.pcf";
        /// <summary>
        /// The same constants name the files that PreparePackage writes and that AddSpecialSpecs
        /// includes, which keeps the two in step.
        /// </summary>
        const string c_VersionsFile = "versions.txt";
        const string c_RegistryFile = "registry-values.txt";

        readonly List<FolderPackageInfo> m_folders = new List<FolderPackageInfo>();
        readonly List<string> m_registryKeys = new List<string>();
        readonly List<EventLogPackageInfo> m_eventLogs = new List<EventLogPackageInfo>();
        /// <summary>
        /// A list and not a dictionary, so entries keep their discovery order; keys are paths
        /// relative to the Bin folder.
        /// </summary>
        readonly List<KeyValuePair<string, string>> m_versions = new List<KeyValuePair<string, string>>();
        readonly OptionalFiles m_optionalFiles = new OptionalFiles();

        /// <summary>Raised with (current step, expected steps) while files are packed and verified.</summary>
        public event Action<int, int> SecondaryProgressReport;

        public string _OutputZipFile { get; set; }
        /// <summary>
        /// Checked between event logs in PreparePackage and between folders in
        /// FindAllFilteredFiles, never in the middle of a single item.
        /// </summary>
        public bool _Cancel { get; set; }
        public OptionalFiles OptionalFiles { get { return m_optionalFiles; } }

        /// <summary>
        /// Recomputed on every access, not cached.
        /// </summary>
        static string _RootFolder { get { return ProjectFileLocations.BuildBasePath(); } }

        #region specs

        /// <summary>
        /// "default" is the source name that appears in parse error messages.
        /// </summary>
        public void ParseDefaultSpecs(List<string> errors)
        {
            using (Stream s = typeof(SupportPackagingFiles).Assembly.GetManifestResourceStream(c_DefaultSpecsResource))
            using (StreamReader sr = new StreamReader(s))
                ParseSpecs(sr, "default", errors);
        }

        public void ParseSpecs(string file, List<string> errors)
        {
            using (StreamReader sr = new StreamReader(file))
                ParseSpecs(sr, file, errors);
        }

        void ParseSpecs(TextReader reader, string source, List<string> errors)
        {
            // The earlier specs are cleared, so each parse replaces them instead of adding to
            // them; m_versions is left untouched.
            m_folders.Clear();
            m_registryKeys.Clear();
            m_eventLogs.Clear();
            FolderPackageInfo folder = null;
            string line;
            // n counts every line, blank and comment lines too, so the line numbers in error
            // messages match the file.
            for (int n = 1; (line = reader.ReadLine()) != null; ++n)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                // The keyword is the text before the first space, lowered. For example, "Include
                // *.log stored" gives keyword "include" and arg "*.log stored".
                int sp = line.IndexOf(' ');
                string keyword = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
                string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
                string error = null;
                // The empty-value check comes first, so a bare unknown keyword reports "missing
                // value" rather than "unknown keyword".
                if (arg.Length == 0)
                    error = "missing value";
                else if (keyword == "folder")
                    m_folders.Add(folder = new FolderPackageInfo { _ArchiveFolderRelativeToPackageRoot = arg == "." ? "" : arg });
                else if (keyword == "registry")
                    m_registryKeys.Add(arg);
                else if (keyword == "eventlog")
                {
                    // The log name ends at the first space and the rest is the export file name.
                    // For example, "Application app.txt" gives name "Application" and file
                    // "app.txt".
                    string[] parts = arg.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 2)
                        error = "event log needs a name and a file name";
                    else
                        m_eventLogs.Add(new EventLogPackageInfo(parts[0], parts[1].Trim()));
                }
                else if (keyword != "include" && keyword != "exclude" && keyword != "skipcheck")
                    error = "unknown keyword '" + keyword + "'";
                else if (folder == null)
                    error = "'" + keyword + "' before any folder";
                else if (keyword == "include")
                {
                    // A trailing " stored", in any case, marks files to be stored uncompressed.
                    // For example, "*.zip stored" adds pattern "*.zip" with Storage.Stored.
                    bool stored = arg.EndsWith(" stored", StringComparison.OrdinalIgnoreCase);
                    if (stored)
                        arg = arg.Substring(0, arg.Length - " stored".Length).Trim();
                    folder.Add(arg, stored ? FilePackageInfo.Storage.Stored : FilePackageInfo.Storage.Compressed);
                }
                else if (keyword == "exclude")
                    folder.Exclude(arg);
                else
                    folder.SkipCheck(arg);
                // A bad line is recorded and skipped, and parsing goes on, so one pass reports
                // every bad line.
                if (error != null)
                    errors.Add(source + " line " + n + ": " + error + ": " + line);
            }
        }

        /// <summary>
        /// Whatever the configuration, the package holds the issue description, the configuration
        /// used, the generated files and the discovery configuration (the restore reads the last
        /// two from it).
        /// </summary>
        public void AddSpecialSpecs()
        {
            // The folder lookup is an exact ordinal compare, so a configured folder is reused only
            // when it is written exactly as RelativeToRoot returns it; otherwise a second entry is
            // added.
            string support = RelativeToRoot(ProjectFileLocations.SupportDirectory);
            FolderPackageInfo supportFolder = m_folders.Find(f_ => f_._ArchiveFolderRelativeToPackageRoot == support);
            if (supportFolder == null)
                m_folders.Add(supportFolder = new FolderPackageInfo { _ArchiveFolderRelativeToPackageRoot = support });
            foreach (string file in new[] { "IssueDescription.txt", "ConfigurationUsed.txt", c_VersionsFile, c_RegistryFile })
            {
                // The containment check keeps these names from being added twice when the
                // configuration already lists them.
                if (!supportFolder.IncludePatternsContains(file))
                    supportFolder.Add(file, FilePackageInfo.Storage.Compressed);
            }
            string discovery = RelativeToRoot(ProjectFileLocations.BuildDiscoveryPath());
            FolderPackageInfo discoveryFolder = m_folders.Find(f_ => f_._ArchiveFolderRelativeToPackageRoot == discovery);
            if (discoveryFolder == null)
                m_folders.Add(discoveryFolder = new FolderPackageInfo { _ArchiveFolderRelativeToPackageRoot = discovery });
            if (!discoveryFolder.IncludePatternsContains(ProjectFileLocations.DiscoveryConfigurationFile))
                discoveryFolder.Add(ProjectFileLocations.DiscoveryConfigurationFile, FilePackageInfo.Storage.Compressed);
        }

        static string RelativeToRoot(string path)
        {
            // Drops the root and one separator. For example, root "C:\Base" with "C:\Base\Support"
            // gives "Support". The path must lie below the root: a path equal to the root throws
            // ArgumentOutOfRangeException.
            return path.Substring(_RootFolder.Length + 1);
        }

        public void DumpSpecs(TextWriter wr)
        {
            foreach (FolderPackageInfo folder in m_folders)
            {
                // The empty folder name means the base folder and is shown as ".", the same way
                // the configuration writes it.
                wr.WriteLine("Folder: " + (folder._ArchiveFolderRelativeToPackageRoot.Length > 0 ? folder._ArchiveFolderRelativeToPackageRoot : "."));
                folder.Show(wr);
            }
            foreach (string key in m_registryKeys)
                wr.WriteLine("Registry: " + key);
            foreach (EventLogPackageInfo log in m_eventLogs)
                wr.WriteLine("Event log: " + log._Name + " -> " + log._ExportFileName);
        }

        #endregion specs

        #region versions

        /// <summary>File versions of the programs and libraries in the Bin folder.</summary>
        public void FindAssemblyVersions()
        {
            // The list is cleared so a repeated call does not duplicate entries; if Bin does not
            // exist, it stays empty.
            m_versions.Clear();
            string bin = ProjectFileLocations.BuildBinPath();
            if (!Directory.Exists(bin))
                return;
            foreach (string file in Directory.GetFiles(bin, "*.*", SearchOption.AllDirectories))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext != ".exe" && ext != ".dll")
                    continue;
                string version;
                // A null FileVersion becomes an empty string. A file that cannot be read records
                // its exception message in parentheses, so the scan goes on.
                try { version = FileVersionInfo.GetVersionInfo(file).FileVersion ?? ""; }
                catch (Exception ex) { version = "(" + ex.Message + ")"; }
                m_versions.Add(new KeyValuePair<string, string>(file.Substring(bin.Length + 1), version));
            }
        }

        /// <summary>
        /// The version the package is named after: Lane_GUI's, else System_Overview's, else this
        /// program's.
        /// </summary>
        public string GetEffectiveVersionString()
        {
            foreach (string app in new[] { ProjectFileLocations.LaneGUIApp, ProjectFileLocations.SystemOverviewApp })
            {
                // Only file names are compared, ignoring the folder and the case; replacing '\'
                // with '/' lets Path.GetFileName split on either separator.
                string name = Path.GetFileName(app.Replace('\\', '/'));
                KeyValuePair<string, string> found = m_versions.Find(v_ => string.Equals(Path.GetFileName(v_.Key.Replace('\\', '/')), name, StringComparison.OrdinalIgnoreCase));
                // A missing entry yields a default pair whose Value is null, so both "not found"
                // and an empty version fall through to the next candidate.
                if (!string.IsNullOrEmpty(found.Value))
                    return found.Value;
            }
            // The last fallback is the executing assembly's version, not a file version.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #endregion versions

        #region packing

        /// <summary>
        /// Writes the generated files (versions, registry values, event logs) into the Support
        /// folder, so that the folder specs gather them.
        /// </summary>
        public void PreparePackage(List<string> errors)
        {
            // CreateDirectory does nothing if the folder already exists.
            string support = ProjectFileLocations.SupportDirectory;
            Directory.CreateDirectory(support);
            // Each generated file has its own try, so a failure in one still lets the others be
            // written.
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(support, c_VersionsFile)))
                {
                    sw.WriteLine("Versions at " + DateTime.Now.ToString("s"));
                    foreach (KeyValuePair<string, string> v in m_versions)
                        sw.WriteLine(v.Key + " = " + v.Value);
                }
            }
            catch (Exception ex) { errors.Add("versions: " + ex.Message); }

            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(support, c_RegistryFile)))
                {
                    foreach (string keyPath in m_registryKeys)
                        WriteRegistryKey(sw, keyPath);
                }
            }
            catch (Exception ex) { errors.Add("registry: " + ex.Message); }

            // When cancelled, the method returns with the files written so far left in place.
            foreach (EventLogPackageInfo log in m_eventLogs)
            {
                if (_Cancel)
                    return;
                try
                {
                    // An event log that does not exist is skipped without an error.
                    if (!EventLog.Exists(log._Name))
                        continue;
                    using (EventLog eventLog = new EventLog(log._Name))
                    using (StreamWriter sw = new StreamWriter(Path.Combine(support, log._ExportFileName)))
                    {
                        foreach (EventLogEntry entry in eventLog.Entries)
                            sw.WriteLine(entry.TimeGenerated.ToString("s") + " " + entry.EntryType + " " + entry.Source + ": " + entry.Message);
                    }
                }
                catch (Exception ex) { errors.Add("event log " + log._Name + ": " + ex.Message); }
            }
        }

        static void WriteRegistryKey(TextWriter wr, string keyPath)
        {
            // The hive is the text before the first backslash, compared case-sensitively against
            // four full names. Other forms, such as short hive names, write nothing and add no
            // error.
            int slash = keyPath.IndexOf('\\');
            string hive = slash < 0 ? keyPath : keyPath.Substring(0, slash);
            RegistryKey root = hive == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine
                : hive == "HKEY_CURRENT_USER" ? Registry.CurrentUser
                : hive == "HKEY_USERS" ? Registry.Users
                : hive == "HKEY_CLASSES_ROOT" ? Registry.ClassesRoot : null;
            if (root == null)
                return;
            // A path with no subkey part writes the whole hive; a subkey that cannot be found, for
            // which OpenSubKey returns null, is skipped.
            using (RegistryKey key = slash < 0 ? root : root.OpenSubKey(keyPath.Substring(slash + 1)))
            {
                if (key != null)
                    WriteRegistryKey(wr, keyPath, key);
            }
        }

        /// <summary>
        /// Writes depth-first: a key's values come first, then each subkey in turn. A value that
        /// cannot be read becomes a denied-access entry, so the key is still written.
        /// </summary>
        static void WriteRegistryKey(TextWriter wr, string keyPath, RegistryKey key)
        {
            RegistryFolderPackageInfo folder = new RegistryFolderPackageInfo(keyPath);
            foreach (string name in key.GetValueNames())
            {
                try { folder.AddValue(new RegistryValuePackageInfo(keyPath, name, key.GetValueKind(name), key.GetValue(name))); }
                catch (Exception ex) { folder.AddValue(RegistryValuePackageInfo.ForDeniedAcccess(keyPath, ex.Message)); }
            }
            folder.WriteRegistryFormatted(wr);
            foreach (string sub in key.GetSubKeyNames())
            {
                // An exception anywhere in the subkey's subtree lands here, after whatever that
                // subtree had already written, and is recorded as a denied block for the subkey.
                try
                {
                    using (RegistryKey subKey = key.OpenSubKey(sub))
                        WriteRegistryKey(wr, keyPath + "\\" + sub, subKey);
                }
                catch (Exception ex)
                {
                    RegistryFolderPackageInfo denied = new RegistryFolderPackageInfo(keyPath + "\\" + sub);
                    denied.AddValue(RegistryValuePackageInfo.ForDeniedAcccess(keyPath + "\\" + sub, ex.Message));
                    denied.WriteRegistryFormatted(wr);
                }
            }
        }

        /// <summary>
        /// The files of the folder specs, with the selected optional sets that go into the main
        /// zip. deviceInfoList gets the files that are not compared after packing (skip-check).
        /// </summary>
        public List<FilePackageInfo> FindAllFilteredFiles(out List<FilePackageInfo> deviceInfoList, List<string> errors)
        {
            List<FilePackageInfo> files = new List<FilePackageInfo>();
            deviceInfoList = new List<FilePackageInfo>();
            // The set is shared across folders and ignores case, so when two folders reach the
            // same archive path, the first folder in m_folders wins.
            HashSet<string> added = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (FolderPackageInfo folder in m_folders)
            {
                if (_Cancel)
                    break;
                string archiveFolder = folder._ArchiveFolderRelativeToPackageRoot.Replace('\\', '/');
                string inputFolder = archiveFolder.Length > 0 ? Path.Combine(_RootFolder, archiveFolder) : _RootFolder;
                if (!Directory.Exists(inputFolder))
                    continue;
                List<Regex> includes = folder.GetIncludePatterns().ConvertAll(ToRegex);
                List<Regex> excludes = folder.GetExcludePatterns().ConvertAll(ToRegex);
                List<Regex> skipChecks = folder.GetSkipCheckPatterns().ConvertAll(ToRegex);
                // The storage entries run in parallel with the include patterns: the index of the
                // first matching include pattern picks the storage.
                List<FilePackageInfo.Storage> storage = folder._Storage;
                string[] found;
                try { found = Directory.GetFiles(inputFolder, "*", SearchOption.AllDirectories); }
                catch (Exception ex) { errors.Add(inputFolder + ": " + ex.Message); continue; }
                foreach (string file in found)
                {
                    // For example, with input "C:\Base\Logs", the file "C:\Base\Logs\a\x.log"
                    // gives "a/x.log" and then the archive path "Logs/a/x.log".
                    string relative = file.Substring(inputFolder.Length).Replace('\\', '/').TrimStart('/');
                    int include = includes.FindIndex(r_ => r_.IsMatch(relative));
                    // A file needs an include match and must have no exclude match; exclude always
                    // wins.
                    if (include < 0 || excludes.Exists(r_ => r_.IsMatch(relative)))
                        continue;
                    string archivePath = archiveFolder.Length > 0 ? archiveFolder + "/" + relative : relative;
                    if (!added.Add(archivePath))
                        continue;
                    FilePackageInfo info = new FilePackageInfo(archivePath, storage[include]);
                    files.Add(info);
                    // Skip-check files stay in the main list and are added to deviceInfoList as
                    // well.
                    if (skipChecks.Exists(r_ => r_.IsMatch(relative)))
                        deviceInfoList.Add(info);
                }
            }
            // Reached after a cancel too, so the optional sets are reset with the partial list.
            m_optionalFiles.Clear();
            m_optionalFiles.Add(files);
            return files;
        }

        /// <summary>'*' and '?' match within a name, "**" across folders; '\' and '/' are the same.</summary>
        static Regex ToRegex(string pattern)
        {
            string p = Regex.Escape(pattern.Replace('\\', '/'))
                .Replace(@"\*\*/", "(.*/)?").Replace(@"\*\*", ".*").Replace(@"\*", "[^/]*").Replace(@"\?", "[^/]");
            return new Regex("^" + p + "$", RegexOptions.IgnoreCase);
        }

        public void PackageFiles(List<FilePackageInfo> files, Func<bool> cancelRequested, List<string> errors, string zipFile)
        {
            if (cancelRequested())
                return;
            int n = 0;
            try
            {
                // The callback runs once per file, reporting (1, total), then (2, total) and so
                // on.
                ZipPackager.PackageFiles(zipFile, _RootFolder, files, () => OnSecondaryProgress(++n, files.Count));
            }
            catch (Exception ex)
            {
                // The failure is recorded and logged but not rethrown, so the caller must check
                // errors.
                errors.Add("Packing " + zipFile + " failed: " + ex.Message);
                Log.Write(ex, "Packing " + zipFile + " failed.");
            }
        }

        public IEnumerable<FilePackageInfo> GetSkippedFiles(List<FilePackageInfo> files)
        {
            return ZipPackager.GetSkippedFiles(files);
        }

        /// <summary>
        /// A cancel returns false without adding an error.
        /// </summary>
        public bool VerifyFiles(List<FilePackageInfo> files, List<FilePackageInfo> deviceInfoList, Func<bool> cancelRequested, List<string> errors)
        {
            if (cancelRequested())
                return false;
            int n = 0;
            // Checks _OutputZipFile, not a parameter, so it must name the zip that PackageFiles
            // wrote.
            bool ok = ZipPackager.CheckPackagedFiles(_OutputZipFile, _RootFolder, files, deviceInfoList, () => OnSecondaryProgress(++n, files.Count));
            if (!ok)
                errors.Add("Verification of " + _OutputZipFile + " failed.");
            return ok;
        }

        void OnSecondaryProgress(int current, int expected)
        {
            // Nudges the shared ProgressBarManager only while a task of its own is running, then
            // raises the event.
            if (Selmerix.Controls.ProgressBarManager._IsAnyTaskAlive)
                Selmerix.Controls.ProgressBarManager.Report();
            if (SecondaryProgressReport != null)
                SecondaryProgressReport(current, expected);
        }

        #endregion packing
    }
}
