/*
 * Keeps numbered copies of files in per-part archive directories and reads them back. Each copy is
 * named "<major> <minor> <MMM dd yyyy hh.mm AM|PM>.<ext>": CreateArchiveName writes that form,
 * DecodeArchiveName parses it, and Revision holds the two numbers, where a minor of 1 marks a
 * major revision. SaveArchive asks GetLatestRevision for the newest revision in the directory and
 * copies the source file in under the next one. The part program variant then writes an empty
 * "ID[n].ppid" marker into archive directories that lack one, and the Find methods map IDs to
 * directories by reading those markers. A directory whose name carries
 * DeletedArchiveDirectoryPrefix counts as a deleted part, and the history and count methods fall
 * back to it when the live directory is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using GUIElementsLib;
using Misc.File;
using Misc.Diagnostics;
using Misc.Version;
using Misc.Intellispec;
using Misc.Exceptions;
using Version = Misc.Version.Version;
using Path = System.IO.Path;

namespace InspectionManagerLib {
    public static class ArchiveFile {
        /// <summary>
        /// Archive revision built on Version. Numbering starts at 1 1, and a minor of 1 marks a
        /// major revision. The text form is the major and the minor separated by one space, which
        /// is how archive file names begin.
        /// </summary>
        public class Revision : Version {
            public Revision(int major, int minor) : base(major, minor) { }
            public Revision(Revision src) : base(src) { }
            public Revision(Version src) : base(src) { }

            /// <summary>
            /// Passes the undefined flag on to Version; CreateUndefined uses it with 0 0.
            /// </summary>
            protected Revision(int major, int minor, bool isUndefined) : base(major, minor, isUndefined) { }
            public static Revision CreateUndefined() { return new Revision(0, 0, true); }
            /// <summary>
            /// Each major step restarts the minor at 1, so 2 3 becomes 3 1, while NextMinor turns 2
            /// 3 into 2 4.
            /// </summary>
            public Revision NextMajor() { return new Revision(Major + 1, 1); }
            public Revision NextMinor() { return new Revision(Major, Minor + 1); }
            /// <summary>
            /// Returns null at or below major 1 instead of producing major 0, and a previous major
            /// also starts at minor 1. PreviousMinor likewise returns null at minor 1 or below.
            /// </summary>
            public Revision PreviousMajor() {
                if(Major <= 1) { return null; } else { return new Revision(Major - 1, 1); } }
            public Revision PreviousMinor() {
                if(Minor <= 1) { return null; } else { return new Revision(Major, Minor - 1); } }
            public static Revision First() { return new Revision(1, 1); }
            /// <summary>
            /// Gives an empty string for a negative major. Otherwise 3 2 becomes "3 2", the same
            /// prefix CreateArchiveName puts on file names.
            /// </summary>
            public override string ToString() {
                if(Major<0) { return ""; }
                return string.Format("{0} {1}", Major, Minor);
            }

            /// <summary>
            /// Accepts exactly two space-separated integers, ignoring repeated spaces. "3 2" gives
            /// 3 2, while "3", "3 2 1" or "3 x" return false and leave rev null.
            /// </summary>
            public static bool TryParse(string s, out Revision rev) {
                rev = null;
                string[] parts = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if(parts.Length != 2) {
                    return false;
                } else {
                    int majorRev;
                    if(int.TryParse(parts[0], out majorRev) == false) {
                        return false;
                    } else {
                        int minorRev;
                        if (int.TryParse(parts[1], out minorRev) == false) {
                            return false;
                        } else {
                            rev = new Revision(majorRev, minorRev);
                            return true;
                        }
                    }
                }
            }

            /// <summary>
            /// Hands out Version's comparer; the flag picks ascending or descending order.
            /// </summary>
            public static Version.Comparer GetComparer(bool ascending) { return new Version.Comparer(ascending); }
        }

        /// <summary>
        /// Counts the decodable archives of one part. It looks in the live directory and, if that
        /// is missing, in the directory named with DeletedArchiveDirectoryPrefix. Files with minor
        /// 1 count as major and the rest as minor, and the two flags choose which totals are
        /// summed. For 1 1, 1 2 and 2 1, both flags give 3 and Major alone gives 2. The result is 0
        /// when neither directory exists.
        /// </summary>
        public static int CountArchives(string FileRoot, string FileType, string ArchiveRootDir, bool Major, bool Minor) {
            ArgumentCheck.FailOnNullR(0, FileRoot);
            ArgumentCheck.FailOnNullR(1, FileType);
            ArgumentCheck.FailOnNullR(2, ArchiveRootDir);

            ArchiveInfo Info;
            int MajorCount = 0;
            int MinorCount = 0;
            int Out = 0;
            string Dir = ArchiveRootDir + "\\" + FileRoot;
            if(!Directory.Exists(Dir)) {
                Dir = ArchiveRootDir + "\\" + ProjectFileLocations.DeletedArchiveDirectoryPrefix + FileRoot;
            }
            if(Directory.Exists(Dir)) {
                string Pattern = "*." + FileType;
                string[] ArchifePaths = DirectoryHelper.GetDirectoryFiles(Dir, Pattern);
                foreach(string Path in ArchifePaths) {
                    if(DecodeArchiveName(Dir, Path, out Info)) {
                        if(Info._ArchiveMinorRevision == 1) { ++MajorCount; } else { ++MinorCount; }
                    }
                }
            }

            if(Major) { Out += MajorCount; }
            if(Minor) { Out += MinorCount; }
            return Out;
        }

        /// <summary>
        /// Copies FileDir\FileRoot.FileType into ArchiveRootDir\FileRoot under the next revision
        /// name, so the extension of FileName is replaced by FileType. Nothing is archived when the
        /// source file does not exist.
        /// </summary>
        public static void SaveArchive(string FileName, string FileDir, string FileType, string ArchiveRootDir, bool MajorRevision) {
            if(ISpecProfiler.IsTracing) { ISpecProfiler.PrintEnter("ArchiveFile.SaveArchive"); }

            ArgumentCheck.FailOnNullR(0, FileName);
            ArgumentCheck.FailOnNullR(1, FileDir);
            ArgumentCheck.FailOnNullR(2, FileType);
            ArgumentCheck.FailOnNullR(3, ArchiveRootDir);

            string ArchiveDir;
            string ArchivePath;
            string FileRoot = Path.GetFileNameWithoutExtension(FileName);

            // Create archive directories if they don't exist
            if(!Directory.Exists(ArchiveRootDir)) { Directory.CreateDirectory(ArchiveRootDir); }
            // The part directory must exist before CreateArchiveName runs, because that method
            // returns an empty path for a missing directory.
            ArchiveDir = ArchiveRootDir + "\\" + FileRoot;
            if(!Directory.Exists(ArchiveDir)) { Directory.CreateDirectory(ArchiveDir); }

            // Get path to file to be archived and see if it exists
            FileName = FileRoot + "." + FileType;
            string SourcePath = FileDir + "\\" + FileName;
            if(File.Exists(SourcePath)) {
                // Create archive file name
                ArchivePath = CreateArchiveName(ArchiveDir, FileType, MajorRevision);

                // Copy file to archive 
                try { File.Copy(SourcePath, ArchivePath); }
                catch(Exception Err) {
                    // File.Copy without overwrite fails if the target already exists. When the
                    // default handler returns true the exception is rethrown. Otherwise the
                    // failure is only written to the console and the save returns normally.
                    if(DefaultExceptionHandler.Handle(Err)) { throw; }
                    Console.WriteLine("Unable to copy the archive file.");
                    Console.WriteLine(Err.ToString());
                    // we dont have any higher level to log to. if we throw the error back to the upper level
                    // we will only get a second messagebox and then we are stuck. 
                }
            }

            if(ISpecProfiler.IsTracing) { ISpecProfiler.PrintExit("ArchiveFile.SaveArchive"); }
        }
        /// <summary>
        /// Archives a part program from the part program directory into the part archives path,
        /// then runs the marker pass over all archive directories. The pass runs after the copy, so
        /// a newly created archive directory gets its marker at once.
        /// </summary>
        public static void SaveArchive_PartProgram(FileName partProgramFileName, bool isMajorRev) {
            ArgumentCheck.FailOnNullR(0, partProgramFileName);
            ArchiveFile.SaveArchive( (string)partProgramFileName,
                                            ProjectFileLocations.BuildPartProgramPath(),
                                            ProjectFileLocations.PartProgramsExt,
                                            ProjectFileLocations.BuildPartArchivesPath(),
                                            isMajorRev);
            UpdateArchivedPartProgramIDs();
        }
        /// <summary>
        /// Runs the marker pass for each immediate subdirectory of the part archives path;
        /// directories that already hold a marker are skipped inside UpdateArchivedPartProgramID.
        /// </summary>
        public static void UpdateArchivedPartProgramIDs() {
            string[] directories = Directory.GetDirectories(ProjectFileLocations.BuildPartArchivesPath());
            foreach (string directory in directories) { UpdateArchivedPartProgramID(directory); }
        }
        /// <summary>
        /// Gives an archive directory an empty "ID[n].ppid" marker naming the part program ID found
        /// in its newest part program archive. A directory that already has any .ppid file is left
        /// alone, so the marker is written once and never rewritten.
        /// </summary>
        public static void UpdateArchivedPartProgramID(string archivesFolder) {
            ArgumentCheck.FailOnNullR(0, archivesFolder);
            string[] existingPPIDfiles = DirectoryHelper.GetDirectoryFiles(archivesFolder, "*.ppid");
            if (existingPPIDfiles.Length > 0) { return; }
            Revision latestRev;
            // When no archive name decodes, latestRev stays null. GetArchiveByRevision then
            // decodes nothing from the same file list, and its && stops before reading the
            // revision, so the path comes back empty.
            GetLatestRevision(archivesFolder, ProjectFileLocations.PartProgramsExt, out latestRev);
            string lastArchivedPartProgramPath = GetArchiveByRevision(archivesFolder, ProjectFileLocations.PartProgramsExt, latestRev);
            lastArchivedPartProgramPath = (lastArchivedPartProgramPath ?? "").Trim();
            if (lastArchivedPartProgramPath.Length > 0) {
                long? partProgramID; partProgramID = null;
                // Scans line by line for the first <PartProgramID> element whose text parses as a
                // long. For <PartProgramID>42</PartProgramID> the text between the tag and the
                // next '<' is "42". Lines whose value does not parse are passed over and the scan
                // continues.
                using (StreamReader reader = new StreamReader(lastArchivedPartProgramPath)) {
                    while (!reader.EndOfStream) {
                        string line = reader.ReadLine();
                        int startOfValue = line.IndexOf("<PartProgramID>");
                        if (startOfValue >= 0) {
                            startOfValue += "<PartProgramID>".Length;
                            int endOfValue = line.IndexOf('<', startOfValue);
                            string text = line.Substring(startOfValue, endOfValue - startOfValue);
                            long value;
                            if (long.TryParse(text, out value)) {
                                partProgramID = value;
                                break;
                            }
                        }
                    }
                }
                // No marker is written when no ID was found, so the directory is examined again on
                // the next pass.
                if (partProgramID.HasValue) {
                    string path = Path.Combine(archivesFolder, string.Format("ID[{0}].ppid", partProgramID.Value));
                    // The marker is empty and only its name carries the ID. Disposing the stream
                    // returned by File.Create closes the handle at once.
                    using (File.Create(path)) { }
                }
            }
        }
        /// <summary>
        /// Reads the ID from the first .ppid file whose path has a '[' followed later by a ']' and
        /// whose text between them parses; "ID[42].ppid" gives 42. The out value starts as
        /// PartProgramID.Undefined.
        /// </summary>
        private static bool TryGetPartProgramIDFromArchiveDirectory(string archiveDirectory, out PartProgramID partProgramID) {
            partProgramID = PartProgramID.Undefined;
            string[] ppidFilesInFolder = DirectoryHelper.GetDirectoryFiles(archiveDirectory, "*.ppid");
            foreach (string path in ppidFilesInFolder) {
                int startOfNumber = path.IndexOf('[');
                if (startOfNumber >= 0) {
                    ++startOfNumber;
                    int endOfNumber = path.IndexOf(']', startOfNumber);
                    if (endOfNumber > 0) {
                        string IDtext = path.Substring(startOfNumber, endOfNumber - startOfNumber);
                        if (PartProgramID.TryParse(IDtext, out partProgramID)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Collects the distinct IDs from the markers of the part archives subdirectories, in
        /// enumeration order, skipping directories without a readable marker. It does not run the
        /// marker pass first, so only markers already on disk are seen.
        /// </summary>
        public static List<PartProgramID> FindArchivedPartProgramIDs() {
            List<PartProgramID> IDs = new List<PartProgramID>();
            string[] directories = Directory.GetDirectories(ProjectFileLocations.BuildPartArchivesPath());
            PartProgramID partProgramID;
            foreach (string directory in directories) {
                if (TryGetPartProgramIDFromArchiveDirectory(directory, out partProgramID)
                 && !IDs.Contains(partProgramID)) {
                    IDs.Add(partProgramID);
                }
            }
            return IDs;
        }
        /// <returns>Returns a list of part program IDs which have been archived for any lane</returns>
        public static List<PartProgramID> FindArchivedPartProgramIDsForAllLanes() {
            List<PartProgramID> IDs = new List<PartProgramID>();
            // The lane pattern plus a trailing wildcard segment is expanded by
            // DirectoryHelper.MatchDirectories. Each directory it returns is read for a marker,
            // the same way as in the single-path version above.
            List<string> laneArchiveDirectories = DirectoryHelper.MatchDirectories(ProjectFileLocations.BuildPartArchivesLanePattern() + "\\*");
            PartProgramID partProgramID;
            foreach (string directory in laneArchiveDirectories) {
                if (TryGetPartProgramIDFromArchiveDirectory(directory, out partProgramID)
                 && !IDs.Contains(partProgramID)) {
                    IDs.Add(partProgramID);
                }
            }
            return IDs;
        }
        /// <param name="partProgramID">Must be non-undefined</param>
        /// <returns>null if no archive could be found for the specified ppid</returns>
        public static string FindArchiveDirectoryForPartProgramID(PartProgramID partProgramID) {
            // Refreshes markers first, so a directory archived before it had a marker can still be
            // matched. It returns the first directory, in enumeration order, whose marker ID
            // equals the requested one by PartProgramID's == operator.
            UpdateArchivedPartProgramIDs();
            string[] directories = Directory.GetDirectories(ProjectFileLocations.BuildPartArchivesPath());
            PartProgramID directoryPPID;
            foreach (string directory in directories) {
                if (TryGetPartProgramIDFromArchiveDirectory(directory, out directoryPPID)
                 && directoryPPID == partProgramID) {
                    return directory;
                }
            }
            return null;
        }
        /// <summary>
        /// Latest revision among the archives in ArchiveRootDir\FileRoot; only the root and the
        /// part name build the path.
        /// </summary>
        public static void GetLatestArchiveRevision( string FileRoot, string FileDir, string FileType, string ArchiveRootDir, out Revision Revision) {
            string ArchiveDir = ArchiveRootDir + "\\" + FileRoot;

            GetLatestRevision(ArchiveDir, FileType, out Revision);
        }
        /// <summary>
        /// Lists parts whose archive directory name lacks DeletedArchiveDirectoryPrefix, with the
        /// part name taken from the last path segment. _TotalArchives counts every file with the
        /// extension, whether its name decodes or not.
        /// </summary>
        public static List<ArchiveData> ListArchivedParts(string ArchiveRootDir, string FileType) {
            List<ArchiveData> out_Archives = new List<ArchiveData>();
            if(Directory.Exists(ArchiveRootDir)) {
                string PartName;
                bool Deleted;
                string Pattern = "*.*";
                string[] Archives = Directory.GetDirectories(ArchiveRootDir, Pattern);
                ArchiveData archive;
                foreach(string Path in Archives) {
                    Deleted = IsArchiveDeleted(Path, out PartName);
                    if(!Deleted) {
                        archive = new ArchiveData();
                        archive._ArchiveDeleted = IsArchiveDeleted(Path, out PartName);
                        archive._ArchiveName = PartName;
                        archive._TotalArchives = CountArchives(Path, FileType);
                        out_Archives.Add(archive);
                    }
                }
            }
            return out_Archives;
        }
        /// <summary>
        /// Same walk as ListArchivedParts, keeping only the prefixed directories. The prefix is
        /// stripped from _ArchiveName, so a deleted and a live directory for the same part report
        /// the same name.
        /// </summary>
        public static List<ArchiveData> ListDeletedArchivedParts(string ArchiveRootDir, string FileType) {
            List<ArchiveData> out_Archives = new List<ArchiveData>();
            if(Directory.Exists(ArchiveRootDir)) {
                string PartName;
                bool Deleted;
                string Pattern = "*.*";
                string[] Archives = Directory.GetDirectories(ArchiveRootDir, Pattern);
                ArchiveData archive;
                foreach(string Path in Archives) {
                    Deleted = IsArchiveDeleted(Path, out PartName);
                    if(Deleted) {
                        archive = new ArchiveData();
                        archive._ArchiveDeleted = Deleted;
                        archive._ArchiveName = PartName;
                        archive._TotalArchives = CountArchives(Path, FileType);
                        out_Archives.Add(archive);
                    }
                }
            }
            return out_Archives;
        }
        /// <summary>
        /// Lists the decoded archives of one part in file enumeration order, without sorting.
        /// Deleted is false only when the live directory exists. It stays true when the prefixed
        /// directory is missing as well, and then the list is empty. MajorOnly keeps only entries
        /// with minor 1.
        /// </summary>
        public static List<ArchiveInfo> ArchiveHistory( string FileRoot,
                                                        string FileType,
                                                        string ArchiveRootDir,
                                                        bool MajorOnly,
                                                        out bool Deleted) {
            ArgumentCheck.FailOnNullR(0, FileRoot);
            ArgumentCheck.FailOnNullR(1, FileType);
            ArgumentCheck.FailOnNullR(2, ArchiveRootDir);

            List<ArchiveInfo> Revisions = new List<ArchiveInfo>();
            Deleted = true;
            ArchiveInfo Info;
            string ArchiveDir = ArchiveRootDir + "\\" + FileRoot;
            if(Directory.Exists(ArchiveDir)) { Deleted = false; }
            else {
                Deleted = true;
                ArchiveDir = ArchiveRootDir + "\\" + ProjectFileLocations.DeletedArchiveDirectoryPrefix + FileRoot;
            }

            if(Directory.Exists(ArchiveDir)) {
                bool Use;
                string Pattern = "*." + FileType;
                string[] ArchifePaths = DirectoryHelper.GetDirectoryFiles(ArchiveDir, Pattern);
                foreach(string Path in ArchifePaths) {
                    if(DecodeArchiveName(ArchiveDir, Path, out Info)) {
                        if(MajorOnly) {
                            if(Info._ArchiveMinorRevision == 1) { Use = true; } else { Use = false; }
                        } else { Use = true; }
                        if(Use) { Revisions.Add(Info); }
                    }
                }
            }
            return Revisions;
        }
        // Handles IntelliSpec legacy file types (file system based file storage
        public static void GetLatestRevision(string ArchiveDir, string FileType, out Revision revision) {
            if(ISpecProfiler.IsTracing) { ISpecProfiler.PrintEnter("ArchiveFile.GetLatestRevision"); }

            revision = null;
            if(!Directory.Exists(ArchiveDir)) {
                return;
            }

            ArchiveInfo Info;
            string Pattern = "*." + FileType;
            string[] ArchifePaths = DirectoryHelper.GetDirectoryFiles(ArchiveDir, Pattern);
            foreach(string Path in ArchifePaths) {
                if(DecodeArchiveName(ArchiveDir, Path, out Info)) {
                    Revision tryRev = new Revision(Info._ArchiveMajorRevision, Info._ArchiveMinorRevision);
                    if((null == revision) || (tryRev > revision)) { revision = tryRev; }
                }
            }

            if(ISpecProfiler.IsTracing) { ISpecProfiler.PrintExit("ArchiveFile.GetLatestRevision"); }
        }
        /// <summary>
        /// The current part program's latest revision, null without one. Both lookups run, and the
        /// second result replaces the first.
        /// </summary>
        public static void GetLatestRevision(out Revision revision) {
            revision = null;
            InspectionPartProgram part = InspectionManager.Instance()._CurrentPartProgram;
            if(null == part) { return; }
            PartProgramDescriptor ppd = new PartProgramDescriptor(part._PartProgramName, part._PartProgramID);
            GetLatestRevision(ppd, out revision);

            FileName ProgramFileName = PartProgramFileHelper.CreateBareFileName(new StringBuilder(),
                                                                new PartProgramFileInfo(part._PartProgramID, part._PartProgramName));
            string ArchiveDir = (string)ProjectFileLocations.BuildPartArchivesDirectory(ProgramFileName);
            string FileType = ProjectFileLocations.PartArchivesExt;
            GetLatestRevision(ArchiveDir, FileType, out revision);
        }
        /// <summary>
        /// Looks in the archive directory built from the descriptor's ID and name, for files with
        /// PartArchivesExt; revision stays null when none decode.
        /// </summary>
        public static void GetLatestRevision(PartProgramDescriptor ppd, out Revision revision) {
            revision = null;
            FileName ProgramFileName = PartProgramFileHelper.CreateBareFileName(new StringBuilder(),new PartProgramFileInfo(ppd._ID, ppd._Name));
            string ArchiveDir = (string)ProjectFileLocations.BuildPartArchivesDirectory(ProgramFileName);
            string FileType = ProjectFileLocations.PartArchivesExt;
            GetLatestRevision(ArchiveDir, FileType, out revision);
        }
        /// <summary>
        /// Returns the current part program's latest revision as "major minor", or an empty string
        /// when no part program is loaded or it has no archive.
        /// </summary>
        public static string GetLatestRevisionString() {
            InspectionPartProgram part = InspectionManager.Instance()._CurrentPartProgram;
            if(null == part) { return ""; }
            PartProgramDescriptor ppd = new PartProgramDescriptor(part._PartProgramName, part._PartProgramID);
            return GetLatestRevisionString(ppd);
        }
        public static string GetLatestRevisionString(PartProgramDescriptor ppd) {
            Revision rev;
            GetLatestRevision(ppd, out rev);
            if(null != rev) { return rev.ToString(); }
            return "";
        }
        /// <summary>
        /// Returns the path of the archive with exactly the given major and minor, or an empty
        /// string. If several names decode to the same revision, the last one enumerated wins
        /// because the loop does not stop. Revision is read only after a name decodes.
        /// </summary>
        public static string GetArchiveByRevision(string ArchiveDir, string FileType, Revision Revision) {
            string Out_ArchivePath = "";

            ArchiveInfo Info;
            string Pattern = "*." + FileType;
            string[] ArchifePaths = DirectoryHelper.GetDirectoryFiles(ArchiveDir, Pattern);
            foreach(string Path in ArchifePaths) {
                if(DecodeArchiveName(ArchiveDir, Path, out Info) &&
                    Info._ArchiveMajorRevision == Revision.Major &&
                    Info._ArchiveMinorRevision == Revision.Minor) {
                    Out_ArchivePath = Path;
                }
            }

            return Out_ArchivePath;
        }

        #region Private
        /// <summary>
        /// Builds the full path for the next archive: one past the latest revision in the
        /// directory, or 1 1 when there is none. With latest 2 3, a major save gives a name
        /// starting "3 1 " and a minor save "2 4 ". The date, a 12-hour time such as 04.08 PM, and
        /// the extension follow. The result is empty when the directory is missing.
        /// </summary>
        private static string CreateArchiveName(string ArchiveDir, string FileType, bool MajorRevision) {
            string Out_ArchivePath = "";

            string TimeString;
            Revision Revision = null;
            if (Directory.Exists(ArchiveDir)) {
                GetLatestRevision(ArchiveDir, FileType, out Revision);
                if(MajorRevision) { Revision = (null != Revision) ? Revision.NextMajor() : Revision.First(); }
                else {              Revision = (null != Revision) ? Revision.NextMinor() : Revision.First(); }

                // The date part must stay in step with DecodeArchiveName, which splits on spaces
                // and on the '.' between hour and minute. The month names use the invariant
                // culture.
                string Format = @"MMM dd yyyy hh.mm tt";
                TimeString = DateTime.Now.ToString(Format, System.Globalization.CultureInfo.InvariantCulture);

                Out_ArchivePath = ArchiveDir + "\\" + Revision.ToString() + " " + TimeString + "." + FileType;
            }

            return Out_ArchivePath;
        }
        /// <summary>
        /// Returns the text from Start up to the next SearchString and moves Start just past that
        /// separator. For "3 2 Mar" with Start 0 and " ", the token is "3" and Start becomes 2.
        /// When the separator is not found, the token is empty and Start is unchanged. Two adjacent
        /// separators give an empty token but still advance Start.
        /// </summary>
        private static string ExtractToken(string Source, string SearchString, ref int Start) {
            string Any = "";
            int Length = Source.Length - Start;
            int TokenLength = 0;
            int END = Source.IndexOf(SearchString, Start, Length);
            TokenLength = END - Start;
            if(Start != -1 && (END != -1) && TokenLength > 0) {
                Any = Source.Substring(Start, TokenLength);
            }
            if(END != -1) { Start = END + SearchString.Length; }
            return Any;
        }
        /// <summary>
        /// Parses one archive file name into Info and returns false if any number fails to parse.
        /// The part name comes from the last segment of ArchiveDir, with
        /// DeletedArchiveDirectoryPrefix removed. Info is filled even on failure, with the date
        /// left at DateTime.Now and unparsed revision numbers at 0.
        /// </summary>
        private static bool DecodeArchiveName(string ArchiveDir, string ArchivePath, out ArchiveInfo Info) {
            // Archived file name format is:
            // <Major Version> <Minor Version> <MMM> <dd> <Year> <hh> <mm> <PM|AM> \- for example - 1 1 Jan 25 2010 04:08 PM
            ArchiveInfo infoOut = new ArchiveInfo();
            string Section = "";
            int Out;
            bool Ok = true;
            int Start = 0;
            int Month = 1;
            int Day = 1;
            int Year = 2000;
            int Hour = 0;
            int Minute = 0;
            char[] S = { '\\', '/' };
            // Archive dir is the full path
            infoOut._ArchiveDate = DateTime.Now;

            infoOut._ArchiveMajorRevision = 0;
            infoOut._ArchiveMinorRevision = 0;
            infoOut._ArchiveName = "";

            // Archive part name extraction from the archive directory
            Start = ArchiveDir.LastIndexOfAny(S) + 1;
            if(Start != -1) { Section = ArchiveDir.Substring(Start); }
            else { Ok = false; }
            if(Section.Contains(ProjectFileLocations.DeletedArchiveDirectoryPrefix)) {
                infoOut._ArchiveName = Section.Replace(ProjectFileLocations.DeletedArchiveDirectoryPrefix, "");
            } else { infoOut._ArchiveName = Section; }

            // Archived file name extraction from the archive file name - use file name (not path)
            Start = ArchivePath.LastIndexOfAny(S) + 1;
            if(Start != -1) { ArchivePath = ArchivePath.Substring(Start); }
            else { Ok = false; ArchivePath = ""; }

            Start = 0;
            // Each call advances Start, so the order of the ExtractToken calls below must follow
            // the layout CreateArchiveName writes.
            Section = ExtractToken(ArchivePath, " ", ref Start);
            if(int.TryParse(Section, out Out)) { infoOut._ArchiveMajorRevision = Out; } else { Ok = false; }

            Section = ExtractToken(ArchivePath, " ", ref Start);
            if(int.TryParse(Section, out Out)) { infoOut._ArchiveMinorRevision = Out; } else { Ok = false; }

            // An unrecognised month becomes January without marking the name as invalid.
            Section = ExtractToken(ArchivePath, " ", ref Start);
            Section = Section.ToUpper();
            switch(Section) {
                case "JAN": Month = 1; break;
                case "FEB": Month = 2; break;
                case "MAR": Month = 3; break;
                case "APR": Month = 4; break;
                case "MAY": Month = 5; break;
                case "JUN": Month = 6; break;
                case "JUL": Month = 7; break;
                case "AUG": Month = 8; break;
                case "SEP": Month = 9; break;
                case "OCT": Month = 10; break;
                case "NOV": Month = 11; break;
                case "DEC": Month = 12; break;
                default: Month = 1; break;
            }

            Section = ExtractToken(ArchivePath, " ", ref Start);
            if(!int.TryParse(Section, out Day)) { Ok = false; }

            Section = ExtractToken(ArchivePath, " ", ref Start);
            if(!int.TryParse(Section, out Year)) { Ok = false; }

            // The hour ends at '.', the minute at the following space, and the AM/PM marker at the
            // '.' before the extension, so "04.08 PM.ext" gives 4, 8 and "PM".
            Section = ExtractToken(ArchivePath, ".", ref Start);
            if(!int.TryParse(Section, out Hour)) { Ok = false; }

            Section = ExtractToken(ArchivePath, " ", ref Start);
            if(!int.TryParse(Section, out Minute)) { Ok = false; }

            Section = ExtractToken(ArchivePath, ".", ref Start);
            Section = Section.ToUpper();
            switch(Section) {
                case "AM": break;
                // PM adds 12 except at 12, so 04 PM becomes 16 and 12 PM stays 12.
                case "PM": if(Hour != 12) { Hour += 12; } if(Hour > 23) { Hour -= 24; } break;
                default: break;
            }
            
            // The date is built only when every number parsed; a name that failed keeps
            // DateTime.Now.
            if(Ok) {
                DateTime date = new DateTime(Year, Month, Day, Hour, Minute, 0);
                infoOut._ArchiveDate = date;
            }

            Info = infoOut;

            return Ok;
        }
        /// <summary>
        /// Same search as GetArchiveByRevision, except that a missing directory returns an empty
        /// string without listing files.
        /// </summary>
        private static string FindArchive(string ArchiveDir, string FileType, Revision Revision) {
            ArchiveInfo Info;
            string Out_ArchivePath = "";

            if(Directory.Exists(ArchiveDir)) {
                string Pattern = "*." + FileType;
                string[] ArchifePaths = DirectoryHelper.GetDirectoryFiles(ArchiveDir, Pattern);
                foreach(string Path in ArchifePaths) {
                    if(DecodeArchiveName(ArchiveDir, Path, out Info) &&
                        Info._ArchiveMajorRevision == Revision.Major &&
                        Info._ArchiveMinorRevision == Revision.Minor) {
                        Out_ArchivePath = Path;
                    }
                }
            }

            return Out_ArchivePath;
        }
        /// <summary>
        /// A path that contains DeletedArchiveDirectoryPrefix anywhere marks a deleted part. Every
        /// occurrence of the prefix is removed and the last segment becomes the name, so a
        /// directory named with the prefix followed by Widget yields Widget and true.
        /// </summary>
        private static bool IsArchiveDeleted(string ArchiveDir, out string PartProgramName) {
            bool Deleted = false;
            PartProgramName = ArchiveDir;
            if(ArchiveDir.Contains(ProjectFileLocations.DeletedArchiveDirectoryPrefix)) {
                Deleted = true;
                PartProgramName = ArchiveDir.Replace(ProjectFileLocations.DeletedArchiveDirectoryPrefix, "");
            }
            int Start;
            char[] S = { '\\', '/' };
            Start = PartProgramName.LastIndexOfAny(S) + 1;
            if(Start != -1) { PartProgramName = PartProgramName.Substring(Start); }
            return Deleted;
        }
        /// <summary>
        /// Counts every file with the extension, whether or not its name decodes, and returns 0 for
        /// a missing directory.
        /// </summary>
        private static int CountArchives(string ArchiveDir, string FileType) {
            int Count = 0;
            if(Directory.Exists(ArchiveDir)) {
                string Pattern = "*." + FileType;
                string[] ArchifePaths = DirectoryHelper.GetDirectoryFiles(ArchiveDir, Pattern);
                Count += ArchifePaths.Length;
            }
            return Count;
        }
        #endregion
    }
}
