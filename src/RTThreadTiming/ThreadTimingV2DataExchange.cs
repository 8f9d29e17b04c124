/*
 * Turns RT thread timing data into a TimingTable. The data comes either from a saved file or from
 * a shared-memory block that the RT side fills on request. The Factory hands out one shared RT
 * instance (no file name) or a new file instance. For the RT instance, Connect asks for the layout
 * sizes and sets up the shared memory, GetTimingTable then requests a ReadOut through GetData, and
 * Disconnect ends the exchange. For a file instance, Load reads the header, payload and footer,
 * checks them and keeps the payload. GetTimingTable then prefers that payload. In both cases
 * FillTimingTable walks the same layout: thread rings, the event ring, four magic-tagged lists
 * read through IListProvider and ReadList, then the adaptive reject configuration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Misc.Intellispec;
using Misc.Diagnostics;
using Misc.DateAndTime;
using ISpecSharedMemory_GUI;
using RemoteClassLib;

namespace RTThreadTiming
{
    #region class TimingTable

    /// <summary>
    /// in order to simplify the interface to the plot, and to make the interfaces
    /// of ThreadTimingV1DataExchange and ThreadTimingV2DataExchange similar, the
    /// TimingTable hides the specific structures of V1 and V2 respectively.
    /// 
    /// TimingTable uses V2's arrays and enumerations
    /// </summary>
    public class TimingTable
    {
        /// <summary>
        /// the special value of ndxQueue which identifies the event list
        /// </summary>
        public const int NDX_THREAD_EVENTS = -2;    // see also TimedThreadV2List.EVENTS

        /// <summary>
        /// FillTimingTable always sets this to 2.
        /// </summary>
        public int Version = 0;  // to allow multiple versions dynamically
        public DataStatus DataStatus;
        public long HighResFrequency = 0;
        public long ReadOutTime_ticks = 0;
        /// <summary>
        /// Set by FillTimingTable from the file header's Unix time or from the ReadOut reply.
        /// </summary>
        public DateTime ReadOutTime_dt = default(DateTime);
        /// <summary>
        /// Together with NewestTime_ticks, this spans the HighResTicks of every thread and event
        /// element read. If none was read, both equal ReadOutTime_ticks.
        /// </summary>
        public long OldestTime_ticks = 0;
        public long NewestTime_ticks = 0;

        #region public data members

        /// <summary>
        /// the list of events
        /// </summary>
        public TimedEventList EventList { get { return m_eventList; } }

        /// <summary>
        /// the list of sensor names
        /// </summary>
        public List<string> SensorNames { get { return m_sensorNames; } }

        /// <summary>
        /// the list of sensor configeration data
        /// </summary>
        public List<SensorConfigData> SensorConfigs { get { return m_sensorConfigs; } }

        /// <summary>
        /// the list of reject configeration data
        /// </summary>
        public List<RejectorConfigData> RejectorConfigs { get { return m_rejectorConfigs; } }

        /// <summary>
        /// the list of (RT-)threads
        /// </summary>
        public TimedThread[] TimedThreads { get { return m_timedThreads; } }

        /// <summary>
        /// Overwritten by FillTimingTable only when the data holds a whole
        /// AdaptiveRejectConfigData. Otherwise it keeps its earlier value.
        /// </summary>
        public AdaptiveRejectConfigData AdaptiveRejectConfig;

        #endregion

        #region members

        /// <summary>
        /// the list of events
        /// </summary>
        TimedEventList m_eventList = new TimedEventList();

        /// <summary>
        /// the list of sensor names
        /// </summary>
        List<string> m_sensorNames = new List<string>();

        /// <summary>
        /// the list of sensor configeration data
        /// </summary>
        List<SensorConfigData> m_sensorConfigs = new List<SensorConfigData>();

        /// <summary>
        /// the list of reject configeration data
        /// </summary>
        List<RejectorConfigData> m_rejectorConfigs = new List<RejectorConfigData>();

        /// <summary>
        /// the list of (RT-)threads
        /// </summary>
        TimedThread[] m_timedThreads = new TimedThread[0];        // no changes frequently, therefore always rebuild a new array...

        #endregion

        /// <summary>
        /// Verify a thread element
        /// </summary>
        /// <param name="ndxQueue">the index of the queue</param>
        /// <param name="ndxElement">the index of the element inside the queue</param>
        /// <returns>true if the element exists, otherwise false</returns>
        bool IsValidEventElement(int ndxQueue, int ndxElement)
        {
            // Only the special queue index -2 addresses events. For example, (-2, 0) is valid as
            // soon as EventList holds one element.
            return ndxQueue == NDX_THREAD_EVENTS && ndxElement >= 0 && ndxElement < EventList.ElementCount;
        }

        /// <summary>
        /// Verify a thread element
        /// </summary>
        /// <param name="ndxQueue">the index of the queue</param>
        /// <param name="ndxElement">the index of the element inside the queue</param>
        /// <returns>true if the element exists, otherwise false</returns>
        bool IsValidThreadElement(int ndxQueue, int ndxElement)
        {
            // Negative queue indices, including NDX_THREAD_EVENTS, fail here, so a thread check
            // and an event check can never both succeed.
            return ndxQueue >= 0 && ndxQueue < TimedThreads.Length && ndxElement >= 0 && ndxElement < TimedThreads[ndxQueue].ElementCount;
        }

        /// <summary>
        /// verify a thread or an event element
        /// </summary>
        /// <param name="ndxQueue">the index of the queue</param>
        /// <param name="ndxElement">the index of the element inside the queue</param>
        /// <returns>true if the element exists, otherwise false</returns>
        bool IsValidElement(int ndxQueue, int ndxElement)
        {
            // At most one of the two checks can be true, because thread queues need ndxQueue >= 0
            // and events need -2.
            return IsValidThreadElement(ndxQueue, ndxElement) || IsValidEventElement(ndxQueue, ndxElement);
        }

        /// <summary>
        /// Tries the thread element first with ndxThreadElement, then the event element with
        /// ndxEventElement. The event element is only reachable when ndxQueue is -2. A return of 0
        /// means both "no part ID" and "invalid indices".
        /// </summary>
        public int GetUniquePartID(int ndxQueue, int ndxThreadElement, int ndxEventElement)
        {
            if (IsValidThreadElement(ndxQueue, ndxThreadElement)) {
                ThreadTimingElementV2 element = TimedThreads[ndxQueue].Elements[ndxThreadElement];
                if (!element.HasPartID()) {
                    return 0;
                } else {
                    return element.GetPartID();
                }
            } else if (IsValidEventElement(ndxQueue, ndxEventElement)) {
                EventTimingElement element = EventList.Elements[ndxEventElement];
                if (!element.HasPartID()) {
                    return 0;
                } else {
                    return element.GetPartID();
                }
            }

            return 0;
        }

        /// <summary>
        /// upon change of the number of queues, adapt the array as requested
        /// </summary>
        /// <param name="n">the requested number of queues</param>
        public void SetRowCount(int n)
        {
            // The array is only rebuilt when the count changes. Otherwise the existing TimedThread
            // objects are kept and refilled by FillTimingTable, so references taken earlier stay
            // current.
            if (TimedThreads.Length != n) {
                // Every slot gets an invalid placeholder with no elements, so no entry is ever
                // null when the list providers iterate over TimedThreads.
                m_timedThreads = new TimedThread[n];

                for (int i = 0; i < TimedThreads.Length; ++i) {
                    TimedThreads[i] = new TimedThread();
                    TimedThreads[i].Name = "INVALID";
                    TimedThreads[i].SetElementCount(0, 0);
                    TimedThreads[i].IsValid = false;
                }
            }
        }

    }
    #endregion

    #region class ThreadTimingV2DataExchange

    /// <summary>
    /// Reads and parses RT thread timing data from shared memory or from a file. An instance is
    /// either the RT one (no file name) or a file one, and it keeps the section sizes that both
    /// paths need to walk the data.
    /// </summary>
    public class ThreadTimingV2DataExchange
    {
        #region private helper classes

        /// <summary>
        /// Its presence makes GetTimingTable parse Data, the file's payload without header and
        /// footer, instead of asking the RT side.
        /// </summary>
        class LoadInfo
        {
            public ThreadTimingFileHeader Header;
            public byte[] Data;
            public string FileName;
        }
        #endregion

        #region factory

        public class Factory
        {
            /// <summary>
            /// Created on first request and returned to every later caller, so all callers share
            /// one connection state.
            /// </summary>
            static ThreadTimingV2DataExchange s_rtConnectableInstance = null;

            /// <summary>
            /// Factory of destructively connectable RT-data
            /// </summary>
            /// <returns></returns>
            public static ThreadTimingV2DataExchange RTConnectableInstance()
            {
                if (s_rtConnectableInstance == null) {
                    // The null file name marks this as the RT instance, which makes _IsConnected
                    // possible and _IsLoadable false.
                    s_rtConnectableInstance = new ThreadTimingV2DataExchange(null);
                }

                return s_rtConnectableInstance;
            }

            /// <summary>
            /// Factory of a file loadable ThreadTimingV2DataExchange
            /// </summary>
            /// <param name="sFileName">the file to be loaded</param>
            /// <returns>the resulting ThreadTimingDataExchange, or Nothing</returns>
            public static ThreadTimingV2DataExchange Create(string sFileName)
            {
                // A null or empty name fails here, so a file instance always has a non-null
                // m_sFileName.
                Misc.Diagnostics.ArgumentCheck.FailOnNullOrEmptyR(0, sFileName);

                return new ThreadTimingV2DataExchange(sFileName);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come only from Factory. A null name means RT data, and a non-null
        /// name means file data.
        /// </summary>
        private ThreadTimingV2DataExchange(string sFileName)
        {
            m_sFileName = sFileName;
        }
        #endregion

        #region members

        // the file name of the file to be loaded, or null
        string m_sFileName;

        // the number of queues
        int m_nQueues;
        // the maximum number of items per thread queue
        int m_nItemsPerQueue;
        // the number of items in the event queue
        int m_nEventQueueItems;

        /// <summary>
        /// These section sizes come from the file header in Load or from the GetSizes reply in
        /// Connect. FillTimingTable steps over each section by exactly this many bytes.
        /// </summary>
        int m_nCommandTableSize_bytes;
        int m_nEventInfoListSize_bytes;
        int m_nSensorInfoListSize_bytes;
        int m_nRejectorInfoListSize_bytes;
        int m_nAdaptiveRejectConfigDataSize_bytes;

        // whether the Connect() method was executed successfully
        bool m_isConnected;

        /// <summary>
        /// Null until Load has read a file. Once set, GetTimingTable uses it in preference to a
        /// ReadOut.
        /// </summary>
        LoadInfo m_loadInfo;
        #endregion

        #region public methods

        #region non public properties

        /// <summary>
        /// Set by Load, or by the Connect that first creates the shared memory. A later Connect
        /// never changes them.
        /// </summary>
        public int QueueCount { get { return m_nQueues; } }
        public int MaxItemsPerQueue { get { return m_nItemsPerQueue; } }
        public int MaxEvents { get { return m_nEventQueueItems; } }
        int CommandTableSize_bytes { get { return m_nCommandTableSize_bytes; } }
        /// <summary>
        /// Computed rather than stored: the event queue header plus room for MaxEvents elements,
        /// whether or not they are filled.
        /// </summary>
        int EventQueueSize_bytes { get { return Marshal.SizeOf(typeof(EventTimingQueueHeader)) + MaxEvents * Marshal.SizeOf(typeof(EventTimingElement)); } }
        int EventInfoListSize_bytes { get { return m_nEventInfoListSize_bytes; } }
        int SensorInfoListSize_bytes { get { return m_nSensorInfoListSize_bytes; } }
        int RejectorInfoListSize_bytes { get { return m_nRejectorInfoListSize_bytes; } }
        int AdaptiveRejectConfigDataSize_bytes { get { return m_nAdaptiveRejectConfigDataSize_bytes; } }

        #endregion

        #region public properties

        /// <summary>
        /// determine the total size of the message queue
        /// </summary>
        /// <returns>the number of bytes needed to accomodate all thread timing queues</returns>
        int GetTotalSize_bytes(int queueCount, int maxItemsPerQueue, int nMaxEventQueueItems)
        {
            // Sums all thread queues, the event queue and the four list sections. For example,
            // with a 64-byte queue header, 32-byte elements and 100 items per queue, each queue
            // takes 3264 bytes.
            return queueCount * GetBytesPerQueue(maxItemsPerQueue) + Marshal.SizeOf(typeof(EventTimingQueueHeader)) +
                nMaxEventQueueItems * Marshal.SizeOf(typeof(EventTimingElement)) +
                CommandTableSize_bytes + EventInfoListSize_bytes + SensorInfoListSize_bytes + RejectorInfoListSize_bytes;
        }

        int GetBytesPerQueue(int maxItemsPerQueue)
        {
            // The queues lie back to back, so queue q starts at q times this value from the data
            // start.
            return Marshal.SizeOf(typeof(ThreadTimingQueueHeader)) + maxItemsPerQueue * Marshal.SizeOf(typeof(ThreadTimingElementV2));
        }

        public int GetTotalSize_bytes()
        {
            // Uses the counts currently held, which after Connect are those of the first
            // shared-memory creation.
            return GetTotalSize_bytes(QueueCount, MaxItemsPerQueue, MaxEvents);
        }

        public int GetBytesPerQueue()
        {
            return GetBytesPerQueue(MaxItemsPerQueue);
        }

        /// <summary>
        /// True only for the RT instance (no file name) after a Connect that succeeded.
        /// </summary>
        public bool _IsConnected { get { return m_sFileName == null && m_isConnected; } }
        /// <summary>
        /// True once Load has read the file, even if the checksum or footer check then failed.
        /// </summary>
        public bool _IsLoaded { get { return m_loadInfo != null; } }
        public bool _IsLoadable { get { return m_sFileName != null; } }
        public string _FileName { get { return m_sFileName; } }
        #endregion

        /// <summary>
        /// Load the content of the file
        /// </summary>
        /// <returns>False if the file exists in principal, but is not a valid Thread-Timing-File</returns>
        public bool Load()
        {
            // Stays true unless the checksum or footer check fails. Errors from opening or reading
            // the file are not caught here.
            bool ret = true;

            /* read in the complete file into memory */
            ThreadTimingFileHeader hdr;
            ThreadTimingFileFooter ftr;
            byte[] data, rawBytes;
            unsafe {
                // The whole file is read at once. FileShare.Read lets other readers keep the file
                // open at the same time.
                using (FileStream stream = new FileStream(m_sFileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    rawBytes = new byte[stream.Length];
                    stream.Read(rawBytes, 0, (int)stream.Length);
                }
                using (MemoryStream mstream = new MemoryStream(rawBytes)) {
                    // Buffers are sized by the marshalled struct sizes. If the file is shorter,
                    // they stay zeroed and the header fields read as 0.
                    byte[] hdrBytes = new byte[Marshal.SizeOf(typeof(ThreadTimingFileHeader))];
                    byte[] ftrBytes = new byte[Marshal.SizeOf(typeof(ThreadTimingFileFooter))];
                    if (hdrBytes.Length <= mstream.Length) {
                        mstream.Read(hdrBytes, 0, hdrBytes.Length);
                    }

                    // The raw bytes are copied directly into the struct, so the file's byte layout
                    // must match ThreadTimingFileHeader exactly.
                    fixed (byte* b1st = &hdrBytes[0]) {
                        ThreadTimingFileHeader* bp = (ThreadTimingFileHeader*)b1st;
                        hdr = *bp;
                    }

                    // Payload size is the declared file size minus header and footer, clamped to
                    // what remains and to zero. For example, 1000 - 64 - 16 = 920 bytes, or 500 if
                    // only 500 remain after the header.
                    int nPayloadSize_bytes = hdr.nBytesInFile - hdrBytes.Length - ftrBytes.Length;
                    if (nPayloadSize_bytes > (mstream.Length - mstream.Position)) {
                        nPayloadSize_bytes = (int)(mstream.Length - mstream.Position);
                    }
                    if (nPayloadSize_bytes < 0) {
                        nPayloadSize_bytes = 0;
                    }
                    data = new byte[nPayloadSize_bytes];
                    mstream.Read(data, 0, data.Length);
                    // The footer is read only if it fits after the payload. Otherwise it stays
                    // zeroed and fails the magic check below.
                    if (ftrBytes.Length <= (mstream.Length - mstream.Position)) {
                        mstream.Read(ftrBytes, 0, ftrBytes.Length);
                    }
                    fixed (byte* b2nd = &ftrBytes[0]) {
                        ThreadTimingFileFooter* pftr = (ThreadTimingFileFooter*)b2nd;
                        ftr = *pftr;
                    }
                }
            }

            /* store the file content as a pending resync request */
            m_loadInfo = new LoadInfo();
            // Stored before the integrity checks, so a file that fails them is still loaded and
            // used by GetTimingTable.
            m_loadInfo.Header = hdr;
            m_loadInfo.FileName = m_sFileName;
            m_loadInfo.Data = data;

            // adapt private members accordingly:
            m_nCommandTableSize_bytes = hdr.nCommandTableSize_bytes;
            m_nEventInfoListSize_bytes = hdr.nEventInfoListSize_bytes;
            m_nSensorInfoListSize_bytes = hdr.nSensorInfoListSize_bytes;
            m_nRejectorInfoListSize_bytes = hdr.nRejectorInfoListSize_bytes;
            m_nAdaptiveRejectConfigDataSize_bytes = hdr.nAdaptiveRejectConfigSize_bytes;

            m_nItemsPerQueue = hdr.nMaxItemsPerThreadQueue;
            m_nQueues = hdr.nQueues;
            m_nEventQueueItems = hdr.nMaxEventQueueItems;

            /* check some integrity conditions */
            unsafe {
                // Keeps the stored checksum, because its bytes in rawBytes are zeroed before
                // recalculating.
                int nChk = hdr.nFileChecksum;
                {
                    // clear the checksum to allow we to compare to the original one
                    long nChkOfs = (byte*)&hdr.nFileChecksum - (byte*)&hdr;
                    for (int k = 0; k < sizeof(int) && nChkOfs + k < rawBytes.Length; ++k) {
                        rawBytes[nChkOfs + k] = 0;
                    }

                    // Starts at 1 and adds each byte times its 1-based position, with 0 bytes
                    // counted as 1. For example, bytes {0, 5} give 1 + 1*1 + 5*2 = 12. Overflow
                    // wraps unless checked arithmetic is enabled.
                    int nChkCalc = 1;
                    for (int k = 0; k < rawBytes.Length; ++k) {
                        int b = rawBytes[k];
                        if (b == 0) {
                            b = 1;
                        }
                        int val = b * (k + 1);
                        nChkCalc += val;
                    }

                    if (nChk != nChkCalc) {
                        TraceLine_Forced("Checksum error");
                        ret = false;
                    }

                    // The footer must carry this fixed constant. A zeroed or truncated footer
                    // fails here.
                    if (ftr.Magic != 0x562AFE03) {
                        TraceLine_Forced("Footer Magic error");
                        ret = false;
                    }
                }
            }


            // False only reports a failed check. Header, sizes and payload have already been taken
            // over.
            return ret;
        }

        /// <summary>
        /// Two handshakes with the RT side: GetSizes to learn the layout, then ConnectDataExchange
        /// once the shared memory is open. Returns false if either is not answered with OK.
        /// </summary>
        public bool Connect()
        {
            bool ret = true;

            // initial handshake - also request sizes:
            unsafe {
                // The request lives on the stack and its address is passed. The reply fields are
                // read from the same struct right after SendThreadTimingV2Command returns.
                ThreadTimingV2RequestData reqData = new ThreadTimingV2RequestData();
                reqData.Initialize(ThreadTimingV2Command.eTTC_GetSizes);
                RemoteCommands.Instance().SendThreadTimingV2Command(
                        new IntPtr(&reqData), typeof(ThreadTimingV2RequestData));
                int nQueues = reqData.OptionalInt1;
                int nItemsPerQueue = reqData.OptionalInt2;
                int nMaxEventItemsPerQueue = reqData.OptionalInt3;
                m_nCommandTableSize_bytes = (int)reqData.OptionalLong1;
                m_nEventInfoListSize_bytes = (int)reqData.OptionalLong2;
                m_nSensorInfoListSize_bytes = (int)reqData.OptionalLong3;
                m_nRejectorInfoListSize_bytes = (int)reqData.OptionalLong4;
                m_nAdaptiveRejectConfigDataSize_bytes = (int)reqData.OptionalLong5;
                // Only an OK result lets the sizes be used to create the shared memory.
                ret = reqData.Base.CommandResult == ThreadTimingV2CommandResult.eTTResult_OK;

                int nTotalSize = 0;
                if (ret) {
                    nTotalSize = GetTotalSize_bytes(nQueues, nItemsPerQueue, nMaxEventItemsPerQueue);
                    // If the shared memory already exists, the RT side's new total must not exceed
                    // what the held counts give. The held counts are then kept, not replaced.
                    if (ISpecSharedMemory_GUI.SharedLaneObjects.THREAD_TIMING_DATA_EXCHANGE._IsCreated) {
                        if (nTotalSize > GetTotalSize_bytes(QueueCount, MaxItemsPerQueue, MaxEvents)) {
                            throw new InvalidOperationException("Connection was already established once with a smaller size");
                        }
                    } else {
                        // The shared memory is sized to the RT side's request, and only here are
                        // the queue and item counts adopted.
                        SharedLaneObjects.THREAD_TIMING_DATA_EXCHANGE.Create(GlobalSettings.LaneID, nTotalSize);
                        m_nItemsPerQueue = nItemsPerQueue;
                        m_nQueues = nQueues;
                        m_nEventQueueItems = nMaxEventItemsPerQueue;
                    }
                }

                // After a successful connection, a repeated Connect only redoes the GetSizes check
                // and skips this second handshake.
                if (ret && !_IsConnected) {
                    SharedLaneObjects.THREAD_TIMING_DATA_EXCHANGE.Open();
                    reqData.Initialize(ThreadTimingV2Command.eTTC_ConnectDataExchange);
                    reqData.OptionalInt1 = nTotalSize;  // may be used later for sizes validation within the ISrvController
                    RemoteCommands.Instance().SendThreadTimingV2Command(
                            new IntPtr(&reqData), typeof(ThreadTimingV2RequestData));
                    ret = reqData.Base.CommandResult == ThreadTimingV2CommandResult.eTTResult_OK;
                    // Set only by this handshake's result, and cleared again by Disconnect.
                    m_isConnected = ret;
                }
            }

            return ret;
        }

        public void Disconnect()
        {
            // Acts only on the connected RT instance: it sends the disconnect command, closes the
            // shared memory and clears the flag.
            if (_IsConnected) {
                unsafe {
                    ThreadTimingV2RequestData reqData = new ThreadTimingV2RequestData();
                    reqData.Initialize(ThreadTimingV2Command.eTTC_DisconnectDataExchange);
                    RemoteCommands.Instance().SendThreadTimingV2Command(
                            new IntPtr(&reqData), typeof(ThreadTimingV2RequestData));
                    // the below might cause service crashes due to some dangling references...
                    SharedLaneObjects.THREAD_TIMING_DATA_EXCHANGE.Close();
                    m_isConnected = false;
                }
            };
        }

        /// <summary>
        /// Fills the table from the loaded file, or from a ReadOut of the RT side. The data holds
        /// the thread queues back to back, then the event queue, the command table, the event info
        /// list, the sensor info list, the rejector info list and the adaptive reject configuration.
        /// </summary>
        public unsafe bool GetTimingTable(TimingTable table)
        {
            // A loaded file wins over the RT path, so a file instance never asks the RT side for
            // data.
            if (m_loadInfo != null) {
                // Pins the payload array. The pointer is only valid inside this block, where the
                // whole parse runs.
                fixed (byte* p = m_loadInfo.Data) {
                    ThreadTimingFileHeader hdr = m_loadInfo.Header;
                    return FillTimingTable(table, p, m_loadInfo.Data.Length, hdr.Frequency_ticksPerSecond,
                        hdr.ReadOutTime_ticks, UnixTime.ToDateTime(hdr.ReadOutTime_tm), hdr.Status);
                }
            }
            void* pData;
            int nData;
            long frequency, readOut_ticks;
            DateTime readOut_dt;
            DataStatus status;
            // The RT path needs an established connection and a ReadOut that returned OK. pData
            // then points into the shared memory.
            if (!_IsConnected || !GetData(out pData, out nData, out frequency, out readOut_ticks, out readOut_dt, out status)) {
                return false;
            }
            return FillTimingTable(table, (byte*)pData, nData, frequency, readOut_ticks, readOut_dt, status);
        }

        unsafe bool FillTimingTable(TimingTable table, byte* pData, int nData, long frequency, long readOut_ticks, DateTime readOut_dt, DataStatus status)
        {
            // The time range starts at the extremes so that the first UpdateTimeRange call sets
            // both ends.
            table.Version = 2;
            table.DataStatus = status;
            table.HighResFrequency = frequency;
            table.ReadOutTime_ticks = readOut_ticks;
            table.ReadOutTime_dt = readOut_dt;
            table.OldestTime_ticks = long.MaxValue;
            table.NewestTime_ticks = long.MinValue;

            // 1. the thread queues, each a ring of MaxItemsPerQueue elements
            int nElement = Marshal.SizeOf(typeof(ThreadTimingElementV2));
            int nQueueHeader = Marshal.SizeOf(typeof(ThreadTimingQueueHeader));
            // Makes TimedThreads hold exactly QueueCount entries before they are filled and before
            // CommandListProvider iterates over them.
            table.SetRowCount(QueueCount);
            for (int q = 0; q < QueueCount; ++q) {
                ThreadTimingQueueHeader hdr;
                TimedThread thread = table.TimedThreads[q];
                // A queue whose header does not fit in nData, or whose magic differs, is marked
                // invalid with no elements and skipped.
                if (!GetQueueHeader(pData, nData, q, out hdr) || hdr.Magic != ThreadTimingQueueHeader.MAGIC) {
                    thread.IsValid = false;
                    thread.SetElementCount(0, 0);
                    continue;
                }
                thread.IsValid = true;
                // The name is a fixed-length ASCII field padded with null bytes, which are
                // trimmed.
                thread.Name = Encoding.ASCII.GetString(hdr.Name, ThreadTimingQueueHeader.NAME_LENGTH).TrimEnd('\0');
                thread.ThreadType = hdr.ThreadType;
                thread.SensorIndex = hdr.SensorIndex;
                // The element count is clamped to the capacity, to MaxItemsPerQueue and to at
                // least 0. For example, ElementCount 250, Capacity 200 and Max 256 give 200.
                int n = Math.Max(0, Math.Min(hdr.ElementCount, Math.Min(hdr.Capacity, MaxItemsPerQueue)));
                thread.SetElementCount(n, n);
                // Skips the earlier queues and this queue's header to reach its element slots.
                byte* pElements = pData + q * GetBytesPerQueue() + nQueueHeader;
                // oldest first: the oldest element follows the newest one in the ring
                int first = n < hdr.Capacity ? 0 : hdr.FirstElement;
                for (int i = 0; i < n; ++i) {
                    // The modulus is the clamped capacity, at least 1 so that a zero capacity
                    // cannot divide by zero.
                    int ndx = (first + i) % Math.Max(1, Math.Min(hdr.Capacity, MaxItemsPerQueue));
                    // Stops at the first slot that would end past nData and shrinks the count to
                    // the elements already copied.
                    if ((pElements - pData) + (ndx + 1) * nElement > nData) {
                        thread.SetElementCount(i, i);
                        break;
                    }
                    thread.Elements[i] = *(ThreadTimingElementV2*)(pElements + ndx * nElement);
                    UpdateTimeRange(table, thread.Elements[i].HighResTicks);
                }
            }

            // 2. the event queue
            byte* p = pData + QueueCount * GetBytesPerQueue();
            EventTimingQueueHeader evHdr = new EventTimingQueueHeader();
            // The event header is taken only if the whole event queue fits. Otherwise the default
            // header's magic fails, and there are no events.
            if (p - pData + EventQueueSize_bytes <= nData) {
                evHdr = *(EventTimingQueueHeader*)p;
            }
            // Same clamping as for thread rings. A wrong magic gives no events at all.
            int nEvents = evHdr.Magic == EventTimingQueueHeader.MAGIC ? Math.Max(0, Math.Min(evHdr.ElementCount, Math.Min(evHdr.Capacity, MaxEvents))) : 0;
            table.EventList.Elements = new EventTimingElement[nEvents];
            byte* pEvents = p + Marshal.SizeOf(typeof(EventTimingQueueHeader));
            // Same oldest-first rule as the thread rings. Since nEvents > 0 needs Capacity > 0,
            // the modulus below is never zero.
            int firstEvent = nEvents < evHdr.Capacity ? 0 : evHdr.FirstElement;
            for (int i = 0; i < nEvents; ++i) {
                // No per-element bounds check is needed: the fit test above covered the header
                // plus MaxEvents elements.
                int ndx = (firstEvent + i) % Math.Min(evHdr.Capacity, MaxEvents);
                table.EventList.Elements[i] = *(EventTimingElement*)(pEvents + ndx * Marshal.SizeOf(typeof(EventTimingElement)));
                UpdateTimeRange(table, table.EventList.Elements[i].HighResTicks);
            }
            // Skips the full event queue size, however many events were filled.
            p += EventQueueSize_bytes;

            // 3. the lists
            ReadList(pData, nData, table, new CommandListProvider(), p);
            // Each list starts at a fixed offset given by the section sizes, however many bytes
            // the previous list actually used.
            p += CommandTableSize_bytes;
            ReadList(pData, nData, table, new EventListProvider(), p);
            p += EventInfoListSize_bytes;
            ReadList(pData, nData, table, new SensorListProvider(), p);
            p += SensorInfoListSize_bytes;
            ReadList(pData, nData, table, new RejectorListProvider(), p);
            p += RejectorInfoListSize_bytes;
            // Copied only when the section is declared large enough and the struct ends within
            // nData.
            if (AdaptiveRejectConfigDataSize_bytes >= Marshal.SizeOf(typeof(AdaptiveRejectConfigData)) &&
                p - pData + Marshal.SizeOf(typeof(AdaptiveRejectConfigData)) <= nData) {
                table.AdaptiveRejectConfig = *(AdaptiveRejectConfigData*)p;
            }

            // When no element was read, both ends fall back to the readout time.
            if (table.NewestTime_ticks < table.OldestTime_ticks) {
                table.OldestTime_ticks = table.NewestTime_ticks = readOut_ticks;
            }
            // Reaching here always yields true. Problems with single queues show only through
            // TimedThread.IsValid.
            return true;
        }

        static void UpdateTimeRange(TimingTable table, long ticks)
        {
            // Takes the minimum and maximum separately, so elements may arrive in any time order.
            table.OldestTime_ticks = Math.Min(table.OldestTime_ticks, ticks);
            table.NewestTime_ticks = Math.Max(table.NewestTime_ticks, ticks);
        }

        /// <summary>
        /// The text of an entry: ASCII up to the first null or the entry's end.
        /// </summary>
        static unsafe string ReadText(byte* p, int n)
        {
            // Scans at most n bytes. For example, "AB\0C" with n = 4 gives "AB", and "ABCD" with n
            // = 4 gives all four characters.
            int len = 0;
            while (len < n && p[len] != 0) {
                ++len;
            }
            return Encoding.ASCII.GetString(p, len);
        }

        /// <summary>
        /// Entries "nCommand:nnn:iCommand:nn:Command": the command index and its name; every thread
        /// names its commands by this table.
        /// </summary>
        class CommandListProvider : IListProvider
        {
            /// <summary>
            /// The three magics select the list header, ordinary entries and the final entry for
            /// ReadList.
            /// </summary>
            public uint ListMagic { get { return CommandTableConfigData.LIST_MAGIC; } }
            public uint EntryMagic { get { return CommandTableConfigData.ITEM_MAGIC; } }
            public uint LastEntryMagic { get { return CommandTableConfigData.LAST_ITEM_MAGIC; } }
            public unsafe void ReadEntry(byte* pStruct, int nStruct_bytes, TimingTable table, int ndxEntry)
            {
                // Splits into at most 5 parts, so the name keeps any further colons. For example,
                // "nCommand:12:iCommand:3:Start:A" maps 3 to "Start:A".
                string[] parts = ReadText(pStruct, nStruct_bytes).Split(new char[] { ':' }, 5);
                int id;
                if (parts.Length == 5 && int.TryParse(parts[3], out id)) {
                    // Every thread receives the same ID-to-name map. A repeated ID overwrites the
                    // earlier name.
                    foreach (TimedThread thread in table.TimedThreads) {
                        thread.CommandNameByID[id] = parts[4];
                    }
                }
            }
            public void ClearList(TimingTable table)
            {
                // Clears every thread's map, because each one holds its own copy of the table.
                foreach (TimedThread thread in table.TimedThreads) {
                    thread.CommandNameByID.Clear();
                }
            }
            public void ShowList(TimingTable table, Action<String> writeLine)
            {
                // Shows only the first thread's map, since every thread holds the same entries.
                if (table.TimedThreads.Length > 0) {
                    foreach (KeyValuePair<int, string> kv in table.TimedThreads[0].CommandNameByID) {
                        writeLine(kv.Key + ": " + kv.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Entries "id:Name".
        /// </summary>
        class EventListProvider : IListProvider
        {
            public uint ListMagic { get { return EventConfigData.LIST_MAGIC; } }
            public uint EntryMagic { get { return EventConfigData.ITEM_MAGIC; } }
            public uint LastEntryMagic { get { return EventConfigData.LAST_ITEM_MAGIC; } }
            public unsafe void ReadEntry(byte* pStruct, int nStruct_bytes, TimingTable table, int ndxEntry)
            {
                // For example, "7:PartPresent:x" maps 7 to "PartPresent:x". An entry without a
                // numeric id is ignored.
                string[] parts = ReadText(pStruct, nStruct_bytes).Split(new char[] { ':' }, 2);
                int id;
                if (parts.Length == 2 && int.TryParse(parts[0], out id)) {
                    // A repeated id overwrites the earlier name.
                    table.EventList.EventNameByID[id] = parts[1];
                }
            }
            public void ClearList(TimingTable table) { table.EventList.EventNameByID.Clear(); }
            public void ShowList(TimingTable table, Action<String> writeLine)
            {
                foreach (KeyValuePair<int, string> kv in table.EventList.EventNameByID) {
                    writeLine(kv.Key + ": " + kv.Value);
                }
            }
        }

        /// <summary>
        /// Entries: the three delays, then the sensor's name from Name0 on.
        /// </summary>
        class SensorListProvider : IListProvider
        {
            public uint ListMagic { get { return SensorConfigData.LIST_MAGIC; } }
            public uint EntryMagic { get { return SensorConfigData.ITEM_MAGIC; } }
            public uint LastEntryMagic { get { return SensorConfigData.LAST_ITEM_MAGIC; } }
            public unsafe void ReadEntry(byte* pStruct, int nStruct_bytes, TimingTable table, int ndxEntry)
            {
                // The byte offset of Name0 is the length of the numeric prefix. The first three
                // ints of that prefix are read.
                int nInts = (int)Marshal.OffsetOf(typeof(SensorConfigData), "Name0");
                // Entries shorter than the prefix add nothing, so SensorConfigs and SensorNames
                // always grow in pairs.
                if (nStruct_bytes < nInts) {
                    return;
                }
                SensorConfigData data = new SensorConfigData();
                data.PartPresentDelay_ecticks = ((int*)pStruct)[0];
                data.StrobeDelay_10us = ((int*)pStruct)[1];
                data.TriggerDelay_10us = ((int*)pStruct)[2];
                table.SensorConfigs.Add(data);
                // The name starts at Name0 and runs to the first null byte or the entry's end.
                table.SensorNames.Add(ReadText(pStruct + nInts, nStruct_bytes - nInts));
            }
            public void ClearList(TimingTable table) { table.SensorConfigs.Clear(); table.SensorNames.Clear(); }
            public void ShowList(TimingTable table, Action<String> writeLine)
            {
                for (int i = 0; i < table.SensorNames.Count; ++i) {
                    // Indexes both lists together, which relies on ReadEntry adding to them in
                    // pairs.
                    writeLine(table.SensorNames[i] + ": " + table.SensorConfigs[i].PartPresentDelay_ecticks);
                }
            }
        }

        class RejectorListProvider : IListProvider
        {
            public uint ListMagic { get { return RejectorConfigData.LIST_MAGIC; } }
            public uint EntryMagic { get { return RejectorConfigData.ITEM_MAGIC; } }
            public uint LastEntryMagic { get { return RejectorConfigData.LAST_ITEM_MAGIC; } }
            public unsafe void ReadEntry(byte* pStruct, int nStruct_bytes, TimingTable table, int ndxEntry)
            {
                // The struct is copied whole, and only from entries that are large enough to hold
                // it.
                if (nStruct_bytes >= sizeof(RejectorConfigData)) {
                    table.RejectorConfigs.Add(*(RejectorConfigData*)pStruct);
                }
            }
            public void ClearList(TimingTable table) { table.RejectorConfigs.Clear(); }
            public void ShowList(TimingTable table, Action<String> writeLine)
            {
                foreach (RejectorConfigData r in table.RejectorConfigs) {
                    writeLine(r.RejectDelay_ecticks + " " + r.RejectorEnabled);
                }
            }
        }

        #endregion

        #region private helpers

        /// <summary>
        /// A list is a ListHeader followed by entries. Each entry starts with a ListEntryHeader
        /// whose nSize_bytes counts header and payload together.
        /// </summary>
        private unsafe void ReadList(void* pData, int nData, TimingTable table, IListProvider provider, byte* pListStart)
        {
            uint nMagicList = provider.ListMagic;
            uint nMagicEntry = provider.EntryMagic;
            uint nMagicLast = provider.LastEntryMagic;

            byte* pEnd = (byte*)pData + nData;
            // With no room for a list header, it returns before ClearList, so the table keeps that
            // list's earlier contents.
            if ((pEnd - pListStart) < Marshal.SizeOf(typeof(ListHeader))) {
                return;
            }

            byte* p2;
            int nNextIdx = 0;

            ListHeader* pInList = (ListHeader*)pListStart;
            // The entry count is trusted only for the provider's list magic and version 1.
            // Otherwise it stays 0 and the list ends up empty.
            if (pInList->Magic == nMagicList && pInList->Version == 1) {
                nNextIdx = pInList->nEntries;
            }
            p2 = (byte*)(pInList + 1);

            int nLen = Marshal.SizeOf(typeof(ListEntryHeader));

            // Clearing before reading means an invalid list header leaves the list empty instead
            // of stale.
            provider.ClearList(table);
            for (int i = 0; i < nNextIdx; ++i) {
                // Stops once even an entry header would end past the data.
                if (p2 + nLen > pEnd) {
                    return;
                }
                ListEntryHeader* pEntry = (ListEntryHeader*)p2;
                int* pl = (int*)p2;
                // An entry with another magic does not advance p2, so the remaining iterations
                // look at the same bytes and read nothing more.
                if (pEntry->Magic == nMagicEntry || pEntry->Magic == nMagicLast) {
                    int nLenEntry = pEntry->nSize_bytes;
                    byte* pData1 = (byte*)(pEntry + 1);
                    // The payload handed to the provider excludes the entry header.
                    int nLenData = nLenEntry - nLen;

                    // An entry running past the data end is not read, but p2 still moves past it.
                    if (p2 + nLenEntry <= pEnd) {
                        provider.ReadEntry(pData1, nLenData, table, i);
                    }

                    p2 += nLenEntry;
                }

            }
        }

        public unsafe bool GetQueueHeader(void* pData, int nData, int ndxQueue, out ThreadTimingQueueHeader hdr)
        {
            byte* pChar = (byte*)pData;
            // For example, queue 2 starts at 2 * GetBytesPerQueue() bytes from pData.
            int ofs = ndxQueue * GetBytesPerQueue();
            int nSize = Marshal.SizeOf(typeof(ThreadTimingQueueHeader));
            if (ofs + nSize <= nData) {
                // header fits in
                hdr = (ThreadTimingQueueHeader)Marshal.PtrToStructure(new IntPtr(pChar + ofs), typeof(ThreadTimingQueueHeader));
                return true;
            } else {
                // header incomplete
                hdr = new ThreadTimingQueueHeader();
                return false; // something went wrong...
            }

        }

        /// <summary>
        /// Sends a ReadOut request. On success, pData points into the shared memory's read mapping,
        /// with the size and timing values taken from the reply.
        /// </summary>
        public unsafe bool GetData(out void* pData, out int nData, out long frequency_ticksPerSecond,
            out long readOutTime_ticks, out DateTime readOutTime_dt, out DataStatus status)
        {
            bool ret = true;

            // The out values are preset so that a failed ReadOut returns defined values.
            pData = null;
            nData = 0;
            frequency_ticksPerSecond = 0;
            readOutTime_ticks = 0;
            readOutTime_dt = default(DateTime);
            status = DataStatus._undefined;

            ThreadTimingV2RequestData reqData = new ThreadTimingV2RequestData();
            reqData.Initialize(ThreadTimingV2Command.eTTC_ReadOut);
            RemoteCommands.Instance().SendThreadTimingV2Command(
                    new IntPtr(&reqData), typeof(ThreadTimingV2RequestData));
            // Both the end guard constant and an OK result are required before any reply field is
            // used.
            if (reqData.EndGuard == 0xADF803B4 && reqData.Base.CommandResult == ThreadTimingV2CommandResult.eTTResult_OK) {
                pData = SharedLaneObjects.THREAD_TIMING_DATA_EXCHANGE.refMemory_rd();
                // The valid data length comes from the reply, not from the shared memory's size.
                nData = reqData.OptionalInt1;
                readOutTime_ticks = reqData.OptionalLong1;
                readOutTime_dt = UnixTime.ToDateTime(reqData.OptionalLong2);
                frequency_ticksPerSecond = reqData.OptionalLong3;
                status = (DataStatus)reqData.OptionalInt2;
                // Rejects a negative length or one larger than the shared memory, so
                // FillTimingTable never reads past the mapping.
                ret = nData >= 0 && nData <= SharedLaneObjects.THREAD_TIMING_DATA_EXCHANGE.MaxSize_bytes;
            } else {
                ret = false;
            }

            return ret;
        }

        #endregion

        #region helpers

        static void TraceLine(string fmt, params object[] args)
        {
            // Writes only when tracing is switched on.
            if (Globals.ShowTrace) {
                DebugOut.TraceLine("TTDataExchange", fmt, args);
            }
        }

        static void TraceLine_Forced(string fmt, params object[] args)
        {
            // Writes whatever the tracing setting, for integrity errors found by Load.
            DebugOut.TraceLine("TTDataExchange", fmt, args);
        }

        static void TraceLine_(string fmt)
        {
            // Passes fmt with no arguments.
            TraceLine(fmt);
        }
        #endregion
    }
    #endregion
}
