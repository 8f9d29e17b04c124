/*
 * Holds the settings for an auto-learn trigger that fires after a number of minutes with no parts
 * seen. These settings are an on/off switch, a mode, a part-change mode, a target and a limited
 * minutes value. The live minutes value is a LimitedNumber2. For files it is mirrored in a private
 * SerializedMinutes object: OnPreSerialization fills that object from the live value, and
 * OnPostDeSerialization copies it back. saveState and restoreState take a separate route and store
 * the minutes through the LimitedNumber2's own ICanSaveState. Both the copy constructor and the
 * setter can leave the minutes null, and CreateMissingFieldsOrProperties replaces a null with the
 * defaults.
 */
#region Using Directives

using System.Collections.Generic;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.Serialization;
using Misc.StateManagement;
using PSerialization;
using PSerialization.Attributes;
using RemoteClassLib;

#endregion

namespace ParameterLibrary
{
    /// <summary>
    /// Settings for the no-parts-seen trigger. The waiting time is in minutes, from 1 to 120, with
    /// a default of 10.
    /// </summary>
    public class AutoLearnNoPartsSeenTrigger : ICanSaveState, ISerializationHandler
    {
        #region Constants

        /// <summary>
        /// CreateMinutes uses these bounds for both the absolute and the apps range.
        /// SerializedMinutes repeats them as literals, so a change has to be made in both places.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 1;
        private static readonly decimal m_defaultAbsoluteMax = 120;

        #endregion

        #region Fields

        [PSerializable]
        [PSerializedAs("Enabled")]
        public bool _Enabled { get; set; }

        /// <summary>
        /// The attribute lists only Manual, AutoAugment and AutoReplace, but the property accepts
        /// any AutoLearnMode, and GetMode handles the other values.
        /// </summary>
        [PSerializable]
        [AutoLearnModeSelectableFrom(AutoLearnMode.Manual, AutoLearnMode.AutoAugment, AutoLearnMode.AutoReplace)]
        [PSerializedAs("Mode")]
        public AutoLearnMode _Mode { get; set; }

        [PSerializable]
        [PSerializedAs("DetectPartChangeMode")]
        public AutoLearnDetectPartChangeMode _DetectPartChangeMode { get; set; }

        [PSerializable]
        [PSerializedAs("Target")]
        public AutoLearnTriggerTarget _Target { get; set; }

        /// <summary>
        /// The defaults (1..120, value 10) have to match SerializedMinutes so that a missing file
        /// entry gives the same result as a new object.
        /// </summary>
        LimitedNumber2 m_minutes = CreateMinutes();
        /// <summary>
        /// This property has no PSerializable attribute, so files see it only through
        /// m_serializedMinutes.
        /// </summary>
        public LimitedNumber2 _Minutes
        {
            get { return m_minutes; }
            // Setting null leaves the trigger without minutes until
            // CreateMissingFieldsOrProperties runs.
            set { m_minutes = value; }
        }

        [PSerializable]
        [PSerializedAs("Minutes")]
        SerializedMinutes m_serializedMinutes = new SerializedMinutes();

        /// <summary>
        /// Holds the minutes only in the form written to files, as a plain int plus limits.
        /// </summary>
        private class SerializedMinutes
        {
            [PSerializable]
            public int Value = 10;

            [PSerializable]
            public ParameterLimits AppsLimits = CreateDefaultAppsLimits();

            private static ParameterLimits CreateDefaultAppsLimits()
            {
                // Each limit this class relies on is set explicitly after MakeGarbage.
                ParameterLimits limits = ParameterLimits.MakeGarbage();
                limits._AbsoluteMin = 1;
                limits._AbsoluteMax = 120;
                limits._AppsMin = 1;
                limits._AppsMax = 120;
                limits._AllowAutoAdjust = false;
                return limits;
            }
        }
        #endregion

        #region Construction

        /// <summary>
        /// The minutes are not set here because the field initializer has already created the
        /// default of 10 in the range 1 to 120.
        /// </summary>
        public AutoLearnNoPartsSeenTrigger()
        {
            _Enabled = false;
            _Mode = AutoLearnMode.AutoReplace;
            _DetectPartChangeMode = AutoLearnDetectPartChangeMode.AugmentOnNoPartChange;
            _Target = AutoLearnTriggerTarget.ApplyToAllTeachVolumes;
        }

        public AutoLearnNoPartsSeenTrigger(AutoLearnNoPartsSeenTrigger src)
        {
            _Enabled = src._Enabled;
            _Mode = src._Mode;
            _DetectPartChangeMode = src._DetectPartChangeMode;
            _Target = src._Target;
            // This replaces the default built by the field initializer. With a copy, the two
            // triggers do not share one LimitedNumber2. A null source gives null.
            _Minutes = (src._Minutes != null ? new LimitedNumber2(src._Minutes) : null);
        }

