using System.Collections.Generic;

namespace LogReading
{
    /// <summary>
    /// A sensor of a lane seen in the log, by index and (once known) name.
    /// </summary>
    public class SensorDescriptor
    {
        public SensorDescriptor(int sensorIndex, string sensorName)
        {
            _SensorIndex = sensorIndex;
            _SensorName = sensorName;
        }

        public int _SensorIndex { get; private set; }
        public string _SensorName { get; private set; }
    }

    /// <summary>
    /// The sensors seen so far for one lane, by index.
    /// </summary>
    public class SensorTracker
    {
        public void UpdateState(int ndx, string name)
        {
            while (ndx > m_sensorsFound.Count - 1)
                m_sensorsFound.Add(null);
            if (m_sensorsFound[ndx] == null || m_sensorsFound[ndx]._SensorName == null)
                m_sensorsFound[ndx] = new SensorDescriptor(ndx, name);
        }

        public List<SensorDescriptor> _SensorsFound { get { return m_sensorsFound; } }

        readonly List<SensorDescriptor> m_sensorsFound = new List<SensorDescriptor>();
    }

    /// <summary>
    /// What the log tells of the system: its lanes and the sensors of each lane.
    /// </summary>
    public class SystemDescriptor
    {
        public LaneTracker _LaneTracker { get { return m_laneTracker; } }

        /// <summary>
        /// The sensors of the lane of that index; null before any was seen.
        /// </summary>
        public SensorTracker GetSensorsForLane(int laneIndex)
        {
            SensorTracker tracker;
            return m_sensorsByLane.TryGetValue(laneIndex, out tracker) ? tracker : null;
        }

        public void UpdateSensor(int laneIndex, int sensorIndex, string sensorName)
        {
            m_laneTracker.UpdateState(laneIndex);
            if (!m_sensorsByLane.ContainsKey(laneIndex))
                m_sensorsByLane.Add(laneIndex, new SensorTracker());
            m_sensorsByLane[laneIndex].UpdateState(sensorIndex, sensorName);
        }

        readonly LaneTracker m_laneTracker = new LaneTracker();
        readonly Dictionary<int, SensorTracker> m_sensorsByLane = new Dictionary<int, SensorTracker>();
    }
}
