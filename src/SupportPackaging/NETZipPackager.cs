using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Ionic.Zlib;
using Ionic.Zip;
using System.Runtime.ExceptionServices;
using System.Security;
using Misc.Intellispec;

namespace SupportPackaging
{
    public class NETZipPackager : ZipPackager
    {
        /// <summary>
        /// Filled by Event_ZipError during Save and cleared at the start of each PackageFiles_
        /// call.
        /// </summary>
        readonly List<FileFailInfo> m_skippedFiles = new List<FileFailInfo>();

        private static string ToNormalizedPath(string path)
        {
            // Zip entry names use '/', so paths are normalized before they are compared with
            // entry-derived paths.
            return path.Replace('\\', '/');
        }

        private static string ToEntryName(FilePackageInfo packageInfo)
        {
            // Same naming as PackageFiles_: folder of the relative path plus file name of the source.
            string fileName = Path.GetFileName(packageInfo._InputAbsolutePath ?? packageInfo._ArchiveRelativePath);
            return ToNormalizedPath(Path.Combine(Path.GetDirectoryName(packageInfo._ArchiveRelativePath), fileName));
        }

        protected override IEnumerable<FilePackageInfo> GetSkippedFiles_(IEnumerable<FilePackageInfo> inputFiles)
        {
            List<FilePackageInfo> skipped = new List<FilePackageInfo>();
            foreach (FileFailInfo ffi in m_skippedFiles)
            {
                foreach (FilePackageInfo pfi in inputFiles)
                {
                    // ffi holds the zip entry name, which uses '/'. The match therefore compares it
                    // with the entry name built for the input. Each match also sets _FailInfo on
                    // the input.
                    if (ToEntryName(pfi) == ffi._RelativePath)
                    {
                        pfi._FailInfo = ffi;
                        skipped.Add(pfi);
                    }
                }
            }
            return skipped;
        }

        protected override void PackageFiles_(
            string outputFullPath,
            string rootInputPath,
            IEnumerable<FilePackageInfo> inputFiles)
        {
            // MUST REMOVE THE FILE!! (or the zip library will add to existing zip file)
            if (File.Exists(outputFullPath))
            {
                File.Delete(outputFullPath);
            }

            m_skippedFiles.Clear();
            using (ZipFile zip = new ZipFile(outputFullPath, Encoding.UTF8))
            {
                // set up the event handlers
                zip.SaveProgress += Event_SaveProgress;
                // Errors go to Event_ZipError, which decides for each entry instead of aborting
                // Save.
                zip.ZipErrorAction = ZipErrorAction.InvokeErrorEvent;
                zip.ZipError += Event_ZipError;
                foreach (FilePackageInfo packageInfo in inputFiles)
                {
                    string fileRelativePath = packageInfo._ArchiveRelativePath;
                    // An explicit absolute input path wins over root plus relative path.
                    string filePath = packageInfo._InputAbsolutePath ?? Path.Combine(rootInputPath, packageInfo._ArchiveRelativePath);
                    // The entry keeps the file name of filePath and takes only its folder from the
                    // relative path. For example, relative "logs/a.txt" with absolute "D:\x\b.txt"
                    // becomes entry "logs/b.txt". A relative path without a folder puts the entry
                    // at the archive root.
                    string entryRelativePath = Path.GetDirectoryName(fileRelativePath);
                    zip.AddFile(filePath, entryRelativePath);
                }
                // Files are read during Save, so errors and progress events fire here. The
                // handlers must be attached before this call.
                zip.Save();
                zip.SaveProgress -= Event_SaveProgress;
                zip.ZipError -= Event_ZipError;
            }
        }

        private void Event_ZipError(object sender, ZipErrorEventArgs e)
        {
            TraceLine("ZipError: " + (e.CurrentEntry.FileName ?? "") + " [" + e.EventType + "]");
            // Skip drops only this entry and lets Save continue.
            e.CurrentEntry.ZipErrorAction = ZipErrorAction.Skip;
            m_skippedFiles.Add(new FileFailInfo(e.CurrentEntry.FileName, e.Exception));
        }

        private void Event_SaveProgress(object sender, SaveProgressEventArgs e)
        {
            // Cancellation is checked on every save event, but progress is reported only once per
            // written entry.
            e.Cancel = _Cancelled;
            if (e.EventType != ZipProgressEventType.Saving_AfterWriteEntry) return;
            
            OnSaveProgress();
        }

