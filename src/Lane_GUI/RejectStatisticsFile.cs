/*
 * Keeps a rolling binary history of Part Tracker reject statistics for the lane. Each
 * DoReadoutAndWriteBack call asks RemoteClassLib.StatisticsCommands for the current statistics,
 * optionally clearing them. It then loads the existing file, adds one timestamped Record, trims
 * the history to MAX_RECORDS and writes the whole file back. The file is a packed FileHeader
 * followed by NumEntries packed Record structs, copied byte for byte through a shared buffer, so
 * the struct layouts are the file format. A file whose header fails validation is renamed to a
 * numbered .error backup, and a fresh history is started.
 */
using System;
using System.IO;
using System.Linq;

using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Timing;
using DiscoveryLib;
using System.Runtime.InteropServices;

namespace Lane_GUI
{
    internal class RejectStatisticsFile
    {
        /// <summary>
        /// Resolved on every access from the lane ID in GlobalSettings, so each lane writes its own
        /// file. Both overloads that take no path use it.
        /// </summary>
        public static string DefaultFilePath
        {
            get
            {
                return GUIElementsLib.ProjectFileLocations.BuildPartTrackerRejectStatisticsPath(Misc.Intellispec.GlobalSettings.LaneID);
            }
        }

        /// <summary>
        /// Settings for the annotations member of the <see cref="RecordHeader"/> type.
        /// </summary>
        [FlagsAttribute]
        public enum Annotations : int
        {
            None = 0,

            /// <summary>
            /// Cleared flag is set if statistics were cleared before this sample was taken.
            /// </summary>
            Cleared = 0x01,

            /// <summary>
            /// Startup flag is set if this sample was taken as soon as the SPC started.
            /// </summary>
            Startup = 0x02,

            /// <summary>
            /// Injected flag is set if statistics were injected to make the system
            /// show a Part Tracker alarm for testing purposes.
            /// </summary>
            Injected = 0x400
        }

        /// <summary>
        /// Sequential layout with Pack = 1 makes this the exact 20-byte block at the start of the
        /// file: five Int32 fields with no padding. Changing field order or types changes the file
        /// format.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FileHeader
        {
            public const int MAGIC = 0x1023ABD0;
            public const int VERSION = 1;
            public Int32 Magic;
            public Int32 Version;
            /// <summary>
            /// Stored record size. IsValid compares it with the current Record size, so a file
            /// written with a different Record layout is rejected rather than misread.
            /// </summary>
            public Int32 SizeRecord;
            public Int32 NumEntries;
            /// <summary>
            /// Start index for Save's record loop. Load and Save both write it as zero, and every
            /// path through DoReadoutAndWriteBack leaves it at zero.
            /// </summary>
            public Int32 NdxFirst;

            public bool IsValid
            {
                get
                {
                    // A default, all-zero header, as left when the file is missing or too short,
                    // fails the magic check. That is how DoReadoutAndWriteBack detects that it
                    // must start a new history.
                    bool isValid = Magic == MAGIC
                            && Version == VERSION
                            && NumEntries >= 0
                            && SizeRecord == Marshal.SizeOf(typeof(Record));
                    return isValid;
                }
            }
        }

        /// <summary>
        /// Packed the same way as FileHeader. Four Int64 fields, one Int32 and the Int32-backed
        /// Annotations enum give 40 bytes with no padding, and this block begins every stored
        /// Record.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RecordHeader
        {
            /// <summary>
            /// Date-Time when statistics were collected, see also <see cref="Timing.HighResTimer"/>
            /// </summary>
            public Int64 CurrentTime_highResTicks;

            /// <summary>
            /// Date-Time when statistics were collected, see also <see cref="DateTime.Now"/>, <see cref="DateTime.Ticks"/>
            /// </summary>
            public Int64 CurrentTime_NetTicks;

            /// <summary>
            /// Used in correlation to <see cref="CurrentTime_highResTicks"/>, see <see cref="Timing.HighResTimer"/>
            /// </summary>
            public Int64 HighResFrequency_Hz;
            /// <summary>
            /// Merge treats a previous record whose MAC is zero as replaceable. A change of MAC
            /// between readouts always produces a new record.
            /// </summary>
            public Int64 PartTrackerMAC;
            public Int32 NumberOfRejectors;
            /// <summary>
            /// Holds the mode passed to DoReadoutAndWriteBack. Because Merge compares it, a readout
            /// with different annotations is never folded into the previous record.
            /// </summary>
            public Annotations Annotations;

            public override string ToString()
            {
                return new DateTime(CurrentTime_NetTicks).ToString() + "; " + Annotations;
            }
        }

