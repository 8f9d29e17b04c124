// Added: Lane_GUI_LaneRTSetup, which the missed packets, rejecter and part width screens call after they
// change what the missed packets threshold rests on, and no file of the first commit declares.
using LaneConfigurationLib;

namespace Lane_GUI
{
    public static class Lane_GUI_LaneRTSetup
    {
        /// <summary>Sends the lane's missed packets threshold (its explicit one, else the default) to the part tracker.</summary>
        public static void UpdateMissedPacketsThreshold()
        {
            LaneConfiguration config = LaneConfiguration.Instance();
            int threshold = config.MissedPacketsThresholdExplicit
                ? config.MissedPacketsThreshold
                : PartTrackerCommandsHelpers.CalculateDefaultMissedPacketsThreshold();
            RemoteClassLib.PartTrackerCommands.Instance().SetMissedPacketsThreshold((ushort)threshold);
        }
    }
}
