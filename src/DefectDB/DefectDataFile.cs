/*
 * Finds, prepares and reads the defect data file kept in the root of a drive labelled for the
 * defect database. Preparation can quick-format the drive first, then sizes the file to 95% of
 * free space and writes the initial layout. That layout is a file header at offset 0 pointing to
 * the name table, the catalog and the data range, plus a placeholder record at DataLast. Each
 * record in the data range holds an ItemHeader, sensor data and an ItemFooter, and links back to
 * the previous record through PrevRecordStart. Reader.Open must run first: it loads the header
 * into an object shared with ItemEnumerator, which walks records to build catalogs, while
 * ItemRandomAccessReader reads one record at a time once it is given the valid range.
 * TestDataWriter fills a prepared file with simulated records on its own thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using static Logging.Log;
using Microsoft.Win32.SafeHandles;
using Misc.Attributes;
using Misc.DateAndTime;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using static Misc.Text.Message;
using Selmerix.Localization;

namespace DefectDB
{
    /// <summary>
    /// The DefectDataFile handles the structure of the DefectData.dat file.
    /// All functions work directly with the file rather than in memory.
    /// This class is not thread-safe!
    /// </summary>
    public partial class DefectDataFile
    {
        /// <summary>
        /// Name of the data file, which always sits directly in a root directory: the labelled
        /// drive's root (GetDataFileFullPath) or the configured root (GetFullPath).
        /// </summary>
        private const string DATA_FILE_NAME = "DefectData.dat";

        private const string m_DEFECT_DRIVE_VOLUME_NAME = "Defect DB";
        /// <summary>
        /// Volume label that marks the database drive. When the ThemesHelper flag checked here is
        /// set, the upper-case form is returned, and FindDefectDBDrive then compares upper-cased
        /// labels, so the match ignores letter case; otherwise the comparison is exact.
        /// </summary>
        public static string DEFECT_DRIVE_VOLUME_NAME
        {
            get
            {
                if (ThemesHelper.DonsPC) { return m_DEFECT_DRIVE_VOLUME_NAME.ToUpper(); }
                else { return m_DEFECT_DRIVE_VOLUME_NAME; }
            }
        }

        /// <summary>
        /// Joins the drive's root name with the file name; for example, a root of "E:\" gives
        /// "E:\DefectData.dat".
        /// </summary>
        private static string GetDataFileFullPath(DriveInfo drive)
        {
            return Path.Combine(drive.RootDirectory.Name, DATA_FILE_NAME);
        }

        /// <summary>
        /// Returns the path from GetFullPath only when a file already exists there. Null covers two
        /// cases, no drive or root found and a file not yet prepared, and the result does not tell
        /// them apart.
        /// </summary>
        public static string FindDataFile()
        {
            string fileName = GetFullPath();
            if (fileName == null)
            {
                return null;
            }

            if (!File.Exists(fileName))
            {
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// Result of GetSizes: the file size, the bytes left after the reserved area, how many
        /// records of each image size fit, and the file size a requested minimum count would need.
        /// SizeError is set only by the preparation path, never by GetSizes.
        /// </summary>
        public class SizeInfo
        {
            public long BytesInFile;
            /// <summary>
            /// BytesInFile minus FileHeader.DataRangeFirst_. A file smaller than that gives a
            /// negative value, and the image counts become negative too.
            /// </summary>
            public long BytesUsable;

            public long MaxImages_640x480;
            public long MaxImages_1360x1024;
            /// <summary>
            /// Reserved area plus the requested number of 1360x1024 records; UseAvailableSpace
            /// reports it in MB when the requested size is rejected.
            /// </summary>
            public long MinSizeNeeded_bytes;

            public bool SizeError;
        }

        /// <summary>
        /// Quick-formats the labelled drive with the Windows format tool and returns the drive
        /// found at the same root afterwards. Returns null when the drive isn't ready, isn't
        /// labelled for the database, or the format didn't finish, and also when the default
        /// handler swallows an exception. Only the two precondition failures add messages to msgs.
        /// </summary>
        private static DriveInfo FullFormat(
            DriveInfo driveToFormat, Recorder msgs)
        {
            try
            {
                // Root directory name, such as "E:\", used for messages, for the dummy file path
                // and for the drive letter passed to format.
                string label = driveToFormat.RootDirectory.Name;

                if (!driveToFormat.IsReady)
                {
                    msgs.add(MsgType.Error,
                             Msg.S(
                                 Str.Drive_R0_is_not_ready_.Dflt,
                                 (Name)label));
                    return null;
                }

                // Refuses any drive not already labelled for the database, so only such a drive
                // can be formatted here.
                if (driveToFormat.VolumeLabel != DEFECT_DRIVE_VOLUME_NAME)
                {
                    msgs.add(MsgType.Error,
                             Msg.S(
                                 Str.Drive_R0_is_not_labeled_as_a_defect_database_drive_.Dflt,
                                 (Name)label));
                    return null;
                }

                // create a dummy file on the drive to use later to determine if
                // the format was aborted (the format later deletes it when it
                // is cleaning up the disk).
                string t = DateTime.Now.ToString("s").Replace(':', '_');
                // The sortable "s" timestamp contains colons, which Windows file names can't hold,
                // so they are replaced with underscores; the timestamp makes each run use a new
                // file name.
                string dummyFile = Path.Combine(label, "dummy" + t + ".txt");
                // The writer is disposed before format runs, so the dummy file is closed when the
                // volume is dismounted.
                using (StreamWriter wrt = new StreamWriter(dummyFile))
                {
                    wrt.WriteLine("empty");
                }

                // The format tool is resolved through %SystemRoot% rather than the search path.
                string fullFormatCom = System.Environment.ExpandEnvironmentVariables(@"%SystemRoot%\system32\format.com");
                // The drive letter is the root name up to and including the colon: "E:\" gives
                // colon index 1 and driveLetter "E:".
                int colon = label.IndexOf(':');
                string driveLetter = label.Substring(0, colon + 1);
                // Quick NTFS format with a 64K allocation unit; /X dismounts the volume first and
                // /y is passed so the tool does not stop for a confirmation.
                string args = driveLetter + " /FS:NTFS /Q /X /A:64K /y";
                ProcessStartInfo startInfo = new ProcessStartInfo(fullFormatCom, args);
                Process proc = Process.Start(startInfo);
                // Blocks until format exits. Its exit code is not read; the dummy-file check below
                // decides success.
                proc.WaitForExit();

                DriveInfo addedDrive = null;
                // Looks the drive up again after formatting: the first ready drive whose root name
                // starts with the old root name is used.
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive.IsReady && drive.RootDirectory.Name.StartsWith(label))
                    {
                        addedDrive = drive;
                        break;
                    }
                }

                // format erases the volume label; put it back
                if (addedDrive != null)
                {
                    addedDrive.VolumeLabel = DEFECT_DRIVE_VOLUME_NAME;
                }

                // A dummy file that is still present means format stopped before it cleaned the
                // disk. By this point the label has already been restored, even in that case.
                bool formatRanToCompletion = !File.Exists(dummyFile);
                if (!formatRanToCompletion)
                {
                    return null;
                }

                return addedDrive;
            }
            catch (Exception exc)
            {
                // The default handler decides whether to rethrow; otherwise the failure is
                // reported as null, like the other failures.
                if (DefaultExceptionHandler.Handle(exc)) { throw; }
                return null;
            }
        }

        /// <summary>
        /// Selects whether Prepare formats the drive before creating the file (FullFormat) or only
        /// sizes a file in the current free space (AvailableSpace).
        /// </summary>
        public enum PrepareMode
        {
            FullFormat,
            AvailableSpace
        }

        /// <summary>
        /// Creates or resizes the data file to a fraction of the drive's free space and writes the
        /// initial layout. It refuses when the file would hold fewer than 500,000 records of
        /// 1360x1024 and smaller files aren't allowed. Example: 1,000,000,000 free bytes at 0.95
        /// give a 950,000,000-byte file.
        /// </summary>
        private static SizeInfo UseAvailableSpace(
            DriveInfo driveToUse, double fractionToUse,
            bool allowSizeSmallerThan500kImages,
            Recorder msgs)
        {
            string fileFullPath = GetDataFileFullPath(driveToUse);
            long driveFreeSpace = driveToUse.TotalFreeSpace;
            long fileSize = (long)(driveFreeSpace * fractionToUse);
            int minDesiredImages = 500000;
            // Sizes are computed before any file is touched, so a rejected size leaves the drive
            // unchanged.
            SizeInfo sizes = GetSizes(fileSize, minDesiredImages);
            // A rejected size produces three error messages (the rejection, the minimum in MB and
            // the requested size in MB) and sets SizeError, but writes no file.
            if (sizes.MaxImages_1360x1024 < minDesiredImages && !allowSizeSmallerThan500kImages)
            {
                sizes.SizeError = true;
                msgs.add(MsgType.Error,
                         Msg.S(
                             Str.The_requested_size_for_the_defect_data_file_is_too_small_.Dflt));
                msgs.add(MsgType.Error,
                         Msg.S(
                             Str.Minimum_size_needed_R0_MB.File,
                             (double)(sizes.MinSizeNeeded_bytes / 1024d / 1024d)));
                msgs.add(MsgType.Error,
                         Msg.S(
                             Str.Size_requested_R0_MB.File,
                             (double)(sizes.BytesInFile / 1024d / 1024d)));
            }
            else
            {
                // OpenOrCreate keeps an existing file. SetLength then grows or cuts it to the
                // computed size, and WriteInitialData overwrites the header, name table, catalog
                // and placeholder record.
                using (FileStream fs = new FileStream(fileFullPath, FileMode.OpenOrCreate))
                {
                    fs.SetLength(fileSize);
                    WriteInitialData(fs);
                    fs.Flush();
                }
            }
            return sizes;
        }

        /// <summary>
        /// Runs the chosen preparation and passes back, through drive, the drive that was actually
        /// used. A failed format either falls back to the available-space path with an error
        /// message or ends with SizeError and no file, depending on
        /// prepareAvailableSpaceOnFormatFail.
        /// </summary>
        private SizeInfo Prepare(ref DriveInfo drive, PrepareMode mode,
                                 bool allowSizeSmallerThan500kImages,
                                 bool prepareAvailableSpaceOnFormatFail,
                                 Recorder msgs)
        {
            DriveInfo formatted = drive;
            if (mode == PrepareMode.FullFormat)
            {
                formatted = FullFormat(drive, msgs);
                if (formatted == null)
                {
                    if (prepareAvailableSpaceOnFormatFail)
                    {
                        msgs.add(MsgType.Error,
                                 Msg.S(
                                     Str.Formatting_drive_R0_failed_preparing_available_space_instead_.Dflt,
                                     (Name)drive.RootDirectory.Name));
                        formatted = drive;
                    }
                    else
                    {
                        return new SizeInfo {SizeError = true};
                    }
                }
            }
            // Both modes end here. The file takes 95% of the drive's free space, so after a full
            // format it is sized against the freshly formatted volume.
            SizeInfo sizes = UseAvailableSpace(formatted, 0.95, allowSizeSmallerThan500kImages, msgs);
            // Assigned after sizing so that the caller's messages name the drive that was
            // prepared.
            drive = formatted;
            return sizes;
        }

        /// <summary>
        /// Prepares Defect Data File in the specified way.
        /// </summary>
        /// <param name="mode">FullFormat - Whole defect database disk is formatted; AvailableSpace - Available space on defect disk is used</param>
        /// <param name="allowSizeSmallerThan500kImages"></param>
        /// <param name="prepareAvailableSpaceOnFormatFail"></param>
        /// <param name="msgs"></param>
        /// <returns>false if preparation had error.</returns>
        public bool TryEnsurePrepared(PrepareMode mode,
                                      bool allowSizeSmallerThan500kImages,
                                      bool prepareAvailableSpaceOnFormatFail,
                                      Recorder msgs)
        {
            // Only the labelled drive is searched here, not the configured root that GetFullPath
            // can fall back to.
            DriveInfo prepareDrive = FindDefectDBDrive();
            if (prepareDrive == null)
            {
                msgs.add(Selmerix.Localization.Msg.S(
                    Str.No_Defect_DB_drive_was_found_.Dflt));
                return false;
            }

            string fileFullPath = GetDataFileFullPath(prepareDrive);
            if (File.Exists(fileFullPath))
            {
                // Verify header signature if a file exists
                using (FileStream fs = new FileStream(fileFullPath, FileMode.Open,
                                                      FileAccess.Read, FileShare.ReadWrite))
                {
                    // Only the signature bytes at offset 0 are compared. A match counts as already
                    // prepared, and the file is left untouched; any other existing file goes
                    // through Prepare. FileShare.ReadWrite lets this check run while a writer
                    // holds the file open.
                    if (FileHeader.VerifySignature(fs))
                    {
                        return true;
                    }
                }
            }

            SizeInfo sizes = Prepare(ref prepareDrive, mode, allowSizeSmallerThan500kImages,
                                     prepareAvailableSpaceOnFormatFail, msgs);
            // SizeError covers both a rejected size and a failed format that had no fallback.
            if (sizes.SizeError)
            {
                msgs.add(MsgType.Error,
                         Msg.S(Str.Preparation_of_drive_R0_failed_.Dflt,
                               (Name)prepareDrive.RootDirectory.Name));
                return false;
            }

            // Bytes are converted to GB by dividing by 1024 three times; for example,
            // 2,147,483,648 usable bytes are reported as 2.0.
            double usableSpace_GB = sizes.BytesUsable / 1024.0 / 1024 / 1024;
            long maxImagesSmall = sizes.MaxImages_640x480;
            long maxImagesLarge = sizes.MaxImages_1360x1024;

            msgs.add(MsgType.Info,
                     Msg.S(
                         Str.Drive_R0_was_prepared_for_use_with_the_defect_database_.Dflt,
                         (Name)prepareDrive.RootDirectory.Name));
            msgs.add(MsgType.Info,
                     Msg.S(
                         Str.Space_available_in_data_file_R0_GB.Dflt,
                         usableSpace_GB));
            msgs.add(MsgType.Info,
                     Msg.S(
                         Str.Max_number_of_640x480_images_R0.Stored,
                         maxImagesSmall));
            msgs.add(MsgType.Info,
                     Msg.S(
                         Str.Max_number_of_1360x1024_images_R0.Stored,
                         maxImagesLarge));
            return true;
        }


        /// <summary>
        /// Returns the first ready drive whose label matches, in the order DriveInfo.GetDrives
        /// lists them. Drives that aren't ready are skipped before their label is read. When two
        /// drives carry the label, only the first is ever used.
        /// </summary>
        private static DriveInfo FindDefectDBDrive()
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady)
                {
                    bool labelMatches = false;
                    if (ThemesHelper.DonsPC)
                    {
                        // Upper-casing the drive's label makes the match case-insensitive in this
                        // mode, because the property then returns the upper-case name.
                        labelMatches = drive.VolumeLabel.ToUpper() == DEFECT_DRIVE_VOLUME_NAME;
                    }
                    else
                    {
                        labelMatches = drive.VolumeLabel == DEFECT_DRIVE_VOLUME_NAME;
                    }

                    if (labelMatches)
                    {
                        return drive;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The configured root is used only when DefectDBAccess finds no labelled drive. Otherwise,
        /// or when no root is configured, the labelled drive found by the local search decides.
        /// Returns null when neither exists.
        /// </summary>
        public static string GetFullPath()
        {
            // The setting SELMERIX_DEFECTDB_ROOT stands for the labelled drive (DefectDBAccess).
            string root = DefectDBAccess.FindDefectDBRoot();
            if (root != null && DefectDBAccess.FindDefectDBDrive() == null)
            {
                return Path.Combine(root, DATA_FILE_NAME);
            }
            DriveInfo drive = FindDefectDBDrive();
            if (drive != null)
            {
                return GetDataFileFullPath(drive);
            }

            return null;
        }

        /// <summary>
        /// True when 0 &lt;= pos &lt; length. For a 1,000-byte stream, 999 is inside and 1,000 is
        /// not.
        /// </summary>
        public static bool IsInsideFile(Stream strm, long pos)
        {
            // negative positions become huge unsigned values and fall outside
            ulong upos = (ulong)pos;
            ulong ulength = (ulong)strm.Length;
            return upos < ulength;
        }

        /// <summary>
        /// Validates the header and then the name table at the position the header gives, reporting
        /// problems through msgs. The parsed values are discarded, so only the true/false result
        /// matters; Reader.ReadHeaderAndTables runs the same checks and keeps the values.
        /// </summary>
        public static bool ReadHeaderAndTables(FileStream fs, Recorder msgs)
        {
            fs.Position = 0;
            // The buffer is sized to hold the header and the whole name table, with 4096 bytes to
            // spare.
            int nBufferSize = FileHeader.GetSizeInFile() + NameTable.GetSizeInFile() + 4096;
            using (BufferedStream bs = new BufferedStream(fs, nBufferSize))
            using (BinaryReader rd = new BinaryReader(bs))
            {
                // Read checks the start and end signatures and the version; a null result means a
                // message is already in msgs.
                FileHeader? header = FileHeader.Read(rd, msgs);
                if (!header.HasValue)
                {
                    return false;
                }
                long nameTableStart = header.Value.NameTableStart;
                // Checked before the seek below: a name table position that is negative or at or
                // past the end of the file is rejected.
                if (!IsInsideFile(fs, nameTableStart))
                {
                    msgs.add(Msg.L(
                        "@Name table indicated position ({0}) is outside of file (length = {0})", nameTableStart, fs.Position));
                    return false;
                }
                // The seek goes through the reader's base stream, the BufferedStream, so its
                // buffer stays in step with the new position.
                rd.BaseStream.Position = header.Value.NameTableStart;
                NameSet[] nameSets = NameTable.Read(rd, msgs);
                if (nameSets == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A record's size is the header, the camera metadata and the footer plus the image bytes;
        /// a 640x480 record adds 640*480 = 307,200 bytes. Capacity is floor(usable / record size).
        /// MinSizeNeeded adds the requested count of large records to the reserved area.
        /// </summary>
        public static SizeInfo GetSizes(long lgthFile_bytes, int nMinImages_1360x1024)
        {
            // Bytes before FileHeader.DataRangeFirst_ are not counted as usable for records.
            long nReserved_bytes = FileHeader.DataRangeFirst_;
            int nHeaderSize = Marshal.SizeOf(typeof (ItemHeader));
            int nFooterSize = Marshal.SizeOf(typeof (ItemFooter));
            int nSensorMetaDataSize = Marshal.SizeOf(typeof (SDDCameraMetaDataV1));
            int nSizeNoSensorData = nHeaderSize + nSensorMetaDataSize + nFooterSize;
            int recordSizeSmall = nSizeNoSensorData + 640*480;
            int recordSizeLarge = nSizeNoSensorData + 1360*1024;

            SizeInfo sizes = new SizeInfo();
            sizes.BytesInFile = lgthFile_bytes;
            sizes.BytesUsable = lgthFile_bytes - nReserved_bytes;
            sizes.MaxImages_640x480 = (long)Math.Floor((double)sizes.BytesUsable / recordSizeSmall);
            sizes.MaxImages_1360x1024 = (long)Math.Floor((double)sizes.BytesUsable / recordSizeLarge);
            // The count is cast to long before multiplying, so 500,000 records of more than a
            // megabyte each don't overflow int arithmetic.
            sizes.MinSizeNeeded_bytes = nReserved_bytes + (long)nMinImages_1360x1024 * recordSizeLarge;
            return sizes;
        }

        #region Reader

        /// <summary>
        /// Reads an existing data file. Open must be called first: it loads the file header into
        /// m_fileHeader and the lane name sets each catalog is built with. Every ItemEnumerator
        /// made from this reader shares that header object. The catalog builders reopen the file
        /// through GetFullPath rather than using the path given to Open.
        /// </summary>
        public class Reader
        {
            /// <summary>
            /// Holds the header in a class, so the same header is shared by reference with each
            /// ItemEnumerator made from this reader.
            /// </summary>
            private readonly FileHeaderObject m_fileHeader = new FileHeaderObject();
            /// <summary>
            /// One NameSet per lane table; null until Open has read the name table.
            /// </summary>
            private NameSet[] m_laneNameSets;

            /// <summary>
            /// Reports the data range from the loaded header. Always returns true, and gives zeros
            /// when no header has been loaded.
            /// </summary>
            public bool GetValidDataRange(out long posFirst, out long nDataRangeSize_bytes)
            {
                posFirst = m_fileHeader.Header.DataRangeFirst;
                nDataRangeSize_bytes = m_fileHeader.Header.nDataRangeSize_bytes;
                return true;
            }

            /// <summary>
            /// Builds the catalog.
            /// </summary>
            /// <returns></returns>
            public DefectDataCatalog BuildCatalog_FromFileCatalog()
            {
                // Uses the catalog stored in the file rather than the records themselves; each
                // slot that looks completely written becomes one catalog item.
                DefectDataCatalog catalog = new DefectDataCatalog(m_laneNameSets);
                string fullPath = DefectDataFile.GetFullPath();
                using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read,
                                                      FileShare.ReadWrite))
                {
                    fs.Position = m_fileHeader.Header.CatalogStart;
                    // The buffer covers the catalog head, 500,000 entries (the slot count
                    // CatalogHead.GetInitialValue writes) and 65,536 extra bytes.
                    int nSizeCatalog = Marshal.SizeOf(typeof (CatalogHead))
                                       + 500000 * Marshal.SizeOf(typeof (CatalogEntry))
                                       + 65536;
                    using (BufferedStream bs = new BufferedStream(fs, nSizeCatalog))
                    using (BinaryReader rd = new BinaryReader(bs))
                    {
                        CatalogHead cat = new CatalogHead();
                        ReadStruct(rd, ref cat);
                        // The entry count comes from the file's catalog head, so that value
                        // decides how many slots are read.
                        catalog.BeginAdd(cat.nEntries);
                        CatalogEntry item = new CatalogEntry();
                        for (int i = 0; i < cat.nEntries; i++)
                        {
                            ReadStruct(rd, ref item);
                            // A slot counts as written when it has a file position and matching
                            // start and end ids. The zeroed slots WriteInitialData writes have
                            // FilePos 0 and are skipped. A slot whose update stopped between the
                            // two ids keeps differing ids, because CatalogEntryGenerator never
                            // reuses a slot's old start id.
                            if (item.FilePos != 0
                                && item.DataID_Start == item.DataID_End) // item written
                            {
                                DefectDataCatalog.Item citem = new DefectDataCatalog.Item();
                                citem.FilePos = item.FilePos;
                                citem.LaneID = item.LaneID;
                                citem.LaneNameID = (NameID) item.LaneNameID;
                                citem.SensorNameID = (NameID) item.SensorNameID;
                                citem.PartProgramNameID = (NameID) item.PartProgramNameID;
                                citem.TimeStamp = UnixTime.ToDateTime(item.PartTimeStamp);
                                citem.CatalogCycle = item.CatalogCycle;
                                // CatalogIndex is the slot number, counted over all slots,
                                // including the skipped ones.
                                citem.CatalogIndex = i;
                                catalog.Add(citem);
                            }
                        }
                        catalog.EndAdd();
                    }
                }
                TraceLine("Number of items in catalog: " + catalog.Count);
                return catalog;
            }

            /// <summary>
            /// Builds the full catalog backward.
            /// </summary>
            /// <returns></returns>
            public DefectDataCatalog BuildFullCatalog_Backward()
            {
                // Walks the records from the newest one back along PrevRecordStart links, adding
                // each item SeekNextOldest accepts, so the items arrive newest first. Trace output
                // reports the read rate every 1,000 items.
                DefectDataCatalog catalog = new DefectDataCatalog(m_laneNameSets);
                Stopwatch timer = new Stopwatch();
                double timerFreq = Stopwatch.Frequency;
                timer.Start();
                // Capacity hint of 500,000, matching the slot count of the on-disk catalog,
                // because the record count isn't known before the walk.
                catalog.BeginAdd(500000);
                string fullPath = DefectDataFile.GetFullPath();
                using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read,
                                                      FileShare.ReadWrite))
                {
                    ItemEnumerator tfind = new ItemEnumerator(this);
                    // When no valid newest record is found, nothing is added and the empty catalog
                    // is returned.
                    if (tfind.SeekToNewest(fs))
                    {
                        DefectDataCatalog.Item item = tfind.CurrentToCatalogItem();
                        catalog.Add(item);
                        int nRead = 0;
                        while (tfind.SeekNextOldest(fs))
                        {
                            catalog.Add(tfind.CurrentToCatalogItem());
                            // Rate over the last 1,000 items: 0.25 s elapsed gives 1000/0.25 =
                            // 4,000 items per second. The timer restarts after each report.
                            if ((++nRead)%1000 == 0)
                            {
                                timer.Stop();
                                double timerTicks = timer.ElapsedTicks;
                                double timerElapsed = timerTicks/timerFreq;
                                double readRate = 1000.0/timerElapsed;
                                TraceLine("Read #" + nRead + " rate: " + readRate +
                                          " per second; pos = " +
                                          tfind.CurrentToCatalogItem().FilePos);
                                timer.Reset();
                                timer.Start();
                            }
                        }
                        catalog.EndAdd();
                    }
                }
                TraceLine("Number of items in catalog: " + catalog.Count);
                return catalog;
            }

            /// <summary>
            /// Builds the full catalog forward, starting at the beginning of the data range.
            /// </summary>
            /// <returns></returns>
            public DefectDataCatalog BuildFullCatalog_Forward()
            {
                // Same loop as the backward walk, but it starts at the first record in the data
                // range and follows record sizes forward in file order.
                DefectDataCatalog catalog = new DefectDataCatalog(m_laneNameSets);
                Stopwatch timer = new Stopwatch();
                double timerFreq = Stopwatch.Frequency;
                timer.Start();
                catalog.BeginAdd(500000);
                string fullPath = DefectDataFile.GetFullPath();
                using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read,
                                                      FileShare.ReadWrite))
                {
                    ItemEnumerator tfind = new ItemEnumerator(this);
                    // Fails, leaving the catalog empty, when the record at DataRangeFirst doesn't
                    // read or its checksum doesn't match.
                    if (tfind.SeekToDataStart(fs))
                    {
                        DefectDataCatalog.Item first = tfind.CurrentToCatalogItem();
                        catalog.Add(first);
                        int nRead = 0;
                        while (tfind.SeekNext(fs))
                        {
                            catalog.Add(tfind.CurrentToCatalogItem());
                            if ((++nRead)%1000 == 0)
                            {
                                timer.Stop();
                                double timerElapsed = timer.ElapsedTicks/timerFreq;
                                double readRate = 1000.0/timerElapsed;
                                TraceLine("Read #" + nRead + " rate: " + readRate +
                                          " per second; pos = " +
                                          tfind.CurrentToCatalogItem().FilePos);
                                timer.Reset();
                                timer.Start();
                            }
                        }
                        catalog.EndAdd();
                    }
                }
                TraceLine("Number of items in catalog: " + catalog.Count);
                return catalog;
            }

            /// <summary>
            /// Same checks as the static version, but it stores the header in the shared
            /// m_fileHeader as soon as the header parses, before the name table is checked, and it
            /// keeps the name sets. A name table failure therefore leaves a loaded header with null
            /// name sets.
            /// </summary>
            private bool ReadHeaderAndTables(FileStream fs, Recorder msgs)
            {
                fs.Position = 0;
                int nBufferSize = FileHeader.GetSizeInFile() + NameTable.GetSizeInFile() + 4096;
                using (BufferedStream bs = new BufferedStream(fs, nBufferSize))
                using (BinaryReader rd = new BinaryReader(bs))
                {
                    FileHeader? header = FileHeader.Read(rd, msgs);
                    if (!header.HasValue)
                    {
                        return false;
                    }
                    m_fileHeader.Header = header.Value;
                    long nameTableStart = header.Value.NameTableStart;
                    if (!IsInsideFile(fs, nameTableStart))
                    {
                        msgs.add(Msg.L(
                            "@Name table indicated position ({0}) is outside of file (length = {0})", nameTableStart, fs.Position));
                        return false;
                    }
                    rd.BaseStream.Position = header.Value.NameTableStart;
                    m_laneNameSets = NameTable.Read(rd, msgs);
                    if (m_laneNameSets == null)
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// The stream opened here only serves the header and name table read and is closed on
            /// return; later reads open the file again.
            /// </summary>
            public bool Open(string sFullPath, Recorder msgs)
            {
                using (FileStream fs = new FileStream(sFullPath, FileMode.Open, FileAccess.Read,
                                                      FileShare.ReadWrite, 4096, false))
                {
                    if (!ReadHeaderAndTables(fs, msgs))
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Moves through the item headers of a data file, using the header loaded by the owning
            /// Reader. SeekToDataStart or SeekToNewest must succeed first to set a current item;
            /// until then SeekNext and SeekNextOldest return false. Each successful seek stores the
            /// current header and its file position, which CurrentToCatalogItem turns into a
            /// catalog item.
            /// </summary>
            public class ItemEnumerator
            {
                private readonly FileHeaderObject m_fileHeader;
                private ItemHeaderObject m_currentItem;
                private long m_posCurrentItem;

                /// <summary>
                /// Returns null before any successful seek. FilePos is set here because
                /// ToCatalogItem leaves it at 0.
                /// </summary>
                public DefectDataCatalog.Item CurrentToCatalogItem()
                {
                    DefectDataCatalog.Item ret = null;
                    if (m_currentItem != null)
                    {
                        ret = m_currentItem.Header.ToCatalogItem();
                        ret.FilePos = m_posCurrentItem;
                    }
                    return ret;
                }

                /// <summary>
                /// Scratch buffer reused by every header read instead of being allocated per item.
                /// </summary>
                readonly byte[] m_itemHeaderBuffer = new byte[Marshal.SizeOf(typeof(ItemHeader))];
                /// <summary>
                /// Reusable holder for a candidate header, copied into m_currentItem only after it
                /// passes the checks.
                /// </summary>
                private ItemHeaderObject m_hdrTemp = new ItemHeaderObject();


                /// <summary>
                /// Shares the reader's header object, so the positions the seeks use come from
                /// whatever Reader.Open loaded.
                /// </summary>
                public ItemEnumerator(Reader outer)
                {
                    m_fileHeader = outer.m_fileHeader;
                }

                /// <summary>
                /// True only when the header read reports eOK; the callers that need a checksum
                /// check do it themselves.
                /// </summary>
                private bool ReadItem(FileStream fs, ref ItemHeader hdr)
                {
                    return (ItemHeader.Read(fs, m_itemHeaderBuffer, ref hdr) == SensorData.Status.eOK);
                }

                /// <summary>
                /// Makes the header at pos current without checking its checksum. It writes into
                /// m_currentItem, so a start or newest seek must have set one first.
                /// </summary>
                internal bool SeekPosition(FileStream fs, long pos)
                {
                    fs.Position = pos;
                    ItemHeaderObject test = new ItemHeaderObject();
                    if (!ReadItem(fs, ref test.Header))
                    {
                        return false;
                    }
                    m_currentItem.Header = test.Header;
                    m_posCurrentItem = pos;
                    return true;
                }

                /// <summary>
                /// Steps forward from the stream's current position by the part of the current
                /// record that follows its header, and accepts the next header only if it reads and
                /// its checksum matches. Example: a record size of 1,000 with a 100-byte header
                /// moves the stream 900 bytes. Returning false ends BuildFullCatalog_Forward's
                /// walk.
                /// </summary>
                public bool SeekNext(FileStream fs)
                {
                    if (m_currentItem == null)
                    {
                        return false;
                    }
                    int sz = m_currentItem.Header.nSize_bytes - m_currentItem.Header.nSizeHeader_bytes;
                    long to = fs.Position + sz;
                    // The target is compared against GetDataRangeLast as a difference; a target
                    // equal to the end of the range still passes this test.
                    if (to - m_fileHeader.Header.GetDataRangeLast() > 0)
                    {
                        return false;
                    }
                    fs.Position = to;
                    if (!ReadItem(fs, ref m_hdrTemp.Header))
                    {
                        return false;
                    }
                    int ck = ItemHeader.CreateCheckSum(m_hdrTemp.Header);
                    if (ck != m_hdrTemp.Header.CheckSum)
                    {
                        return false;
                    }
                    m_currentItem.Header = m_hdrTemp.Header;
                    m_posCurrentItem = to;
                    return true;
                }

                /// <summary>
                /// Follows PrevRecordStart to the previous record. It stops when the link leaves
                /// the data range, or when the header found there is newer than the current one,
                /// which is what a slot looks like after later data overwrote it. No checksum is
                /// checked here.
                /// </summary>
                public bool SeekNextOldest(FileStream fs)
                {
                    if (m_currentItem == null)
                    {
                        return false;
                    }
                    long to = m_currentItem.Header.PrevRecordStart;
                    if (to < m_fileHeader.Header.DataRangeFirst)
                    {
                        return false;
                    }
                    if (to - m_fileHeader.Header.GetDataRangeLast() > 0)
                    {
                        return false;
                    }
                    fs.Position = to;
                    if (!ReadItem(fs, ref m_hdrTemp.Header))
                    {
                        return false;
                    }
                    // ItemHeaderObject < compares session index, then reservation time, then
                    // ticks, so the backward walk only ever moves to older items.
                    if (m_currentItem < m_hdrTemp)
                    {
                        return false;
                    }
                    m_currentItem.Header = m_hdrTemp.Header;
                    m_posCurrentItem = to;
                    return true;
                }

                /// <summary>
                /// Makes the record at DataRangeFirst current when it reads and its checksum
                /// matches. On any failure the current item stays as it was.
                /// </summary>
                public bool SeekToDataStart(FileStream fs)
                {
                    if (!IsInsideFile(fs, m_fileHeader.Header.DataRangeFirst))
                    {
                        return false;
                    }
                    long pos = m_fileHeader.Header.DataRangeFirst;
                    fs.Position = pos;
                    ItemHeaderObject item = new ItemHeaderObject();
                    bool bRet = ReadItem(fs, ref item.Header);
                    int cks = ItemHeader.CreateCheckSum(item.Header);
                    if (cks != item.Header.CheckSum)
                    {
                        bRet = false;
                    }
                    if (bRet)
                    {
                        m_currentItem = item;
                        m_posCurrentItem = pos;
                    }
                    return bRet;
                }

                /// <summary>
                /// Starts at the header's DataLast and keeps stepping forward by each record's size
                /// while the next header reads and compares newer, wrapping to DataRangeFirst past
                /// the end of the range. Records written after DataLast was last stored are
                /// therefore still reached. Only the starting record's read and checksum decide the
                /// return value.
                /// </summary>
                public bool SeekToNewest(FileStream fs)
                {
                    if (!IsInsideFile(fs, m_fileHeader.Header.DataLast))
                    {
                        return false;
                    }
                    long dataRangeLast = m_fileHeader.Header.GetDataRangeLast();
                    long pos = m_fileHeader.Header.DataLast;
                    fs.Position = pos;
                    ItemHeaderObject hi = new ItemHeaderObject();
                    ItemHeaderObject hj = new ItemHeaderObject();
                    bool bRet = ReadItem(fs, ref hi.Header);
                    int cks = ItemHeader.CreateCheckSum(hi.Header);
                    if (cks != hi.Header.CheckSum)
                    {
                        bRet = false;
                    }
                    bool bLoop = bRet;
                    while (bLoop)
                    {
                        // The next record starts nSize_bytes after this one, because that size
                        // includes the header and the footer.
                        long to = pos + hi.Header.nSize_bytes;
                        // Past the end of the data range, the walk wraps to the range's first
                        // record.
                        if (to - dataRangeLast > 0)
                        {
                            to = m_fileHeader.Header.DataRangeFirst;
                        }
                        fs.Position = to;
                        bLoop = ReadItem(fs, ref hj.Header);
                        if (bLoop)
                        {
                            // Only a strictly newer header moves the walk on; an equal or older
                            // one ends it. hj gets a fresh object because hi now refers to the one
                            // just read.
                            bool bRetest = (hj > hi);
                            bool bComp = bRetest;
                            if (bComp)
                            {
                                hi = hj;
                                hj = new ItemHeaderObject();
                                pos = to;
                            }
                            else
                            {
                                bLoop = false;
                            }
                        }
                    }
                    if (bRet)
                    {
                        m_currentItem = hi;
                        m_posCurrentItem = pos;
                    }
                    return bRet;
                }
            }

            /// <summary>
            /// Reads one whole record (header, sensor data, footer) at a given position and keeps
            /// its parts for the caller. Call Open and SetValidRange before ReadItem. On every
            /// failure ItemData is replaced by an ErrorSensorData naming the status and the region.
            /// Dispose closes the stream.
            /// </summary>
            public class ItemRandomAccessReader : IDisposable
            {
                /// <summary>
                /// Starting size of the sensor buffer; ReadItem swaps in a larger buffer when a
                /// record needs more and never shrinks it.
                /// </summary>
                private const int nDefaultSensorDataBufferSize = 1393640;
                readonly byte[] m_itemHeaderBuffer = new byte[Marshal.SizeOf(typeof(ItemHeader))];
                private readonly byte[] m_itemFooterBuffer = new byte[Marshal.SizeOf(typeof(ItemFooter))];

                private ItemHeader m_itemHeader;
                private ItemFooter m_itemFooter;
                private byte[] m_sensorDataBuffer = new byte[nDefaultSensorDataBufferSize];
                private SensorData m_itemData;

                public ItemHeader ItemHeader
                {
                    get
                    {
                        return m_itemHeader;
                    }
                }

                public ItemFooter ItemFooter
                {
                    get
                    {
                        return m_itemFooter;
                    }
                }

                public SensorData ItemData
                {
                    get
                    {
                        return m_itemData;
                    }
                }

                private FileStream m_fs;

                private long m_posFirst;
                public long PosFirst
                {
                    get
                    {
                        return m_posFirst;
                    }
                }

                private long m_nDataRangeSize_bytes;
                public long DataRangeSize_bytes
                {
                    get
                    {
                        return m_nDataRangeSize_bytes;
                    }
                }

                /// <summary>
                /// Must be called before reading. With both values left at 0, lastPos in ReadItem
                /// equals minus the header size, and every position is rejected.
                /// </summary>
                public void SetValidRange(long posFirst, long nSize_bytes)
                {
                    m_posFirst = posFirst;
                    m_nDataRangeSize_bytes = nSize_bytes;
                }

                /// <summary>
                /// Opens the path from GetFullPath for shared reading. An IOException gives false;
                /// other exceptions, such as the one for a null path, propagate to the caller.
                /// </summary>
                public bool Open()
                {
                    try
                    {
                        m_fs = new FileStream(DefectDataFile.GetFullPath(), FileMode.Open, FileAccess.Read,
                                              FileShare.ReadWrite);
                        return true;
                    }
                    catch (IOException)
                    {
                        return false;
                    }
                }

                #region Dispose

                /// <summary>
                /// The stream is closed only on an explicit Dispose; the finalizer path just marks
                /// the object disposed.
                /// </summary>
                protected virtual void Dispose(bool disposing)
                {
                    if (!disposed)
                    {
                        if (disposing)
                        {
                            if (m_fs != null)
                            {
                                m_fs.Close();
                            }
                        }
                        disposed = true;
                    }
                }

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }

                ~ItemRandomAccessReader()
                {
                    Dispose(false);
                }

                #endregion Dispose

                /// <summary>
                /// Throws when Open has not succeeded.
                /// </summary>
                private void AssertOpen()
                {
                    if (m_fs == null)
                    {
                        throw new AssertionFailedException("Reader is not open");
                    }
                }

                private bool disposed;

                /// <summary>
                /// Returns eOK only when the header, checksum, sensor data and footer all read
                /// correctly and the footer's DataID matches the header's. The returned status is
                /// also stored in ItemData, so callers can check either.
                /// </summary>
                public unsafe SensorData.Status ReadItem(long filePos)
                {
                    AssertOpen();

                    // make sure the filePos is within the valid data range
                    long lastPos = PosFirst + DataRangeSize_bytes - m_itemHeaderBuffer.Length;
                    if (filePos < PosFirst || filePos > lastPos)
                    {
                        return SensorData.Status.eFileposOutsideDataRegion;
                    }
                    if (filePos == 0)
                    {
                        return SensorData.Status.eNotWritten;
                    }

                    m_fs.Position = filePos;

                    SensorData.Status status = ItemHeader.Read(m_fs, m_itemHeaderBuffer, ref m_itemHeader);
                    if (status != SensorData.Status.eOK)
                    {
                        m_itemData = new ErrorSensorData(status, ItemRegion.Header);
                        return status;
                    }

                    // validate the checksum
                    if (ItemHeader.CreateCheckSum(m_itemHeader) != m_itemHeader.CheckSum)
                    {
                        m_itemData = new ErrorSensorData(SensorData.Status.eChecksum, ItemRegion.Header);
                        return SensorData.Status.eChecksum;
                    }

                    // Sensor data is what remains of the record after the header and footer:
                    // nSize_bytes 10,000 with a 100-byte header and a 16-byte footer leaves 9,884
                    // bytes.
                    int sensorDataSizeInFile
                        = m_itemHeader.nSize_bytes
                          - m_itemHeader.nSizeHeader_bytes
                          - Marshal.SizeOf(typeof (ItemFooter));
                    if (sensorDataSizeInFile > m_sensorDataBuffer.Length)
                    {
                        m_sensorDataBuffer = new byte[sensorDataSizeInFile];
                    }

                    // A short read, for example at the end of the file, gives eTruncated with the
                    // SensorData region.
                    int nActuallyRead = m_fs.Read(m_sensorDataBuffer, 0, sensorDataSizeInFile);

                    if (nActuallyRead != sensorDataSizeInFile)
                    {
                        m_itemData = new ErrorSensorData(SensorData.Status.eTruncated, ItemRegion.SensorData);
                        return SensorData.Status.eTruncated;
                    }

                    // Only the bytes read are passed on, because the buffer may be longer from an
                    // earlier, larger item.
                    m_itemData = SensorData.Create(m_sensorDataBuffer, nActuallyRead);

                    // read the footer
                    nActuallyRead = m_fs.Read(m_itemFooterBuffer, 0, m_itemFooterBuffer.Length);
                    if (nActuallyRead != m_itemFooterBuffer.Length)
                    {
                        m_itemData = new ErrorSensorData(SensorData.Status.eTruncated, ItemRegion.Footer, m_itemData._SensorType);
                        return SensorData.Status.eTruncated;
                    }
                    // The buffer is pinned while PtrToStructure copies the footer bytes into the
                    // struct.
                    fixed (byte* bin = &m_itemFooterBuffer[0])
                    {
                        m_itemFooter = (ItemFooter)Marshal.PtrToStructure(new IntPtr(bin), typeof(ItemFooter));
                    }

                    // after reading the item, verify that the dataId matches the footer's dataId
                    if (m_itemFooter.m_dataID != m_itemHeader.DataID)
                    {
                        // TestDataWriter writes a record's header before its footer, so a mismatch
                        // means the record changed between the header read and the footer read.
                        // The status reaches the caller through ItemData._Status on the last line.
                        m_itemData = new ErrorSensorData(SensorData.Status.eReadWhileWritten, ItemRegion.All, m_itemData._SensorType);
                    }

                    return m_itemData._Status;
                }
            }
        }

        #endregion Reader

        /// <summary>
        /// Nullable reference wrapper around ItemHeader with comparison operators. Equality and
        /// ordering use only SessionIndex, ReservationTimeRef_tm and ReservationTime_ticks, so two
        /// records with the same reservation values are equal whatever else differs.
        /// </summary>
        public class ItemHeaderObject
        {
            public ItemHeader Header;

            /// <summary>
            /// Null equals only null.
            /// </summary>
            public static bool operator ==(ItemHeaderObject lhs, ItemHeaderObject rhs)
            {
                if (ReferenceEquals(lhs, rhs))
                {
                    return true;
                }
                if (ReferenceEquals(lhs, null))
                {
                    return false;
                }
                if (ReferenceEquals(rhs, null))
                {
                    return false;
                }
                if (lhs.Header.SessionIndex != rhs.Header.SessionIndex)
                {
                    return false;
                }
                if (lhs.Header.ReservationTimeRef_tm != rhs.Header.ReservationTimeRef_tm)
                {
                    return false;
                }
                if (lhs.Header.ReservationTime_ticks != rhs.Header.ReservationTime_ticks)
                {
                    return false;
                }
                return true;
            }

            public static bool operator !=(ItemHeaderObject lhs, ItemHeaderObject rhs)
            {
                return !(lhs == rhs);
            }

            public override bool Equals(object obj)
            {
                return this == (obj as ItemHeaderObject);
            }

            /// <summary>
            /// Built from the same three fields as ==, so equal objects get equal hashes.
            /// </summary>
            public override int GetHashCode()
            {
                return Header.ReservationTime_ticks.GetHashCode()
                       | Header.ReservationTimeRef_tm.GetHashCode()
                       | Header.SessionIndex.GetHashCode();
            }

            /// <summary>
            /// Orders by SessionIndex, then ReservationTimeRef_tm, then ReservationTime_ticks,
            /// comparing each by subtraction; null sorts before any object. Example: sessions 2 and
            /// 2, time refs 5 and 5, and ticks 10 and 12 give lhs &lt; rhs.
            /// </summary>
            public static bool operator <(ItemHeaderObject lhs, ItemHeaderObject rhs)
            {
                // The newer the reservationTimeRef_tm and reservationTime_ticks,
                // the larger the item is.  Use that to compare magnitude.
                if (ReferenceEquals(lhs, rhs))
                {
                    return false;
                }
                if (ReferenceEquals(lhs, null))
                {
                    return true;
                }
                if (ReferenceEquals(null, rhs))
                {
                    return false;
                }

                int cmpSession = rhs.Header.SessionIndex - lhs.Header.SessionIndex;
                if (cmpSession > 0)
                {
                    return true;
                }
                else if (cmpSession < 0)
                {
                    return false;
                }

                long cmpTimeRef = rhs.Header.ReservationTimeRef_tm - lhs.Header.ReservationTimeRef_tm;
                if (cmpTimeRef > 0)
                {
                    return true;
                }
                else if (cmpTimeRef < 0)
                {
                    return false;
                }

                long cmpTimeTicks = rhs.Header.ReservationTime_ticks - lhs.Header.ReservationTime_ticks;
                return cmpTimeTicks > 0;
            }

            /// <summary>
            /// &gt;= and &lt;= are the negations of &lt; and &gt;, so two equal items satisfy both.
            /// </summary>
            public static bool operator >=(ItemHeaderObject lhs, ItemHeaderObject rhs)
            {
                return !(lhs < rhs);
            }

            /// <summary>
            /// Mirror of &lt;: null is never greater, and any object is greater than null.
            /// </summary>
            public static bool operator >(ItemHeaderObject lhs, ItemHeaderObject rhs)
            {
                if (ReferenceEquals(lhs, rhs))
                {
                    return false;
                }
                if (ReferenceEquals(lhs, null))
                {
                    return false;
                }
                if (ReferenceEquals(null, rhs))
                {
                    return true;
                }

                int cmpSession = rhs.Header.SessionIndex - lhs.Header.SessionIndex;
                if (cmpSession > 0)
                {
                    return false;
                }
                else if (cmpSession < 0)
                {
                    return true;
                }

                long cmpTimeRef = rhs.Header.ReservationTimeRef_tm - lhs.Header.ReservationTimeRef_tm;
                if (cmpTimeRef > 0)
                {
                    return false;
                }
                else if (cmpTimeRef < 0)
                {
                    return true;
                }

                long cmpTimeTicks = rhs.Header.ReservationTime_ticks - lhs.Header.ReservationTime_ticks;
                return cmpTimeTicks < 0;
            }

            public static bool operator <=(ItemHeaderObject lhs, ItemHeaderObject rhs)
            {
                return !(lhs > rhs);
            }
        }

        #region Item headers

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public partial struct ItemHeader
        {
            /// <summary>
            /// Pack = 1 lays the fields out with no padding, so WriteStruct writes them in
            /// declaration order and CreateCheckSum sums no padding bytes.
            /// </summary>
            private const string Signature_ = "ihDDB2SV";
            // Don't make the following too long; trust in DataID, and
            // remember to store the string as ASCII, not Unicode.

            /// <summary>
            /// little-indian order, ascii encoding
            /// </summary>
            static readonly byte[] s_signature = System.Text.Encoding.ASCII.GetBytes(Signature_ + '\0');
            /// <summary>
            /// Size of the fixed Signature buffer. CreateSignature copies only the ASCII bytes of
            /// Signature_, leaving any byte after them as it was, which is zero for a new header.
            /// </summary>
            private const int SigLgth = 9;

            public unsafe fixed byte Signature[SigLgth];
            public int DataID;

            public long PrevRecordStart; // points to the beginning of the previous record in the file; exactly where the next one should start
            public int nSize_bytes; // size of record in bytes; includes the header and the footer.
            public int nSizeHeader_bytes;

            public int Version;
            public int LaneID;
            public int SensorIndex;

            public int PartProgramID;
            public int LaneNameID;
            public int SensorNameID;
            public int PartProgramNameID;
            public long PartTimeStamp;

            public int PartProgramVersionMajor;
            public int PartProgramVersionMinor;
            public int SessionIndex;
            public long ReservationTimeRef_tm; // epoch
            public long ReservationTime_ticks; // subsecond within session for ordering within a second
            public int PartID;
            public int CatalogIndex;
            public int CatalogCycle;
            public int CheckSum;

            /// <summary>
            /// Builds a header with fixed sample values. The signature is written before the
            /// checksum because the checksum covers the signature bytes.
            /// </summary>
            public static ItemHeader GetTestItem()
            {
                ItemHeader ih = new ItemHeader();
                ih.DataID = 1050342290;
                ih.PrevRecordStart = 94024417130;
                ih.nSize_bytes = 307329;
                ih.nSizeHeader_bytes = 93;
                ih.Version = 1; // structure version
                ih.LaneID = 3;
                ih.SensorIndex = 0;
                ih.PartProgramID = 23;
                ih.LaneNameID = 118;
                ih.SensorNameID = 104;
                ih.PartProgramNameID = 176;
                ih.PartTimeStamp = 1;
                ih.PartProgramVersionMajor = 1;
                ih.PartProgramVersionMinor = 2;
                ih.SessionIndex = 1;
                ih.ReservationTimeRef_tm = 1;
                ih.ReservationTime_ticks = 305772;
                ih.PartID = 305821;
                ih.CatalogIndex = 0;
                ih.CatalogCycle = 0;
                CreateSignature(ref ih);
                int cks = CreateCheckSum(ih);
                ih.CheckSum = cks;
                return ih;
            }

            /// <summary>
            /// Sums every byte before the CheckSum field, each plus 3 modulo 256, shifted left by
            /// 0, 8, 16 and 24 bits in turn, starting from 1. Example: leading bytes 0x00 and 0x01
            /// add 3 and 4&lt;&lt;8, giving 1 + 3 + 1024 = 1028 so far. hdr is a by-value local
            /// copy, so taking its address needs no pinning.
            /// </summary>
            public static unsafe int CreateCheckSum(ItemHeader hdr)
            {
                byte* p = (byte*)(&hdr);
                byte* c = (byte*)(&hdr.CheckSum);
                // Byte offset of CheckSum, so the sum stops just before that field and the stored
                // checksum never feeds into itself.
                int n = (int)(c - p); // size of header
                int cks = 1;
                byte* bp = p; int sh = 0;
                for (int i = 0; i < n; i++, bp++)
                {
                    byte b = *bp;
                    byte bb = (byte)(b + 3);
                    cks += bb << sh;
                    sh += 8;
                    // The shift cycles through 0, 8, 16 and 24, then returns to 0.
                    if (sh > 24)
                    {
                        sh = 0;
                    }
                }
                return cks;
            }

            /// <summary>
            /// Header for the placeholder record that WriteInitialData puts at DataLast: its size
            /// is the header plus empty metadata plus the footer, and the footer status is
            /// eDDISEmpty. DataID stays 0 in both header and footer, so ReadItem's footer check
            /// passes for it.
            /// </summary>
            public static ItemHeader GetForDummyItem(out ItemFooter footer)
            {
                ItemHeader item = new ItemHeader();
                footer = new ItemFooter();
                footer.m_dataItemStatus = DataItemStatus.eDDISEmpty;

                item.Version = 1;
                item.nSizeHeader_bytes = Marshal.SizeOf((typeof (ItemHeader)));
                item.nSize_bytes = item.nSizeHeader_bytes
                                   + Marshal.SizeOf(typeof (SDDEmptySensorMetaData))
                                   + Marshal.SizeOf(typeof (ItemFooter));
                CreateSignature(ref item);
                item.CheckSum = CreateCheckSum(item);
                return item;
            }

            /// <summary>
            /// Copies Signature_ as ASCII into the fixed buffer; this must run before
            /// CreateCheckSum.
            /// </summary>
            public static unsafe void CreateSignature(ref ItemHeader hdr)
            {
                byte[] buf = System.Text.Encoding.ASCII.GetBytes(Signature_);
                fixed (byte* p = hdr.Signature)
                {
                    Marshal.Copy(buf, 0, new IntPtr(p), buf.Length);
                }
            }

            /// <summary>
            /// Leaves FilePos at 0 and CatalogIndex at -1; a caller that knows the position fills
            /// it in, as ItemEnumerator.CurrentToCatalogItem does.
            /// </summary>
            public DefectDataCatalog.Item ToCatalogItem()
            {
                return new DefectDataCatalog.Item
                           {
                               FilePos = 0,
                               LaneID = LaneID,
                               LaneNameID = (NameID) LaneNameID,
                               SensorNameID = (NameID) SensorNameID,
                               PartProgramNameID = (NameID) PartProgramNameID,
                               TimeStamp = UnixTime.ToDateTime(PartTimeStamp),
                               CatalogCycle = CatalogCycle,
                               CatalogIndex = -1,
                           };
            }
        }

        /// <summary>
        /// Status stored in a record's footer. Every value except eDDISValid carries a display
        /// name.
        /// </summary>
        public enum DataItemStatus
        {
            [EnumItemDisplayName(4448, 0, "@Data not Valid")]
            eDDISEmpty,
            eDDISValid,
            [EnumItemDisplayName(4453, 1, "@Stale Data")]
            eDDISStale,
            [EnumItemDisplayName(1161, 0, "@Error")]
            eDDISError,
        }

        /// <summary>
        /// Trailer written after the sensor data. m_dataID repeats the header's DataID, which lets
        /// ReadItem detect a record that changed while it was being read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ItemFooter
        {
            public double m_writeComplete_ms;
            public DataItemStatus m_dataItemStatus;
            public int m_dataID;
        }

        /// <summary>
        /// Part of a record that an ErrorSensorData refers to.
        /// </summary>
        public enum ItemRegion
        {
            Header,
            MetaData,
            BufferData,
            SensorData,
            Footer,
            All,
        }

        #endregion Item headers

        #region Catalog

        /// <summary>
        /// One fixed-size slot of the on-disk catalog. DataID_Start and DataID_End bracket the
        /// other fields and get the same value when the slot is written;
        /// BuildCatalog_FromFileCatalog uses their equality to recognise a complete slot. The
        /// narrow fields take ItemHeader values through casts in SetFromItemHeader.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct CatalogEntry
        {
            public int DataID_Start;
            public long FilePos;
            /// <summary>
            /// Counts rewrites of this slot. SetFromItemHeader increments it, and TestDataWriter
            /// copies it into the record header.
            /// </summary>
            public sbyte CatalogCycle;
            public long PartTimeStamp;
            public byte LaneID;
            public short LaneNameID;
            public short SensorNameID;
            public short PartProgramNameID;
            public long Reserved;
            public int DataID_End;

            /// <summary>
            /// Copies the descriptive fields and increments CatalogCycle;
            /// CatalogEntryGenerator.NextEntry sets the ids and FilePos.
            /// </summary>
            public void SetFromItemHeader(ref ItemHeader hdr)
            {
                ++CatalogCycle;
                PartTimeStamp = hdr.PartTimeStamp;
                LaneID = (byte) hdr.LaneID;
                LaneNameID = (short) hdr.LaneNameID;
                SensorNameID = (short) hdr.SensorNameID;
                PartProgramNameID = (short) hdr.PartProgramNameID;
            }
        }

        #region Catalog generator

        /// <summary>
        /// Rewrites a catalog slot for a new record, putting a fresh random id into both ends.
        /// Because the new id differs from the slot's old start id, a slot that was consistent
        /// before and whose write stops after the start id is left with differing ids.
        /// </summary>
        private class CatalogEntryGenerator
        {
            // Generate a random DataID_Start that differs from the DataID_Start in entryInOut
            public void NextEntry(long filePos, ref ItemHeader hdr, ref CatalogEntry entryInOut)
            {
                // generate random start ID
                int id = m_random.Next();
                // make sure not repeated
                while (entryInOut.DataID_Start == id)
                {
                    id = m_random.Next();
                }
                entryInOut.DataID_Start = id;
                entryInOut.FilePos = filePos;
                entryInOut.SetFromItemHeader(ref hdr);
                // The end id is set last and matches the start only once the whole entry has been
                // updated.
                entryInOut.DataID_End = id;
            }

            private Random m_random = new Random();
        }

        #endregion Catalog generator

        /// <summary>
        /// Fixed head in front of the catalog entries: a magic value, the version, the slot count,
        /// the entry size and the index the writer fills next. GetInitialValue sets 500,000 slots
        /// of CatalogEntry size; readers take nEntries from the file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct CatalogHead
        {
            public const int MAGIC = 1932722458;
            public int Magic;
            public int Version;
            public int nEntries;
            public int nSizeofEntry_bytes;
            /// <summary>
            /// Index of the next slot to fill. TestDataWriter stores it after writing, wrapping to
            /// 0 after the last slot.
            /// </summary>
            public int ndxNextEntry;

            public static CatalogHead GetInitialValue()
            {
                CatalogHead cat;
                cat.Magic = MAGIC;
                cat.Version = 1;
                cat.nEntries = 500000;
                cat.nSizeofEntry_bytes = Marshal.SizeOf(typeof (CatalogEntry));
                cat.ndxNextEntry = 0;
                return cat;
            }
        }

        #endregion Catalog

        #region FileHeader

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private partial struct FileHeader
        {
            /// <summary>
            /// Header at offset 0 of the file. Between the start signature and the end marker it
            /// holds the session index and the positions and sizes of the catalog, the name table,
            /// the data range and the newest record. Read parses it field by field instead of as
            /// one block.
            /// </summary>
            private const string Signature_ = "I5DDB2";
            private const int SigLgth = 7;
            public const int ExtraSize_bytes = 1048576;
            /// <summary>
            /// Start of the data range that GetSizes assumes when it computes capacity.
            /// </summary>
            public const long DataRangeFirst_ = 52428800L;

            /// <summary>
            /// Start signature: the ASCII text of Signature_ followed by a zero byte, both checked
            /// by Read.
            /// </summary>
            public unsafe fixed byte Signature[SigLgth];
            public int FileVersion;
            public int SessionIndex;

            public long CatalogStart;
            public int nCatalogSize_bytes;

            public long NameTableStart;
            public int nNameTableSize_bytes;

            /// <summary>
            /// Position of the newest record at the time the header was last written. SeekToNewest
            /// starts here, and WriteHeader_DataLast updates this field alone.
            /// </summary>
            public long DataLast;
            public long nFileSize_bytes;

            public long DataRangeFirst;
            public long nDataRangeSize_bytes;

            /// <summary>
            /// End marker: Read expects the signature bytes in reverse order, followed by a zero
            /// byte.
            /// </summary>
            public unsafe fixed byte EndHeaderMarker[SigLgth];

            public static int GetSizeInFile()
            {
                return Marshal.SizeOf(typeof (FileHeader)) + SigLgth;
            }

            /// <summary>
            /// First byte past the data range; DataRangeFirst 1,000 with a size of 9,000 gives
            /// 10,000.
            /// </summary>
            public long GetDataRangeLast()
            {
                return DataRangeFirst + nDataRangeSize_bytes;
            }

            /// <summary>
            /// Reads the version-1 fields in declaration order. FileVersion is set here rather than
            /// read, because Read has already consumed the version.
            /// </summary>
            private static FileHeader? ReadVersion1(BinaryReader rd, Recorder msgs)
            {
                return new FileHeader
                           {
                               FileVersion = 1,
                               SessionIndex = rd.ReadInt32(),
                               CatalogStart = rd.ReadInt64(),
                               nCatalogSize_bytes = rd.ReadInt32(),
                               NameTableStart = rd.ReadInt64(),
                               nNameTableSize_bytes = rd.ReadInt32(),
                               DataLast = rd.ReadInt64(),
                               nFileSize_bytes = rd.ReadInt64(),
                               DataRangeFirst = rd.ReadInt64(),
                               nDataRangeSize_bytes = rd.ReadInt64(),
                           };
            }

            // Returns null if failed and message with error between {}.
            public static FileHeader? Read(BinaryReader rd, Recorder msgs)
            {
                // The steps run in order: signature, zero byte, version, body, then end marker,
                // and each assumes the reader sits right after the previous one. Any exception,
                // such as reading past the end, becomes an exception entry in msgs and a null
                // result.
                try
                {
                    int fixedSize = Marshal.SizeOf(typeof (FileHeader));
                    // This compares the length of the whole stream, so any file at least as long
                    // as the struct passes; the signature checks reject wrong content.
                    if (rd.BaseStream.Length < fixedSize)
                    {
                        msgs.add(Msg.L(
                            "@Unexpected EOF inside file header."));
                        return null;
                    }
                    byte[] sig = System.Text.Encoding.ASCII.GetBytes(FileHeader.Signature_);
                    byte[] rdsig = rd.ReadBytes(sig.Length);
                    byte zero = rd.ReadByte();
                    if (!CompareBytes(rdsig, sig) || zero != 0)
                    {
                        msgs.add(Msg.L(
                            "@Invalid file signature (not a defect data file)"));
                        return null;
                    }
                    int version = rd.ReadInt32();
                    if (version != 1)
                    {
                        msgs.add(Msg.L(
                            "@Unknown file version: {0}", version));
                        return null;
                    }
                    FileHeader? retval = ReadVersion1(rd, msgs);
                    byte[] rdendsig = rd.ReadBytes(sig.Length);
                    zero = rd.ReadByte();
                    // The end marker is the signature reversed, so the same array is reversed in
                    // place and reused for the comparison.
                    Array.Reverse(sig);
                    if (!CompareBytes(rdendsig, sig) || zero != 0)
                    {
                        msgs.add(Msg.L(
                            "@Invalid end header signature (not a defect data file)"));
                        return null;
                    }
                    return retval;
                }
                catch (Exception exc)
                {
                    LogEntryList entry = new LogEntryList(LogType.Exception);
                    entry.addException(0, exc,
                                             Msg.L(
                                                 "@Exception"));
                    msgs.add(entry.Entries);
                    return null;
                }
            }

            /// <summary>
            /// Compares only the signature text at offset 0, without the zero byte, the version or
            /// the end marker. A file shorter than the signature fails.
            /// </summary>
            public static bool VerifySignature(FileStream fs)
            {
                fs.Seek(0, SeekOrigin.Begin);
                byte[] buf = System.Text.Encoding.ASCII.GetBytes(Signature_);
                byte[] test = new byte[buf.Length];
                int nread = fs.Read(test, 0, test.Length);
                if (nread != buf.Length)
                {
                    return false;
                }
                return CompareBytes(test, buf);
            }
        }

        #endregion FileHeader

        #region Name tables

        // When changing sizes of name tables, you must update the NameTable struct,
        // as well as the reader and writer functions.  To guarantee synchronization, use
        // LaneNameTable.AssertSize_Entries() and NameTable.AssertSize_Tables().

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NameTableHeader
        {
            /// <summary>
            /// Header in front of the lane tables: a magic value, the entry size, the number of
            /// entries per table and the table count, all read back and checked by Read.
            /// </summary>
            public const int MAGIC = 922468920;
            public int magic;
            public int nSizePerEntry;
            public int nEntriesPerTable;
            public int nTables;

            #region Read and Write

            /// <summary>
            /// Rejects the header when the magic differs, the entry size isn't the size of
            /// NameTableEntry, a table has fewer than 10 entries, or the table count is outside
            /// 0..100. A count of 0 passes and gives an empty set array. The position in the
            /// message is that of the magic, four bytes before the stream position.
            /// </summary>
            public static NameTableHeader? Read(BinaryReader rd, Recorder msgs)
            {
                int sig = rd.ReadInt32();
                if (sig != MAGIC)
                {
                    msgs.add(Msg.L(
                        "@Invalid name table signature at position {0} in file (not a name table).", rd.BaseStream.Position - 4));
                    return null;
                }
                NameTableHeader h;
                h.magic = MAGIC;
                h.nSizePerEntry = rd.ReadInt32();
                h.nEntriesPerTable = rd.ReadInt32();
                h.nTables = rd.ReadInt32();
                int sizeOfEntry = Marshal.SizeOf(typeof(NameTableEntry));
                if (sizeOfEntry != h.nSizePerEntry)
                {
                    msgs.add(Msg.L(
                        "@Unexpected entry size ({0}) in name table (version mismatch?)", h.nSizePerEntry));
                    return null;
                }
                if (h.nEntriesPerTable < 10)
                {
                    msgs.add(Msg.L(
                        "@Unexpected entry number per table ({0}) in name table.", h.nEntriesPerTable));
                    return null;
                }
                if (h.nTables < 0 || h.nTables > 100)
                {
                    msgs.add(Msg.L(
                        "@Unexpected table count ({0}) in name table.", h.nTables));
                    return null;
                }
                return h;
            }

            #endregion Read and Write
        }

        /// <summary>
        /// The NameTable MUST NOT BE VERSIONED.  The offset of the NameTable struct is written
        /// to the File.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe partial struct NameTable
        {
            /// <summary>
            /// Image of the whole name-table area: the header followed by NUM_TABLES lane tables in
            /// one fixed buffer. Its size is what readers buffer and what WriteInitialData copies.
            /// </summary>
            public NameTableHeader Header;

            public const int NUM_TABLES = 8;
            /// <summary>
            /// A 4-byte lane magic plus 500 entries of 164 bytes: 4 + 82,000 = 82,004, as
            /// AssertSize_Tables checks.
            /// </summary>
            public const int SIZE_OF_LANE_NAME_TABLE = 82004;
            public fixed byte Tables[SIZE_OF_LANE_NAME_TABLE * NUM_TABLES];

            #region Size

            public static int GetSizeInFile()
            {
                return Marshal.SizeOf(typeof(NameTable));
            }

            // Asserts if the size of the tables is wrong.
            public static unsafe void AssertSize_Tables()
            {
                // Checks the entry size first, then that NUM_TABLES LaneNameTable structs fill
                // exactly the Tables buffer; any mismatch throws AssertionFailedException.
                LaneNameTable.AssertSize_Entries();
                int size = Marshal.SizeOf(typeof (LaneNameTable)) * NUM_TABLES;
                int expected = SIZE_OF_LANE_NAME_TABLE * NUM_TABLES;
                if (size != expected)
                {
                    throw new AssertionFailedException();
                }
            }

            #endregion Size

            #region Table

            #region Read and Write

            /// <summary>
            /// Reads as many lane tables as the file's header states, not NUM_TABLES. A lane table
            /// that fails to read makes the whole result null, while duplicate ids only add
            /// messages.
            /// </summary>
            public static NameSet[] Read(BinaryReader rd, Recorder msgs)
            {
                NameTableHeader h;
                NameTableHeader? header = NameTableHeader.Read(rd, msgs);
                if (!header.HasValue)
                {
                    return null;
                }
                h = header.Value;
                int nTables = h.nTables;
                NameSet[] sets = new NameSet[nTables];
                for (int i = 0; i < nTables; i++)
                {
                    NameSet set = LaneNameTable.Read(rd, i, h.nEntriesPerTable, h.nSizePerEntry, msgs);
                    sets[i] = set;
                    if (set == null)
                    {
                        return null;
                    }
                }
                return sets;
            }

            #endregion Read and Write

            #endregion Table
        }

        /// <summary>
        /// Class wrapper that keeps the large struct on the heap, so WriteInitialData pins its
        /// Table field with fixed before copying the bytes.
        /// </summary>
        public class NameTableObject
        {
            public NameTable Table = default(NameTable);
        }

        /// <summary>
        /// One name slot: an id followed by 80 UTF-16 characters padded with zeros. Id 0 marks an
        /// empty slot, and AssertSize_Entries requires 164 bytes per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct NameTableEntry
        {
            public int NameID;
            public fixed char Name[80];
        }

        /// <summary>
        /// Represents a single lane's name table.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        unsafe public struct LaneNameTable
        {
            /// <summary>
            /// One lane's table: a magic value followed by NUM_ENTRIES entries. Write and Read work
            /// on the stream directly with entry counts passed in, not through the fixed buffer.
            /// </summary>
            public const uint MAGIC = 0xFB30A021;

            public const int NUM_ENTRIES = 500;
            public const int SIZEOF_NAME_TABLE_ENTRY = 164;

            public uint Magic;
            public fixed byte Entries[NUM_ENTRIES * SIZEOF_NAME_TABLE_ENTRY];

            /// <summary>
            /// 500 entries of NameTableEntry must total 82,000 bytes, that is, 164 bytes each.
            /// </summary>
            public static void AssertSize_Entries()
            {
                int size = Marshal.SizeOf(typeof (NameTableEntry))*NUM_ENTRIES;
                int expected = 82000;
                if (size != expected)
                {
                    throw new AssertionFailedException();
                }
            }

            #region Read and Write

            /// <summary>
            /// Writes exactly nEntries slots: the dictionary's ids, cut off after nEntries or
            /// padded with id-0 slots, each followed by its name padded with NUL characters. For
            /// example, 200 names with nEntries 500 give 200 named slots and 300 empty ones. The
            /// name capacity comes from NameTableEntry; nSizeOfEntry is not used.
            /// </summary>
            internal static void Write(BinaryWriter wr, Dictionary<int, string> items, int nEntries, int nSizeOfEntry)
            {
                wr.Write(MAGIC);
                List<int> ids = new List<int>(nEntries);
                ids.AddRange(items.Keys);
                if (ids.Count > nEntries)
                {
                    ids.RemoveRange(nEntries, ids.Count - nEntries);
                }
                for (int i = 0, n = nEntries - ids.Count; i < n; i++)
                {
                    ids.Add(0);
                }
                // Bytes for the name, the entry minus its 4-byte id, halved below into a character
                // count because UTF-16 uses two bytes per character: 164 - 4 = 160 bytes, or 80
                // characters.
                int nCharCapacity = Marshal.SizeOf(typeof(NameTableEntry)) - 4;
                foreach (int id in ids)
                {
                    string str;
                    if (id != 0)
                    {
                        str = items[id];
                        // Pads the name to the full character capacity, so its encoded size
                        // matches an empty slot.
                        str = str.PadRight(nCharCapacity/2, (char)0);
                    }
                    else
                    {
                        str = new string((char)0, nCharCapacity/2);
                    }
                    byte[] encoded = System.Text.Encoding.Unicode.GetBytes(str);
                    wr.Write(id);
                    wr.Write(encoded);
                }
            }

            /// <summary>
            /// Reads nEntries slots after checking the lane magic. Slots with id 0 are skipped and
            /// names end at the first NUL. A repeated id keeps the first name and adds a message
            /// with the 1-based lane number.
            /// </summary>
            public static NameSet Read(BinaryReader rd, int ndxLane, int nEntries, int nSizeOfEntry, Recorder msgs)
            {
                uint sig = rd.ReadUInt32();
                if (sig != MAGIC)
                {
                    msgs.add(Msg.L(
                        "@Invalid lane name table signature at position {0} in file (not a lane name table).", rd.BaseStream.Position - 4));
                    return null;
                }
                NameSet set = new NameSet(nEntries);
                int nCharCapacity = Marshal.SizeOf(typeof(NameTableEntry)) - 4;
                for (int i = 0; i < nEntries; i++)
                {
                    NameID id = (NameID)0;
                    // Each slot is the 4-byte id plus the name bytes; the id is read from the
                    // first four bytes in the machine's byte order.
                    byte[] buf = rd.ReadBytes(nCharCapacity + 4);
                    // Near the end of the stream fewer bytes come back; with fewer than 4, the
                    // slot counts as empty.
                    if (buf.Length >= 4)
                    {
                        fixed (byte* pb = &buf[0])
                        {
                            int* pdw = (int*)pb;
                            int dw = *pdw;
                            id = (NameID)dw;
                        }
                    }
                    if (id != 0)
                    {
                        char[] chars = System.Text.Encoding.Unicode.GetChars(buf, 4, nCharCapacity);
                        string s = new string(chars);
                        int nul = s.IndexOf((char)0);
                        if (nul >= 0)
                        {
                            s = s.Substring(0, nul);
                        }
                        if (!set.Contains(id))
                        {
                            set.Add(id, s);
                        }
                        else
                        {
                            msgs.add(Msg.L(
                                "@Unexpected duplicate nameID ({0}) in lane name table for lane #{1}.", id, ndxLane + 1));
                        }
                    }
                }
                return set;
            }
            #endregion Read and Write
        }

        #endregion Name tables

        #region Writer

        /// <summary>
        /// Fills a prepared file with simulated records on a background thread: 8 lanes with
        /// generated name tables, random ids, and increasing part ids and ticks. Each record gets
        /// only its header and footer written; the metadata and image bytes are skipped over.
        /// </summary>
        private class TestDataWriter
        {
            readonly Random m_random = new Random();

            int GenerateDataID() { return m_random.Next(); }

            /// <summary>
            /// Random.Next excludes its upper bound, so lane ids run from 1 to 7.
            /// </summary>
            int GenerateLaneID() { return m_random.Next(1, nLaneCount); }
            /// <summary>
            /// Name ids run from 100 to 199.
            /// </summary>
            int GenerateNameID() { return m_random.Next(100, 200); }

            private int m_nextPartID = 50;
            int GeneratePartID() { return m_nextPartID++; }

            long GeneratePartTimeStamp() { return 1; }

            long GenerateReservationTimeRef() { return 1; }

            private int m_nextTick = 1;
            long GenerateReservationTime_ticks() { return m_nextTick++; }

            readonly List<Dictionary<int, string>> m_nameDicts = new List<Dictionary<int, string>>();
            readonly int nLaneCount = 8; // constant for now

            /// <summary>
            /// Lane table i holds names 100*(i+1) through 100*(i+1)+99, and every table except the
            /// first also gets 100 through 199. Example: i = 2 gives 300..399 plus 100..199, which
            /// covers the LaneNameID values 300..399 that WriteThread generates for lane id 3.
            /// </summary>
            public TestDataWriter()
            {
                for (int i = 0; i < nLaneCount; i++)
                {
                    Dictionary<int, string> dict = new Dictionary<int, string>();
                    m_nameDicts.Add(dict);
                    int nDictStart = 100 * (i + 1);
                    for (int j = nDictStart + 100, k = nDictStart; k < j; k++)
                    {
                        dict.Add(k, "name #" + k);
                    }
                    if (nDictStart != 100)
                    {
                        for (int j = 200, k = 100; k < j; k++)
                        {
                            dict.Add(k, "name #" + k);
                        }
                    }
                }
            }

            #region Writing

            /// <summary>
            /// Bundles the arguments for the thread start method, which takes a single object.
            /// </summary>
            class ThreadParams
            {
                public FileStream fs;
                public FileHeaderObject fileHeader;
                public Func<bool> exitNow;
                public Action<FileStream> closeFS;
            }

            /// <summary>
            /// Starts the writer thread and returns at once. exitNow is polled after each record to
            /// stop early, and closeFS receives fs when the thread finishes.
            /// </summary>
            public void Write(FileStream fs, FileHeaderObject fileHeader,
                              Func<bool> exitNow, Action<FileStream> closeFS)
            {
                ThreadParams tp = new ThreadParams {fs = fs, fileHeader = fileHeader, exitNow = exitNow, closeFS = closeFS};
                Thread thrd = new Thread(WriteThread);
                thrd.Start(tp);
            }

            /// <summary>
            /// Writes the lane name tables once, then writes records back to back from
            /// DataRangeFirst while a whole record still fits before the end of the file, updating
            /// one catalog slot per record. At the end it stores DataLast and the next catalog
            /// index in the file. Exceptions are traced and passed to the default handler, which
            /// may rethrow on this thread.
            /// </summary>
            public void WriteThread(Object args)
            {
                try
                {
                    Thread.CurrentThread.Name = "DDF.WriteThread";
                    TraceLine("WriteThread started.");
                    ThreadParams tp = (ThreadParams)args;
                    FileStream fs = tp.fs;
                    // A copy of the header struct: changes such as DataLast are written back to
                    // the file below, not to the shared object.
                    FileHeader fileHeader = tp.fileHeader.Header;
                    Func<bool> exitNow = tp.exitNow;
                    Action<FileStream> closeFS = tp.closeFS;
                    int nHeaderSize = Marshal.SizeOf(typeof (ItemHeader));
                    int nFooterSize = Marshal.SizeOf(typeof (ItemFooter));
                    int nSensorMetaDataSize = Marshal.SizeOf(typeof (SDDCameraMetaDataV1));
                    int nSizeNoSensorData = nHeaderSize + nSensorMetaDataSize + nFooterSize;
                    int nSensorDataSize = 640*480;
                    int recordSize = nSizeNoSensorData + nSensorDataSize;

                    ItemHeader ih = new ItemHeader();
                    ItemFooter footer = new ItemFooter();

                    // Starts at 0, so the first record's PrevRecordStart is 0.
                    long recordLast = 0; // prev record start
                    long recordStart = fileHeader.DataRangeFirst;
                    long recordEnd = recordStart + recordSize;
                    long fileLgth = fs.Length;

                    BinaryWriter fsWriter = new BinaryWriter(fs);
                    // A second stream on the same file handles catalog reads and writes without
                    // moving fs, which stays on the record being written.
                    FileStream wstream
                        = new FileStream(DefectDataFile.GetFullPath(), FileMode.Open,
                                         FileAccess.ReadWrite, FileShare.ReadWrite); // writers should have it open in read/write mode
                    BinaryReader wreader = new BinaryReader(wstream);
                    BinaryWriter wwriter = new BinaryWriter(wstream);

                    CatalogEntryGenerator ceg = new CatalogEntryGenerator();
                    // ReSharper disable BuiltInTypeReferenceStyle
                    CatalogEntry cat = new CatalogEntry();
                    // ReSharper restore BuiltInTypeReferenceStyle
                    long posCatalogEntries = fileHeader.CatalogStart +
                                             Marshal.SizeOf(typeof (CatalogHead));
                    // Catalog entries follow the CatalogHead, which is read here for the slot
                    // count and the entry size.
                    wstream.Position = fileHeader.CatalogStart;
                    CatalogHead c = new CatalogHead();
                    ReadStruct(wreader, ref c);

                    int ndxEntry = 0;
                    int nItemsInCatalog = c.nEntries;
                    int recordSizeInCatalog = c.nSizeofEntry_bytes;
                    long nameTableStart = fileHeader.NameTableStart;
                    // save name tables ONCE
                    long posStringTable = nameTableStart + Marshal.SizeOf(typeof (NameTableHeader));
                    fsWriter.Flush();
                    // The name tables start right after the NameTableHeader; eight tables of 500
                    // entries are written over whatever the file held there.
                    fsWriter.Seek((int) posStringTable, SeekOrigin.Begin);
                    for (int i = 0; i < nLaneCount; i++)
                    {
                        LaneNameTable.Write(fsWriter, m_nameDicts[i], 500, 164);
                    }
                    fsWriter.Flush();

                    // Write data items
                    fs.Position = recordStart;
                    int nItemssWritten = 0;
                    Stopwatch timer = new Stopwatch();
                    timer.Start();
                    // Runs while the next record would end before the end of the file; a file
                    // length of 10,000 with recordEnd 10,000 stops the loop.
                    while (fileLgth - recordEnd > 0)
                    {
                        ++nItemssWritten;

                        // Slot for this record. The index wraps to 0 after the last slot, so old
                        // slots are reused.
                        int ndxCatalog = ndxEntry; // auto-increment
                        long posCatalog = posCatalogEntries + recordSizeInCatalog * ndxCatalog;
                        ++ndxEntry;
                        if (ndxEntry >= nItemsInCatalog)
                        {
                            ndxEntry = 0;
                        }

                        // get item in catalog
                        wstream.Position = posCatalog;
                        // The slot is read first so NextEntry can choose an id that differs from
                        // its old start id and can increment its cycle.
                        ReadStruct(wreader, ref cat);
                        // recategorize it
                        wstream.Position = posCatalog;
                        // Rewrites the slot in place with this record's file position.
                        ceg.NextEntry(recordStart, ref ih, ref cat);
                        WriteStruct(wwriter, ref cat);
                        wwriter.Flush();

                        // This is a test program used only to generate simulated data
                        ih.DataID = GenerateDataID();
                        ih.LaneID = GenerateLaneID();
                        // Lane name ids are offset by 100 for each lane above lane 1, so lane id 3
                        // gets 300..399, matching the names generated for table index 2.
                        int nBase = 100 * (ih.LaneID - 1);
                        ih.LaneNameID = nBase + GenerateNameID();
                        ih.PartID = GeneratePartID();
                        ih.PartProgramNameID = GenerateNameID();
                        ih.SensorNameID = GenerateNameID();
                        ih.PartTimeStamp = GeneratePartTimeStamp();

                        ih.Version = 1;
                        ih.CatalogIndex = ndxCatalog;
                        // The header keeps the slot index and the slot's cycle count after this
                        // rewrite.
                        ih.CatalogCycle = cat.CatalogCycle;
                        ih.SessionIndex = 1;
                        ih.ReservationTimeRef_tm = GenerateReservationTimeRef();
                        ih.ReservationTime_ticks = GenerateReservationTime_ticks();
                        ih.nSizeHeader_bytes = Marshal.SizeOf(typeof (ItemHeader));
                        ih.nSize_bytes
                            = recordSize;
                        footer.m_writeComplete_ms = 1234.5678;
                        footer.m_dataID = ih.DataID;
                        footer.m_dataItemStatus = DataItemStatus.eDDISEmpty;
                        // Chains this record to the previous one; SeekNextOldest follows these
                        // links backwards.
                        ih.PrevRecordStart = recordLast;
                        recordLast = recordStart;

                        // The signature and then the checksum are set last, once every other
                        // header field has its value.
                        ItemHeader.CreateSignature(ref ih);
                        ih.CheckSum = ItemHeader.CreateCheckSum(ih);

                        if ((nItemssWritten % 1000) == 0)
                        {
                            timer.Stop();
                            // 1,000 items divided by the elapsed milliseconds gives items per
                            // second; 250 ms shows 4,000.
                            TraceLine("Now writing item #" + nItemssWritten + " at " + recordStart + " rate: " + (1000000 / timer.ElapsedMilliseconds) + " per second");
                            timer.Reset();
                            timer.Start();
                        }
                        WriteStruct(fsWriter, ref ih);
                        fsWriter.Flush();
                        // Skips the metadata and image bytes, leaving whatever the file already
                        // held there.
                        fs.Position += nSensorMetaDataSize + nSensorDataSize;
                        WriteStruct(fsWriter, ref footer);
                        recordStart = fs.Position; // will include the fixed size on the next iteration
                        recordEnd = recordStart + recordSize;
                        if (exitNow())
                        {
                            break;
                        }
                    }
                    // The newest record is the last one started, which is where SeekToNewest
                    // begins.
                    fileHeader.DataLast = recordLast;
                    fsWriter.Seek(0, SeekOrigin.Begin);
                    // The whole header is rewritten at offset 0 with the new DataLast.
                    WriteStruct(fsWriter, ref fileHeader);
                    fsWriter.Flush();
                    // file header is not versioned

                    fs.Position = fileHeader.CatalogStart;
                    // Stores the slot the next record would use; after slots 0, 1 and 2 are
                    // written it is 3.
                    c.ndxNextEntry = ndxEntry;
                    WriteStruct(fsWriter, ref c);

                    TraceLine("Number of items written: " + nItemssWritten);
                    TraceLine("Last item at: " + recordLast);
                    // fs is handed to closeFS, which owns closing it; the second stream is closed
                    // here.
                    closeFS(fs);
                    wstream.Close();
                    TraceLine("WriteThread returns.");
                }
                catch (Exception exc)
                {
                    TraceLine_Forced("WriteThread ERRRO: " + exc.Message);
                    if (DefaultExceptionHandler.Handle(exc)) { throw; }
                }
            }

            #endregion Writing
        }

        /// <summary>
        /// Class holder for FileHeader, so a reader and its enumerators, or WriteTestData and its
        /// thread, share one header by reference.
        /// </summary>
        private class FileHeaderObject
        {
            public FileHeader Header;
        }

        #endregion Writer

        #region Raw Writing

        /// <summary>
        /// Marshals the struct into unmanaged memory, copies it into a byte array and writes that
        /// array at the stream's current position. With Pack = 1 layouts the bytes follow the field
        /// order with no padding.
        /// </summary>
        private static void WriteStruct<T>(BinaryWriter wr, ref T v) where T : struct
        {
            int size = Marshal.SizeOf((object)v);
            byte[] bytes = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr((object)v, ptr, false);
            Marshal.Copy(ptr, bytes, 0, size);
            Marshal.FreeHGlobal(ptr);
            wr.Write(bytes);
        }

        /// <summary>
        /// Reads Marshal.SizeOf(T) bytes and marshals them into v. When the stream ends early,
        /// ReadBytes returns fewer bytes, and with none left, taking bytes[0] throws.
        /// </summary>
        public static unsafe void ReadStruct<T>(BinaryReader rd, ref T v) where T : struct
        {
            int size = Marshal.SizeOf((object)v);
            byte[] bytes = rd.ReadBytes(size);
            fixed (byte* p = &bytes[0])
            {
                v = (T)Marshal.PtrToStructure(new IntPtr(p), typeof(T));
            }
        }

        /// <summary>
        /// Lays out an empty file with WriteInitialData, builds the header object from the same
        /// stream, then starts the background writer; it returns before any record is written.
        /// </summary>
        public static void WriteTestData(FileStream fs, Func<bool> exitNow, Action<FileStream> closeFS)
        {
            TestDataWriter tdw = new TestDataWriter();

            WriteInitialData(fs);
            FileHeaderObject fileHeader = new FileHeaderObject();
            fileHeader.Header = FileHeader.GetInitialValue(fs);
            tdw.Write(fs, fileHeader, exitNow, closeFS);
        }

        /// <summary>
        /// Writes the starting layout at the positions FileHeader.GetInitialValue gives for fs: the
        /// header at 0, the name table, the catalog head with every entry zeroed, and a placeholder
        /// record at DataLast. Zeroed entries have FilePos 0, so BuildCatalog_FromFileCatalog skips
        /// them until a record is stored.
        /// </summary>
        private static unsafe void WriteInitialData(FileStream fs)
        {
            BinaryWriter wr = new BinaryWriter(fs);
            FileHeader fileHeader = FileHeader.GetInitialValue(fs);
            NameTableObject nameTable = NameTable.GetInitialValue();
            ItemFooter footer;
            ItemHeader h = ItemHeader.GetForDummyItem(out footer);

            SDDEmptySensorMetaData emptyMetaData = SDDEmptySensorMetaData.GetInitialized();

            // Each block is flushed before the stream is repositioned for the next one.
            WriteStruct(wr, ref fileHeader);
            wr.Flush();
            fs.Position = fileHeader.NameTableStart;
            int nNameTableSize = Marshal.SizeOf(typeof(NameTable));
            byte[] ntb = new byte[nNameTableSize];
            // Pins the name table struct and copies its raw bytes, header and lane tables
            // included, as NameTable.GetInitialValue set them.
            fixed (NameTable* nameTableStruct = &nameTable.Table)
            {
                byte* nameTableBytes = (byte*) nameTableStruct;
                for (int i = 0; i < nNameTableSize; i++)
                {
                    ntb[i] = nameTableBytes[i];
                }
            }
            wr.Write(ntb);
            wr.Flush();
            fs.Position = fileHeader.CatalogStart;

            CatalogHead cat = CatalogHead.GetInitialValue();
            WriteStruct(wr, ref cat);
            // Zero bytes for every slot: nEntries times the entry size.
            int size = cat.nEntries * cat.nSizeofEntry_bytes;
            byte[] nulls = new byte[size];
            wr.Write(nulls);
            wr.Flush();

            // The placeholder record consists of a header, empty metadata and a footer, matching
            // the size GetForDummyItem puts in the header.
            fs.Position = fileHeader.DataLast;
            WriteStruct(wr, ref h);
            WriteStruct(wr, ref emptyMetaData);
            WriteStruct(wr, ref footer);
            wr.Flush();
        }

        #endregion Raw Writing

        #region Helpers

        /// <summary>
        /// Byte-for-byte equality; arrays of different lengths are never equal, which also covers a
        /// short read.
        /// </summary>
        private static bool CompareBytes(byte[] lhs, byte[] rhs)
        {
            if (lhs.Length != rhs.Length)
            {
                return false;
            }
            for (int i = 0; i < lhs.Length; i++)
            {
                if (lhs[i] != rhs[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Updates only the DataLast field of the header in the file. Its byte offset is found as
        /// the distance from the start of a FileHeader to that field. Flushing before moving the
        /// position and again after the write puts the 8 bytes into the stream.
        /// </summary>
        public static unsafe void WriteHeader_DataLast(FileStream fs, long posLast)
        {
            FileHeader fmy = new FileHeader();
            FileHeader* fh = &fmy;
            long* lp = &fmy.DataLast;
            long offset = (byte*)lp - (byte*)fh;
            BinaryWriter wr = new BinaryWriter(fs);
            wr.Flush();
            fs.Position = offset;
            wr.Write(posLast);
            wr.Flush();
        }


        /// <summary>
        /// Development tracing, printed only when the Dev flag is set.
        /// </summary>
        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.Dev, fmt, args);
        }
        /// <summary>
        /// Used for error output; passes TracingFlags.Last to the check below.
        /// </summary>
        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.Last, fmt, args);
        }
        /// <summary>
        /// Prints when the given flags are set in Tracing, or when the flags value equals
        /// long.MaxValue.
        /// </summary>
        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || (long)flags == long.MaxValue)
            {
                DebugOut.TraceLine("DDF", fmt, args);
            }
        }

        #endregion Helpers
    }
}
