// Added: PartTrackerCommandsLocal and frmLane.SimulationParameters, which the image source menus use and no file of
// the first commit declares; written from their callers: the lane's part tracker simulation settings, configured
// and then applied as a whole (the real-time process has no command for them).
namespace Lane_GUI
{
    internal static class PartTrackerCommandsLocal
    {
        static PartTrackerSimulationParameters s_configured, s_applied;
        internal static PartTrackerSimulationParameters Applied { get { return s_applied; } }
        internal static void ConfigureSimulationParameters(PartTrackerSimulationParameters parameters) { s_configured = parameters; }
        internal static void ApplySimulationParameters() { s_applied = s_configured; }
    }

    public partial class frmLane
    {
        /// <summary>The simulation settings that apply now.</summary>
        private PartTrackerSimulationParameters SimulationParameters { get { return PartTrackerCommandsLocal.Applied; } }
    }
}