        /// <summary>
        /// The unit written to disk. Its marshalled size, including the RejectStatistics struct, is
        /// stored in FileHeader.SizeRecord and checked on every load.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Record
        {
            public RecordHeader Header;
            public RemoteClassLib.StatisticsCommands.RejectStatistics Data;

            public override string ToString()
            {
                return Header + "; " + Data;
            }
        }

        public class FileData
        {
            public FileHeader Header;
            public Record[] Records;
            /// <summary>
            /// Scratch space that the constructor sizes to the larger of the header and record
            /// sizes, so one buffer serves every header and record copy in Load and Save.
            /// </summary>
            byte[] buffer;

            int nSizeFileHeader = Marshal.SizeOf(typeof(FileHeader));
            int nSizeRecord = Marshal.SizeOf(typeof(Record));

            public FileData()
            {
                int sz = Math.Max(nSizeFileHeader, nSizeRecord);
                buffer = new byte[sz];
            }

            /// <summary>
            /// Gets reject statistic data from the Part Tracker, saves it to the file
            /// and returns the file data.
            /// </summary>
            public static FileData DoReadoutAndWriteBack()
            {
                return DoReadoutAndWriteBack(DefaultFilePath, Annotations.None);
            }

            /// <summary>
            /// Gets reject statistic data from the Part Tracker, saves it to the file
            /// and returns the file data.
            /// </summary>
            public static FileData DoReadoutAndWriteBack(Annotations mode)
            {
                return DoReadoutAndWriteBack(DefaultFilePath, mode);
            }

            /// <summary>
            /// Tries the suffixes .0000.error, .0001.error and so on, taking the first name that
            /// does not exist yet. For example, if .0000.error is taken, the file moves to its path
            /// plus .0001.error. A failed move goes to DefaultExceptionHandler and is rethrown only
            /// when that returns true.
            /// </summary>
            static void CreateErrorBackup(string sFullPath)
            {
                int nErrorFile = 0;
                string sBadFilePath;
                do
                {
                    sBadFilePath = sFullPath + "." + (nErrorFile++).ToString().PadLeft(4, '0') + ".error";
                } while (File.Exists(sBadFilePath));

                try
                {
                    File.Move(sFullPath, sBadFilePath);
                }
                catch (Exception ee)
                {
                    if (DefaultExceptionHandler.Handle(ee))
                        throw;
                }
            }

