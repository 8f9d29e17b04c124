/*
 * Computes the reject percentage of a sensor's empty-pocket inspection by walking that sensor's
 * inspections through InspectionManager until GetNextInspectionName returns false, reading each
 * one's reject statistics.
 */
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc;
using Misc.Exceptions;
using Misc.Brinorel;
using Misc.Intellispec;
using RemoteClassLib;

namespace Lane_GUI
{
    public class MassEmptyPocketStatus
    {
        public double GetEmptyPocketFailureRate_percent(int SensorIndex)
        {
            RemoteClassLib.StatisticsCommands.RejectData rejectData = new RemoteClassLib.StatisticsCommands.RejectData();

            InspectionBase inspBase;
            int sensorInspIndex = -1;
            bool moreInspections = true;
            double failureRate_Pct = 0.0;

            while (moreInspections == true)
            {
                moreInspections = InspectionManager.Instance().GetNextInspectionName(SensorIndex, ref sensorInspIndex, out inspBase);

                if (moreInspections == true)
                {
                    StatisticsCommands.Instance().GetSensorRejectRate(SensorIndex, inspBase._UniqueID.ID, out rejectData);

                    if (inspBase._IsEmptyPocket == true)
                    {
                        // A zero total leaves the previous value unchanged. With several
                        // empty-pocket inspections, the last one that has data sets the result,
                        // and 0.0 is returned if none has any. Example: 3 rejected of 60 gives
                        // 5.0.
                        if (rejectData.Total > 0)
                        {
                            failureRate_Pct = ((double)rejectData.Rejected / (double)rejectData.Total) * 100.0;
                        }
                    }
                }
            }

            return failureRate_Pct;
        } // end of GetEmptyPocketFailureRate_percent
    }
}
