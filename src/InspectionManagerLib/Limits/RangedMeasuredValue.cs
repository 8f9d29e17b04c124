/*
 * Models a numeric interval nested inside two outer ranges: the value's own min and max sit inside
 * an apps range, which in turn sits inside an absolute range reached through the apps range's
 * projector. SetLimits pushes a ParameterLimits record into the projector and both outer ranges,
 * and ExtractLimits reads the outer bounds back out. Save and restore handle the base state first,
 * then the apps and absolute ranges as child states in a fixed order. WithRetroSpec adds a
 * retro-spec mode, a validity predicate and controller-driven default selection, and
 * OptionalPinRange lets the max pin be switched off so the value acts as a single number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Misc;
using Misc.Copying;
using Misc.GUI;


using LimitsLib;

using ParameterLib;

using Misc.StateManagement;

using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;

using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using InspectionManagerLib.Limits;
using InspectionManagerLib.Interfaces;


namespace InspectionManagerLib.Limits
{
    /// <summary>
    /// Details about a value that may be constrained in range to specified min and max
    /// plus possible optional <para>default</para> and <para>RetroSpec</para>
    ///
    /// The key constructor parameter is an instance of <see cref="ParameterIntervalDefaults"/>
    /// which contains the limits, min and max, the default min and max aimed towards the absolute range
    /// and the the apps range, as well as a <see cref="LimitsLib.TypeAwareNumeric.TypedNumericFormatter.NumberFormat"/>
    /// providing a formatter for display purpose.
    /// </summary>
    /// <remarks>
    /// From the functionality point of view,
    /// there is the absolute range, from Absolute Min to Absolute Max
    /// And there is the Apps range, from Apps Min to Apps Max.
    /// 
    /// Only Absolute Mind and Max are represented directly in <see cref="Range2"/> and its derivatives
    /// But <see cref="Range2"/> does expose a field, <see cref="Range2._AppsRange"/> that plays the role of the
    /// Apps range.
    /// 
    /// This object is equiped with additional data and methods that allow for its use with an PGJan2020.
    /// 
    /// Under <see cref="Range2.WithRetroSpec"/> is another kind of range, <see cref="RetroRange"/> which represents
    /// the range of accepted RetroSpec value. 
    /// </remarks>
    public class Range2 : PriorityInterval, ICopyable<Range2>
    {
        /// <summary>
        /// The apps range is the base class's projected range itself; every other range accessor
        /// here starts from it.
        /// </summary>
        public IntervalProjector _AppsRange
        {
            get { return _PRange; }
        }
        #region Verification

        [Browsable(false)]
        public IntervalProjector _AbsoluteRange
        {
            // The absolute range is not stored on its own: it is the projector of the apps range's
            // image interval, cast to IntervalProjector, so whatever that projector is at the time
            // is what this returns.
            get { return (IntervalProjector)_AppsRange._ImageInterval._Projector; }
        }

        [ReadOnly(true)]
        public string _AbsoluteRangeString
        {
            // Read-only text of the absolute bounds; it follows whatever SetLimits or RestoreState
            // last put into the absolute range.
            get { return _AbsoluteRange._ImageInterval.ToString(); }
        }

        #endregion



        /// <summary>
        /// Copy constructor; all copying of range data is left to the base class.
        /// </summary>
        public Range2(Range2 src) : base(src)
        {
        }

        public Range2(ParameterIntervalDefaults defaults, Type numericType)
            : this(null, defaults, numericType)
        {
        }

        /// <summary>
        /// The public constructor reaches this with a null priority, while OptionalPinRange passes
        /// Min.
        /// </summary>
        protected Range2(MinOrMax? priority, ParameterIntervalDefaults defaults, Type numericType)
            : base(priority,
              new Scalar(numericType, defaults._Min), // const, unprojected applies to native, but clarifies things
              new Scalar(numericType, defaults._Max), // const, unprojected applies to native, but clarifies things
              defaults.MakeProjector(numericType) // interval projector creation, but no limits are set yet
              )// limits must be set with SetLimits
        {
        }

        /// <summary>
        /// call after adjusting ranges
        /// </summary>
        void Verify()
        {
            // Checks the chain absMin <= appsMin <= pMin <= pMax <= appsMax <= absMax and records
            // the first broken link as index 0 to 4, with -1 meaning all links hold. Example:
            // absolute 0..100, apps 5..90 and value 3..50 breaks at pMin < appsMin, so index
            // becomes 1.
            int index = -1;

            // Projected bounds (_PMin/_PMax) are compared throughout, not the raw _Min/_Max.
            var absMin = _AbsoluteRange._ImageInterval._PMin;
            var absMax = _AbsoluteRange._ImageInterval._PMax;

            var appsMin = this._AppsRange._ImageInterval._PMin;
            var appsMax = this._AppsRange._ImageInterval._PMax;

            var pMin = this._PMin;
            var pmax = this._PMax;

            if (appsMin < absMin) index = 0;
            else if (pMin < appsMin) index = 1;
            else if (pmax < pMin) index = 2;
            else if (appsMax < pmax) index = 3;
            else if (absMax < appsMax) index = 4;

            // Any broken link throws PostConditionFailed carrying the index; nothing is corrected.
            if (index >= 0) throw new Misc.Exceptions.PostConditionFailed("Verification failed for index {0}", index);
        }
        #region SetLimits, ExtractLimits

        /// <summary>
        /// This will constain the user entered <para>min</para> and <para>max</para> values
        /// within the absolute range, specified by the <para>absoluteMin</para> and <para>absoluteMax</para> limits.
        /// and the <para>appsMin</para>, <para>appsMax</para> range.
        /// </summary>
        public virtual void SetLimits(ParameterLimits limits)
        {
            // The value's projector is rebuilt from the limits first, then the absolute range and
            // then the apps range get their bounds, and UpdatePriorityProjectors runs last, once
            // all three are in place.
            _Projector = limits.MakeProjector(_NumericType);
            _AbsoluteRange.SetProjectedRange(limits._AbsoluteMin, limits._AbsoluteMax);
            _AppsRange.SetProjectedRange(limits._AppsMin, limits._AppsMax);
            UpdatePriorityProjectors();
        }

        public virtual void ExtractLimits(ParameterLimits limits)
        {
            // Reads the raw _Min/_Max of each outer range through a decimal cast, not the
            // projected values Verify compares; the projector and the value's own min and max are
            // not written back.
            limits._AbsoluteMin = (decimal)_AbsoluteRange._ImageInterval._Min;
            limits._AbsoluteMax = (decimal)_AbsoluteRange._ImageInterval._Max;
            limits._AppsMin = (decimal)_AppsRange._ImageInterval._Min;
            limits._AppsMax = (decimal)_AppsRange._ImageInterval._Max;
        }


        #endregion

        #region state management and restoration

        protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
        {
            // The base state is saved one call level deeper; the apps range state goes in first
            // and the absolute range second, and RestoreState reads them back by that same
            // position.
            SavedState baseState = base.SaveState(mode, baseCallLevel + 1);

            var appsRangeState = ((ICanSaveState)this._AppsRange).saveState(mode);
            var rangeState = ((ICanSaveState)this._AbsoluteRange).saveState(mode);

            List<SavedState> childStates = new List<SavedState>();
            childStates.Add(appsRangeState);
            childStates.Add(rangeState);

            return new SavedState<Range2>(null, baseState, childStates, mode);
        }

        protected override void RestoreState(SavedState state, int baseCallLevel)
        {
            // A state that was not saved as SavedState<Range2> makes this cast throw
            // InvalidCastException.
            var ss = (SavedState<Range2>)state;

            base.RestoreState(ss._InheritedState, baseCallLevel + 1);
            // Child order must match SaveState: index 0 is the apps range, index 1 the absolute
            // range.
            int iChild = 0;
            ((ICanSaveState)this._AppsRange).restoreState(ss._ChildStates[iChild++]);
            ((ICanSaveState)this._AbsoluteRange).restoreState(ss._ChildStates[iChild++]);
        }



        #endregion

        #region ICopyable
        /// <summary>
        /// Subclasses override this, so both interface getCopy members below return a copy of the
        /// most-derived type built by its own copy constructor.
        /// </summary>
        protected virtual Range2 getCopy()
        {
            return new Range2(this);
        }

        Range2 ICopyable<Range2>.getCopy()
        {
            return getCopy();
        }

        object ICopyable.getCopy_()
        {
            return getCopy();
        }
        #endregion

        #region WithRetroSpec class

        /// <summary>
        /// Order of inheritance is 
        /// --- from Range2.WithRetroSpec
        /// ---- ove <see cref="Range2"/>
        /// ---- ... IRetroSpecGenericRangeValueProvider collects the interfaces
        ///       IRetroSpecProvider, Misc.Intellispec.IWarningsLocked
        /// </summary>
        public class WithRetroSpec : Range2,
                                        ParameterLib.RetroSpec.IRetroSpecGenericRangeValueProvider,
                                         LimitsLib.Constraints.IBasicIntervalConstrained<decimal>,
                                          ParameterLib.IExposeAppsLimits, Misc.Intellispec.INotifyWarningsOption,
                                          ICopyable<Range2.WithRetroSpec>,
                                        ICanVerifyRetroSpecResult
        {
            /// <summary>
            /// application supplied validation function to perform additional retro spec truth checking
            /// </summary>
            public delegate bool ValidRetroSpecValue(decimal RetroSpecValue);
            /// <summary>
            /// When set, it replaces the default non-negative rule in IsValidValue; a copy refers
            /// to the same delegate instance.
            /// </summary>
            public ValidRetroSpecValue _IsRetroSpecValueValid;




            public WithRetroSpec(WithRetroSpec src) : base(src)
            {
                // The controller and provider ID are not copied, so a copy reports IsDefault as
                // false until setRetroSpecController is called on it.
                m_limitsMode = src._RetroLimitMode;
                _IsRetroSpecValueValid = src._IsRetroSpecValueValid;
                AllowAdjustAppsLimits = src.AllowAdjustAppsLimits;
                m_lockWarningsToErrors = src.m_lockWarningsToErrors;
            }


            protected override Range2 getCopy()
            {
                return new WithRetroSpec(this);
            }

            Range2.WithRetroSpec ICopyable<Range2.WithRetroSpec>.getCopy()
            {
                // The cast holds because the overridden getCopy builds a WithRetroSpec, or a
                // subclass of it if one overrides getCopy again.
                return (Range2.WithRetroSpec)getCopy();
            }

            object ICopyable.getCopy_()
            {
                return getCopy();
            }

            #region addl inits
            public WithRetroSpec(ParameterIntervalDefaults defaults, RetroLimitsMode limitsMode, Type numericType)
                : base(defaults, numericType)
            {
                // The limits mode is readonly, so it is fixed here or in the copy constructor and
                // cannot change afterwards.
                m_limitsMode = limitsMode;
            }



            #endregion

            #region IRetroSpecGenericRangeValueProvider

            decimal LimitsLib.Constraints.IBasicIntervalConstrained<decimal>.ConstraintMin
            {
                // Reads return the projected apps bounds, while writes set the raw value of the
                // apps image interval's min; the max accessor below works the same way.
                get { return this._AppsRange._ImageInterval._PMin; }
                set { _AppsRange._ImageInterval._Min._Value = value; }
            }
            decimal LimitsLib.Constraints.IBasicIntervalConstrained<decimal>.ConstraintMax
            {
                get
                {
                    return this._AppsRange._ImageInterval._PMax;
                }
                set
                {
                    _AppsRange._ImageInterval._Max._Value = value;
                }
            }


            // implied bindings to PGJan2020

            protected virtual void OnLockWarningsToErrorsChanged()
            {
            }

            #region IRetroSpecGenericRangeValueProvider
            decimal ParameterLib.RetroSpec.IRetroSpecGenericRangeValueProvider.Min
            {
                // The same split applies to the value's own bounds: reads return _PMin/_PMax,
                // writes set the raw _Min/_Max values.
                get { return _PMin; }
                set { _Min._Value = value; }
            }
            decimal ParameterLib.RetroSpec.IRetroSpecGenericRangeValueProvider.Max
            {
                get { return _PMax; }
                set { _Max._Value = value; }
            }

            bool m_lockWarningsToErrors;
            bool ParameterLib.RetroSpec.IRetroSpecGenericRangeValueProvider._LockWarningsToErrors
            {
                get { return m_lockWarningsToErrors; }
                set
                {
                    // OnLockWarningsToErrorsChanged fires only on a real change, so writing the
                    // same value twice calls it at most once.
                    bool changed = !(this.m_lockWarningsToErrors == value);
                    m_lockWarningsToErrors = value;
                    if (changed) OnLockWarningsToErrorsChanged();
                }
            }
            /// <summary>
            /// Read-only view of the same flag for subclasses; writes only go through the interface
            /// property.
            /// </summary>
            protected bool _LockWarningsToErrors
            {
                get { return m_lockWarningsToErrors; }
            }

            void Misc.Intellispec.INotifyWarningsOption.Notify(bool enabled)
            {
            }

            #endregion

            #region IRetroSpecProvider

            [ReadOnlyIfTrue]
            public bool IsDefault
            {
                get
                {
                    // True only when a controller is attached and its Default is this very
                    // instance, compared by reference.
                    return (m_controller != null) && ReferenceEquals(m_controller.Default, this);
                }
                set
                {
                    // With no controller, any write is ignored; writing false never clears the
                    // default, and only true makes this instance the controller's default.
                    if (this.m_controller == null) return;
                    if (value)
                    {
                        if (m_controller != null) m_controller.Default = this;
                    }
                }
            }



            int ParameterLib.RetroSpec.IRetroSpecProvider.RetroSpecProviderID
            {
                get; set;
            }
            ParameterLib.RetroSpec.RetroSpecParameterPresentation ParameterLib.RetroSpec.IRetroSpecProvider.Presentation
            {
                get
                {
                    // Always the default presentation, whatever the mode or limits.
                    return ParameterLib.RetroSpec.RetroSpecParameterPresentation.Default;
                }
            }

            ParameterLib.RetroSpec.IRetroSpecController m_controller;
            void ParameterLib.RetroSpec.IRetroSpecProvider.setRetroSpecController(ParameterLib.RetroSpec.IRetroSpecController controller)
            {
                this.m_controller = controller;
            }




            #endregion


            readonly RetroLimitsMode m_limitsMode;
            /// <see cref="ParameterLib.RetroLimitsMode"/>
            [Browsable(false)]
            public RetroLimitsMode _RetroLimitMode
            {
                get
                {
                    return m_limitsMode;
                }
            }

            #endregion


            #region IExposeAppsLimits
            [Browsable(false)]
            public bool AllowAdjustAppsLimits
            {
                get;
                set;
            }

            /// <summary>
            /// True for the AboveLimitGood and Exclusive modes, false for every other mode.
            /// </summary>
            bool _ReversedLimits
            { get { return _RetroLimitMode == RetroLimitsMode.AboveLimitGood || _RetroLimitMode == RetroLimitsMode.Exclusive; } }



            public override void SetLimits(ParameterLimits limits)
            {
                // Base limits are applied first and the auto-adjust flag second; ExtractLimits
                // writes the flag back, so a set-then-extract round trip keeps it.
                base.SetLimits(limits);
                this.AllowAdjustAppsLimits = limits._AllowAutoAdjust;
            }

            public override void ExtractLimits(ParameterLimits limits)
            {
                base.ExtractLimits(limits);
                limits._AllowAutoAdjust = this.AllowAdjustAppsLimits;
            }

            bool IExposeAppsLimits.IsInAllowedRange(decimal appsMin, decimal appsMax)
            {
                // Reversed apps bounds throw before any range check is made; equal bounds are
                // accepted.
                if (appsMin > appsMax) throw new ArgumentException(string.Format("Apps Min ({0}) > Apps Max ({1})", appsMin, appsMax));

                // Inclusive check against the projected absolute bounds. Example: an absolute
                // range of 0..100 gives true for 0..100 and false for 10..120, since 120 > 100.
                return ((appsMin >= this._AbsoluteRange._ImageInterval._PMin) &&
                        (appsMax <= this._AbsoluteRange._ImageInterval._PMax));
            }

            void IExposeAppsLimits.SetAppsRange(decimal appsMin, decimal appsMax)
            {
                // Writes the apps interval directly without calling IsInAllowedRange, so that
                // check stays a separate step.
                this._AppsRange._ImageInterval.SetMinMaxValues(appsMin, appsMax);
            }


            #endregion


            /// <summary>
            /// <p>This determines whether a retroSpec is valid based upon a customizable predicate,
            /// or upon the value not being negative when no predicate is set.</p>
            /// </summary>
            public bool IsValidValue(decimal retroSpecValue)
            {
                bool valid = true;
                if (_IsRetroSpecValueValid != null)
                {
                    // The predicate's answer is used as given, even for negative values.
                    valid = _IsRetroSpecValueValid(retroSpecValue);
                }
                else
                {
                    // Without a predicate, zero passes and any negative value such as -0.5 fails.
                    valid = (retroSpecValue >= 0);
                }

                return valid;

            }


        }
        #endregion
    }



    public class OptionalPinRange : Range2
    {
        /// <summary>
        /// Serialized under the name UseRange; it decides whether the max pin, the base
        /// direct-entry range and full-interval formatting apply.
        /// </summary>
        bool m_useRange;
        [PSerializable, PSerializedAs("UseRange")]
        public bool _UseRange
        {
            get { return m_useRange; }
            set { m_useRange = value; }
        }

        protected override TrackbarPins _TrackbarDisplayedPins
        {
            get
            {
                // With the flag on, both the value pin and the max pin are shown; with it off,
                // only the value pin.
                return (_UseRange) ? TrackbarPins.ValuePin | TrackbarPins.MaxPin : TrackbarPins.ValuePin;
            }
        }

        public OptionalPinRange(OptionalPinRange src) : base(src)
        {
            _UseRange = src._UseRange;
        }

        public OptionalPinRange(ParameterIntervalDefaults defaults, Type numericType, bool useRange)
            : base((MinOrMax?)MinOrMax.Min, defaults, numericType)
        {
            _UseRange = useRange;
        }

        protected override void Trackbar_GetDirectEntryRange(TrackBarPin pin, out decimal min, out decimal max)
        {
            if (_UseRange)
            {
                base.Trackbar_GetDirectEntryRange(pin, out min, out max);
            }
            else
            {
                // Without a range, direct entry for any pin is bounded by the trackbar constraint
                // rather than by the base's per-pin range.
                min = GetTrackbarConstraintMin();
                max = GetTrackbarConstraintMax();
            }
        }
        #region state management and restoration
        protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
        {
            SavedState baseState = base.SaveState(mode, baseCallLevel + 1);

            List<SavedState> childStates = new List<SavedState>();
            // One extra child holds the flag; RestoreState reads it back at index 0.
            childStates.Add(new SavedState<bool>(this._UseRange, null, null, mode));

            return new SavedState<OptionalPinRange>(null, baseState, childStates, mode);
        }

        protected override void RestoreState(SavedState state, int baseCallLevel)
        {
            // The inherited part goes to Range2.RestoreState, which restores the apps and absolute
            // ranges before the flag is read.
            base.RestoreState(state._InheritedState, baseCallLevel + 1);
            int iChild = 0;
            this._UseRange = ((SavedState<bool>)state._ChildStates[iChild++])._InstanceState;
        }

        #endregion

        protected override Range2 getCopy()
        {
            return new OptionalPinRange(this);
        }

        public override string ToString()
        {
            // With the flag off, only the value's projected min is formatted, using the number
            // formatter, numeric type and rounding; the max is left out.
            if (this._UseRange) return base.ToString();

            return base._NumberFormatter.FormatDisplayString(base._PMin, base._NumericType, base._Rounding);
        }

        protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            base.AddSignature(level, sigBuild);
            // The flag becomes part of the signature, so two instances that differ only in
            // UseRange produce different signature elements.
            sigBuild.addElement(level, "UseRange", this._UseRange);
        }
    }
}
