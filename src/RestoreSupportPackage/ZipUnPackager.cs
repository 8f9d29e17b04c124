/*
 * Reads and extracts zip archives with DotNetZip (Ionic.Zip); each public method that takes a path
 * opens the archive itself and disposes it before returning. Extraction comes in three forms: the
 * whole archive through ExtractAll with per-entry progress callbacks, entries whose names start
 * with chosen folder prefixes, and a list of named files. Each form first checks with
 * IsEntryInsideTarget that the entry resolves inside the target directory. ReportProgress
 * subscribers are raised per entry and can stop a run by setting Cancel. LastExtractAllCompleted
 * and m_lastExtractAllCancelled are shared by UnZipEntirePackage, marked UnZipFolders runs and the
 * progress handler: a run resets both, a cancel sets the cancelled flag, and the completed flag is
 * set only when a run ends without a cancel. The class also counts and catalogs entries, checks
 * whether a file is in the archive and deletes leftover ".tmp" files.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using Ionic.Zip;
using System.ComponentModel;

namespace RestoreSupportPackage
{
    public class ZipUnPackager
    {
        /// <summary>
        /// Raised before each entry is handled, and setting Cancel on the args stops the current
        /// run. In UnZipIndividualFiles it is raised for every entry visited, including entries
        /// that do not match the list.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler ReportProgress;
        /// <summary>
        /// Reset to false when a whole-package run or a marked folder run starts, and set to true
        /// only when that run ends without a cancel.
        /// </summary>
        public bool LastExtractAllCompleted { get; private set; }

        public int CountFiles(String zipFilespec)
        {
            using (ZipFile zip = ZipFile.Read(zipFilespec))
            {
                // Count covers every entry in the archive's directory, including folder entries
                // where they are stored.
                return zip.Count;
            }

        }

        public void UnZipEntirePackage(String zipFilespec, String sTargetDir)
        {


            using (ZipFile zip = ZipFile.Read(zipFilespec))
            {
                // The handler is attached only for this extraction and detached after ExtractAll
                // returns.
                zip.ExtractProgress += new System.EventHandler<ExtractProgressEventArgs>(this.Event_ExtractProgress);
                LastExtractAllCompleted = false;
                m_lastExtractAllCancelled = false;
                // Every entry is validated before anything is written, so a single entry that
                // resolves outside the target aborts with IOException and nothing is extracted.
                foreach (ZipEntry entry in zip.Entries)
                {
                    EnsureEntryInsideTarget(sTargetDir, entry.FileName);
                }
                // Existing files are overwritten. LastExtractAllCompleted is set by
                // Event_ExtractProgress on the after-extract-all event, not here.
                zip.ExtractAll(sTargetDir, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                zip.ExtractProgress -= new System.EventHandler<ExtractProgressEventArgs>(this.Event_ExtractProgress);

            }
        }



        /// <summary>
        /// For each entry, deletes "&lt;target&gt;\&lt;entry&gt;.tmp" if it exists; for example,
        /// entry "logs/a.txt" under "C:\R" gives "C:\R\logs/a.txt.tmp". Entries that resolve
        /// outside the target are skipped, and a failed delete is logged without stopping the loop.
        /// </summary>
        public void RemoveLeftOverZipTempFiles(String sZipFile, String sTargetDir)
        {
            List<String> names;
            using (ZipFile zip = ZipFile.Read(sZipFile))
            {
                names = new List<string>(zip.EntryFileNames);

            }
            String fullPath, tempFile;
            foreach (String name in names)
            {
                if (!IsEntryInsideTarget(sTargetDir, name))
                {
                    continue;
                }
                fullPath = Path.Combine(sTargetDir, name);
                tempFile = fullPath + ".tmp";
                if (File.Exists(tempFile))
                {
                    try
                    {
                        File.Delete(tempFile);
                    }
                    catch(Exception ex)
                    {
                        Selmerix.Localization.NonLocalizableMsg msg = Selmerix.Localization.Msg.L("@Failed deleting '{0}' from '{1}'; Message: {2}", tempFile, sTargetDir, ex.Message);
                        Logging.Log.writeDiagnostic(msg);
                    }
                }
                        

            }
            

        }

        /// <summary>
        /// Counts entries whose names start with any of the folder strings. The comparison goes
        /// character by character, treats '/' and '\' as equal and ignores case, so entry
        /// "Logs/x.txt" matches folder "logs\". The folder is a plain prefix: "Log" also matches
        /// "Logs/x.txt", and an empty folder string matches every entry. Each entry is counted at
        /// most once.
        /// </summary>
        public int CountOverFolders(String sZipFile, List<String> folders)
        {
            
 
            int countOver = 0;
            List<String> fileNames;
            using (ZipFile zip = ZipFile.Read(sZipFile))
            {
                fileNames = new List<string>(zip.EntryFileNames);

            }
            Boolean overFolder, equal;
            int len;
            char c1, c2;
            foreach (String fileName in fileNames)
            {
                overFolder = false;
                foreach(String folder in folders)
                {
                    // A name shorter than the folder cannot start with it.
                    if (fileName.Length >= folder.Length)
                    {
                        equal = true;
                        for(len=0; len<folder.Length;++len)
                        {
                            c1 = fileName[len];
                            c2 = folder[len];
                            equal = (c1 == c2);
                            if(!equal)
                            {
                                // A forward slash in the entry name matches a backslash in the
                                // folder, and the next check covers the reverse, so separator
                                // style does not matter.
                                equal = (c1== '/') && (c2=='\\');
                            }
                            if (!equal)
                            {
                                equal = (c1 == '\\') && (c2 == '/');
                            }
                            if (!equal)
                            {
                                equal = Char.ToLowerInvariant(c1) == Char.ToLowerInvariant(c2);
                            }
                            if (!equal)
                            {
                                break;
                            }
                        }
                        // equal is still true only when every compared character matched, or when
                        // the folder string is empty and the loop never ran.
                        if (equal)
                        {
                            overFolder = true;
                            break;
                        }
                    }
                }
                if (overFolder)
                {
                    countOver++;
                }
            }
            return countOver;
            

        }

        /// <summary>
        /// Selects entries with the same prefix rule as CountOverFolders, collects them while the
        /// archive is open and then extracts them one by one. Passing markAsExtracingAll makes the
        /// run reset and later set the whole-package completion flags.
        /// </summary>
        public void UnZipFolders(String sZipFile, String sTargetDir, List<String> folders, bool markAsExtracingAll)
        {
            if (markAsExtracingAll)
            {
                LastExtractAllCompleted = false;
                m_lastExtractAllCancelled = false;
            }

 

            List<ZipEntry> files = new List<ZipEntry>();
            using (ZipFile zip = ZipFile.Read(sZipFile))
            {
                String fileName;
                Boolean overFolder, equal;
                int len;
                char c1, c2;
                foreach (ZipEntry entry in zip.Entries)
                {
                    fileName = entry.FileName;
                    overFolder = false;
                    foreach (String folder in folders)
                    {
                        if (fileName.Length >= folder.Length)
                        {
                            equal = true;
                            for (len = 0; len < folder.Length; ++len)
                            {
                                c1 = fileName[len];
                                c2 = folder[len];
                                equal = (c1 == c2);
                                if (!equal)
                                {
                                    equal = (c1 == '/') && (c2 == '\\');
                                }
                                if (!equal)
                                {
                                    equal = (c1 == '\\') && (c2 == '/');
                                }
                                if (!equal)
                                {
                                    equal = Char.ToLowerInvariant(c1) == Char.ToLowerInvariant(c2);
                                }
                                if (!equal)
                                {
                                    break;
                                }
                            }
                            if (equal)
                            {
                                overFolder = true;
                                break;
                            }
                        }

                    }
                    if (overFolder)
                    {
                        files.Add(entry);
                    }

                }//entries

              

                
                // One args object is reused for all entries, so once a subscriber sets Cancel it
                // stays set and the loop ends at that point.
                System.ComponentModel.CancelEventArgs CEA = new System.ComponentModel.CancelEventArgs();
                foreach (ZipEntry entry in files)
                {
                    if (ReportProgress != null)
                    {
                        ReportProgress(this, CEA);
                    }
       

                    if(CEA.Cancel)
                    {
                        // m_lastExtractAllCancelled is cleared when a whole-package run starts, so
                        // only a cancel in this run stops the completed mark below.
                        m_lastExtractAllCancelled = true;
                        break;
                    }
                    // A path-check or extraction failure for one entry is logged and skipped, and
                    // the remaining entries are still extracted.
                    try
                    {
                        EnsureEntryInsideTarget(sTargetDir, entry.FileName);
                        entry.Extract(sTargetDir, ExtractExistingFileAction.OverwriteSilently);
                    }
                    catch(Exception ex)
                    {
                        Selmerix.Localization.NonLocalizableMsg msg = Selmerix.Localization.Msg.L("@Failed unzipping '{0}\\*.*' from '{1}' to '{2}'; Message: {3}", entry.FileName, sZipFile, sTargetDir, ex.Message);
                        Logging.Log.writeDiagnostic(msg);
                    }
                }
            }

            // Only a marked run that was not cancelled counts as complete, so an unmarked run
            // never changes LastExtractAllCompleted.
            if (markAsExtracingAll && (!m_lastExtractAllCancelled))
            {
                LastExtractAllCompleted = true;
            }
        }



        /// <summary>
        /// Shared by the extraction runs and Event_ExtractProgress, and read before
        /// LastExtractAllCompleted is set.
        /// </summary>
        private bool m_lastExtractAllCancelled = false;

        /// <summary>
        /// Resolves the entry against the full target path with a trailing separator and checks
        /// that the result still starts with that path, ignoring case. For target "C:\R", entry
        /// "a/b.txt" resolves to "C:\R\a\b.txt" and passes, while "../x.txt" resolves to "C:\x.txt"
        /// and fails. A null or empty target means the current directory. The separator added to
        /// fullPath lets an entry that resolves to the target itself pass. Any path that
        /// GetFullPath rejects counts as outside.
        /// </summary>
        private static bool IsEntryInsideTarget(String sTargetDir, String entryName)
        {
            try
            {
                String sep = Path.DirectorySeparatorChar.ToString();
                String baseDir = Path.GetFullPath(String.IsNullOrEmpty(sTargetDir) ? "." : sTargetDir);
                if (!baseDir.EndsWith(sep))
                {
                    baseDir += sep;
                }
                String fullPath = Path.GetFullPath(Path.Combine(baseDir, entryName.Replace('/', Path.DirectorySeparatorChar)));
                return (fullPath + sep).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void EnsureEntryInsideTarget(String sTargetDir, String entryName)
        {
            if (!IsEntryInsideTarget(sTargetDir, entryName))
            {
                throw new IOException(String.Format("Entry '{0}' lies outside the target folder '{1}'", entryName, sTargetDir));
            }
        }




        /// <summary>
        /// Works on an archive that is already open and leaves it open. Size receives the
        /// uncompressed size, and Exists_ is left null.
        /// </summary>
        public static List<BasicFileInfo> GetCatalog(ZipFile zip)
        {
            List<BasicFileInfo> catalogEntries = new List<BasicFileInfo>(zip.Count);

            BasicFileInfo addedEntry;
            foreach(ZipEntry entry in zip.Entries)
            {
                addedEntry = new BasicFileInfo();

                addedEntry.CreationTime = entry.CreationTime;
                addedEntry.ModifiedTime = entry.ModifiedTime;
                addedEntry.FileName = entry.FileName;
                addedEntry.Size = entry.UncompressedSize;
                catalogEntries.Add(addedEntry);

            }
            return catalogEntries;

        }
        /// <summary>
        /// The entry data is copied into BasicFileInfo objects, so the list stays usable after the
        /// archive is disposed.
        /// </summary>
        public List<BasicFileInfo> GetCatalog(String zipFilespec)
        {

            using (ZipFile zip = ZipFile.Read(zipFilespec))
            {
                return GetCatalog(zip);
            }


            
        }


        /// <summary>
        /// Before each entry, asks the ReportProgress subscribers whether to go on; a cancel sets
        /// e.Cancel to stop ExtractAll and records the cancel. After all entries are done, it marks
        /// the run complete unless a cancel was recorded.
        /// </summary>
        private void Event_ExtractProgress(object sender, ExtractProgressEventArgs e)
         {
            if (e.EventType == ZipProgressEventType.Extracting_BeforeExtractEntry)
            {
                if (ReportProgress != null)
                {
                    System.ComponentModel.CancelEventArgs CEA = new System.ComponentModel.CancelEventArgs();
                    ReportProgress(this, CEA);
                    if (CEA.Cancel)
                    {
                        Program.TraceLine_Forced("Extract Cancelled");
                        e.Cancel = true;
                        m_lastExtractAllCancelled = true;
                        return;
                    }
                }


            }
            
            else if(e.EventType == ZipProgressEventType.Extracting_AfterExtractAll)
            {
                if(!m_lastExtractAllCancelled)
                { 
                    LastExtractAllCompleted = true;
                }
                return;
            }
         }



        /// <summary>
        /// Visits entries in archive order and extracts those whose names match a list item
        /// according to PathsEqual. Result flags are filled in the order matches are found in the
        /// archive, not in list order: with the list ["b", "a"] and archive order a, b, stat[0]
        /// refers to "a". An entry that matches two list items advances the index twice.
        /// </summary>
        public bool[] UnZipIndividualFiles(String zipFilespec, String targetDir, List<String> filesToExtract, out bool cancelled)
        {
            
  
            bool [] stat = new bool[filesToExtract.Count];
            int currIndex = 0;

            cancelled = false;
            using (ZipFile zip = ZipFile.Read(zipFilespec))
            {
                System.ComponentModel.CancelEventArgs CEA ;
                int indexRightFile;
                String fileToExtract;
                foreach (ZipEntry entry in zip)
                {


                    // A fresh args object on each pass means only a cancel set during this call's
                    // own ReportProgress is seen.
                    CEA = new System.ComponentModel.CancelEventArgs();
                    if (ReportProgress != null)
                    {
                        ReportProgress(this, CEA);
                    }

                    if (CEA.Cancel)
                    {
                        cancelled = true;
                        break;
                    }

                    for (indexRightFile = 0; indexRightFile < filesToExtract.Count; indexRightFile++)
                    {
                        fileToExtract = filesToExtract[indexRightFile];
                        if (Misc.File.Path.PathsEqual(fileToExtract, entry.FileName))
                        {
                            try
                            {
                                EnsureEntryInsideTarget(targetDir, entry.FileName);
                                entry.Extract(targetDir, ExtractExistingFileAction.OverwriteSilently);
                                // The flag stays false when the path check or extraction fails,
                                // but currIndex still advances past it.
                                stat[currIndex] = true;
                            }
                            catch (Exception ex)
                            {
                                Selmerix.Localization.NonLocalizableMsg msg = Selmerix.Localization.Msg.L("@Failed unzipping '{0}' from '{1}' to '{2}'; Message: {3}", fileToExtract, zipFilespec, targetDir, ex.Message);
                                Logging.Log.writeDiagnostic(msg);
                            }
                            ++currIndex;
                        }

                    }//for index
                        
                    // Stops reading further entries once as many matches have been handled as the
                    // list has items.
                    if(currIndex == filesToExtract.Count)
                    { 
                        break;
                    }
                 
                    
                }

                
            }
            return stat;

        }

        public static bool IsZipFile(String sZipFullPath)
        {
            return ZipFile.IsZipFile(sZipFullPath);


        }


        /// <summary>
        /// Scans the entries until one has a name equal to fileToCheck according to PathsEqual, and
        /// stops at the first match.
        /// </summary>
        public bool DoesFileExistInPackage(String zipFilespec, String fileToCheck)
        {
            bool fileFound = false;
            bool showHeader = false;
            bool showDetail = false;
            try
            {
                using (ZipFile zip = ZipFile.Read(zipFilespec))
                {
                    foreach (ZipEntry e in zip)
                    {

                        if (showHeader)
                        {
                            System.Console.WriteLine("Zipfile: {0}", zip.Name);
                            if ((zip.Comment != null) && (zip.Comment != ""))
                            {
                                System.Console.WriteLine("Comment: {0}", zip.Comment);
                            }

                            System.Console.WriteLine("\n{1,-22} {2,8}  {3,5}   {4,8}  {5,3} {0}",
                                "Filename",
                                "Modified",
                                "Size",
                                "Ratio",
                                "Packed",
                                "pw?");
                            System.Console.WriteLine(new string('-', 72));
                            showHeader = false;

                        }

                        if (showDetail)
                        {
                            System.Console.WriteLine("{1,-22} {2,8} {3,5:F0}%   {4,8}  {5,3} {0}",
                            e.FileName,
                            e.LastModified.ToString("yyyy-MM-dd HH:mm:ss"),
                            e.UncompressedSize,
                            e.CompressionRatio,
                            e.CompressedSize,
                            (e.UsesEncryption) ? "Y" : "N");
                        }

                        if (Misc.File.Path.PathsEqual(fileToCheck, e.FileName))
                        {
                            fileFound = true;
                            break;
                        }
                    }

                }
            }
            catch(Exception ex)
            {
                // A failure is logged, then rethrown only when DefaultExceptionHandler.Handle
                // returns true; otherwise the method returns false.
                Selmerix.Localization.NonLocalizableMsg msg = Selmerix.Localization.Msg.L("@Failed checking zip file '{0}' for content file '{1}'", zipFilespec, fileToCheck);
                Logging.Log.writeDiagnostic(msg);
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
            return fileFound;
        }

    }

}
