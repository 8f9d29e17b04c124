/*
 * Holds an integer-typed limited number for a measurement sample count, together with a
 * ParameterLimits object that is serialized under the name "Limits". Before serialization the
 * limits take their values from the current projector. After deserialization the projector is
 * rebuilt, or updated, from those limits. The nested Defaults pairs a set of limits with a
 * starting value.
 */
using LimitsLib.Constraints2;
using Misc;
using PSerialization.Attributes;
using InspectionManagerLib.Limits;
using StateManagement;
using Misc.Serialization;
using System.ComponentModel;

namespace InspectionManagerLib.Algorithms {
    public class MeasurementSampleCount : LimitedNumber2, ISerializationHandler {
        [PSerializable]
        [PSerializedAs("Limits")]
        [Browsable(false)]
        public ParameterLimits _SerializedLimits {
            get;
            private set;
        }


        /// <summary>
        /// The scalar defaults are built from the limits plus Defaults._Value, and the numeric type
        /// is fixed to int.
        /// </summary>
        public MeasurementSampleCount(Defaults defaults) : base(new ParameterScalarDefaults(defaults, defaults._Value), typeof(int)) {
            // serialization
            _SerializedLimits = new ParameterLimits(defaults);
        }

        public MeasurementSampleCount(MeasurementSampleCount src) : base(src) {
            // Gives the copy its own ParameterLimits instance rather than sharing the one held by
            // src.
            _SerializedLimits = new ParameterLimits(src._SerializedLimits);
        }

        protected override void AddSignature(int level, SignatureBuilder sigBuild) {
            base.AddSignature(level, sigBuild);
        }

        #region Serialization

        void ISerializationHandler.OnPreSerialization() {
            // Passes the live projector to the limits so the written values follow the current
            // state.
            _SerializedLimits.OnPreSerialization(_Projector);
        }

        void ISerializationHandler.OnPostSerialization() {

        }

        void ISerializationHandler.OnPreDeSerialization() {

        }

        void ISerializationHandler.OnPostDeSerialization() {
            _SerializedLimits.OnPostDeserialization();
            // With no projector, builds nested projectors: the outer one spans AppsMin..AppsMax,
            // and its image interval gets an inner projector over AbsoluteMin..AbsoluteMax.
            if (_Projector == null) {
                var imageProjector = new IntervalProjector(_NumericType, _SerializedLimits._AppsMin, _SerializedLimits._AppsMax, false);
                imageProjector._ImageInterval._Projector = new IntervalProjector(_NumericType, _SerializedLimits._AbsoluteMin, _SerializedLimits._AbsoluteMax, false);
                _Projector = imageProjector;
            } else {
                // Reuses the existing projector, overwriting its image bounds with the apps range
                // and replacing its inner projector.
                _Projector._ImageInterval._Min._Value = _SerializedLimits._AppsMin;
                _Projector._ImageInterval._Max._Value = _SerializedLimits._AppsMax;
                _Projector._ImageInterval._Projector = new IntervalProjector(_NumericType, _SerializedLimits._AbsoluteMin, _SerializedLimits._AbsoluteMax, false);
            }
        }
        #endregion Serialization

        /// <summary>
        /// Hides the base class's Defaults type.
        /// </summary>
        new public class Defaults : ParameterLimits {
            public decimal _Value;
            
            public Defaults(ParameterLimits limits, decimal value) : base(limits) {
                _Value = value;
            }

            public Defaults(Defaults src) : base(src) {
                _Value = src._Value;
            }

            Defaults(ParameterLimits baseSrc) : base(baseSrc) {
                
            }

            public static Defaults MakeGarbage() {
                var limitsDefaultsGarbage = ParameterLimits.MakeGarbage();
                // Uses the private constructor, then sets _Value, _AppsMin and _AbsoluteMin all to
                // 1.
                return new Defaults(limitsDefaultsGarbage){
                    _Value = 1,
                    _AppsMin = 1,
                    _AbsoluteMin = 1
                };
            }
        }
    }
}
