/*
 * Holds a nominal value as an IntervalProjectedScalar whose minimum and maximum constraints are
 * read and written through the image interval of _Projector. Instances come from a nested
 * Defaults, which supplies both the starting value and the projector, or from copying another
 * instance, and EnsureConstraint fills in a projector when none is set. It keeps no separate
 * serialized limits and has no serialization hooks, so the range exists only in the projector.
 */
using LimitsLib.Constraints2;
using Misc.Diagnostics;
using Misc.Math;
using Misc.Serialization;
using Misc.StateManagement;
using PopupDialogLib;
using System;
using System.ComponentModel;
namespace InspectionManagerLib.Algorithms
{
    public class MeasurementNominal :  IntervalProjectedScalar
    {

        #region Configuration -- Runtime Configuration Variables, Limits
        /// <summary>
        /// Hides the base ConstraintMin with new, so only calls through a MeasurementNominal
        /// reference reach it. It reads the projector's image range minimum and writes straight
        /// into the image interval's _Min, and both throw while _Projector is null.
        /// </summary>
        [Browsable(false)]
        public new decimal ConstraintMin
        {
            get
            {
                return (_Projector.GetImageRangeMin());
            }
            set
            {
                _Projector._ImageInterval._Min._Value = value;
            }
        }

        /// <summary>
        /// Same pattern as ConstraintMin, for the image interval's _Max.
        /// </summary>
        [Browsable(false)]
        public new decimal ConstraintMax
        {
            get
            {
                return (_Projector.GetImageRangeMax());
            }
            set
            {
                _Projector._ImageInterval._Max._Value = value;
            }
        }
        #endregion Configuration


        #region Construction
        public MeasurementNominal(MeasurementNominal src)
            :
            base(src)
        {
            // Creates a new projector from src's rather than sharing its reference.
            _Projector = IntervalProjector.CreateCopy(src._Projector);
        }


        /// <summary>
        /// Parameters come in the order (defaults, numericType), reversed from the base call. The
        /// base gets only numericType and _Value, and the range comes from defaults.MakeProjector.
        /// </summary>
        public MeasurementNominal(Defaults defaults, Type numericType)
            :
            base(numericType, defaults._Value)
        {
            _Projector = defaults.MakeProjector(numericType);
        }


        /// <summary>
        /// Outside this class, new instances come only from the copy constructor or MakeGarbage,
        /// because the other constructors are private.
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


            private Defaults(Limits.ParameterLimits baseSrc)
                :
                base(baseSrc)
            {
                // Needed for creating things that aren't actually defaults
            }


            private Defaults()
            { }


            /// <summary>
            /// This, alone, doesn't make everything right. 
            /// Special case for instanation in PropertyDescriptorVariableScalar.Clone.
            /// </summary>
            public static MeasurementNominal.Defaults MakeGarbage()
            {
                // Returns the limits from ParameterLimits.MakeGarbage with _Value fixed at 55555.
                Limits.ParameterLimits parameterLimits = Limits.ParameterLimits.MakeGarbage();
                MeasurementNominal.Defaults garb = new MeasurementNominal.Defaults(parameterLimits); // base = _BaseLimits
                garb._Value = 55555;
                return garb;
            }
        }
        #endregion Construction


        /// <summary>
        /// Builds a null projector from MeasurementNominal.Defaults.MakeGarbage for the current
        /// _NumericType; that object's _Value is not applied to the scalar.
        /// </summary>
        public void EnsureConstraint()
        {
            if (_Projector == null)
            {
                MeasurementNominal.Defaults garb = MeasurementNominal.Defaults.MakeGarbage();
                _Projector = garb.MakeProjector(_NumericType);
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
        /// The signature comes from the base alone; level is passed through unchanged.
        /// </summary>
        protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            base.AddSignature(level, sigBuild);
        }
        #endregion
    }
}
