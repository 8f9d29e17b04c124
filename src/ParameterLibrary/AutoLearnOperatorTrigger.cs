/*
 * Holds the on/off switch for an operator-requested auto-learn, which defaults to off, is
 * serialized under the name Enabled and round-trips through ICanSaveState as one bool state. The
 * copy constructor copies the flag.
 */
using Misc.Collections; 
using Misc.Exceptions; 
using Misc.GUI; 
using Misc.Serialization; 
using Misc.StateManagement; 
using PSerialization; 
using PSerialization.Attributes; 
using Selmerix.Localization; 
using SmartPropertyGridExtendedLib; 
using SmartPropertyGridExtendedLib.Attributes; 

namespace ParameterLibrary
{
    /// <summary>
    /// Operator-requested auto-learn, on or off only.
    /// </summary>
    public class AutoLearnOperatorTrigger : ICanSaveState
    {
        [PSerializable]
        [PSerializedAs("Enabled")]
        public bool _Enabled { get; set; }

        public AutoLearnOperatorTrigger()
        {
            _Enabled = false;
        }

        public AutoLearnOperatorTrigger(AutoLearnOperatorTrigger src)
        {
            _Enabled = src._Enabled;
        }

        /// <summary>
        /// Saved as a bare bool with no child list, unlike the other triggers.
        /// </summary>
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            return new SavedState<bool>(_Enabled, null, null, mode);
        }

        void ICanSaveState.restoreState(SavedState saved)
        {
            // The cast expects the bare SavedState<bool> that saveState produces. A state holding
            // a child list would fail this cast.
            _Enabled = ((SavedState<bool>) saved)._InstanceState;
        }

        /// <summary>
        /// The only member is a bool, so nothing can be left null to recreate.
        /// </summary>
        public void CreateMissingFieldsOrProperties()
        {
        }

        public override string ToString()
        {
            return "";
        }
    }
}
