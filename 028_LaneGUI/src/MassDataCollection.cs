using Core.Inspection.Results;
using Core.Mass;

using Misc;
using Misc.Base;
using Misc.Intellispec;
using Misc.DAE;
using Misc.Serialization;
using Misc.DAE.Math;
using Misc.Brinorel;
using Misc.Inspection;
using Misc.Inspection.Mass;
using Misc.MassAirflow;
using Misc.Mass;
using Misc.MassDM;
using Misc.Scanners;
using Misc.Inspection.Results; 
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
