// Added: the delay that the forced UI hang test (Testing.AllowForceUIHang, FormForceUIHang's delay per update)
// puts into each display timer run of the main window, which no file of the first commit declares.
namespace Lane_GUI
{
    internal static class DiagnosticsHooks
    {
        internal static int s_optionalTimerDelay_ms;
    }
}
