using System.Collections.Generic;


namespace LogReading
{
    /// <summary>
    /// Class that tracks what lanes we had seen so far in the log currently being read.
    /// UpdateState adds lanes indexes seen so far and does not renew them if already recorded
    /// </summary>
    public class LaneTracker
    {
        /// <summary>
        /// Grows the list with null slots up to ndx, so lanes can arrive in any order; a first
        /// sight of index 3 leaves slots 0 to 2 null until seen or finalised.
        /// </summary>
        public void UpdateState(int ndx)
        {
            while (ndx > m_lanesFound.Count - 1)
            {
                m_lanesFound.Add(null);
            }

            if (m_lanesFound[ndx] == null)
            {
                m_lanesFound[ndx] = new LaneDescriptor(ndx);
            }
        }

        /// <summary>
        /// A name only fills a slot that is empty or unnamed; an already named lane keeps its first
        /// name.
        /// </summary>
        public void UpdateState(int ndx, string name)
        {
            while (ndx > m_lanesFound.Count - 1)
            {
                m_lanesFound.Add(null);
            }

            if (m_lanesFound[ndx] == null)
            {
                m_lanesFound[ndx] = new LaneDescriptor(ndx, name);
            }
            else if (m_lanesFound[ndx]._LaneName == null)
            {
                m_lanesFound[ndx] = new LaneDescriptor(ndx, name);
            }
        }

        /// <summary>
        /// Call after the whole log is read, so every gap left by UpdateState becomes a named
        /// descriptor and no slot stays null.
        /// </summary>
        public void FinalState()
        {
            // Use "UNUSED" name to create camera for tracking changes in state of non existant cameras after configuration changes
            // (Camera was configured as unused when the log was recorded but become used later )
            for (int c = 0; c < m_lanesFound.Count; ++c)
            {
                if (m_lanesFound[c] == null)
                {
                    m_lanesFound[c] = new LaneDescriptor(c, "UNUSED");
                }
            }
        }

        /// <summary>
        /// Clears all slots, so the next log starts with no lanes recorded.
        /// </summary>
        public void Reset()
        {
            m_lanesFound.Clear();
        }

        public List<LaneDescriptor> _LanesFound { get { return m_lanesFound; } }

        readonly List<LaneDescriptor> m_lanesFound = new List<LaneDescriptor>();
    }
}
