using System;
using System.Runtime.CompilerServices;

namespace Misc.GarbageCollection
{
    public delegate void GCGenerationHandler(int generation);

    /// <summary>
    /// Tells when the garbage collector has collected the oldest generation: a sentinel object's
    /// finalizer notices the new collection and raises the event, then leaves a new sentinel.
    /// </summary>
    public static class GCMonitor
    {
        public static event GCGenerationHandler GCMaxGenerationEnteredFinalization;

        private static int s_lastMaxGenCount;
        private static bool s_started;

        /// <summary>Starts watching (once).</summary>
        public static void Start()
        {
            lock (typeof(GCMonitor))
            {
                if (s_started) return;
                s_started = true;
                s_lastMaxGenCount = GC.CollectionCount(GC.MaxGeneration);
            }
            new Sentinel();
        }

        /// <summary>Stops watching: the sentinel then leaves no successor.</summary>
        public static void Close()
        {
            lock (typeof(GCMonitor)) s_started = false;
        }

        private sealed class Sentinel
        {
            ~Sentinel()
            {
                if (!s_started || System.Environment.HasShutdownStarted || AppDomain.CurrentDomain.IsFinalizingForUnload())
                    return;
                int count = GC.CollectionCount(GC.MaxGeneration);
                if (count != s_lastMaxGenCount)
                {
                    s_lastMaxGenCount = count;
                    var handler = GCMaxGenerationEnteredFinalization;
                    if (handler != null)
                    {
                        try { handler(GC.MaxGeneration); }
                        catch (Exception) { }
                    }
                }
                new Sentinel();
            }
        }
    }
}