            /// <summary>
            /// Gets reject statistic data from the Part Tracker, saves it to the file
            /// and returns the file data.
            /// </summary>
            public static FileData DoReadoutAndWriteBack(string sFullPath, Annotations mode)
            {
                // Only the Cleared flag affects the readout, as the clear argument of
                // GetPartTrackerRejectStatistics. The full mode is stored in the new record's
                // annotations.
                bool bClear = (mode & Annotations.Cleared) == Annotations.Cleared;

                var rejectStatisticsFull = RemoteClassLib.StatisticsCommands.Instance();
                RemoteClassLib.StatisticsCommands.RejectStatistics rejectStatistics;

                rejectStatisticsFull.GetPartTrackerRejectStatistics(out rejectStatistics, bClear);
        
                var fileData = new FileData();

                // When the file is missing, Header keeps its default values and fails IsValid
                // below. A first run therefore takes the same reinitialization path as a bad file,
                // but without the backup.
                bool isExistingFile = File.Exists(sFullPath);
                if (isExistingFile)
                {
                    fileData.Load(sFullPath);
                }
                // Handle the case where there is a header in the file but
                // the header has invalid values.
                // Handle the case where there is no header in the file.
                if (!fileData.Header.IsValid)
                {
                    fileData.Header.Magic = FileHeader.MAGIC;
                    fileData.Header.Version = FileHeader.VERSION;
                    fileData.Header.NumEntries = 0;
                    fileData.Header.NdxFirst = 0;
                    fileData.Header.SizeRecord = Marshal.SizeOf(typeof(Record));
                    // One empty slot so the array is not null. With NumEntries at zero, Merge
                    // replaces the array anyway.
                    fileData.Records = new Record[fileData.Header.NumEntries + 1];
                    if (isExistingFile)
                    {
                        TraceLine_Forced("Header is not valid for {0}, reinitializing data", sFullPath);
                        // The bad file is moved aside before Save, so Save creates a new file
                        // instead of writing over the old bytes.
                        CreateErrorBackup(sFullPath);
                    }
                }

                // Time is taken from both the high-resolution counter and DateTime.Now. The
                // counter frequency is stored too, so the tick values can be interpreted later.
                Record newrecord = new Record();
                newrecord.Header.PartTrackerMAC = MACAddress.ToInt64(GlobalSettings.PartTrackerMAC);
                newrecord.Header.NumberOfRejectors = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfRejecters;
                newrecord.Header.HighResFrequency_Hz = HighResTimer.Frequency_Hz;
                newrecord.Header.CurrentTime_highResTicks = HighResTimer.HighResCounterTicks;
                newrecord.Header.CurrentTime_NetTicks = DateTime.Now.Ticks;
                newrecord.Header.Annotations = mode;
                newrecord.Data = rejectStatistics;

                fileData.Merge(newrecord);
                // Keeps the newest MAX_RECORDS entries by shifting the tail to the front. With 201
                // entries, nDropped is 1, and records 1 to 200 move to 0 to 199. The array keeps
                // its extra slot.
                if (fileData.Header.NumEntries > MAX_RECORDS)
                {
                    int nDropped = fileData.Header.NumEntries - MAX_RECORDS;
                    System.Array.Copy(fileData.Records, nDropped, fileData.Records, 0, MAX_RECORDS);
                    fileData.Header.NumEntries = MAX_RECORDS;
                    fileData.Header.NdxFirst = 0;
                }
                // Caps the count at the array length so Save's loop stays within Records.
                if (fileData.Header.NumEntries > fileData.Records.Length)
                {
                    fileData.Header.NumEntries = fileData.Records.Length;
                    fileData.Header.NdxFirst = 0;
                }

                fileData.Save(sFullPath);

                return fileData;
            }

            /// <summary>
            /// Either appends after the last entry or overwrites it. It overwrites when the
            /// previous record has the same MAC, timer frequency, annotations, last-clear time and
            /// total, so repeated readouts with no new rejects do not grow the file. It also
            /// overwrites when the previous MAC is zero.
            /// </summary>
            private void Merge(Record addedRecord)
            {
                if (Header.NumEntries == 0)
                {
                    Records = new Record[1];
                    Records[0] = addedRecord;
                    Header.NumEntries = 1;

                    Header.NdxFirst = 0;
                    return;
                }

                int ni = Header.NumEntries - 1;
                Record previousRecord = Records[ni];
                // see if we're just updating the record
                bool bUpdateRecord = previousRecord.Header.PartTrackerMAC == addedRecord.Header.PartTrackerMAC
                        && previousRecord.Header.HighResFrequency_Hz == addedRecord.Header.HighResFrequency_Hz
                        && previousRecord.Header.Annotations == addedRecord.Header.Annotations
                        && previousRecord.Data.TimeLastCleared_highResTicks == addedRecord.Data.TimeLastCleared_highResTicks
                        && previousRecord.Data.GetTotal() == addedRecord.Data.GetTotal();
                bUpdateRecord |= previousRecord.Header.PartTrackerMAC == 0L;
                int nNdx = bUpdateRecord ? ni : ni + 1;
                // Appending uses the spare slot that Load allocates (NumEntries + 1). If no spare
                // slot exists, the last slot is overwritten instead.
                if (nNdx >= Records.Length)
                {
                    nNdx = Records.Length - 1;
                }
                Records[nNdx] = addedRecord;
                Header.NumEntries = nNdx + 1;
            }

