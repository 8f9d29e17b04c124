/*
 * Stores one orientation angle as a parameter atom, starting at zero and copyable through its copy
 * constructor. It snapshots and restores just that angle through a typed saved state.
 */
using System.ComponentModel;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc;
using Misc.Copying;
using Misc.Editing;
using ParameterLib;
using ParameterLibrary;
using Selmerix.Localization;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.StateManagement;

namespace ParameterLibrary
{
    /// <summary>
    /// Used when knowing the pattern angle is relevant.
    /// </summary>
    internal class PARBASE_OrientAngle : PARAtom
    {
        private double m_orientAngle;
        /// <summary>
        /// Keeps the angle out of property grids that honour BrowsableAttribute.
        /// </summary>
        [Browsable(false)]
        public double _OrientAngle
        {
            get { return m_orientAngle; }
            set
            {
                m_orientAngle = value;
            }
        }

        public PARBASE_OrientAngle()
        {
            _OrientAngle = 0;
        }
        public PARBASE_OrientAngle(PARBASE_OrientAngle src)
        {
            _OrientAngle = src._OrientAngle;
        }


        public override SavedState saveState(SavedState.Mode mode)
        {
            // Only the angle goes into the snapshot, and null is passed for the two other
            // constructor arguments.
            return new SavedState<double>(_OrientAngle, null, null, mode);
        }
        public override void restoreState(SavedState state)
        {
            // The cast assumes the state came from saveState on this type; any other SavedState
            // type throws InvalidCastException.
            _OrientAngle = ((SavedState<double>)state)._InstanceState;
        }
    }
}
