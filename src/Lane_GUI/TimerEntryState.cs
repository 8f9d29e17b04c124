// Added: the scope of one run of the main window's display or update timer method (frmLane enters it with
// "using (new TimerEntryState(this, WhichTimer.Display))"), which no file of the first commit declares: it
// traces the run's start and its end with the time it took.
using System;
using System.Diagnostics;
using Misc.Intellispec;

namespace Lane_GUI
{
    internal sealed class TimerEntryState : IDisposable
    {
        public enum WhichTimer { Display, Update }

        private readonly WhichTimer m_timer;
        private readonly int m_laneID;
        private readonly Stopwatch m_clock = Stopwatch.StartNew();

        public TimerEntryState(frmLane owner, WhichTimer timer)
        {
            m_timer = timer;
            m_laneID = GlobalSettings.LaneID;
            if (Tracing.FlagsSet(TracingFlags.LANE_GUI))
                DebugOut.TraceLine("Timers", "Lane {0}: {1} timer enters", m_laneID, m_timer);
        }

        public void Dispose()
        {
            if (Tracing.FlagsSet(TracingFlags.LANE_GUI))
                DebugOut.TraceLine("Timers", "Lane {0}: {1} timer leaves after {2} ms", m_laneID, m_timer, m_clock.ElapsedMilliseconds);
        }
    }
}
