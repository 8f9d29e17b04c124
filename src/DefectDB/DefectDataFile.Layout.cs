using System;
using System.IO;
using System.Runtime.InteropServices;
using Misc.Intellispec;

namespace DefectDB
{
    /// <summary>
    /// The layout of a fresh defect data file (header, name table, catalog, data range) and the
    /// reading of one item header.
    /// </summary>
    public partial class DefectDataFile
    {
        public partial struct ItemHeader
        {
            /// <summary>
            /// Reads buffer.Length bytes at the stream's position into hdr. A short read gives
            /// eTruncated, a header without the item signature eGenericError.
            /// </summary>
            public static unsafe SensorData.Status Read(Stream fs, byte[] buffer, ref ItemHeader hdr)
            {
                int nRead = fs.Read(buffer, 0, buffer.Length);
                if (nRead != buffer.Length)
                {
                    return SensorData.Status.eTruncated;
                }
                fixed (byte* p = &buffer[0])
                {
                    hdr = (ItemHeader)Marshal.PtrToStructure(new IntPtr(p), typeof(ItemHeader));
                }
                for (int i = 0; i < Signature_.Length; i++)
                {
                    if (buffer[i] != s_signature[i])
                    {
                        return SensorData.Status.eGenericError;
                    }
                }
                return SensorData.Status.eOK;
            }
        }

        private partial struct FileHeader
        {
            /// <summary>
            /// Header at 0, the name table after it, then the catalog; the data range runs from
            /// DataRangeFirst_ to ExtraSize_bytes before the file's end, and its one (empty) item
            /// starts it.
            /// </summary>
            public static unsafe FileHeader GetInitialValue(FileStream fs)
            {
                FileHeader h = new FileHeader();
                byte[] sig = System.Text.Encoding.ASCII.GetBytes(Signature_);
                for (int i = 0; i < sig.Length; i++)
                {
                    h.Signature[i] = sig[i];
                    h.EndHeaderMarker[i] = sig[sig.Length - 1 - i];
                }
                h.FileVersion = 1;
                h.SessionIndex = 0;
                h.NameTableStart = GetSizeInFile();
                h.nNameTableSize_bytes = NameTable.GetSizeInFile();
                h.CatalogStart = h.NameTableStart + h.nNameTableSize_bytes;
                h.nCatalogSize_bytes = Marshal.SizeOf(typeof(CatalogHead))
                                       + CatalogHead.GetInitialValue().nEntries * Marshal.SizeOf(typeof(CatalogEntry));
                h.nFileSize_bytes = fs.Length;
                h.DataRangeFirst = DataRangeFirst_;
                h.nDataRangeSize_bytes = fs.Length - DataRangeFirst_ - ExtraSize_bytes;
                h.DataLast = h.DataRangeFirst;
                return h;
            }
        }

        public unsafe partial struct NameTable
        {
            /// <summary>
            /// NUM_TABLES empty lane name tables, each starting with its magic number.
            /// </summary>
            public static NameTableObject GetInitialValue()
            {
                NameTableObject obj = new NameTableObject();
                obj.Table.Header.magic = NameTableHeader.MAGIC;
                obj.Table.Header.nSizePerEntry = Marshal.SizeOf(typeof(NameTableEntry));
                obj.Table.Header.nEntriesPerTable = LaneNameTable.NUM_ENTRIES;
                obj.Table.Header.nTables = NUM_TABLES;
                fixed (byte* tables = obj.Table.Tables)
                {
                    for (int i = 0; i < NUM_TABLES; i++)
                    {
                        *(uint*)(tables + i * SIZE_OF_LANE_NAME_TABLE) = LaneNameTable.MAGIC;
                    }
                }
                return obj;
            }
        }
    }

    /// <summary>
    /// Metadata of an item that holds no sensor data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SDDEmptySensorMetaData
    {
        public SDDMetaData Base;

        public static SDDEmptySensorMetaData GetInitialized()
        {
            SDDEmptySensorMetaData m = new SDDEmptySensorMetaData();
            m.Base.OffsetToData = Marshal.SizeOf(typeof(SDDEmptySensorMetaData));
            m.Base.Version = 1;
            m.Base.SensorType = SensorDataType.eSDNoData;
            return m;
        }
    }
}
