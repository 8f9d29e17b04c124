/*
 * Holds the settings of an auto-learn trigger: an enable flag, a learn mode, a part-change
 * detection mode, a target, a sample count (LastN) and a maximum percentage. The percentage lives
 * in _MaxPercentLog10 as the unscaled input of a PleasantExponentialScaleMapping, and
 * GetMaxPercent maps it to the real percent. _LastN and _MaxPercentLog10 carry no PSerializable
 * attribute; before writing, OnPreSerialization copies their values and limits into the private
 * SerializedLastN and SerializedMaxPercent holders, and after reading, OnPostDeSerialization
 * pushes them back, converting the percent through the mapping both ways. ICanSaveState snapshots
 * skip the holders and save the two LimitedNumber2 objects directly.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using LimitsLib.Constraints2;
using Misc.Attributes;
using Misc.Math;
using Misc.Math.ScaleMapping;
using Misc.Serialization;
using Misc.StateManagement;
using PSerialization;
using PSerialization.Attributes;
using RemoteClassLib;

#endregion

namespace ParameterLibrary
{
    public class AutoLearnRecentDefectRateTrigger : ICanSaveState, ISerializationHandler
    {
        #region Constants

        private static readonly decimal m_defaultAbsoluteMinN = 1;
        private static readonly decimal m_defaultAbsoluteMaxN = 10000;
        private static readonly decimal m_defaultAppsMaxN = 1000;

        /// <summary>
        /// The serialized percent limits start at 1e-2, which is 10 raised to this exponent.
        /// </summary>
        private const int m_minExponent = -2;  // This is the lowest percent allowed
        private const int m_defaultAbsoluteMinP = 0;
        private const int m_defaultAbsoluteMaxP = 60;

        #endregion

        #region Fields

        /// <summary>
        /// Hidden from property grids through Browsable(false).
        /// </summary>
        [Browsable(false)]
        public IScaleMapping _ScaleMapping
        {
            get { return m_scaleMapping; }
        }

        /// <summary>
        /// One mapping instance serves every conversion in both directions for this object.
        /// </summary>
        readonly PleasantExponentialScaleMapping m_scaleMapping = new PleasantExponentialScaleMapping(m_minExponent);
      
        [PSerializable]
        [PSerializedAs("Enabled")]
        public bool _Enabled { get; set; }

        [AutoLearnModeSelectableFrom(AutoLearnMode.Manual, AutoLearnMode.AutoAugment, AutoLearnMode.AutoReplace)]
        [PSerializable]
        [PSerializedAs("Mode")]
        public AutoLearnMode _Mode { get; set; }

        [PSerializedAs("DetectPartChangeMode")]
        [PSerializable]
        public AutoLearnDetectPartChangeMode _DetectPartChangeMode { get; set; }

        [PSerializedAs("Target")]
        [PSerializable]
        public AutoLearnTriggerTarget _Target { get; set; }
                
        /// <summary>
        /// Defaults from CreateLastN: integer 200, absolute range 1 to 10000, application range 1
        /// to 1000.
        /// </summary>
        LimitedNumber2 m_lastN = CreateLastN();
        public LimitedNumber2 _LastN
        {
            get { return m_lastN; }
            set { m_lastN = value; }
        }

        /// <summary>
        /// Holds the unscaled side of the mapping, from 0 to 60 with default 15; the percent it
        /// stands for comes from GetMaxPercent.
        /// </summary>
        LimitedNumber2 m_maxPercentLog10 = CreateDefaultMaxPercent();
        [NumericEntryEditors(NumericEntryEditors.NUD_Deserved)]
        public LimitedNumber2 _MaxPercentLog10
        {
            get { return m_maxPercentLog10; }
            set { m_maxPercentLog10 = value; }
        }

        /// <summary>
        /// This holder, not _MaxPercentLog10, is what is written under "MaxPercent"; it is rebuilt
        /// in OnPreSerialization and read in OnPostDeSerialization.
        /// </summary>
        [PSerializable]
        [PSerializedAs("MaxPercent")]
        private SerializedMaxPercent m_serializedMaxPercent = new SerializedMaxPercent();

        /// <summary>
        /// Stores the percent in scaled form, default 0.1 with limits 0.01 to 100 and auto-adjust
        /// off.
        /// </summary>
        private class SerializedMaxPercent
        {
            [PXmlFormatting(SingleLine = true)]
            [PSerializable]
            public decimal Value = 1e-1M;

            [PSerializable]
            public ParameterLimits AppsLimits = CreateDefaultSerializedMaxPercentLimits();

            private static ParameterLimits CreateDefaultSerializedMaxPercentLimits()
            {
                ParameterLimits limits = ParameterLimits.MakeGarbage();
                limits._AbsoluteMin = 1e-2M;
                limits._AbsoluteMax = 100.0M;
                limits._AppsMin = 1e-2M;
                limits._AppsMax = 100.0M;

                limits._AllowAutoAdjust = false;
                return limits;
            }
        }

        [PSerializedAs("LastN")]
        [PSerializable]
        private SerializedLastN m_serializedLastN = new SerializedLastN();

        /// <summary>
        /// Defaults match CreateLastN: value 200, absolute 1 to 10000, application 1 to 1000.
        /// </summary>
        private class SerializedLastN
        {
            [PSerializable]
            public int Value = 200;

            [PSerializable]
            public ParameterLimits AppsLimits = CreateDefaultLimits();

            private static ParameterLimits CreateDefaultLimits()
            {
                ParameterLimits limits = ParameterLimits.MakeGarbage();
                limits._AbsoluteMin = 1;
                limits._AbsoluteMax = 10000;
                limits._AppsMin = 1;
                limits._AppsMax = 1000;
                limits._AllowAutoAdjust = false;
                return limits;
            }
        }
        #endregion

        /// <summary>
        /// Dereferences _MaxPercentLog10, so it fails if that property was set to null;
        /// CreateMissingFieldsOrProperties recreates it.
        /// </summary>
        public decimal GetMaxPercent() { return m_scaleMapping.GetUnscaledToScaled(_MaxPercentLog10._PValue); }

        #region Construction

        public AutoLearnRecentDefectRateTrigger()
        {
            _Enabled = false;
            _Target = AutoLearnTriggerTarget.ApplyToAllTeachVolumes;
            _Mode = AutoLearnMode.AutoReplace;
            _DetectPartChangeMode = AutoLearnDetectPartChangeMode.AugmentOnNoPartChange;
        }

        /// <summary>
        /// Field initializers have already built default LastN and max-percent objects; these lines
        /// replace them with independent copies of src's, or null where src holds null. The
        /// serialized holders stay at their defaults and are refreshed on the next serialization.
        /// </summary>
        public AutoLearnRecentDefectRateTrigger(AutoLearnRecentDefectRateTrigger src)
        {
            _Enabled = src._Enabled;
            _Target = src._Target;
            _Mode = src._Mode;
            _DetectPartChangeMode = src._DetectPartChangeMode;
            _LastN = (src._LastN != null ? new LimitedNumber2(src._LastN) : null);
            _MaxPercentLog10 = (src._MaxPercentLog10 != null ? new LimitedNumber2(src._MaxPercentLog10) : null);
        }

        #endregion

        /// <summary>
        /// Starts from a MakeGarbage base and overwrites every limit and the value; typeof(int)
        /// makes it an integer parameter.
        /// </summary>
        private static LimitedNumber2 CreateLastN()
        {
            ParameterScalarDefaults paramScalarDefaults =
                new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
            paramScalarDefaults._AbsoluteMin = 1;
            paramScalarDefaults._AbsoluteMax = 10000;
            paramScalarDefaults._AppsMin = 1;
            paramScalarDefaults._AppsMax = 1000;
            paramScalarDefaults._Value = 200;

            return new LimitedNumber2(paramScalarDefaults, typeof (int));
        }

        private static LimitedNumber2 CreateDefaultMaxPercent()
        {
            ParameterScalarDefaults paramScalarDefaults =
                new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
            paramScalarDefaults._AbsoluteMin = m_defaultAbsoluteMinP;
            paramScalarDefaults._AbsoluteMax = m_defaultAbsoluteMaxP;
            paramScalarDefaults._AppsMin = m_defaultAbsoluteMinP;
            paramScalarDefaults._AppsMax = m_defaultAbsoluteMaxP;
            paramScalarDefaults._Value = 15;

            var p = new LimitedNumber2(paramScalarDefaults, typeof(int));
            // Rounding is read, given 16 digits and assigned back so the change reaches p.
            var r = p._Rounding; r._NumDigits = 16; p._Rounding = r;
            return p;
        }

        /// <summary>
        /// Passes through AutoAugment, Manual and the three Advice modes; AutoReplace, the
        /// constructor default, comes back as Advice_Replace; any other value falls to Manual.
        /// </summary>
        public AutoLearnMode GetMode()
        {
            if (_Mode == AutoLearnMode.AutoAugment || _Mode == AutoLearnMode.Manual ||
                _Mode == AutoLearnMode.Advice_AugmentOrReplace || _Mode == AutoLearnMode.Advice_Augment ||
                _Mode == AutoLearnMode.Advice_Replace)
                return _Mode;
            else if (_Mode == AutoLearnMode.AutoReplace)
                return AutoLearnMode.Advice_Replace;
            else
                return AutoLearnMode.Manual;
        }

        #region ICanSaveState Members
        /// <summary>
        /// Child order is Enabled, Mode, DetectPartChangeMode, Target, LastN, MaxPercentLog10; the
        /// two LimitedNumber2 members save themselves. restoreState reads by the same positions.
        /// </summary>
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            var cs = new List<SavedState>();

            cs.Add(new SavedState<bool>(_Enabled, null, null, mode));
            cs.Add(new SavedState<AutoLearnMode>(_Mode, null, null, mode));
            cs.Add(new SavedState<AutoLearnDetectPartChangeMode>(_DetectPartChangeMode, null, null, mode));
            cs.Add(new SavedState<AutoLearnTriggerTarget>(_Target, null, null, mode));
            cs.Add(((ICanSaveState)_LastN).saveState(mode));
            cs.Add(((ICanSaveState)_MaxPercentLog10).saveState(mode));

            return new SavedState<AutoLearnConsecutiveFailuresTrigger>(null, null, cs, mode);
        }

        /// <summary>
        /// Restores into the existing LimitedNumber2 objects, so both must be non-null and the
        /// saved state needs all six children in saveState's order.
        /// </summary>
        void ICanSaveState.restoreState(SavedState saved)
        {
            int childStateIndex = 0;

            _Enabled = ((SavedState<bool>) saved._ChildStates[childStateIndex++])._InstanceState;
            _Mode = ((SavedState<AutoLearnMode>) saved._ChildStates[childStateIndex++])._InstanceState;
            _DetectPartChangeMode = ((SavedState<AutoLearnDetectPartChangeMode>) saved._ChildStates[childStateIndex++])._InstanceState;
            _Target = ((SavedState<AutoLearnTriggerTarget>) saved._ChildStates[childStateIndex++])._InstanceState;
            ((ICanSaveState)_LastN).restoreState(saved._ChildStates[childStateIndex++]);
            ((ICanSaveState)_MaxPercentLog10).restoreState(saved._ChildStates[childStateIndex++]);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Replaces only null members with defaults; existing values and limits are kept.
        /// </summary>
        public void CreateMissingFieldsOrProperties()
        {
            if (m_lastN == null) m_lastN = CreateLastN();
            if (m_maxPercentLog10 == null) m_maxPercentLog10 = CreateDefaultMaxPercent();
        }

        public override string ToString()
        {
            return string.Empty;
        }
        #endregion

        #region ISerializationHandler Members

        /// <summary>
        /// Builds a fresh max-percent holder each time: the value and all four limits go through
        /// GetUnscaledToScaled, so stored numbers are real percents. The LastN holder is reused if
        /// present and its limits are copied without conversion.
        /// </summary>
        void ISerializationHandler.OnPreSerialization()
        {
            m_serializedMaxPercent = new SerializedMaxPercent();
            m_serializedMaxPercent.Value = GetMaxPercent();
            var t = ParameterLimits.MakeGarbage();
            m_maxPercentLog10.ExtractLimits(t);
            m_serializedMaxPercent.AppsLimits = ParameterLimits.MakeGarbage();
            m_serializedMaxPercent.AppsLimits._AbsoluteMin = m_scaleMapping.GetUnscaledToScaled(t._AbsoluteMin);
            m_serializedMaxPercent.AppsLimits._AbsoluteMax = m_scaleMapping.GetUnscaledToScaled(t._AbsoluteMax);
            m_serializedMaxPercent.AppsLimits._AppsMin = m_scaleMapping.GetUnscaledToScaled(t._AppsMin);
            m_serializedMaxPercent.AppsLimits._AppsMax = m_scaleMapping.GetUnscaledToScaled(t._AppsMax);
            m_serializedMaxPercent.AppsLimits._AllowAutoAdjust = false;

            if (m_serializedLastN == null) m_serializedLastN = new SerializedLastN();
            // The decimal-to-int cast truncates toward zero, e.g. 200.7 becomes 200.
            m_serializedLastN.Value = (int) _LastN._PValue;
            _LastN.ExtractLimits(m_serializedLastN.AppsLimits);
        }

        /// <summary>
        /// No work: holders are refreshed before writing and read back after loading.
        /// </summary>
        void ISerializationHandler.OnPostSerialization()
        {
        }

        void ISerializationHandler.OnPreDeSerialization()
        {
        }

        /// <summary>
        /// Holders may be null if the stored data lacks them; defaults are used then. Scaled
        /// percent limits are mapped back to unscaled ones and applied before the value, so the
        /// value is set under the restored limits rather than the old ones.
        /// </summary>
        void ISerializationHandler.OnPostDeSerialization()
        {
            if (m_serializedMaxPercent == null) m_serializedMaxPercent = new SerializedMaxPercent();
            if (m_serializedLastN == null) m_serializedLastN = new SerializedLastN();

            var t = ParameterLimits.MakeGarbage();
            t._AbsoluteMax = m_scaleMapping.GetScaledToUnscaled(m_serializedMaxPercent.AppsLimits._AbsoluteMax);
            t._AbsoluteMin = m_scaleMapping.GetScaledToUnscaled(m_serializedMaxPercent.AppsLimits._AbsoluteMin);
            t._AppsMax = m_scaleMapping.GetScaledToUnscaled(m_serializedMaxPercent.AppsLimits._AppsMax);
            t._AppsMin = m_scaleMapping.GetScaledToUnscaled(m_serializedMaxPercent.AppsLimits._AppsMin);
            _MaxPercentLog10.SetLimits(t);
            _MaxPercentLog10._Value = m_scaleMapping.GetScaledToUnscaled(m_serializedMaxPercent.Value);

            // LastN limits and value are used as stored, with no mapping.
            _LastN.SetLimits(m_serializedLastN.AppsLimits);
            _LastN._Value = m_serializedLastN.Value;
        }
        #endregion
    }
}
