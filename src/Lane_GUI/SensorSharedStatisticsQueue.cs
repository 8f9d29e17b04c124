// Added: the lane's part rate source that frmLane's header reads (m_sensorSharedStatisticsQueue), which no
// file of the first commit declares: each Update takes the parts the real-time process counted for the lane
// since the one before and the time between them; the recent figures keep the history.
using System.Diagnostics;
using RemoteClassLib;

namespace Lane_GUI
{
    class SensorSharedStatisticsQueue
    {
        private readonly Stopwatch m_clock = Stopwatch.StartNew();
        private long m_lastUpdate_ms;
        private int m_lastTotal = -1;

        /// <summary>The parts counted between the last two updates and the time between them.</summary>
        public PartRateStatistics _Statistics { get; private set; } = new PartRateStatistics();
        public RecentPartRateStatistics _RecentStatistics { get; } = new RecentPartRateStatistics();

        public void Update()
        {
            long now_ms = m_clock.ElapsedMilliseconds;
            // a figure over a second at least (the display timer ticks faster than parts may come)
            if ((m_lastTotal >= 0) && (now_ms - m_lastUpdate_ms < 1000))
                return;
            StatisticsCommands.RejectData lane;
            StatisticsCommands.Instance().GetLaneRejectRate(out lane);
            PartRateStatistics statistics = new PartRateStatistics();
            // The first update, and one after the counts were reset, only sets the starting point.
            if ((m_lastTotal >= 0) && (lane.Total >= m_lastTotal))
            {
                statistics.PartCount = lane.Total - m_lastTotal;
                statistics.TimeInterval_ms = (int)(now_ms - m_lastUpdate_ms);
            }
            m_lastTotal = lane.Total;
            m_lastUpdate_ms = now_ms;
            _Statistics = statistics;
        }

        /// <summary>Starts the rates anew (the history too).</summary>
        public void Reset()
        {
            m_lastTotal = -1;
            _Statistics = new PartRateStatistics();
            _RecentStatistics.Reset();
        }

        /// <summary>Writes the current figures and the history to the trace.</summary>
        public void DumpFullState()
        {
            var text = new System.IO.StringWriter();
            text.WriteLine("Part rate: " + _Statistics + " (last lane total " + m_lastTotal + ")");
            _RecentStatistics.DumpState(new Misc.Text.Indent(2), text);
            Misc.Intellispec.DebugOut.TraceLine("PartRate", "{0}", text.ToString());
        }
    }
}
