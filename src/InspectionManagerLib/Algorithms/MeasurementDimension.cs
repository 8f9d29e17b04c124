/*
 * Holds the parameter objects for one measured dimension and keeps two limit projectors that tie
 * the tests to the region. The defaults constructor creates both projectors at their widest
 * interval and passes one to the min/max and average tests and the other to the continuity test,
 * so a single SetTestLimits call narrows every test that shares a projector. The serialization,
 * save-notify and signature interfaces are passed down to the parts in the fixed order that Parts
 * returns. saveState and restoreState rely on that order, with the enabled flag and the units
 * added after the parts.
 */
using System;
using System.Collections.Generic;
using LimitsLib.Constraints2;
using Logging;
using Misc.Intellispec;
using Misc.Serialization;
using Misc.StateManagement;
using PSerialization.Attributes;
using Selmerix.Localization;
using StateManagement;
using static RemoteClassLib.InspectionUpdateCommands;

namespace InspectionManagerLib.Algorithms
{
    /// <summary>
    /// One measured dimension of a MeasurementDimensionSet (inner or outer diameter, width): its
    /// nominal value and its tests (min/max, average, continuity, range), in its units and
    /// calibration. The min/max and average tests are limited to the span the region allows, the
    /// continuity test to ± the region's width, the range to 0 .. (2 ×) the width.
    /// </summary>
    public class MeasurementDimension : ISerializationHandler, ICanSaveStateWithNotify, IHasStateSignature
    {
        /// <summary>
        /// This numeric type is handed to every part and projector, and the copy constructor
        /// carries it over unchanged.
        /// </summary>
        readonly Type m_numericType;
        /// <summary>
        /// In the defaults constructor this projector is shared by the min/max and average tests,
        /// so narrowing it changes both spans at once.
        /// </summary>
        readonly IntervalProjector m_testLimits;
        /// <summary>
        /// This projector belongs to the continuity test alone; SetTestLimits centres its range on
        /// zero.
        /// </summary>
        readonly IntervalProjector m_continuityLimits;
        /// <summary>
        /// The constructors write this field directly, so _EnabledChanged is not raised while an
        /// object is being constructed.
        /// </summary>
        bool m_enabled;

        public event EventHandler _EnabledChanged;

        [PSerializable, PSerializedAs("Enabled")]
        public bool _Enabled
        {
            get { return m_enabled; }
            set
            {
                // Assigning the current value returns early, so the event fires only on a real
                // change.
                if (m_enabled == value) return;
                m_enabled = value;
                if (_EnabledChanged != null) _EnabledChanged(this, EventArgs.Empty);
            }
        }

        [PSerializable, PSerializedAs("Units")]
        public DimensionUnits _Units { get; set; }

        [PSerializable, PSerializedAs("CalibrateScale")]
        public MeasurementCalibrationFactor _CalibrateScale { get; set; }

        [PSerializable, PSerializedAs("MeasuredDistance")]
        public MeasurementMeasuredDistance _MeasuredDistance { get; set; }

        [PSerializable, PSerializedAs("Nominal")]
        public MeasurementNominal _Nominal { get; set; }

        [PSerializable, PSerializedAs("MinMax")]
        public MeasurementTest_MinMax _MinMax { get; set; }

        [PSerializable, PSerializedAs("Average")]
        public MeasurementTest_Average _Average { get; set; }

        [PSerializable, PSerializedAs("Continuity")]
        public MeasurementTest_Continuity _Continuity { get; set; }

        [PSerializable, PSerializedAs("Range")]
        public MeasurementTest_Range _Range { get; set; }

