using System;

namespace LogReading
{
    /// <summary>
    /// A lane seen in the log, by index and (once known) name; ordered by index.
    /// </summary>
    public class LaneDescriptor : IComparable<LaneDescriptor>
    {
        public LaneDescriptor(int laneIndex) : this(laneIndex, null) { }

        public LaneDescriptor(int laneIndex, string laneName)
        {
            m_laneIndex = laneIndex;
            m_laneName = laneName;
        }

        public override string ToString()
        {
            if (m_laneIndex < 0)
                return "";
            return m_laneName ?? (m_laneIndex + 1).ToString();
        }

        int IComparable<LaneDescriptor>.CompareTo(LaneDescriptor other)
        {
            if (other == null)
                return 1;
            return m_laneIndex.CompareTo(other.m_laneIndex);
        }

        public int _LaneIndex { get { return m_laneIndex; } }
        public string _LaneName { get { return m_laneName; } }

        /// <summary>
        /// No lane (a line of the system's log).
        /// </summary>
        public static LaneDescriptor Empty { get { return s_empty; } }

        private readonly int m_laneIndex;
        private readonly string m_laneName;
        private static readonly LaneDescriptor s_empty = new LaneDescriptor(-1);
    }
}
