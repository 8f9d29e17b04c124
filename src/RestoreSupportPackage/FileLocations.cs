/*
 * Locates the two files taken out of a support package: the discovery configuration and the issue
 * description. Their paths inside the archive are derived lazily from the installed locations by
 * stripping the base path. The same relative paths, appended to a fixed folder under the user's
 * temp directory, give where they land on disk. The constructor computes those temp paths at once,
 * so UnzipAllToTempFiles extracts the same two entries that DeleteAllTempFiles later removes. The
 * static DeleteTempFiles wipes the whole temp folder without needing an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Misc;
using Misc.File;
using Path = System.IO.Path;
using Misc.Exceptions;
using Selmerix;


using GUIElementsLib;

namespace RestoreSupportPackage
{
    class FileLocations
    {
        /// <summary>
        /// Cached relative path of the discovery configuration; it stays null until
        /// DiscoveryConfigFilespec is first read.
        /// </summary>
        private string m_systemConfigFilespec;
        public string DiscoveryConfigFilespec
        {
            get
            {
                // Computed once, so later reads return the cached string even if the installed
                // locations change.
                if (m_systemConfigFilespec == null)
                {
                    string discoveryConfigFilePath = ProjectFileLocations.BuildDiscoveryConfigurationFilePath();
                    string basePath = ProjectFileLocations.BuildBasePath();
                    // Keeps the part after the base path and its separator, giving a path relative
                    // to the install root. For base C:\App and config C:\App\Cfg\d.xml, Length + 1
                    // is 7 and the result is Cfg\d.xml. The config path must start with the base
                    // path and be longer than it, or Substring gives a wrong path or throws.
                    m_systemConfigFilespec = discoveryConfigFilePath.Substring(basePath.Length + 1);
                }
                return m_systemConfigFilespec;
            }
        }
        private string m_descriptionFilespec;
        public string DescriptionFilespec
        {
            get
            {
                if (m_descriptionFilespec == null)
                {
                    string supportDirectory = ProjectFileLocations.SupportDirectory;
                    string basePath = ProjectFileLocations.BuildBasePath();
                    // Applies the same base-path stripping to the support directory, then appends
                    // the fixed file name.
                    m_descriptionFilespec = Path.Combine(supportDirectory.Substring(basePath.Length + 1), "IssueDescription.txt");
                }
                return m_descriptionFilespec;
            }
        }
        public readonly string ZipSourceFullPath;
        public readonly string TempDir;

        public readonly string DiscoveryConfigTempFullPath;
        public readonly string DescriptionTempFullPath;

        public FileLocations(string ZipSourceFullPath)
        {
            this.ZipSourceFullPath = ZipSourceFullPath;
            // The folder name is fixed, so every instance and DeleteTempFiles share one extraction
            // folder.
            TempDir = Path.Combine(Path.GetTempPath(), "ISPEC-RSPP");

            // Reading the lazy properties here means the relative paths are computed during
            // construction, not at first use.
            DiscoveryConfigTempFullPath = Path.Combine(TempDir, DiscoveryConfigFilespec);
            DescriptionTempFullPath = Path.Combine(TempDir, DescriptionFilespec);
        }

        /// <summary>
        /// Delete any leftover unzipped files from a previous run. This would leave cruft in the users
        /// TEMP folder which should not be left around.
        /// </summary>
        public static void DeleteTempFiles()
        {
            try
            {
                FileLocations fileLocations = new FileLocations("");
                // Rebuilds the folder name instead of reading TempDir, so the two strings must be
                // kept identical.
                string tempDir = Path.Combine(Path.GetTempPath(), "ISPEC-RSPP");
                if (Directory.Exists(tempDir))
                {
                    // The recursive delete removes everything extracted earlier, not only the two
                    // known files.
                    Directory.Delete(tempDir, true);
                }
            }
            catch (Exception ex)
            {
                // The error goes to the shared handler, and it is rethrown only when the handler
                // returns true.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        public void UnzipAllToTempFiles(ZipUnPackager zup)
        {
            // Relative paths serve both as the entry names in the archive and as the layout under
            // TempDir.
            List<string> items = new List<string> { DiscoveryConfigFilespec, DescriptionFilespec };
            bool cancelled;
            zup.UnZipIndividualFiles(ZipSourceFullPath, TempDir, items, out cancelled);
        }

        public void DeleteAllTempFiles()
        {
            List<string> items = new List<string> { DiscoveryConfigTempFullPath, DescriptionTempFullPath };
            foreach(var item in items)
            {
                // Missing files are skipped, and a failed delete is only traced, so one bad file
                // does not stop the other from being removed.
                if(item != null && File.Exists(item) )
                {
                    try
                    {
                        File.Delete(item);
                    }
                    catch(Exception ex)
                    {
                        Program.TraceLine_Forced("Delete '{0}' failed. Message: {1}", item, ex.Message);
                    }
                }
            }
        }
    }
}