        protected override bool CheckPackagedFiles_(
            string zipFullPath,
            string rootInputPath,
            IEnumerable<FilePackageInfo> expectedFiles,
            IEnumerable<FilePackageInfo> skipCompare)
        {
            bool shouldRepack = false;
            //First check if there are any extra or missing file.

            try
            {
                //First build the hashtable of just the input files so this is n instead of n^2 algorithm.
                Dictionary<string, FilePackageInfo> lookupInputFilesByPath = new Dictionary<string, FilePackageInfo>();
                if (!_Cancelled)
                {
                    foreach (FilePackageInfo packageInfo in expectedFiles)
                    {
                        // Only entries with an explicit absolute path are indexed. The others are
                        // found under rootInputPath.
                        if (packageInfo._InputAbsolutePath != null)
                        {
                            lookupInputFilesByPath.Add(ToEntryName(packageInfo), packageInfo);
                        }
                    }
                }

                using (ZipFile zip = new ZipFile(zipFullPath))
                {
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

                    List<string> zippedFilenames = new List<string>();

                    // allocate a buffer the size of the largest file to use when extracting and reading
                    long maxBufferSize = 0;
                    foreach (ZipEntry zippedEntry in zip.Entries)
                    {
                        if (zippedEntry.UncompressedSize > maxBufferSize)
                        {
                            maxBufferSize = zippedEntry.UncompressedSize;
                        }
                    }
                    // The MemoryStream over buf1 cannot grow, so buf1 must hold the largest entry.
                    // A smaller buffer would make Extract throw.
                    int intMaxBufferSize = (int)maxBufferSize;
                    byte[] buf1 = new byte[intMaxBufferSize];
                    byte[] buf2 = new byte[intMaxBufferSize];

                    // Up to 10 mismatches, and separately up to 10 exceptions, are tolerated. The
                    // 11th of either stops the check.
                    int nMaxExceptions = 10;
                    int exceptionCount = 0;
                    int mismatchCount = 0;
                    List<string> skipped = new List<string>();
                    foreach (FilePackageInfo packageInfo in skipCompare)
                    {
                        // Normalized the same way as sourceFilePath so that Contains can match.
                        skipped.Add(ToNormalizedPath(Path.Combine(rootInputPath, packageInfo._ArchiveRelativePath)));
                    }

                    using (MemoryStream ms = new MemoryStream(buf1))
                    {
                        foreach (ZipEntry zippedEntry in zip.Entries)
                        {
                            OnReadProgress();

                            if (_Cancelled)
                            {
                                break;
                            }

                            // The buffer is reused for every entry. After Extract, Position equals
                            // the extracted length.
                            ms.Position = 0;
                            zippedEntry.Extract(ms);
                            long bytesRead1 = ms.Position;



                            string filename = Path.Combine(rootInputPath, zippedEntry.FileName);
                            string sourceFilePath = ToNormalizedPath(filename);

                            // if the file is not found under the root path, look it up by its archive path
                            if (!File.Exists(sourceFilePath))
                            {
                                string zipFileName = ToNormalizedPath(zippedEntry.FileName);
                                if (lookupInputFilesByPath.ContainsKey(zipFileName))
                                {
                                    sourceFilePath = ToNormalizedPath(lookupInputFilesByPath[zipFileName]._InputAbsolutePath);
                                }
                            }
                            // Recorded even when the content check is skipped or fails, so the
                            // missing-file pass still counts this entry as present.
                            zippedFilenames.Add(sourceFilePath);
                            try
                            {
                                if (skipped.Contains(sourceFilePath))
                                {
                                    TraceLine("Skipped content check for: {0}", sourceFilePath);
                                }
                                else
                                {
                                    // ReadWrite sharing lets a file still open for writing
                                    // elsewhere be read.
                                    using (FileStream fs2 = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                    {
                                        long bytesRead2 = fs2.Read(buf2, 0, intMaxBufferSize);
                                        if (!CompareBuffers(buf1, bytesRead1, buf2, bytesRead2))
                                        {
                                            Log.Write("Verification failed '" + sourceFilePath + "'");
                                            ++mismatchCount;
                                            shouldRepack = true;
                                            if (mismatchCount > nMaxExceptions)
                                            {
                                                Log.Write("Too many failures; stopping verification");
                                                break;
                                            }
                                            continue;        // Continue with the next file
                                        }
                                    }
                                }
                            }
                            catch (Exception e1)
                            {
                                shouldRepack = true;
                                Log.Write(e1, "failed to process item '" + filename + "'");
                                ++exceptionCount;

                                if (exceptionCount > nMaxExceptions)
                                {
                                    Log.Write("Too many exceptions; stopping verification");
                                    break;
                                }
                            }
                        }
                    }

                    // The missing-file pass runs only when the check was not cancelled.
                    if (!_Cancelled)
                    {
                        /// if there are any files present in the directory that are not in the zip file, repackage
                        foreach (FilePackageInfo packageInfo in expectedFiles)
                        {
                            string location = packageInfo._InputAbsolutePath ?? Path.Combine(rootInputPath, packageInfo._ArchiveRelativePath);
                            location = ToNormalizedPath(location);
                            if (!zippedFilenames.Contains(location))
                            {
                                // some expected file is missing from the zip file
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here is logged, and the package is then flagged for repack.
                shouldRepack = true;
                Log.Write(e, "Failed to compare zip file to expected contents.");
            }

            return !shouldRepack;
        }

        private void Event_ReadProgress(object sender, ReadProgressEventArgs e)
        {
            OnReadProgress();
            e.Cancel = _Cancelled;
        }

        private void EchoProgress(string line)
        {
            TraceLine("(Progress) " + line);
        }

        private void TraceLine(string fmt, params object[] args)
        {
            DebugOut.TraceLine("ZipPackager", fmt, args);
        }
    }
}
