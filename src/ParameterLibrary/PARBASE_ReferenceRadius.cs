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
    /// Used when knowing the reference radius is relevant.
    /// </summary>
    public class PARBASE_ReferenceRadius : PARAtom
    {
        /// <summary>
        /// Holds the reference radius; the default constructor sets it to zero.
        /// </summary>
        private double m_referenceRadius;
        /// <summary>
        /// Hidden from the property grid, so the radius is set in code rather than by the user.
        /// </summary>
        [Browsable(false)]
        public double _ReferenceRadius
        {
            get { return m_referenceRadius; }
            set
            {
                m_referenceRadius = value;
            }
        }

        public PARBASE_ReferenceRadius()
        {
            _ReferenceRadius = 0;
        }
        /// <summary>
        /// Copies only the radius; nothing else is carried over from the source.
        /// </summary>
        public PARBASE_ReferenceRadius(PARBASE_ReferenceRadius src)
        {
            _ReferenceRadius = src._ReferenceRadius;
        }


        /// <summary>
        /// The saved state holds just the radius value, so restore brings back only that number.
        /// </summary>
        public override SavedState saveState(SavedState.Mode mode)
        {
            return new SavedState<double>(_ReferenceRadius, null, null, mode);
        }
        public override void restoreState(SavedState state)
        {
            // The cast expects a state made by saveState here; a state of any other type throws.
            _ReferenceRadius = ((SavedState<double>)state)._InstanceState;
        }
    }
}
