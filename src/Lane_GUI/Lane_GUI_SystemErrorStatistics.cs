/*
 * Shows the missed parts and missed results statistics dialog and, when the user confirms, resets
 * those counters and clears the related alarms. One lazily created instance keeps the time of the
 * last reset and hands it to the dialog each time the dialog opens. On confirmation it resets the
 * statistics, records the clear time, then clears alarms for each sensor and rejector and for the
 * lane.
 */
using Misc;
using LaneConfigurationLib;
using RemoteClassLib;

namespace Lane_GUI
{
    class Lane_GUI_SystemErrorStatistics
    {
        // This is a singleton class...
        //
        // Private Static Members //////////////////////////////////////////////////
        static Lane_GUI_SystemErrorStatistics s_instance;

        // End Private Static members //////////////////////////////////////////////

        // Private members //////////////////////////////////////////////////
        System.DateTime m_TrackerClearTime;

        // End Private members //////////////////////////////////////////////

        // This singleton class, can't be created directly
        private Lane_GUI_SystemErrorStatistics()
        {
        }

        public static Lane_GUI_SystemErrorStatistics Instance()
        {
            // The first call creates the instance and every later call returns that same object,
            // so the clear time is kept between dialog openings.
            if (s_instance == null)
            {
                s_instance = new Lane_GUI_SystemErrorStatistics();
            }
            return s_instance;
        }

        /// <summary>
        /// Holds DateTime.MinValue, the default for DateTime, until the first confirmed clear sets
        /// it.
        /// </summary>
        private System.DateTime TrackerClearTime
        {
            get { return m_TrackerClearTime; }
            set { m_TrackerClearTime = value; }
        }

        public void ShowMissedStatistics()
        {
            LaneConfigurationLib.LaneConfiguration oLaneConfiguration = LaneConfigurationLib.LaneConfiguration.Instance();
            // The counts are read before the dialog opens; with zero sensors or rejectors the
            // matching loop below clears nothing.
            int iNumberOfRejecters = oLaneConfiguration.NumberOfRejecters;
            int iNumberOfSensors = oLaneConfiguration.NumberOfSensors;

            using (frmSensorMissedStatistics fmrSensorMisses = new frmSensorMissedStatistics(TrackerClearTime))
            {
                System.Windows.Forms.DialogResult okYes;

                okYes = fmrSensorMisses.ShowDialog(Program.FormLane);
                // Only OK or Yes clears anything; any other result leaves the statistics, clear
                // time and alarms unchanged.
                if (okYes == System.Windows.Forms.DialogResult.OK || okYes == System.Windows.Forms.DialogResult.Yes)
                {
                    // clear tracker
                    Lane_GUI_Alarms.Instance().LogSystemErrorAlarms("Clearing missed parts/missed results.");
                    StatisticsCommands.Instance().ResetMissedPartsMissedResults();

                    TrackerClearTime = System.DateTime.Now;

                    // Clear alarms for each sensor
                    for (int iSensorIndex = 0; iSensorIndex < iNumberOfSensors; iSensorIndex++)
                    {
                        // The two flags are OR'd so one call clears both alarm kinds for this
                        // sensor, recorded under the current user's ID.
                        Lane_GUI_Alarms.Instance().ClearSensorAlarms(iSensorIndex, Misc.Intellispec.SensorAlarmTypes.MissedObjectPercentExceeded | Misc.Intellispec.SensorAlarmTypes.MissedResultPercentExceeded, Misc.Intellispec.CurrentUser._ID);
                    }

                    // Clear alarms for each rejector
                    for (int iRejectorIndex = 0; iRejectorIndex < iNumberOfRejecters; iRejectorIndex++)
                    {
                        Lane_GUI_Alarms.Instance().ClearRejectorAlarms(iRejectorIndex, Misc.Intellispec.RejectorAlarmTypes.NoDefectFlashes, Misc.Intellispec.CurrentUser._ID);
                    }

                    // Clear lane alarms
                    Lane_GUI_Alarms.Instance().ClearLaneAlarms(Misc.Intellispec.LaneAlarmTypes.IndexerNoCommResult | Misc.Intellispec.LaneAlarmTypes.AlignerNoCommResult, Misc.Intellispec.CurrentUser._ID);
                }
            }
        }
    }
}
