namespace SnapshotSampling
{
    using Misc.Intellispec;

    /// <summary>
    /// Tracing routines for the SnapshotSampling namepace.
    /// </summary>
    internal static class Tracing
    {
        /// <summary>
        /// Normal tracing.
        /// </summary>
        /// <param name="fmt">Format string.</param>
        /// <param name="args">Arguments.</param>
        public static void TraceLine(string fmt, params object[] args)
        {
            // Normal lines are written only when the SNAP tracing flag is set.
            TraceLine(TracingFlags.SNAP, fmt, args);
        }

        /// <summary>
        /// Always tracing.
        /// </summary>
        /// <param name="fmt">Format string.</param>
        /// <param name="args">Arguments.</param>
        public static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.ALWAYS, fmt, args);
        }

        /// <summary>
        /// Customizable tracing.
        /// </summary>
        /// <param name="flags">Flags.</param>
        /// <param name="fmt">Format string.</param>
        /// <param name="args">Arguments.</param>
        public static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // ALWAYS bypasses the flag check, so forced lines are written even when tracing for it
            // is off.
            if (Misc.Intellispec.Tracing.FlagsSet(flags) || (flags == TracingFlags.ALWAYS))
            {
                DebugOut.TraceLine("SnapshotSmpl", fmt, args);
            }
        }
    }
}