        /// <summary>
        /// A plain serializable set of starting values that the defaults constructor consumes.
        /// ContinuitySizeRange appears only here; it is passed to the continuity test's constructor
        /// rather than stored on the dimension. MinMax and Continuity share one defaults type.
        /// </summary>
        public class Defaults
        {
            [PSerializable, PSerializedAs("Enabled")] public bool _Enabled;
            [PSerializable, PSerializedAs("Units")] public DimensionUnits _Units;
            [PSerializable, PSerializedAs("CalibrateScale")] public MeasurementCalibrationFactor.Defaults _CalibrateScale;
            [PSerializable, PSerializedAs("MeasuredDistance")] public MeasurementMeasuredDistance.Defaults _MeasuredDistance;
            [PSerializable, PSerializedAs("Nominal")] public MeasurementNominal.Defaults _Nominal;
            [PSerializable, PSerializedAs("MinMax")] public MeasurementTest_MinMaxContinuityBase.Defaults _MinMax;
            [PSerializable, PSerializedAs("Average")] public MeasurementTest_Average.Defaults _Average;
            [PSerializable, PSerializedAs("Continuity")] public MeasurementTest_MinMaxContinuityBase.Defaults _Continuity;
            [PSerializable, PSerializedAs("ContinuitySizeRange")] public ContinuitySizeRange.Defaults _ContinuitySizeRange;
            [PSerializable, PSerializedAs("Range")] public MeasurementTest_Range.Defaults _Range;

            public Defaults() { }

            /// <summary>
            /// Each nested defaults object is rebuilt through its own copy constructor, so the new
            /// Defaults does not share those objects with src.
            /// </summary>
            public Defaults(Defaults src)
            {
                _Enabled = src._Enabled;
                _Units = src._Units;
                _CalibrateScale = new MeasurementCalibrationFactor.Defaults(src._CalibrateScale);
                _MeasuredDistance = new MeasurementMeasuredDistance.Defaults(src._MeasuredDistance);
                _Nominal = new MeasurementNominal.Defaults(src._Nominal);
                _MinMax = new MeasurementTest_MinMaxContinuityBase.Defaults(src._MinMax);
                _Average = new MeasurementTest_Average.Defaults(src._Average);
                _Continuity = new MeasurementTest_MinMaxContinuityBase.Defaults(src._Continuity);
                _ContinuitySizeRange = new ContinuitySizeRange.Defaults(src._ContinuitySizeRange);
                _Range = new MeasurementTest_Range.Defaults(src._Range);
            }

            /// <summary>Placeholder defaults, to be overwritten (as the parts' MakeGarbage).</summary>
            public static Defaults MakeGarbage()
            {
                // _Enabled and _Units are left at their C# default values (false and the enum's
                // zero value); only the nested parts get placeholder values.
                Defaults def = new Defaults();
                def._CalibrateScale = MeasurementCalibrationFactor.Defaults.MakeGarbage();
                def._MeasuredDistance = MeasurementMeasuredDistance.Defaults.MakeGarbage();
                def._Nominal = MeasurementNominal.Defaults.MakeGarbage();
                def._MinMax = MeasurementTest_MinMaxContinuityBase.Defaults.MakeGarbage();
                def._Average = MeasurementTest_Average.Defaults.MakeGarbage();
                def._Continuity = MeasurementTest_MinMaxContinuityBase.Defaults.MakeGarbage();
                def._ContinuitySizeRange = ContinuitySizeRange.Defaults.MakeGarbage();
                def._Range = MeasurementTest_Range.Defaults.MakeGarbage();
                return def;
            }
        }

        public MeasurementDimension(Type numericType, Defaults defaults)
        {
            m_numericType = numericType;
            // Both projectors start at the widest interval for the numeric type and stay there
            // until SetTestLimits narrows them.
            m_testLimits = IntervalProjector.NewMaxIntervalProjector(numericType);
            m_continuityLimits = IntervalProjector.NewMaxIntervalProjector(numericType);
            m_enabled = defaults._Enabled;
            _Units = defaults._Units;
            _CalibrateScale = new MeasurementCalibrationFactor(numericType, defaults._CalibrateScale);
            _MeasuredDistance = new MeasurementMeasuredDistance(numericType, defaults._MeasuredDistance);
            _Nominal = new MeasurementNominal(defaults._Nominal, numericType);
            _MinMax = new MeasurementTest_MinMax(numericType, defaults._MinMax, m_testLimits);
            _Average = new MeasurementTest_Average(numericType, defaults._Average, m_testLimits);
            // The continuity test receives the size-range defaults together with its own
            // projector, not the one shared by min/max and average.
            _Continuity = new MeasurementTest_Continuity(numericType, defaults._Continuity, defaults._ContinuitySizeRange, m_continuityLimits);
            // The range test gets no projector here; SetTestLimits sets its range through
            // _Range._Projector after calling EnsureConstraint.
            _Range = new MeasurementTest_Range(numericType, defaults._Range);
        }

