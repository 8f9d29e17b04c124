/*
 * Holds a measured distance as a limited number whose allowed range lives in an IntervalProjector,
 * alongside a ParameterLimits copy of that range that is serialized under the name "Limits".
 * Instances come from a nested Defaults or from copying another instance, and both paths fix
 * rounding at Millifractional1 with four digits. The serialization hooks pass the projector to the
 * limits before writing and, after reading, rebuild or update the projector from the limits, so
 * the two stay in step only through those calls.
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
    /// Rounding is fixed per type here, not carried over from the values an instance is built from.
    /// </summary>
    public class MeasurementMeasuredDistance : LimitedNumber2, ISerializationHandler
    {
        #region Configuration -- Serialized Variables

        /// <summary>
        /// Persisted form of the range, separate from _Projector; only the constructors assign it.
        /// </summary>
        [PSerializableAttribute]
        [PSerializedAsAttribute("Limits")]
        [Browsable(false)]
        public ParameterLimits _SerializedLimits { get; private set; }
        #endregion Configuration



        #region Construction
        /// <summary>
        /// Creates new projector and limits objects from src's rather than sharing src's
        /// references.
        /// </summary>
        public MeasurementMeasuredDistance(MeasurementMeasuredDistance src)
            :
            base(src)
        {
            _Projector = IntervalProjector.CreateCopy(src._Projector);

            _SerializedLimits = new ParameterLimits(src._SerializedLimits);
            // Rounding is not taken from src: every copy gets Millifractional1 with 4 digits, the
            // same as the defaults constructor.
            _Rounding = new RoundingInfo( new RoundingInfo() { _RoundingMode = RoundingMode.Millifractional1 , _NumDigits = 4});
        }


        /// <summary>
        /// defaults seeds the base scalar with its _Value, makes the projector for numericType,
        /// and, being a ParameterLimits, is copied as the serialized limits.
        /// </summary>
        public MeasurementMeasuredDistance(Type numericType, Defaults defaults)
            :
            base(new ParameterScalarDefaults(defaults, defaults._Value), numericType)
        {
            _Projector = defaults.MakeProjector(numericType);
            _SerializedLimits = new ParameterLimits(defaults);
            _Rounding = new RoundingInfo(new RoundingInfo() { _RoundingMode = RoundingMode.Millifractional1 , _NumDigits = 4}); // Affects the scale of the displayed values.
        }


        /// <summary>
        /// Combines a range with a starting value so one object can supply both.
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
            /// Only MakeGarbage calls this; _Value is 0 until set.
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
            public static MeasurementMeasuredDistance.Defaults MakeGarbage()
            {
                // Returns the limits from ParameterLimits.MakeGarbage with _Value fixed at 5555.
                Limits.ParameterLimits parameterLimits = Limits.ParameterLimits.MakeGarbage();
                MeasurementMeasuredDistance.Defaults garb = new MeasurementMeasuredDistance.Defaults(parameterLimits); // base = _BaseLimits
                garb._Value = 5555;
                return garb;
            }
        }

        #endregion Construction


        /// <summary>
        /// Makes the explicitly implemented IHasInstanceID.InstanceID reachable as a public
        /// property, hidden from property grids.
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
        /// Fills a null _Projector from ParameterLimits.MakeGarbage for the current _NumericType; a
        /// projector already present and _SerializedLimits are not touched.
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
        /// The signature is the base's alone; level is passed through unchanged.
        /// </summary>
        protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            base.AddSignature(level, sigBuild);
        }
        #endregion



        #region Serialization
        void ISerializationHandler.OnPreSerialization()
        {
            // Called before writing; gives the limits the current _Projector, and throws if
            // _SerializedLimits is null.
            _SerializedLimits.OnPreSerialization(_Projector);
        }


        void ISerializationHandler.OnPostSerialization()
        { }


        void ISerializationHandler.OnPreDeSerialization()
        { }


        void ISerializationHandler.OnPostDeSerialization()
        {
            // Limits are settled first because both branches below read their app and absolute
            // bounds.
            _SerializedLimits.OnPostDeserialization();

            // No projector after reading: create one on the app range with a nested projector over
            // the absolute range. Example: Apps 1..4 and Absolute 0..10 yield a projector built on
            // 1..4 whose image interval holds a projector spanning 0..10.
            if (_Projector == null)
            {
                IntervalProjector projector = new IntervalProjector(_NumericType, _SerializedLimits._AppsMin, _SerializedLimits._AppsMax, false);
                projector._ImageInterval._Projector = new IntervalProjector(_NumericType, _SerializedLimits._AbsoluteMin, _SerializedLimits._AbsoluteMax, false);
                _Projector = projector;
                return;
            }

            // Projector present: keep it, reset its image bounds to the app range, and swap in a
            // fresh nested projector over the absolute range, discarding the previous one.
            _Projector._ImageInterval._Min._Value = _SerializedLimits._AppsMin;
            _Projector._ImageInterval._Max._Value = _SerializedLimits._AppsMax;
            _Projector._ImageInterval._Projector = new IntervalProjector(_NumericType, _SerializedLimits._AbsoluteMin, _SerializedLimits._AbsoluteMax, false);
        }
        #endregion Serialization
    }
}
