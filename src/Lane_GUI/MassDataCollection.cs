
using Misc;
using Misc.Intellispec;
using Misc.Serialization;
using Misc.Brinorel;
using RemoteClassLib;

namespace Lane_GUI
{
    /// <summary>
    /// Starts the mass calibration mode on a sensor
    /// </summary>
    public class MassDataCollection
    {
        /// <summary>
        /// Binds this object to one sensor, and every trigger call targets that index.
        /// </summary>
        public MassDataCollection(int sensorIndex)
        {
            _SensorIndex = sensorIndex;
        }

        /// <summary>
        /// Asks the remote side to put the bound sensor into mass calibration mode.
        /// </summary>
        public void trigger(int delay)
        {
            RemoteCommands.Instance().StartMassCalibrationMode(_SensorIndex);
        }

        private int _SensorIndex = -1;

    } // end of MassDataCollection class

   
} // end of Lane_GUI namespace