        public MeasurementDimension(MeasurementDimension src)
        {
            m_numericType = src.m_numericType;
            // The copy receives projectors from CreateCopy instead of the source's references, so
            // narrowing limits on the copy leaves the source's projectors alone.
            m_testLimits = IntervalProjector.CreateCopy(src.m_testLimits);
            m_continuityLimits = IntervalProjector.CreateCopy(src.m_continuityLimits);
            m_enabled = src.m_enabled;
            _Units = src._Units;
            // Each part is rebuilt through its own copy constructor; m_enabled is copied straight
            // into the field, so no event fires.
            _CalibrateScale = new MeasurementCalibrationFactor(src._CalibrateScale);
            _MeasuredDistance = new MeasurementMeasuredDistance(src._MeasuredDistance);
            _Nominal = new MeasurementNominal(src._Nominal);
            _MinMax = new MeasurementTest_MinMax(src._MinMax);
            _Average = new MeasurementTest_Average(src._Average);
            _Continuity = new MeasurementTest_Continuity(src._Continuity);
            _Range = new MeasurementTest_Range(src._Range);
        }

        #region Limits from the region

        /// <summary>The span the nominal value may take.</summary>
        public void SetNominalLimits(decimal min, decimal max)
        {
            // EnsureConstraint is called first so the constraint is in place before its two bounds
            // are written; min and max are not checked against each other here.
            _Nominal.EnsureConstraint();
            _Nominal.ConstraintMin = min;
            _Nominal.ConstraintMax = max;
        }

        /// <summary>
        /// The spans of the tests: min/max and average within min .. max, continuity within
        /// ± width, the range within 0 .. 2 × width for a diameter (its two sides), else 0 .. width.
        /// </summary>
        public void SetTestLimits(decimal min, decimal max, decimal width, bool isDiameter)
        {
            // Worked example: min 10, max 50, width 4 and a diameter give min/max and average a
            // span of 10..50, continuity a span of -4..4, and the range a span of 0..8. With the
            // same values and no diameter, the range span is 0..4.
            m_testLimits.SetProjectedRange(min, max);
            m_continuityLimits.SetProjectedRange(-width, width);
            _Range.EnsureConstraint();
            _Range._Projector.SetProjectedRange(0, isDiameter ? 2 * width : width);
        }

        public void Verify()
        {
            // Only the continuity size range is verified; the other parts are not checked here.
            _Continuity._ContinuitySizeRange.Verify();
        }

        /// <summary>
        /// Only the nominal's projected-value notifications are suspended; callers pair this call
        /// with ResumeRegisteredHandlers.
        /// </summary>
        public void SuspendRegisteredHandlers() { _Nominal.SuspendNotifyProjectedValueChanged(); }
        public void ResumeRegisteredHandlers() { _Nominal.ResumeNotifyProjectedValueChanged(); }

        /// <summary>Logs the editable ranges that a limits file changed.</summary>
        public void LogAdjustedLimits(string name, InspectionBase inspection)
        {
            // Only CalibrateScale and MeasuredDistance are examined. The part key is appended to
            // name, so a name of "Width" logs "Width.CalibrateScale".
            foreach (var part in new KeyValuePair<string, Limits.ParameterLimits>[] {
                new KeyValuePair<string, Limits.ParameterLimits>("CalibrateScale", _CalibrateScale._SerializedLimits),
                new KeyValuePair<string, Limits.ParameterLimits>("MeasuredDistance", _MeasuredDistance._SerializedLimits) })
            {
                // A part with no serialized limits, or with limits that the limits file did not
                // adjust, is skipped; each adjusted part writes two diagnostic lines.
                if (part.Value == null || !part.Value._AdjustedByLimitsFile) continue;
                Log.writeDiagnostic(Msg.L("@Editable range of parameter '{0}' of inspection {1} has been changed.", name + "." + part.Key, inspection));
                Log.writeDiagnostic(Msg.L("@New range [absolute min .. (apps min .. apps max) .. absolute max]: {0}", part.Value));
            }
        }

        #endregion

