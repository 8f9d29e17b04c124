using System;

using Misc.Exceptions;
using GUIElementsLib;

namespace Lane_GUI
{
    /// <summary>
    /// Holds reject statistics from SPC processor rejectors/EIMs.  See also <see cref="RejectStatisticsFile"/>.
    /// </summary>
    internal class Lane_GUI_PartTrackerRejectStatistics
    {
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        /// <returns></returns>
        public static Lane_GUI_PartTrackerRejectStatistics Instance()
        {
            // Lazily created on first call with no locking, so the single instance is only
            // guaranteed when all callers use the same thread.
            if (s_instance == null)
            {
                s_instance = new Lane_GUI_PartTrackerRejectStatistics();
            }

            return s_instance;
        }

        private Lane_GUI_PartTrackerRejectStatistics()
        {
        }

        /// <summary>
        /// Gets whether data is available from the Part Tracker.
        /// </summary>
        public bool IsAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Assembles the data into a form and shows it in a modal window (dialog).
        /// </summary>
        public void ShowDialog()
        {
            if (IsAvailable)
            {
                // Every viewing takes a fresh readout and appends it to the file, so opening the
                // dialog also grows the stored history.
                var rejectFile = RejectStatisticsFile.FileData.DoReadoutAndWriteBack();
                using (var form = new FormPartTrackerRejectStatistics(rejectFile))
                {
                    // The form is disposed as soon as the modal call returns, so it must not be
                    // kept or reused afterwards.
                    Program.FormLane.ShowModalForm(form);
                }
            }
        }

        /// <summary>
        /// Clears the statistics if the SPC is going offline.
        /// </summary>
        internal void OnOffline()
        {
            try
            {
                if (IsAvailable
                    && Environment.SeriesV.AllowDisable.DisablePartTrackerRejectStatistics.Off)
                {
                    // Reading with the Cleared flag also resets the hardware counts, so the record
                    // written here holds the totals from just before the reset.
                    RejectStatisticsFile.FileData.DoReadoutAndWriteBack(RejectStatisticsFile.Annotations.Cleared);
                }
            }
            catch (Exception ee)
            {
                // Errors are passed to the default handler and rethrown only when it asks, so a
                // failed readout normally does not stop the offline transition.
                if (DefaultExceptionHandler.Handle(ee))
                    throw;
            }
        }

        /// <summary>
        /// Clears the statistics on startup.
        /// </summary>
        internal void OnStartup()
        {
            try
            {
                if (IsAvailable
                    && Environment.SeriesV.AllowDisable.DisablePartTrackerRejectStatistics.Off)
                {
                    // Startup and Cleared are combined so the first sample after launch is marked
                    // as both and the counts begin from zero.
                    RejectStatisticsFile.FileData.DoReadoutAndWriteBack(RejectStatisticsFile.Annotations.Startup | RejectStatisticsFile.Annotations.Cleared);
                }
            }
            catch (Exception ee)
            {
                if (DefaultExceptionHandler.Handle(ee))
                    throw;
            }
        }

        /// <summary>
        /// Saves a snapshot without clearing, and only while offline, so the file in the package
        /// reflects the current counts.
        /// </summary>
        public void NotifyPreparingSupportPackage()
        {
            try
            {
                // Don't do this while on-line because it could clear the
                // totals while the SPC is inspecting.

                if (IsAvailable
                    && Environment.SeriesV.AllowDisable.DisablePartTrackerRejectStatistics.Off
                    && !Misc.Intellispec.GlobalSettings.IsOnLine)
                {
                    RejectStatisticsFile.FileData.DoReadoutAndWriteBack();
                }
            }
            catch (Exception ee)
            {
                if (DefaultExceptionHandler.Handle(ee))
                    throw;
            }
        }

        static Lane_GUI_PartTrackerRejectStatistics s_instance;
    }
}
