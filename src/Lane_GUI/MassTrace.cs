namespace Lane_GUI
{
    internal static class MassTrace
    {
        /// <summary>
        /// Write a message to the trace log when Mass tracing is enabled.
        /// </summary>
        /// <param name="fmt">Format of the string to be written to log.</param>
        public static void TraceLine(string fmt, params object[] args)
        {
            MassTrace.TraceLine(Misc.Intellispec.TracingFlags.Mass, fmt, args);
        }
        /// <summary>
        /// For messages that must appear even with Mass tracing off.
        /// </summary>
        public static void TraceLine_Forced(string fmt, params object[] args)
        {
            MassTrace.TraceLine(Misc.Intellispec.TracingFlags.ALL, fmt, args);
        }

        /// <summary>
        /// ALL bypasses the flag check, so TraceLine_Forced always writes, while other flags write
        /// only when enabled in Tracing.
        /// </summary>
        public static void TraceLine(Misc.Intellispec.TracingFlags flags, 
                                      string fmt, params object[] args)
        {
            if (Misc.Intellispec.Tracing.FlagsSet(flags) ||
                 flags == Misc.Intellispec.TracingFlags.ALL)
            {
                Misc.Intellispec.DebugOut.TraceLine("Mass", fmt, args);
            }
        }


    } // end of MassDebugTrace
}
