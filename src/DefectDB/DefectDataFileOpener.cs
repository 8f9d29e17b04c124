/*
 * Opens the defect data file on a background thread and hands out a reader that fetches single
 * items by file position. OpenThread locates and opens the file, and if that throws an exception
 * the default handler does not rethrow, it falls back to a reader with no item source. The
 * finished reader is published under the shared lock, and every registered wait handle is set at
 * that moment. A handle registered later is set at once instead. DefectDataFileReader keeps the
 * last selected item and signals its own registered handles on each selection.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Misc.Exceptions;
using Misc.Intellispec;

namespace DefectDB
{
    /// <summary>
    /// Opens the defect data file (DefectData.dat on the defect database drive) on a thread of its
    /// own, so the viewer can start while it opens. Handles registered with RegisterNotify are set
    /// once the open has finished; GetReader then gives the reader of the file's items.
    /// </summary>
    public class DefectDataFileOpener : IDisposable
    {
        private readonly object m_lock = new object();
        private readonly List<EventWaitHandle> m_notify = new List<EventWaitHandle>();
        private Thread m_thread;
        /// <summary>
        /// Volatile because ShutDown sets it on another thread while the open thread reads it
        /// without the lock.
        /// </summary>
        private volatile bool m_isShutDown;
        private DefectDataFileReader m_reader;

        public bool IsOpenComplete
        {
            get { lock (m_lock) return m_reader != null; }
        }

        public void StartOpen()
        {
            m_thread = new Thread(OpenThread);
            m_thread.Name = "DefectDataFileOpener::OpenThread";
            // As a background thread, a pending open does not keep the process alive at exit.
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        private void OpenThread()
        {
            DefectDataFileReader reader;
            try
            {
                reader = DefectDataFileReader.Open(DefectDataFile.FindDataFile());
            }
            catch (Exception x)
            {
                // For any exception not rethrown here, Open(null) still yields a reader, so
                // waiting handles are still set.
                if (DefaultExceptionHandler.Handle(x))
                    throw;
                reader = DefectDataFileReader.Open(null);
            }
            // A shutdown requested while opening leaves m_reader null and sets no handles, so
            // IsOpenComplete stays false.
            if (m_isShutDown)
                return;
            // Publishing and setting handles under the same lock as RegisterNotify means a handle
            // registered before or after this point always gets set.
            lock (m_lock)
            {
                m_reader = reader;
                foreach (EventWaitHandle wh in m_notify)
                    wh.Set();
            }
        }

        public void RegisterNotify(EventWaitHandle wh)
        {
            lock (m_lock)
            {
                // Duplicate registrations are ignored, so one UnregisterNotify removes the handle.
                if (!m_notify.Contains(wh))
                    m_notify.Add(wh);
                if (m_reader != null)
                    wh.Set();
            }
        }

        public void UnregisterNotify(EventWaitHandle wh)
        {
            lock (m_lock)
                m_notify.Remove(wh);
        }

        public DefectDataFileReader GetReader()
        {
            lock (m_lock)
                return m_reader;
        }

        public void ShutDown()
        {
            m_isShutDown = true;
        }

        public void JoinAllThreads()
        {
            // Does not interrupt the open. ShutDown before this only stops the result from being
            // published.
            if (m_thread != null)
                m_thread.Join();
        }

        public void Dispose()
        {
            // Only a published reader is disposed.
            DefectDataFileReader reader = GetReader();
            if (reader != null)
                reader.Dispose();
        }
    }

    /// <summary>
    /// Reads single items of the defect data file by their file position (FailedInspectionRecord.FilePos).
    /// SelectItem reads the item and keeps it as the selected one (_SelectedItem); handles
    /// registered with RegisterSelectItemNotify are set once an item is selected.
    /// </summary>
    public class DefectDataFileReader : IDisposable
    {
        private readonly object m_lock = new object();
        private readonly List<EventWaitHandle> m_notify = new List<EventWaitHandle>();
        private readonly DefectDataFile.Reader.ItemRandomAccessReader m_itemReader;
        /// <summary>
        /// -1 means nothing is selected yet, so the first SelectItem always reads.
        /// </summary>
        private long m_selectedFilePos = -1;
        private SensorData m_selectedItem;

        private DefectDataFileReader(DefectDataFile.Reader.ItemRandomAccessReader itemReader)
        {
            m_itemReader = itemReader;
        }

        /// <summary>
        /// A missing or unreadable file gives a reader whose items are all Unavailable.
        /// </summary>
        public static DefectDataFileReader Open(string sFullPath)
        {
            // A null path gives a reader with no item source, whose selections all return
            // Unavailable.
            if (sFullPath == null)
                return new DefectDataFileReader(null);

            DefectDataFile.Reader fileReader = new DefectDataFile.Reader();
            Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();
            var itemReader = new DefectDataFile.Reader.ItemRandomAccessReader();
            // The item reader is opened only if the file opened. Either failure writes the
            // recorded messages to the log.
            if (!fileReader.Open(sFullPath, msgs) || !itemReader.Open())
            {
                msgs.writeToLog();
                return new DefectDataFileReader(null);
            }
            long posFirst, nSize_bytes;
            fileReader.GetValidDataRange(out posFirst, out nSize_bytes);
            // Item reads are bounded by the data range the file reader reports.
            itemReader.SetValidRange(posFirst, nSize_bytes);
            return new DefectDataFileReader(itemReader);
        }

        public SensorData _SelectedItem
        {
            get { lock (m_lock) return m_selectedItem; }
        }

        public SensorData.Status SelectItem(long filePos, int timeout_ms, EventWaitHandle whSelected)
        {
            lock (m_lock)
            {
                if (m_itemReader == null)
                    return SensorData.Status.Unavailable;

                SensorData.Status status = SensorData.Status.eOK;
                // Selecting the same position again reuses the cached item and its stored status.
                // For example, SelectItem(500, …) twice reads the file once.
                if (filePos != m_selectedFilePos)
                {
                    status = m_itemReader.ReadItem(filePos);
                    // When the read gives no item data, an ErrorSensorData carrying the status
                    // stands in, so _SelectedItem is never null after a selection.
                    m_selectedItem = m_itemReader.ItemData ?? new ErrorSensorData(status, DefectDataFile.ItemRegion.All);
                    m_selectedFilePos = filePos;
                }
                else
                    status = m_selectedItem._Status;

                // Handles are set on every call, including repeated selections and failed reads.
                if (whSelected != null)
                    whSelected.Set();
                foreach (EventWaitHandle wh in m_notify)
                    wh.Set();
                return status;
            }
        }

        public void RegisterSelectItemNotify(EventWaitHandle wh)
        {
            lock (m_lock)
            {
                if (!m_notify.Contains(wh))
                    m_notify.Add(wh);
                // A late registrant is signalled at once if an item is already selected.
                if (m_selectedItem != null)
                    wh.Set();
            }
        }

        public void UnregisterSelectItemNotify(EventWaitHandle wh)
        {
            lock (m_lock)
                m_notify.Remove(wh);
        }

        public void ShutDown()
        {
        }

        public void JoinAllThreads()
        {
        }

        public void Dispose()
        {
            // The item reader is null for readers made by Open(null) or after a failed open.
            if (m_itemReader != null)
                m_itemReader.Dispose();
        }
    }
}
