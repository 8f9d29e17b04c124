/*
 * Numeric parameters held inside two nested ranges: an inner apps range (the projector of the base
 * scalar) and an outer absolute range reached through that projector's image interval. Limits move
 * in and out through ParameterLimits, and state save/restore treats the two ranges as ordered
 * child states after the inherited state. WithRetroSpec adds a limit mode that picks the trackbar
 * colouring, a link to a retro-spec controller for the default flag, direct apps-limit access, and
 * a pluggable validity test for retro-spec results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.PropertyDescriptionCompanion;
using Misc.StateManagement;
using Misc.TypeManipulation;
using ParameterLib;
using ParameterLib.RetroSpec;
using PSerialization;
using PSerialization.Attributes;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.Attributes;
using InspectionManagerLib.Interfaces;


namespace InspectionManagerLib.Limits
{
    #region UseSPG_LimitsDescriptionCompanion here

    #region 1
    public class LimitedNumber2 : 
        LimitsLib.Constraints2.IntervalProjectedScalar
    {
        #region PROPERTIES...
        /// <summary>
        /// The apps range is the base class's projector itself, so assigning it replaces the
        /// projector that SetLimits and the constructor also write.
        /// </summary>
        public LimitsLib.Constraints2.IntervalProjector _AppsRange
        { get { return _Projector; } set { _Projector = value; } }
        

        /// <summary>
        /// The absolute range is not stored separately; it is whatever projector hangs off the apps
        /// range's image interval, so it changes whenever _AppsRange is replaced.
        /// </summary>
        [Browsable(false)]
        public LimitsLib.Constraints2.IntervalProjector _AbsoluteRange
        {
            get
            {
                return _AppsRange._ImageInterval._Projector as LimitsLib.Constraints2.IntervalProjector;
            }
        }

        [ReadOnly(true)]
        public string _AbsoluteRangeString
        {
            get
            {
                return _AbsoluteRange._ImageInterval.ToString();
            }
        }
        #endregion PROPERTIES...


        #region CONSTRUCTORS...
        /// <summary>
        /// Copy constructor. Used currently by State Save/Restore
        /// </summary>
        /// <param name="src"></param>
        public LimitedNumber2(
            LimitedNumber2 src)
            : base(src)
        { }


        /// <summary>
        /// The base receives the numeric type and the default value first; the projector, which
        /// carries both ranges, is built afterwards from the same defaults.
        /// </summary>
        public LimitedNumber2(
            ParameterScalarDefaults defaults,
            Type numericType) 
            : base(numericType, defaults._Value)
        {
            _Projector = defaults.MakeProjector(numericType);
        }


        #endregion CONSTRUCTORS...

        #region METHODS...

        /// <summary>
        /// Checks that the ranges nest as absolute ⊇ apps ∋ value, testing in the order apps min,
        /// value low, value high, apps max and reporting the first failure as a code. Example:
        /// absolute [0,100], apps [10,90], value 5 gives code 1 and throws PostConditionFailed;
        /// value 50 leaves the code at -1 and returns.
        /// </summary>
        private void Verify()
        {
            int resultCode = -1;
            decimal valueMin = _AbsoluteRange._ImageInterval._PMin;
            decimal valueMax = _AbsoluteRange._ImageInterval._PMax;
            decimal minVal = _AppsRange._ImageInterval._PMin;
            decimal maxVal = _AppsRange._ImageInterval._PMax;
            decimal value = _PValue;
            if (minVal < valueMin)
            { resultCode = 0; }
            else if (value < minVal)
            { resultCode = 1; }
            else if (maxVal < value) 
            { resultCode = 3; }
            else if (valueMax < maxVal)
            { resultCode = 4; }

            if (0 <= resultCode)
            {
                throw new PostConditionFailed(
                    "Verification failed for index {0}",
                    resultCode);
            }
        }

        /// <summary>
        /// Replaces the whole projector, so both the apps and absolute ranges come from the given
        /// limits at once.
        /// </summary>
        public virtual void SetLimits(ParameterLimits limits)
        {
            _Projector = limits.MakeProjector(_NumericType);
        }

        /// <summary>
        /// Writes the four bounds back into the caller's ParameterLimits, reading _Min/_Max of each
        /// image interval and casting them to decimal.
        /// </summary>
        public virtual void ExtractLimits(ParameterLimits limits)
        {
            limits._AbsoluteMin = (decimal)_AbsoluteRange._ImageInterval._Min;
            limits._AbsoluteMax = (decimal)_AbsoluteRange._ImageInterval._Max;
            limits._AppsMin = (decimal)_AppsRange._ImageInterval._Min;
            limits._AppsMax = (decimal)_AppsRange._ImageInterval._Max;
        }
        #endregion METHODS...


        #region State Saving
        /// <summary>
        /// Child states are stored as apps range then absolute range; RestoreState reads them back
        /// by position, so the two lists must keep this order.
        /// </summary>
        protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
        {
            SavedState inheritedState = base.SaveState(mode, baseCallLevel + 1);
            SavedState storedState_AppsRange = ((ICanSaveState)_AppsRange).saveState(mode);
            SavedState storedState_AbsoluteRange = ((ICanSaveState)_AbsoluteRange).saveState(mode);

            List<SavedState> myStates = new List<SavedState>();
            myStates.Add(storedState_AppsRange);
            myStates.Add(storedState_AbsoluteRange);

            return new SavedState<LimitedNumber2>
            (
                null,
                inheritedState,
                myStates,
                mode
            );
        }//SaveState

        protected override void RestoreState(
            SavedState state,
            int baseCallLevel)
        {
            var limitedNumberState = state as SavedState<LimitedNumber2>;
            // The inherited part is restored before the ranges, using the level one deeper as
            // SaveState does.
            base.RestoreState(limitedNumberState._InheritedState, baseCallLevel + 1);
            int currIndex = 0;
            ((ICanSaveState)_AppsRange).restoreState(limitedNumberState._ChildStates[currIndex++]);
            ((ICanSaveState)_AbsoluteRange).restoreState(limitedNumberState._ChildStates[currIndex++]);
        }
        #endregion State Saving

        #region WithRetroSpec
        /// <summary>
        /// Adds retro-spec behaviour; the limit mode is fixed at construction and drives the
        /// trackbar colouring and the reversed-limits test.
        /// </summary>
        public class WithRetroSpec : 
            LimitedNumber2, IRetroSpecGenericScalarValueProvider, IHasNumericType, IRetroSpecProvider, IBasicIntervalConstrained<decimal>, IExposeAppsLimits, ICanVerifyRetroSpecResult
        {
            public delegate bool ValidRetroSpecValue(decimal RetroSpecValue);

            /// <summary>
            /// Optional test used by IsValidValue; when null, non-negative values count as valid.
            /// </summary>
            public ValidRetroSpecValue _IsRetroSpecValueValid;

            private readonly RetroLimitsMode m_limitsMode;

            /// <summary>
            /// Copy constructor. Used by state save/restore
            /// </summary>
            /// <param name="src"></param>
            public WithRetroSpec(WithRetroSpec src)
                : base(src)
            { 
                // The mode, the validity delegate reference and the auto-adjust flag are carried
                // over; the controller link and provider ID are not, so a copy reads IsDefault as
                // false until setRetroSpecController is called.
                m_limitsMode = src._RetroLimitMode;
                _IsRetroSpecValueValid = src._IsRetroSpecValueValid;
                AllowAdjustAppsLimits = src.AllowAdjustAppsLimits;
            }

            public WithRetroSpec(ParameterScalarDefaults defaults, ParameterLib.RetroLimitsMode limitsMode, Type numericType)
                : base(defaults, numericType)
            {
                m_limitsMode = limitsMode;
            }

            #region IRetroSpecGenericScalarValueProvider
            decimal IRetroSpecGenericScalarValueProvider.Value
            {
                get
                {
                    return _PValue;
                }
                set
                {
                    // Writes through _Value while the getter reads _PValue.
                    _Value = value;
                }
            }

            [SmartPropertyGridExtendedLib.ReadOnlyIfTrue]
            public bool IsDefault
            {
                get
                {
                    // True only when a controller is attached and names this very instance as its
                    // default.
                    return (m_controller != null && m_controller.Default == this);
                }
                // Setting true makes this instance the controller's default; setting false, or
                // having no controller, changes nothing.
                set
                {
                    if (m_controller == null)
                        return;

                    // if our value says we want to be the default, and we aren't already,
                    // then set ourselves as the default.
                    if (value && (m_controller != null))
                    {
                        m_controller.Default = this;
                    }
                }
            }

            int IRetroSpecProvider.RetroSpecProviderID { get; set; }

            RetroSpecParameterPresentation IRetroSpecProvider.Presentation
            {
                get { return RetroSpecParameterPresentation.Default; }
            }

            private IRetroSpecController m_controller;

            void IRetroSpecProvider.setRetroSpecController(IRetroSpecController controller)
            {
                m_controller = controller;
            }

            #endregion

            #region ParameterScalarWithLimits
            [Browsable(false)]
            public RetroLimitsMode _RetroLimitMode { get { return m_limitsMode; } }
            #endregion ParameterScalarWithLimits

            /// <summary>
            /// Reads the apps range's _PMin but writes the _Min value directly, so the bound
            /// changes in place rather than via a new projector.
            /// </summary>
            decimal IBasicIntervalConstrained<decimal>.ConstraintMin
            {
                get
                {
                    return this._AppsRange._ImageInterval._PMin;
                }
                set
                {
                    this._AppsRange._ImageInterval._Min._Value = value;
                }
            }

            decimal IBasicIntervalConstrained<decimal>.ConstraintMax
            {
                get
                {
                    return _AppsRange._ImageInterval._PMax;
                }
                set
                {
                    _AppsRange._ImageInterval._Max._Value = value;
                }
            }

            #region IExposeAppsLimits
            [Browsable(false)]
            public bool AllowAdjustAppsLimits { get; set; }

            /// <summary>
            /// True for AboveLimitGood and Exclusive, the two modes that also use inside-black
            /// colouring.
            /// </summary>
            private bool _ReversedLimits
            {
                get { return _RetroLimitMode == RetroLimitsMode.AboveLimitGood || _RetroLimitMode == RetroLimitsMode.Exclusive; }
            }

            /// <summary>
            /// Applies the ranges through the base, then takes the auto-adjust permission from the
            /// same limits object.
            /// </summary>
            public override void SetLimits(ParameterLimits limits)
            {
                base.SetLimits(limits);
                this.AllowAdjustAppsLimits = limits._AllowAutoAdjust;
            }

            public override void ExtractLimits(ParameterLimits limits)
            {
                base.ExtractLimits(limits);
                limits._AllowAutoAdjust = AllowAdjustAppsLimits;
            }

            /// <summary>
            /// Accepts the pair only if it lies within the absolute range, inclusive at both ends.
            /// Example: absolute [0,255] with apps (10,300) gives false; apps (20,10) throws
            /// ArgumentException before any range check.
            /// </summary>
            bool IExposeAppsLimits.IsInAllowedRange(decimal appsMin, decimal appsMax)
            {
                if (appsMin > appsMax)
                {
                    throw new ArgumentException(String.Format("Apps Min ({0}) > Apps Max ({1})", appsMin, appsMax));
                }

                return appsMin >= _AbsoluteRange._ImageInterval._PMin &&
                   appsMax <= _AbsoluteRange._ImageInterval._PMax;
            }

            /// <summary>
            /// Sets both apps bounds together on the existing image interval; it does not check
            /// them against the absolute range.
            /// </summary>
            void IExposeAppsLimits.SetAppsRange(decimal appsMin, decimal appsMax)
            {
                _AppsRange._ImageInterval.SetMinMaxValues(appsMin, appsMax);
            }
            #endregion IExposeAppsLimits

            /// <summary>
            /// Inclusive and BelowLimitGood colour inside the fence red; Exclusive and
            /// AboveLimitGood colour it black; any other mode throws IllegalDefaultCase. The setter
            /// goes to the base, but the getter ignores that value.
            /// </summary>
            protected override TrackbarFenceColoring _TrackbarFenceColoring
            {
                get
                {
                    switch (_RetroLimitMode)
                    {
                        case RetroLimitsMode.Inclusive:
                            return TrackbarFenceColoring.InsideRed_OutsideBlack;

                        case RetroLimitsMode.Exclusive:
                            return TrackbarFenceColoring.InsideBlack_OutsideRed;

                        case RetroLimitsMode.AboveLimitGood:
                            return TrackbarFenceColoring.InsideBlack_OutsideRed;

                        case RetroLimitsMode.BelowLimitGood:
                            return TrackbarFenceColoring.InsideRed_OutsideBlack;

                        default:
                            throw new IllegalDefaultCase(_RetroLimitMode);
                    }

                }
                set { base._TrackbarFenceColoring = value; }
            }

            #region ICanVerifyRetroSpecResult
            /// <summary>
            /// Example with no delegate set: 0 is valid, -0.5 is not.
            /// </summary>
            public bool IsValidValue(decimal retroSpecValue)
            {
                bool retValue = true;
                if(_IsRetroSpecValueValid != null)
                {
                    retValue = _IsRetroSpecValueValid(retroSpecValue);
                }
                else
                {
                    retValue = retroSpecValue >= 0;
                }
                return retValue;
            }
            #endregion ICanVerifyRetroSpecResult
        }//class WithRetroSpec
        #endregion WithRetroSpec
    }//public class LimitedNumber2
    #endregion
    #endregion UseSPG_LimitsDescriptionCompanion here
}