        #endregion

        /// <summary>
        /// Creates an int-typed value of 10 whose absolute and apps ranges are both 1 to 120.
        /// </summary>
        private static LimitedNumber2 CreateMinutes()
        {
            ParameterScalarDefaults paramScalarDefaults =
                new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
            paramScalarDefaults._AbsoluteMin = m_defaultAbsoluteMin;
            paramScalarDefaults._AbsoluteMax = m_defaultAbsoluteMax;
            paramScalarDefaults._AppsMin = m_defaultAbsoluteMin;
            paramScalarDefaults._AppsMax = m_defaultAbsoluteMax;
            paramScalarDefaults._Value = 10;

            return new LimitedNumber2(paramScalarDefaults, typeof (int));
        }

        /// <summary>
        /// Unlike the recent defect rate trigger, this one reports AutoReplace as Advice_Augment.
        /// Any mode not listed falls back to Manual.
        /// </summary>
        public AutoLearnMode GetMode()
        {
            if (_Mode == AutoLearnMode.AutoAugment || _Mode == AutoLearnMode.Manual ||
                _Mode == AutoLearnMode.Advice_AugmentOrReplace || _Mode == AutoLearnMode.Advice_Augment ||
                _Mode == AutoLearnMode.Advice_Replace)
                return _Mode;
            else if (_Mode == AutoLearnMode.AutoReplace)
                return AutoLearnMode.Advice_Augment;
            else
                return AutoLearnMode.Manual;
        }

        #region ICanSaveState Members
        /// <summary>
        /// restoreState reads the child states back by position, so both methods have to keep the
        /// same order.
        /// </summary>
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            var cs = new List<SavedState>();

            cs.Add(new SavedState<bool>(_Enabled, null, null, mode));
            cs.Add(new SavedState<AutoLearnMode>(_Mode, null, null, mode));
            cs.Add(new SavedState<AutoLearnDetectPartChangeMode>(_DetectPartChangeMode, null, null, mode));
            cs.Add(new SavedState<AutoLearnTriggerTarget>(_Target, null, null, mode));
            // This throws if _Minutes is null, for example after copying from a source whose value
            // was null.
            cs.Add(((ICanSaveState)_Minutes).saveState(mode));

            // The result carries no value of its own. Everything is in the five child states.
            return new SavedState<AutoLearnNoPartsSeenTrigger>(null, null, cs, mode);
        }

        void ICanSaveState.restoreState(SavedState saved)
        {
            // The index walks the five entries in the order saveState wrote them. A shorter list
            // throws, and so does one with a different order, through the casts.
            int childStateIndex = 0;

            _Enabled = ((SavedState<bool>) saved._ChildStates[childStateIndex++])._InstanceState;
            _Mode = ((SavedState<AutoLearnMode>) saved._ChildStates[childStateIndex++])._InstanceState;
            _DetectPartChangeMode = ((SavedState<AutoLearnDetectPartChangeMode>) saved._ChildStates[childStateIndex++])._InstanceState;
            _Target = ((SavedState<AutoLearnTriggerTarget>) saved._ChildStates[childStateIndex++])._InstanceState;
            ((ICanSaveState)_Minutes).restoreState(saved._ChildStates[childStateIndex++]);
        }
        #endregion

        #region Methods
        public void CreateMissingFieldsOrProperties()
        {
            // Only the minutes need this, because the other settings are bools and enums that
            // always hold a value.
            if (m_minutes == null) m_minutes = CreateMinutes();
        }

        public override string ToString()
        {
            return string.Empty;
        }
        #endregion

        #region ISerializationHandler Members

        void ISerializationHandler.OnPreSerialization()
        {
            // This recreates the file copy if it is null, so the assignments below have a target.
            if (m_serializedMinutes == null) m_serializedMinutes = new SerializedMinutes();
            // The int cast drops any fraction of the live value.
            m_serializedMinutes.Value = (int) _Minutes._PValue;
            // The live limits are copied into the AppsLimits object that the file copy already
            // holds.
            _Minutes.ExtractLimits(m_serializedMinutes.AppsLimits);
        }

        void ISerializationHandler.OnPostSerialization()
        {
        }

        void ISerializationHandler.OnPreDeSerialization()
        {
        }

        void ISerializationHandler.OnPostDeSerialization()
        {
            // A file without a Minutes entry falls back to value 10 with limits 1 to 120, the same
            // as a new object.
            if (m_serializedMinutes == null) m_serializedMinutes = new SerializedMinutes();
            // Here the value is set before the limits, so it is checked against the limits that
            // were in place before loading, not the loaded ones.
            _Minutes._Value = m_serializedMinutes.Value;
            _Minutes.SetLimits(m_serializedMinutes.AppsLimits);
        }
        #endregion
    }
}
