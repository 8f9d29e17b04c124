// Added: the T4000 helpers that the offline data display calls, which no file of the first commit declares.
namespace Lane_GUI
{
    public static class T4
    {
        /// <summary>Diagnostic mode: the link traces each command it sends and a summary of each reply.</summary>
        public static void SetT4kDiagnosticMode(ref T4K.TalleLixT4Kcomm t4kComm)
        {
            t4kComm.SetDiagnostics(true);
        }
    }
}
