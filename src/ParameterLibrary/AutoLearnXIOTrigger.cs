/*
 * Stores the settings of the XIO auto-learn trigger: an enabled flag, a mode, a part-change
 * detection mode, a target, a choice between default and explicit bits, and an EditableBitSet.
 * Each property serializes directly, and saveState and restoreState keep six child states in a
 * fixed order. GetMode resolves the default Past mode to AugmentTemplateOnly.
 */
using System.Collections.Generic; 
using Misc.Collections; 
using Misc.Exceptions; 
using Misc.GUI; 
using Misc.Serialization; 
using Misc.StateManagement; 
using PSerialization; 
using PSerialization.Attributes; 
using Selmerix.Localization; 
using RemoteClassLib; 
using SmartPropertyGridExtendedLib; 
using SmartPropertyGridExtendedLib.Attributes; 

namespace ParameterLibrary
{
    public class AutoLearnXIOTrigger : ICanSaveState
    {
        [PSerializable]
        [PSerializedAs("Enabled")]
        public bool _Enabled { get; set; }

        [PSerializable]
        [PSerializedAs("Mode")]
        [AutoLearnModeSelectableFrom(AutoLearnMode.AugmentFull, AutoLearnMode.NoAutoLearn, AutoLearnMode.Past)]
        public AutoLearnMode _Mode { get; set; }

        [PSerializable]
        [PSerializedAs("DetectPartChangeMode")]
        public AutoLearnDetectPartChangeMode _DetectPartChangeMode { get; set; }

        [PSerializable]
        [PSerializedAs("Target")]
        public AutoLearnTriggerTarget _Target { get; set; }

        [PSerializable]
        [PSerializedAs("UseBits")]
        [VisibilityRefreshOnModified]
        public AutoLearnXIOUseBits _UseBits { get; set; }

        [PSerializable]
        [PSerializedAs("Bits")]
        public EditableBitSet _Bits { get; set; }

        public AutoLearnXIOTrigger()
        {
            _Enabled = false;
            _Mode = AutoLearnMode.Past;
            _DetectPartChangeMode = AutoLearnDetectPartChangeMode.AugmentOnNoPartChange;
            _Target = AutoLearnTriggerTarget.Both;
            _UseBits = AutoLearnXIOUseBits.Default;
            // The new bit set starts with _Bits at 0.
            _Bits = new EditableBitSet();
        }

        public AutoLearnXIOTrigger(AutoLearnXIOTrigger src)
        {
            _Enabled = src._Enabled;
            _Mode = src._Mode;
            _DetectPartChangeMode = src._DetectPartChangeMode;
            _Target = src._Target;
            _UseBits = src._UseBits;
            // Requires src._Bits to be non-null. The EditableBitSet copy constructor copies both
            // the bits and the dialog title.
            _Bits = new EditableBitSet(src._Bits);
        }

        /// <summary>
        /// Returns AugmentFullPart, AugmentFull, AugmentTemplateOnly, Overwrite and NoAutoLearn
        /// unchanged. Past becomes AugmentTemplateOnly, and any other value, such as Future,
        /// becomes AugmentFull.
        /// </summary>
        public AutoLearnMode GetMode()
        {
            if (_Mode == AutoLearnMode.AugmentFullPart
                || _Mode == AutoLearnMode.AugmentFull
                || _Mode == AutoLearnMode.AugmentTemplateOnly
                || _Mode == AutoLearnMode.Overwrite
                || _Mode == AutoLearnMode.NoAutoLearn)
            {
                return _Mode;
            }
            else if (_Mode == AutoLearnMode.Past)
            {
                return AutoLearnMode.AugmentTemplateOnly;
            }
            else
            {
                return AutoLearnMode.AugmentFull;
            }
        }

        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            // Child order is Enabled, Mode, DetectPartChangeMode, Target, UseBits, then the bits;
            // restoreState reads them back by that index.
            List<SavedState> childStates = new List<SavedState>();
            childStates.Add(new SavedState<bool>(_Enabled, null, null, mode));
            childStates.Add(new SavedState<AutoLearnMode>(_Mode, null, null, mode));
            childStates.Add(new SavedState<AutoLearnDetectPartChangeMode>(_DetectPartChangeMode, null, null, mode));
            childStates.Add(new SavedState<AutoLearnTriggerTarget>(_Target, null, null, mode));
            childStates.Add(new SavedState<AutoLearnXIOUseBits>(_UseBits, null, null, mode));
            // Only the integer bits are saved. The dialog title is not part of the snapshot.
            childStates.Add(new SavedState<int>(_Bits._Bits, null, null, mode));
            return new SavedState<AutoLearnXIOTrigger>(null, null, childStates, mode);
        }

        void ICanSaveState.restoreState(SavedState saved)
        {
            int childIndex = 0;
            _Enabled = ((SavedState<bool>)saved._ChildStates[childIndex++])._InstanceState;
            _Mode = ((SavedState<AutoLearnMode>)saved._ChildStates[childIndex++])._InstanceState;
            _DetectPartChangeMode = ((SavedState<AutoLearnDetectPartChangeMode>)saved._ChildStates[childIndex++])._InstanceState;
            _Target = ((SavedState<AutoLearnTriggerTarget>)saved._ChildStates[childIndex++])._InstanceState;
            _UseBits = ((SavedState<AutoLearnXIOUseBits>)saved._ChildStates[childIndex++])._InstanceState;
            // Writes into the existing bit set, so _Bits must be non-null here.
            _Bits._Bits = ((SavedState<int>)saved._ChildStates[childIndex++])._InstanceState;
        }

        /// <summary>
        /// Replaces a null bit set with an empty one.
        /// </summary>
        public void CreateMissingFieldsOrProperties()
        {
            if (_Bits == null)
            {
                _Bits = new EditableBitSet();
            }
        }

        public override string ToString()
        {
            // Always returns an empty string instead of the type name.
            return "";
        }
    }
}

namespace ParameterLibrary
{
    /// <summary>
    /// Whether the extended I/O trigger uses the default input bits or the ones set in _Bits.
    /// </summary>
    public enum AutoLearnXIOUseBits
    {
        Default,
        Explicit,
    }
}
