/*
 * Stores the settings of one auto-learn trigger: an enabled flag, a mode, a part-change detection
 * mode, a target and a bounded integer failure count. The four simple settings serialize directly
 * through their PSerializable properties. The failure count is a LimitedNumber2 that is not
 * serialized itself. Instead, the serialization hooks copy its value and limits into a nested
 * SerializedFailureCount holder before saving, and copy them back after loading. saveState and
 * restoreState snapshot the same five items as child states in a fixed order. GetMode turns the
 * stored mode into one a caller can act on.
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
using InspectionManagerLib; 
using InspectionManagerLib.Limits; 

namespace ParameterLibrary
{
    public class AutoLearnConsecutiveFailuresTrigger : ICanSaveState, ISerializationHandler
    {
        [PSerializable]
        [PSerializedAs("Enabled")]
        public bool _Enabled { get; set; }

        [PSerializable]
        [PSerializedAs("Mode")]
        [AutoLearnModeSelectableFrom(AutoLearnMode.AugmentFull, AutoLearnMode.NoAutoLearn, AutoLearnMode.Overwrite)]
        public AutoLearnMode _Mode { get; set; }

        [PSerializable]
        [PSerializedAs("DetectPartChangeMode")]
        public AutoLearnDetectPartChangeMode _DetectPartChangeMode { get; set; }

        [PSerializable]
        [PSerializedAs("Target")]
        public AutoLearnTriggerTarget _Target { get; set; }

        /// <summary>
        /// Shared by CreateFailureCount and SerializedFailureCount, so the live number and the
        /// serialized limits start with the same absolute range of 2 to 200.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 2;
        private static readonly decimal m_defaultAbsoluteMax = 200;

        /// <summary>
        /// Not marked PSerializable, so it reaches storage only through m_serializedFailureCount.
        /// </summary>
        private LimitedNumber2 m_failureCount = CreateFailureCount();
        /// <summary>
        /// Filled by OnPreSerialization and read back by OnPostDeSerialization.
        /// </summary>
        [PSerializable]
        [PSerializedAs("FailureCount")]
        private SerializedFailureCount m_serializedFailureCount = new SerializedFailureCount();

        /// <summary>
        /// The setter accepts null, as the copy constructor can produce;
        /// CreateMissingFieldsOrProperties replaces a null value with the default.
        /// </summary>
        public LimitedNumber2 _FailureCount
        {
            get { return m_failureCount; }
            set { m_failureCount = value; }
        }

        /// <summary>
        /// Default count: absolute range 2 to 200, application range 2 to 25, value 20, stored as
        /// an int.
        /// </summary>
        private static LimitedNumber2 CreateFailureCount()
        {
            var absoluteMinMax = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
                {
                    _AbsoluteMin = m_defaultAbsoluteMin,
                    _AbsoluteMax = m_defaultAbsoluteMax,
                    _AppsMin = 2,
                    _AppsMax = 25,
                    _Value = 20
                };
            return new LimitedNumber2(absoluteMinMax, typeof(int));
        }

        /// <summary>
        /// The failure count is not set here because the field initializer has already created it.
        /// </summary>
        public AutoLearnConsecutiveFailuresTrigger()
        {
            _Enabled = false;
            _Mode = AutoLearnMode.Overwrite;
            _DetectPartChangeMode = AutoLearnDetectPartChangeMode.AugmentOnNoPartChange;
            _Target = AutoLearnTriggerTarget.Both;
        }

        public AutoLearnConsecutiveFailuresTrigger(AutoLearnConsecutiveFailuresTrigger src)
        {
            _Enabled = src._Enabled;
            _Mode = src._Mode;
            _DetectPartChangeMode = src._DetectPartChangeMode;
            _Target = src._Target;
            // Copies through the LimitedNumber2 copy constructor, so edits to the new trigger
            // leave the source unchanged; a null source count stays null.
            _FailureCount = src._FailureCount == null ? null : new LimitedNumber2(src._FailureCount);
        }

        /// <summary>
        /// Returns AugmentFull, AugmentTemplateOnly, AugmentFullPart, Overwrite and NoAutoLearn
        /// unchanged. Past becomes AugmentFullPart, and Future or any other value becomes
        /// AugmentFull.
        /// </summary>
        public AutoLearnMode GetMode()
        {
            if (_Mode == AutoLearnMode.AugmentFull
                || _Mode == AutoLearnMode.AugmentTemplateOnly
                || _Mode == AutoLearnMode.AugmentFullPart
                || _Mode == AutoLearnMode.Overwrite
                || _Mode == AutoLearnMode.NoAutoLearn)
            {
                return _Mode;
            }
            else if (_Mode == AutoLearnMode.Past)
            {
                return AutoLearnMode.AugmentFullPart;
            }
            else
            {
                return AutoLearnMode.AugmentFull;
            }
        }

        /// <summary>
        /// The child order is Enabled, Mode, DetectPartChangeMode, Target, failure count, and
        /// restoreState reads them back by that index. Adding or reordering an entry means changing
        /// both methods.
        /// </summary>
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            List<SavedState> childStates = new List<SavedState>();
            childStates.Add(new SavedState<bool>(_Enabled, null, null, mode));
            childStates.Add(new SavedState<AutoLearnMode>(_Mode, null, null, mode));
            childStates.Add(new SavedState<AutoLearnDetectPartChangeMode>(_DetectPartChangeMode, null, null, mode));
            childStates.Add(new SavedState<AutoLearnTriggerTarget>(_Target, null, null, mode));
            // Requires _FailureCount to be non-null; a null count makes this call throw
            // NullReferenceException.
            childStates.Add(((ICanSaveState)_FailureCount).saveState(mode));
            return new SavedState<AutoLearnConsecutiveFailuresTrigger>(null, null, childStates, mode);
        }

        void ICanSaveState.restoreState(SavedState saved)
        {
            int childIndex = 0;
            // Each cast assumes the state came from this class's saveState. A list in a different
            // order throws InvalidCastException.
            _Enabled = ((SavedState<bool>)saved._ChildStates[childIndex++])._InstanceState;
            _Mode = ((SavedState<AutoLearnMode>)saved._ChildStates[childIndex++])._InstanceState;
            _DetectPartChangeMode = ((SavedState<AutoLearnDetectPartChangeMode>)saved._ChildStates[childIndex++])._InstanceState;
            _Target = ((SavedState<AutoLearnTriggerTarget>)saved._ChildStates[childIndex++])._InstanceState;
            ((ICanSaveState)_FailureCount).restoreState(saved._ChildStates[childIndex++]);
        }

        /// <summary>
        /// Rebuilds a null failure count with the defaults, for example after copying from a source
        /// whose count was null.
        /// </summary>
        public void CreateMissingFieldsOrProperties()
        {
            if (m_failureCount == null)
            {
                m_failureCount = CreateFailureCount();
            }
        }

        public override string ToString()
        {
            // Always returns an empty string instead of the type name.
            return "";
        }

        /// <summary>
        /// Plain form of the failure count for serialization. Its defaults match
        /// CreateFailureCount: value 20, application range 2 to 25, absolute range 2 to 200, with
        /// auto adjust off.
        /// </summary>
        private class SerializedFailureCount
        {
            [PSerializable]
            public int Value = 20;
            [PSerializable]
            public ParameterLimits AppsLimits = CreateDefaultAppsLimits();

            private static ParameterLimits CreateDefaultAppsLimits()
            {
                var limits = ParameterLimits.MakeGarbage();
                limits._AbsoluteMin = m_defaultAbsoluteMin;
                limits._AbsoluteMax = m_defaultAbsoluteMax;
                limits._AppsMin = 2;
                limits._AppsMax = 25;
                limits._AllowAutoAdjust = false;
                return limits;
            }
        }

        void ISerializationHandler.OnPreSerialization()
        {
            // A holder left null, for example by deserialization, is replaced before it is written
            // into.
            if (m_serializedFailureCount == null)
            {
                m_serializedFailureCount = new SerializedFailureCount();
            }

            // Requires _FailureCount to be non-null. Its limits are copied first, then its current
            // value as an int.
            _FailureCount.ExtractLimits(m_serializedFailureCount.AppsLimits);
            m_serializedFailureCount.Value = (int) _FailureCount._PValue;
        }

        void ISerializationHandler.OnPostSerialization()
        {
        }

        void ISerializationHandler.OnPreDeSerialization()
        {
        }

        void ISerializationHandler.OnPostDeSerialization()
        {
            // With no holder loaded, the defaults apply: value 20 and application range 2 to 25.
            if (m_serializedFailureCount == null)
            {
                m_serializedFailureCount = new SerializedFailureCount();
            }

            // Sets the value, then applies the loaded limits to the live count.
            _FailureCount._Value = m_serializedFailureCount.Value;
            _FailureCount.SetLimits(m_serializedFailureCount.AppsLimits);
        }
    }
}