            /// <summary>
            /// If the file is shorter than a header, or its header fails IsValid, Records stays
            /// null and Header keeps the default, invalid value of a new FileData. The caller
            /// detects both cases through Header.IsValid.
            /// </summary>
            private void Load(string sFullPath)
            {
                Records = null;
                int nRecords = 0;
                using (FileStream oStream = new FileStream(sFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 4096))
                using (BinaryReader oBinaryReader = new BinaryReader(oStream))
                {
                    FileHeader newHeader = new FileHeader();
                    int nNumBytes = oBinaryReader.Read(buffer, 0, nSizeFileHeader);
                    if (nNumBytes < nSizeFileHeader)
                        return;
                    unsafe
                    {
                        fixed (byte* pBuffer = buffer)
                        {
                            void* p = &newHeader;
                            // Copies the raw bytes straight into the struct through its address,
                            // so the bytes on disk must match the packed struct layout exactly.
                            Marshal.Copy(buffer, 0, (IntPtr)p, nSizeFileHeader);
                        }
                    }
                    newHeader.NdxFirst = 0; // Save() uses FileHeader.NdxFirst only internally for offset when writing records. We don't need it.

                    if (newHeader.IsValid)
                    {
                        Header = newHeader;
                        // Allocates one slot beyond the stored count to leave room for the record
                        // that Merge appends.
                        Records = new Record[newHeader.NumEntries + 1];
                        for (int ni = 0; ni < newHeader.NumEntries; ++ni)
                        {
                            nNumBytes = oBinaryReader.Read(buffer, 0, nSizeRecord);
                            if (nNumBytes < nSizeRecord)
                                break;
                            unsafe
                            {
                                fixed (byte* pBuffer = buffer)
                                {
                                    Record newRecord;
                                    Marshal.Copy(buffer, 0, (IntPtr)(&newRecord), nSizeRecord);
                                    Records[ni] = newRecord;
                                    ++nRecords;
                                }
                            }
                        }
                    }
                }
                // For a truncated file, NumEntries drops to the number of complete records
                // actually read.
                if (Records != null && Header.NumEntries > nRecords)
                    Header.NumEntries = nRecords;
            }

            void Save(string sFullPath)
            {
                string sFolder = Path.GetDirectoryName(sFullPath);
                if (!Directory.Exists(sFolder))
                {
                    Directory.CreateDirectory(sFolder);
                }
                // OpenOrCreate does not truncate the file. The header and records are written over
                // the file from its start.
                using (FileStream oStream = new FileStream(sFullPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                using (BinaryWriter oBinaryWriter = new BinaryWriter(oStream))
                {
                    unsafe
                    {
                        FileHeader theHeader = Header;
                        theHeader.NdxFirst = 0; // We don't use this here, it's only for internal record positioning/writing.
                        fixed (byte* pBuffer = buffer)
                        {
                            void* pHeader = &theHeader;
                            Marshal.Copy((IntPtr)pHeader, buffer, 0, nSizeFileHeader);
                        }
                    }
                    oBinaryWriter.Write(buffer, 0, nSizeFileHeader);

                    int firstRecordToWrite = Header.NdxFirst;
                    int numEntriesToWrite = Header.NumEntries;
                    if (numEntriesToWrite > Records.Length)
                        numEntriesToWrite = Records.Length;
                    // Writes records from NdxFirst, which is zero on every path here, up to the
                    // count clamped to the array length.
                    for (int ni = firstRecordToWrite; ni < numEntriesToWrite; ++ni)
                    {
                        unsafe
                        {
                            Record rec = Records[ni];
                            fixed (byte* pBuffer = buffer)
                            {
                                void* pRecord = &(rec);
                                Marshal.Copy((IntPtr)pRecord, buffer, 0, nSizeRecord);
                            }
                        }
                        oBinaryWriter.Write(buffer, 0, nSizeRecord);
                    }
                }
            }
        }

        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.RejectDetails, fmt, args);
        }

        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.All, fmt, args);
        }

        /// <summary>
        /// Writes under the Rej.Stats category when the given flags are enabled in Tracing.
        /// TracingFlags.All bypasses that check, which is why TraceLine_Forced always produces
        /// output.
        /// </summary>
        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.All)
            {
                DebugOut.TraceLine("Rej.Stats", fmt, args);
            }
        }

        /// <summary>
        /// History cap applied after each merge in DoReadoutAndWriteBack. A loaded file can
        /// therefore grow by at most one record before trimming.
        /// </summary>
        public const int MAX_RECORDS = 200;
    }
}
