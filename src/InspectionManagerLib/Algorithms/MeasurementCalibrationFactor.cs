/*
 * Holds a calibration factor as a limited number whose allowed range lives in an
 * IntervalProjector, while a ParameterLimits copy of that range is kept for serialization under
 * the name "Limits". Instances are built from a nested Defaults or copied from another instance.
 * Before serialization the limits receive the live projector, and after deserialization the
 * projector is rebuilt or updated from the limits, so range changes travel between the two only
 * through these hooks.
 */
using InspectionManagerLib.Limits;
using LimitsLib.Constraints2;
using Misc.Diagnostics;
using Misc.Math;
using Misc.Serialization;
using Misc.StateManagement;
using PopupDialogLib;
using PSerialization.Attributes;
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace InspectionManagerLib.Algorithms
{
    /// <summary>
    /// Built from defaults, the value has no rounding (RoundingMode.None); a copy keeps whatever
    /// rounding its source had.
    /// </summary>
    public class MeasurementCalibrationFactor : LimitedNumber2, ISerializationHandler
    {
        #region Configuration -- Serialized Variables

        /// <summary>
        /// Persisted form of the range, kept apart from _Projector; the private setter means only
        /// the constructors assign it.
        /// </summary>
        [PSerializableAttribute]
        [PSerializedAsAttribute("Limits")]
        [Browsable(false)]
        public ParameterLimits _SerializedLimits { get; private set; }
        #endregion Configuration



        #region Construction
        /// <summary>
        /// Builds new projector, limits and rounding objects from src's instead of reusing src's
        /// references.
        /// </summary>
        public MeasurementCalibrationFactor(MeasurementCalibrationFactor src)
            :
            base(src)
        {
            _Projector = IntervalProjector.CreateCopy(src._Projector);

            _SerializedLimits = new ParameterLimits(src._SerializedLimits);
            _Rounding = new RoundingInfo(src._Rounding);
        }


        /// <summary>
        /// defaults plays three roles: with its _Value it seeds the base scalar, it makes the
        /// projector for numericType, and, being a ParameterLimits itself, it is copied as the
        /// serialized limits.
        /// </summary>
        public MeasurementCalibrationFactor(Type numericType, Defaults defaults)
            :
            base(new ParameterScalarDefaults(defaults, defaults._Value), numericType)
        {
            _Projector = defaults.MakeProjector(numericType);
            _SerializedLimits = new ParameterLimits(defaults);
            _Rounding = new RoundingInfo() { _RoundingMode = RoundingMode.None };
        }


        /// <summary>
        /// A range plus a starting value, so one object can feed both the projector and the initial
        /// number.
        /// </summary>
        public class Defaults : Limits.ParameterLimits
        {
            public decimal _Value;


            /// <summary>
            /// Copy constructor.
            /// </summary>
            public Defaults(Defaults src)
                :
                base(src)
            {
                _Value = src._Value;
            }


            public Defaults(Limits.ParameterLimits baseSrc, decimal defaultValue)
                :
                base(baseSrc)
            {
                _Value = defaultValue;
            }


            /// <summary>
            /// Only MakeGarbage calls this; _Value stays at the decimal default of 0 until set.
            /// </summary>
            private Defaults(Limits.ParameterLimits baseSrc)
                :
                base(baseSrc)
            {
                // Needed for creating things that aren't actually defaults
            }


            /// <summary>
            /// This, alone, doesn't make everything right. They take ParameterScalarDefaults, not *.Defaults
            /// </summary>
            public static MeasurementCalibrationFactor.Defaults MakeGarbage()
            {
                // Returns the limits from ParameterLimits.MakeGarbage with _Value fixed at 5555.
                Limits.ParameterLimits parameterLimits = Limits.ParameterLimits.MakeGarbage();
                MeasurementCalibrationFactor.Defaults garb = new MeasurementCalibrationFactor.Defaults(parameterLimits); // base = _BaseLimits
                garb._Value = 5555;
                return garb;
            }
        }

        #endregion Construction


        /// <summary>
        /// Exposes the explicitly implemented IHasInstanceID.InstanceID as a public member, hidden
        /// from property grids.
        /// </summary>
        [Browsable(false)]
        public int InstanceID
        {
            get
            {
                return (((IHasInstanceID)this).InstanceID);
            }
        }


        /// <summary>
        /// Gives a null _Projector one made from ParameterLimits.MakeGarbage for the current
        /// _NumericType; an existing projector and _SerializedLimits are left as they are.
        /// </summary>
        public void EnsureConstraint()
        {
            if (_Projector == null)
            {
                Limits.ParameterLimits parameterLimits = Limits.ParameterLimits.MakeGarbage();
                _Projector = parameterLimits.MakeProjector(_NumericType);
            }
        }


        #region State Management
        /// <summary>
        /// Saves only base state, passing baseCallLevel raised by one.
        /// </summary>
        protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
        {
            SavedState savedState = base.SaveState(mode, baseCallLevel + 1);

            return (savedState);
        }


        protected override void RestoreState(SavedState state, int baseCallLevel)
        {
            base.RestoreState(state, baseCallLevel + 1);
        }
        #endregion State Management



        #region Signature
        /// <summary>
        /// The signature comes entirely from the base; level is passed through unchanged.
        /// </summary>
        protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            base.AddSignature(level, sigBuild);
        }
        #endregion



        #region Serialization
        void ISerializationHandler.OnPreSerialization()
        {
            // Runs just before writing and hands the current _Projector to the limits; a null
            // _SerializedLimits throws here.
            _SerializedLimits.OnPreSerialization(_Projector);
        }


        void ISerializationHandler.OnPostSerialization()
        { }


        void ISerializationHandler.OnPreDeSerialization()
        { }


        void ISerializationHandler.OnPostDeSerialization()
        {
            // Settles the limits first, because both branches below read their app and absolute
            // bounds.
            _SerializedLimits.OnPostDeserialization();

            // No projector after reading: build one on the app range, nested over the absolute
            // range. Example: Apps 0..10 and Absolute -5..20 give a projector built on 0..10 whose
            // image interval holds a projector spanning -5..20.
            if (_Projector == null)
            {
                IntervalProjector projector = new IntervalProjector(_NumericType, _SerializedLimits._AppsMin, _SerializedLimits._AppsMax, false);
                projector._ImageInterval._Projector = new IntervalProjector(_NumericType, _SerializedLimits._AbsoluteMin, _SerializedLimits._AbsoluteMax, false);
                _Projector = projector;
                return;
            }

            // Existing projector: keep it, overwrite its image bounds with the app range, and
            // replace the nested projector with a fresh one over the absolute range, dropping any
            // earlier one.
            _Projector._ImageInterval._Min._Value = _SerializedLimits._AppsMin;
            _Projector._ImageInterval._Max._Value = _SerializedLimits._AppsMax;
            _Projector._ImageInterval._Projector = new IntervalProjector(_NumericType, _SerializedLimits._AbsoluteMin, _SerializedLimits._AbsoluteMax, false);
        }
        #endregion Serialization
    }
}