        #region ISerializationHandler, ICanSaveStateWithNotify, IHasStateSignature (to the parts)

        /// <summary>
        /// A new array is built on every call in a fixed order of seven parts; saveState and
        /// restoreState index their child states by this order.
        /// </summary>
        IEnumerable<object> Parts() { return new object[] { _CalibrateScale, _MeasuredDistance, _Nominal, _MinMax, _Average, _Continuity, _Range }; }

        /// <summary>
        /// Parts that do not implement the interface are skipped without error; the same rule
        /// applies to the save-notify methods below.
        /// </summary>
        void ISerializationHandler.OnPreSerialization() { foreach (var p in Parts()) { var h = p as ISerializationHandler; if (h != null) h.OnPreSerialization(); } }
        void ISerializationHandler.OnPostSerialization() { foreach (var p in Parts()) { var h = p as ISerializationHandler; if (h != null) h.OnPostSerialization(); } }
        void ISerializationHandler.OnPreDeSerialization() { foreach (var p in Parts()) { var h = p as ISerializationHandler; if (h != null) h.OnPreDeSerialization(); } }
        void ISerializationHandler.OnPostDeSerialization() { foreach (var p in Parts()) { var h = p as ISerializationHandler; if (h != null) h.OnPostDeSerialization(); } }

        void ICanSaveStateWithNotify.BeginSave() { foreach (var p in Parts()) { var h = p as ICanSaveStateWithNotify; if (h != null) h.BeginSave(); } }
        void ICanSaveStateWithNotify.EndSave() { foreach (var p in Parts()) { var h = p as ICanSaveStateWithNotify; if (h != null) h.EndSave(); } }
        void ICanSaveStateWithNotify.BeginRestore() { foreach (var p in Parts()) { var h = p as ICanSaveStateWithNotify; if (h != null) h.BeginRestore(); } }
        void ICanSaveStateWithNotify.EndRestore() { foreach (var p in Parts()) { var h = p as ICanSaveStateWithNotify; if (h != null) h.EndRestore(); } }

        /// <summary>
        /// Child states are the seven part states in Parts order, then the enabled flag, then the
        /// units; the outer state holds no instance value of its own.
        /// </summary>
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            List<SavedState> subStates = new List<SavedState>();
            // The direct cast requires every part to implement ICanSaveState, otherwise it throws
            // InvalidCastException.
            foreach (var p in Parts()) subStates.Add(((ICanSaveState)p).saveState(mode));
            subStates.Add(new SavedState<bool>(m_enabled, null, null, mode));
            subStates.Add(new SavedState<DimensionUnits>(_Units, null, null, mode));
            return new SavedState<MeasurementDimension>(null, null, subStates, mode);
        }

        void ICanSaveState.restoreState(SavedState state)
        {
            // Reads the children in the order saveState wrote them: indexes 0 to 6 for the parts,
            // 7 for the enabled flag and 8 for the units.
            var typed = (SavedState<MeasurementDimension>)state;
            int i = 0;
            foreach (var p in Parts()) ((ICanSaveState)p).restoreState(typed._ChildStates[i++]);
            // Goes through the property, so _EnabledChanged fires when the restored value differs
            // from the current one.
            _Enabled = ((SavedState<bool>)typed._ChildStates[i++])._InstanceState;
            _Units = ((SavedState<DimensionUnits>)typed._ChildStates[i++])._InstanceState;
        }

        void IHasStateSignature.AddSignature(int level, SignatureBuilder sigBuild)
        {
            // The signature records the backing field, then the units, then each part under a
            // fixed name, in the same order as Parts.
            sigBuild.addElement(level, "_Enabled", m_enabled);
            sigBuild.addElement(level, "_Units", _Units);
            sigBuild.addElement(level, "_CalibrateScale", _CalibrateScale);
            sigBuild.addElement(level, "_MeasuredDistance", _MeasuredDistance);
            sigBuild.addElement(level, "_Nominal", _Nominal);
            sigBuild.addElement(level, "_MinMax", _MinMax);
            sigBuild.addElement(level, "_Average", _Average);
            sigBuild.addElement(level, "_Continuity", _Continuity);
            sigBuild.addElement(level, "_Range", _Range);
        }

        #endregion
    }
}
