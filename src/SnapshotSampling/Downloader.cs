namespace SnapshotSampling
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using Misc.Computer;
    using Misc.Exceptions;
    using Misc.Threads;

    /// <summary>
    /// A copy of the image extraction required to support saving of snapshot sampling images to an external drive.
    /// </summary>
    public class Downloader : IDisposable
        {
        private readonly SnapshotFileLocations Locations;

        // For background threads
        private readonly Computer.DeviceChangedListener driveListener = new Computer.DeviceChangedListener();
        private EventWaitHandle m_whExitThread = null;
        private Thread m_threadDownload = null;
        private int m_ctrCopy, m_ctrLink;
        private bool m_isCounting;

        /// <summary>
        /// Gets or sets whether process was cancelled (by the user, not due to a device error or shut down).
        /// </summary>
        public bool ProcessWasCancelled { get; private set; }

        /// <summary>
        /// Gets or sets whether we lost connectivity with the target drive.
        /// </summary>
        public bool DriveWasDisconnected { get; private set; }

        /// <summary>
        /// Gets or sets callback to report progress when copying.
        /// </summary>
        public Func<Downloader, string, bool> ReportImageCopyCheckCancel { get; set; }

        /// <summary>
        /// Gets or sets callback to report progress when linking.
        /// </summary>
        public Func<Downloader, string, bool> ReportImageLinkCheckCancel { get; set; }

        /// <summary>
        /// Gets or sets callback after a thread completes (whether it was canceled or not).
        /// </summary>
        public Action<Downloader, bool> ThreadExits { get; set; }

        /// <summary>
        /// Gets the downloader index, to find it in the shared memory.
        /// </summary>
        public int SnapshotIndex
        {
            get
            {
                return Locations.SnapshotIndex;
            }
        }

        /// <summary>
        /// Gets the output path.
        /// </summary>
        public string OutputDir
        {
            get
            {
                return Locations.GetTargetRoot();
            }
        }

        /// <summary>
        /// Shared data created by the loading DLL which is shared among sampling reports, for background progress.
        /// </summary>
        public class BackgroundProgressT
        {
            /// <summary>
            /// True if the process was cancelled by the user.
            /// </summary>
            public bool ProcessWasCancelled;

            /// <summary>
            /// Gets or sets the ID of the particular lane using this class.
            /// </summary>
            public int ID;

            /// <summary>
            /// The shared memory slot for this particular ID.
            /// </summary>
            public int SharedMemorySlot;
        };

        /// <summary>
        /// For background progress.
        /// </summary>
        private readonly BackgroundProgressT m_backgroundProgress = new BackgroundProgressT();

        /// <summary>
        /// Gets the background progress data.
        /// </summary>
        public BackgroundProgressT BackgroundProgress
        {
            get
            {
                return m_backgroundProgress;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="locations">File locations.</param>
        /// <param name="sOutputDir">Target.</param>
        /// <param name="outputLanguage">Output language.</param>
        public Downloader(SnapshotFileLocations locations, string sOutputDir, Selmerix.Localization.LanguageTarget2 outputLanguage)
        {
            Locations = locations;
            this.Locations.SetOutputTarget(sOutputDir, outputLanguage);
        }

        /// <summary>
        /// Utility function to construct one based on the active lane.
        /// </summary>
        /// <param name="snapshotIndex">Index in the Snapshot structure.</param>
        /// <param name="sOutputDir">Target.</param>
        /// <param name="outputLanguage">Output language.</param>
        /// <returns>Constructed downloader.</returns>
        public static Downloader ForCurrentLane(int snapshotIndex, string sOutputDir, Selmerix.Localization.LanguageTarget2 outputLanguage)
        {
            SnapshotFileLocations locations = new SnapshotFileLocations();
            locations.SetSource(SnapshotFileLocations.GetDefaultSnapshotSource(Misc.Intellispec.GlobalSettings.LaneID, snapshotIndex));
            return new Downloader(locations, sOutputDir, outputLanguage);
        }

        private bool ReportImageLinkCheckCancel_(string s)
        {
            // In counting mode the user callback is never called, so a count pass can never be
            // cancelled and never touches ProcessWasCancelled.
            if (m_isCounting)
            {
                m_ctrLink++;
            }
            else if (ReportImageLinkCheckCancel != null)
            {
                // The callback's result is stored as well as returned, so the thread can tell a
                // user cancel from other failures afterwards.
                ProcessWasCancelled = ReportImageLinkCheckCancel(this, s);
                return ProcessWasCancelled;
            }

            return false; // continue
        }

        /// <summary>
        /// Same rule as the link version: counting mode only increments, otherwise the callback
        /// decides whether to stop.
        /// </summary>
        private bool ReportImageCopyCheckCancel_(string s)
        {
            if (m_isCounting)
            {
                m_ctrCopy++;
            }
            else if (ReportImageCopyCheckCancel != null)
            {
                ProcessWasCancelled = ReportImageCopyCheckCancel(this, s);
                return ProcessWasCancelled;
            }

            return false; // continue
        }

        /// <summary>
        /// Tests if the target directory still exists.
        /// </summary>
        private void CheckDriveDisconnected()
        {
            // Once set, the flag stays true for this object; the root is not checked again.
            if (DriveWasDisconnected == false)
            {
                // Only the root of the target path is tested, so a missing subfolder on a present
                // drive does not count as a disconnect.
                string sDriveRoot = Path.GetPathRoot(Locations.GetTargetRoot());
                if (Directory.Exists(sDriveRoot) == false)
                {
                    // We can't work this close to the end (am scared that will fail at writing the file!), so just treat it as an immediate cancel
                    DriveWasDisconnected = true;
                }
            }
        }

        /// <summary>
        /// Adds the handler to check after device changes.
        /// </summary>
        private void StartMonitoringDrive()
        {
            // Subscribing before the first check means a removal between the check and the first
            // event is still seen.
            driveListener.DeviceChanged += new EventHandler(Event_driveListener_DeviceChanged);
            CheckDriveDisconnected();
        }

        /// <summary>
        /// Removes the handler to check after device changes.
        /// </summary>
        private void StopMonitoringDrive()
        {
            // A new delegate over the same method on the same instance compares equal, so this
            // removes the handler added when monitoring started.
            driveListener.DeviceChanged -= new EventHandler(Event_driveListener_DeviceChanged);
        }

        /// <summary>
        /// Handles an event about a device change, such as unmounting a volume.
        /// </summary>
        private void Event_driveListener_DeviceChanged(object sender, EventArgs e)
        {
            try
            {
                CheckDriveDisconnected();
            }
            catch (Exception exc)
            {
                // The handler runs on the listener's thread; only exceptions the default handler
                // marks for rethrow escape it.
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Performs the snapshot sample extraction.
        /// </summary>
        /// <returns>Total count of images extracted/linked.</returns>
        /// <param name="countOnly">Whether to return the number of image files.</param>
        public int ExtractSingle(bool countOnly)
        {
            // Monitoring is stopped only on normal return; if reading or a generator throws, the
            // handler stays subscribed.
            StartMonitoringDrive();
            m_isCounting = countOnly;
            if (countOnly)
            {
                // Counters are reset only for a counting pass; a real extraction keeps whatever
                // the last count left, which the thread uses as its baseline.
                m_ctrCopy = 0;
                m_ctrLink = 0;
            }

            SnapshotSamplingResultsReader reader = new SnapshotSamplingResultsReader(this.Locations);
            reader.Read();
            reader.ReduceAll();
            this.Locations.SetAllContextsInSnapshot(reader.GetContexts());
            // Dump files are written into the snapshot source directory, not the target, and only
            // on a real extraction.
            if (!countOnly)
            {
                // recreate the same dump as the image browser has on the fly
                reader.DumpFile(Path.Combine(Locations.GetSource().SnapshotDirectory, "ContentsDump.txt"), false);
                reader.DumpFile(Path.Combine(Locations.GetSource().SnapshotDirectory, "ReducedDump.txt"), true);
            }

            List<ReportGenerator> generators = reader.GetReportGenerators();
            foreach (ReportGenerator generator in generators)
            {
                generator.ReportImageCopyCheckCancel = ReportImageCopyCheckCancel_;
                generator.ReportImageLinkCheckCancel = ReportImageLinkCheckCancel_;
                generator.CreateTargetImageFolders(countOnly);
                if (!countOnly)
                {
                    // MarkExtracted follows the report so a source is marked only after its report
                    // file was written.
                    generator.CreateFileReport(Locations.GetTargetLanguage());
                    generator.MarkExtracted();
                }
            }

            StopMonitoringDrive();
            return m_ctrCopy + m_ctrLink;
        }

        /// <summary>
        /// Performs the snapshot sample extraction within a thread.
        /// Reports status asynchronously by invoking the delegates in this class.
        /// </summary>
        public void ExtractSingleAsThread()
        {
            // A second call while a thread object is held is ignored; Cancel clears it so a new
            // thread can start.
            if (m_threadDownload == null)
            {
                m_threadDownload = new Thread(ExtractSingleThread);
                m_threadDownload.Start();
            }
        }

        private void ExtractSingleThread()
        {
            Thread.CurrentThread.Name = "SnapshotDownloaderThread";
            Tracing.TraceLine("SnapshotDownloaderThread started.");
            bool successfulComplete = false;
            try
            {
                // Counters only advance in counting mode, so after a counting pass this holds that
                // pass's total, and ExtractSingle(false) returns the same stale total unless
                // something reset them.
                int ctrBefore = (this.m_ctrLink + this.m_ctrCopy);
                int ctrAfter = this.ExtractSingle(false);
                // A cancel by the user always counts as a failed run.
                bool lostAFile = this.ProcessWasCancelled;
                successfulComplete = !lostAFile;
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Well, nothing we can easily do at this point
                Tracing.TraceLine_Forced("SnapshotDownloaderThread ABORTED!");
            }
            catch (Exception exception)
            {
                try
                {
                    Tracing.TraceLine_Forced("SnapshotDownloaderThread ERROR!");

                    // Fatal exceptions are always reported and rethrown; non-fatal ones are hidden
                    // when the drive turns out to be gone, since a removed drive is expected to
                    // make file writes fail.
                    bool isFatal = DefaultExceptionHandler.IsFatalException(exception);

                    bool suppressError = false;
                    if (!isFatal)
                    {
                        this.CheckDriveDisconnected();
                        suppressError = this.DriveWasDisconnected;
                    }

                    if (!suppressError)
                    {
                        DefaultExceptionHandler.Handle(exception);
                    }
                    if (isFatal)
                    {
                        throw;
                    }
                }
                catch (Exception inner)
                {
                    // Exceptions from the handling above, including the rethrown fatal one, end up
                    // here and escape the thread only if the default handler asks for it.
                    if (DefaultExceptionHandler.Handle(inner))
                    {
                        throw;
                    }
                }
            }

            Tracing.TraceLine("SnapshotDownloaderThread returns.");
            // Called on the download thread after every outcome, including abort and interrupt;
            // with those, successfulComplete stays false.
            if (this.ThreadExits != null)
            {
                this.ThreadExits(this, successfulComplete);
            }
        }

        /// <summary>
        /// Returns whether the background download thread is still active.
        /// </summary>
        /// <returns>Whether the thread is still running.</returns>
        public bool IsDownloadThreadActive()
        {
            // Join(0) returns at once: false while the thread is still running.
            return (m_threadDownload != null) && (m_threadDownload.Join(0) == false);
        }

        /// <summary>
        /// Cancels any working download thread..
        /// </summary>
        public void Cancel()
        {
            if (this.IsDownloadThreadActive())
            {
                // The wait handle may be null here, since nothing in this class creates one.
                ThreadHelper.ShutDownThread(m_threadDownload, m_whExitThread, 5000, 5000, false);
            }

            if (m_whExitThread != null)
            {
                m_whExitThread.Close();
            }

            m_whExitThread = null;
            // Clearing the reference lets ExtractSingleAsThread start a fresh thread later.
            m_threadDownload = null;     // may be garbage collected once thread exits
        }

        #region IDisposable Members

        /// <summary>
        /// Safe clean up when done with an operation.
        /// </summary>
        public void Dispose()
        {
            Tracing.TraceLine("Disposing downloader for {0}", Locations.GetSource());
            this.Cancel();
        }

        #endregion
    }
}
