/*
 * Extends the nominal tolerance interval for retro-spec use. A retro limit mode (Inclusive,
 * Exclusive, AboveLimitGood, BelowLimitGood) decides the trackbar fence colouring, the inner/outer
 * priority, the barring and push rules for pins, and which tolerances are hidden. Setting
 * _RetroLimitMode reapplies all of these. Warning-option notifications and changes to the
 * inner-to-outer lock rerun the display and push rules. The class also takes part in undo through
 * a bracketed string holding the mode, the default flag and the base text, and in saved-state
 * snapshots and signatures. It exposes its tolerance range for application-limit adjustment and
 * lets a retro-spec controller mark one instance as its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using LimitsLib.Constraints2;
using LimitsLib.Constraints;
using ParameterLib.RetroSpec;
using ParameterLib;
using InspectionManagerLib.Interfaces;
using Misc.Intellispec;
using Misc.GUI;
using Misc.Exceptions;
using Misc.StateManagement;
using StateManagement;

namespace InspectionManagerLib.Limits
{
    public class ToleranceIntervalWithNominal2_WithRetroSpec : ToleranceIntervalWithNominal2, IRetroSpecToleranceWithNominalProvider, ICanVerifyRetroSpecResult, ParameterLib.IExposeAppsLimits, Misc.Intellispec.INotifyWarningsOption, ParameterLib.RetroSpec.ICanDetachWarnings
    {
        /// <summary>
        /// Constructor for ToIWNs used as Defaults in IntervalParams, which are used
        /// for IWNs which are not ToIWNs
        /// </summary>
        /// <param name="defaults"></param>
        /// <param name="appsLimits"></param>
        /// <param name="numericType"></param>
        public ToleranceIntervalWithNominal2_WithRetroSpec(Defaults defaults, IntervalProjector appsLimits, Type numericType)
            : base(numericType, defaults, appsLimits)
        {
            // Sets the fence colouring to InareaIsGood, which matches the Inclusive mode that
            // m_retroLimitMode starts with.
            Init();
        }

        /// <summary>
        /// Copy constructor using deep copy semantics
        /// </summary>
        /// <param name="src"></param>
        public ToleranceIntervalWithNominal2_WithRetroSpec(ToleranceIntervalWithNominal2_WithRetroSpec src, IntervalProjector appsLimits)
            : base(src, appsLimits)
        {
            // Copied before the mode is assigned below, so the UpdatePinsDisplayed call made by
            // the mode setter already sees the source's visibility and detachment settings.
            this._DontSupplyPinVisibilityRules = src._DontSupplyPinVisibilityRules;
            this.m_warningsDetached = src.m_warningsDetached;
            Init();
            this._AllowAdjustAppsLimits = src._AllowAdjustAppsLimits;
            this._IsRetroSpecValueValid = src._IsRetroSpecValueValid;
            // Assigning runs the setter, which recomputes priority, fence colouring, pin rules and
            // hidden tolerances; it is skipped when the mode already matches.
            if (this._RetroLimitMode != src._RetroLimitMode)
                this._RetroLimitMode = src._RetroLimitMode;
        }

        private void Init()
        {
            IHasTrackbarSupport pd = this;
            pd._FenceColoring = TrackbarFenceColoring.InareaIsGood;
        }


        /// <summary>
        /// When true, UpdatePinsDisplayed returns at once and leaves the hide flags and the
        /// short-tolerance choice untouched.
        /// </summary>
        [Browsable(false)]
        public bool _DontSupplyPinVisibilityRules { get; set; }

        #region Fix the behavior of fields based on settings

        /// <summary>
        /// Called when the warnings option changes; it re-evaluates which tolerances are hidden.
        /// </summary>
        void INotifyWarningsOption.Notify(bool newEnabled)
        {
            UpdatePinsDisplayed(newEnabled);
        }

        /// <summary>
        /// When true, UpdatePinsDisplayed treats warnings as disabled whatever the option says.
        /// </summary>
        private bool m_warningsDetached = false;

        bool ICanDetachWarnings.WarningsDetached
        {
            get { return m_warningsDetached; }
        }

        /// <summary>
        /// Only stores the flag; the hidden tolerances are recomputed at the next notification or
        /// mode change.
        /// </summary>
        public void SetWarningsSupported(bool supported)
        {
            m_warningsDetached = !supported;
        }
        #endregion Fix the behavior of fields based on settings

        #region Useful aliases

        /// <summary>A tolerance (outer: reject, inner: warning) as the grid shows it: its lower and upper side.</summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class Tolerance
        {
            /// <summary>
            /// Delegates into the owning interval, so reads and writes act on its live tolerance
            /// values rather than on a copy.
            /// </summary>
            readonly Func<decimal> m_getLower, m_getUpper;
            readonly Action<decimal> m_setLower, m_setUpper;

            public Tolerance(Func<decimal> getLower, Action<decimal> setLower, Func<decimal> getUpper, Action<decimal> setUpper)
            {
                m_getLower = getLower; m_setLower = setLower; m_getUpper = getUpper; m_setUpper = setUpper;
            }

            public decimal _LowerTol { get { return m_getLower(); } set { m_setLower(value); } }
            public decimal _UpperTol { get { return m_getUpper(); } set { m_setUpper(value); } }
            /// <summary>
            /// A lower of 1.5 and an upper of 2.5 give "1.5 / 2.5".
            /// </summary>
            public override string ToString() { return _LowerTol + " / " + _UpperTol; }
        }

        /// <summary>
        /// A new wrapper is built on each get, and edits made through it write straight to
        /// _OuterTol_Lower and _OuterTol_Upper.
        /// </summary>
        public Tolerance _OuterTolerance
        {
            get { return new Tolerance(() => _OuterTol_Lower, v => _OuterTol_Lower = v, () => _OuterTol_Upper, v => _OuterTol_Upper = v); }
        }

        public Tolerance _InnerTolerance
        {
            get { return new Tolerance(() => _InnerTol_Lower, v => _InnerTol_Lower = v, () => _InnerTol_Upper, v => _InnerTol_Upper = v); }
        }

        /// <summary>
        /// IsDefault option from retro-spec
        /// </summary>
        [ReadOnlyIfTrue]
        public bool IsDefault
        {
            // True only when a controller is attached and its Default is this very instance,
            // compared by reference.
            get { return m_controller != null && object.ReferenceEquals(m_controller.Default, this); }
            set 
            {
                // With no controller attached, assignments are ignored.
                if( m_controller == null )  return;

                // Only true has an effect; assigning false never clears the controller's default.
                if (value && m_controller != null)
                    m_controller.Default = this;
            }
        }

        #endregion Useful aliases


        #region IRetroSpecProvider Support

        int IRetroSpecProvider.RetroSpecProviderID { get; set; }

        RetroSpecParameterPresentation IRetroSpecProvider.Presentation
        {
            get
            {
                return RetroSpecParameterPresentation.Default;
            }
        }

        IRetroSpecController m_controller = null;
        /// <summary>
        /// IsDefault stays false until a controller is set here.
        /// </summary>
        void IRetroSpecProvider.setRetroSpecController(IRetroSpecController controller)
        {
            m_controller = controller;
        }
        #endregion IRetroSpecProvider Support
        #region IEditTolerancesSupport implementation here 

        /// <summary>
        /// The push rules depend on _LockInnerToOuterTolerance, so they are recomputed whenever it
        /// changes.
        /// </summary>
        protected override void OnLockInnerToOuterToleranceChanged(EventArgs e)
        {
            UpdatePinDistanceModes();
            base.OnLockInnerToOuterToleranceChanged(e); 
        }

        /// <summary>
        /// This method adapts the behavior of the trackbar to the retro-spec behavior type.
        /// These rules are dominant, i.e. they will preempt rules the user sets elsewhere.
        /// </summary>
        /// <exception cref="IllegalDefaultCase"></exception>
        private void UpdatePinDistanceModes()
        {
            IHasTrackbarSupport pd = this;
            // The mode picks one barring mode and one pin order, and that order is used for the
            // imprint rule and for both keep-distance rules.
            switch (_RetroLimitMode)
            {
                case RetroLimitsMode.Inclusive:
                    pd._BarringInfo.SetGlobalBarringMode(TrackbarBarringMode.NoBarring);  
                    pd._PinsImprintedWhenPushedByNeighbor = TrackbarPins.InnerOuterInnerOuterPrioCenterLeftRight;
                    pd._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.InnerOuterInnerOuterPrioCenterLeftRight;
                    pd._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.InnerOuterInnerOuterPrioCenterLeftRight;
                    break;
                case RetroLimitsMode.Exclusive:
                    pd._BarringInfo.SetGlobalBarringMode(TrackbarBarringMode.Inclusive);
                    pd._PinsImprintedWhenPushedByNeighbor  = TrackbarPins.InnerOuterOuterInnerPrioCenterLeftRight;
                    pd._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.InnerOuterOuterInnerPrioCenterLeftRight;
                    pd._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.InnerOuterOuterInnerPrioCenterLeftRight;
                    break;
                case RetroLimitsMode.AboveLimitGood:
                    pd._BarringInfo.SetGlobalBarringMode(TrackbarBarringMode.Lower);  //only bar the Nominal from being pushed down
                    pd._PinsImprintedWhenPushedByNeighbor = TrackbarPins.NominalInnerOuterPrioCenterLeftRight;
                    pd._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.NominalInnerOuterPrioCenterLeftRight;
                    pd._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.NominalInnerOuterPrioCenterLeftRight;
                    break;
                case RetroLimitsMode.BelowLimitGood:
                    pd._BarringInfo.SetGlobalBarringMode(TrackbarBarringMode.Upper); //only bar the Nominal from being pushed up
                    pd._PinsImprintedWhenPushedByNeighbor = TrackbarPins.NominalInnerOuterPrioCenterLeftRight;
                    pd._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.NominalInnerOuterPrioCenterLeftRight;
                    pd._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.NominalInnerOuterPrioCenterLeftRight;
                    break;
                default:
                    // Any mode value outside the four handled ones throws.
                    throw new IllegalDefaultCase(_RetroLimitMode);
            }
            // Without the lock, pins pushed by a neighbour do not keep their distance; only the
            // imprint rule remains.
            if (!_LockInnerToOuterTolerance)
            {
                pd._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.NoEffect;
                pd._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.NoEffect;
            }
        }

        private void UpdatePinsDisplayed(bool warningsEnabled)
        {
            if (_DontSupplyPinVisibilityRules)  return;

            // Detached warnings override the option, so the warning tolerances are hidden as if
            // warnings were off.
            if (m_warningsDetached)
                warningsEnabled = false;

            // Cleared first, so disabled warnings and the above/below modes end up with no
            // short-tolerance choice.
            _ToStringShortTolerance_ = null;
            switch (_RetroLimitMode)
            {
                // Hides the inner tolerances when warnings are off; when warnings are on, the
                // short text uses Inner.
                case RetroLimitsMode.Inclusive:
                    _HideInnerTolerances = warningsEnabled ? false : true;
                    _HideOuterTolerances = false;
                    if (warningsEnabled == false)   break;
                    _ToStringShortTolerance_ = InnerOrOuter.Inner;
                    break;
                // Hides the outer tolerances when warnings are off; when warnings are on, the
                // short text uses Outer.
                case RetroLimitsMode.Exclusive:
                    _HideInnerTolerances = false;
                    _HideOuterTolerances = warningsEnabled ? false : true;
                    if (warningsEnabled == false)   break;
                    _ToStringShortTolerance_ = InnerOrOuter.Outer;
                    break;
                // The hide flags keep whatever values they already had in these modes.
                case RetroLimitsMode.AboveLimitGood:  //the user may always set warning limits
                case RetroLimitsMode.BelowLimitGood:  //the user may always set warning limits
                    break;
                default: throw new IllegalDefaultCase(_RetroLimitMode);
            }
        }

        #endregion IEditTolerancesSupport implementation here

        [Browsable(false)]
        public RetroLimitsMode _RetroLimitMode 
        {
            get { return m_retroLimitMode; } 
            set 
            { 
                // Stored first, because UpdatePinDistanceModes and UpdatePinsDisplayed below read
                // _RetroLimitMode.
                m_retroLimitMode = value;
                IHasTrackbarSupport pd = this;
                switch (value)
                {
                    case RetroLimitsMode.Inclusive:
                        _Priority = InnerOrOuter.Inner;
                        pd._FenceColoring = TrackbarFenceColoring.InareaIsGood;
                        break;
                    case RetroLimitsMode.Exclusive:
                        _Priority = InnerOrOuter.Outer;
                        pd._FenceColoring = TrackbarFenceColoring.OutsideIsGood;
                        break;
                    case RetroLimitsMode.AboveLimitGood:
                        _Priority = InnerOrOuter.Outer; //although there is no outer limit in actual use
                        pd._FenceColoring = TrackbarFenceColoring.Above;
                        break;
                    case RetroLimitsMode.BelowLimitGood:
                        _Priority = InnerOrOuter.Outer; //although there is no outer limit in actual use
                        pd._FenceColoring = TrackbarFenceColoring.Below;
                        break;
                    default: throw new IllegalDefaultCase(value);    
                }
                UpdatePinDistanceModes();
                // Display rules are applied with the current global warnings option.
                UpdatePinsDisplayed(WarningsOption._Enabled);
            }
        }

        [Browsable(false)]
        public bool _AllowAdjustAppsLimits { get; set; }

        /// <summary>
        /// Starts as Inclusive, which matches the fence colouring set by Init.
        /// </summary>
        RetroLimitsMode m_retroLimitMode = RetroLimitsMode.Inclusive;

        /// <summary>
        /// Produces text such as "Retro:[Exclusive] DefaultRetroParam:[True] Base:[...]", with the
        /// base text inside the third bracket pair.
        /// </summary>
        protected override string UndoSupport_WriteValue()
        {
            string baseValue = base.UndoSupport_WriteValue();
            string retroLimitMode = _RetroLimitMode.ToString();
            string isDefault = ((IRetroSpecProvider)this).IsDefault.ToString();
            return string.Format("Retro:[{0}] DefaultRetroParam:[{1}] Base:[{2}]",
                retroLimitMode, isDefault, baseValue);
        }

        /// <summary>
        /// Finds three bracket pairs in turn, each search starting after the previous closing
        /// bracket. It returns false before changing any state if a pair is missing or the mode or
        /// the flag does not parse.
        /// </summary>
        protected override bool UndoSupport_TryParseValueAndRestore(string s, int ndxStart, int ndxEnd)
        {
            int ip;
            int ipEnd; 

            if( !Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out ip, out ipEnd))
                return false;
            // For "[Inclusive]" with ip 5 and ipEnd 15 this takes 9 characters from index 6; for
            // an empty "[]" Math.Max keeps the length at 0.
            string retroLimitMode = s.Substring(ip + 1, Math.Max(0,ipEnd - ip - 1 ));
            ndxStart = ipEnd + 1;
           
            if( !Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out ip, out ipEnd))
                return false;
            string isDefault = s.Substring(ip + 1, Math.Max(0, ipEnd - ip - 1));
            ndxStart = ipEnd + 1;
            if( !Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out ip, out ipEnd))
                return false;
            string recurseRequest = s.Substring(ip + 1, Math.Max(0, ipEnd - ip - 1));
            
            RetroLimitsMode retroLimit;
            if(! Misc.Enumerations.EnumHelper.TryParse<RetroLimitsMode>(retroLimitMode, out retroLimit) )
                return false;
            bool isDefaultB;
            if(! bool.TryParse(isDefault, out isDefaultB))
                return false;

            //verify and restore local state
            if (_RetroLimitMode != retroLimit)
            {
                _RetroLimitMode = retroLimit;
            }
            IRetroSpecProvider me = this;
            if (me.IsDefault != isDefaultB)
            {
                me.IsDefault = isDefaultB;
            }

            // The extracted base text is handed on as a fresh string, parsed from 0 to its full
            // length.
            return base.UndoSupport_TryParseValueAndRestore(recurseRequest, 0, recurseRequest.Length);
        }

        protected override void AddSignature(int level, SignatureBuilder sigBuild)
        {
            base.AddSignature(level, sigBuild);

            // Added after the base elements, so the mode is part of the signature.
            sigBuild.addElement(level, "_RetroLimitMode", _RetroLimitMode);
        }


        protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
        {
            // The base state is saved one call level deeper, so reports show the nesting.
            SavedState baseSaveState = base.SaveState(mode, baseCallLevel + 1);

            List<SavedState> childStates = new List<SavedState>();
            // The only child state. RestoreState reads children by index in this same order, so
            // any added child must keep both methods in step.
            childStates.Add(new SavedState<RetroLimitsMode>(this._RetroLimitMode, null, null, mode));
            SavedState savedState = new SavedState<ToleranceIntervalWithNominal2_WithRetroSpec>(null, baseSaveState, childStates, mode);
            ReportSave(savedState, "ToleranceIntervalWithNominal2_WithRetroSpec", baseCallLevel);
            return savedState;
        }

        protected override void RestoreState(SavedState state, int baseCallLevel)
        {
            ReportRestore(state, "ToleranceIntervalWithNominal2_WithRetroSpec", baseCallLevel);
            // The cast throws if the state was not produced by this type's SaveState.
            SavedState<ToleranceIntervalWithNominal2_WithRetroSpec> savedState = (SavedState<ToleranceIntervalWithNominal2_WithRetroSpec>)state;
            base.RestoreState(savedState._InheritedState, baseCallLevel + 1);
            int restoreChildCtr = 0;
            // Assigned through the setter, so the fence colouring, priority and pin rules are
            // rebuilt for the restored mode.
            this._RetroLimitMode = ((SavedState<RetroLimitsMode>)savedState._ChildStates[restoreChildCtr++])._InstanceState;
        }

        #region IExposeAppsLimits Members

        bool IExposeAppsLimits.AllowAdjustAppsLimits
        {
            // False when there is no tolerance range, even if adjustment is allowed.
            get { return this._ToleranceRange != null && this._AllowAdjustAppsLimits; }
        }

        /// <summary>
        /// Inclusive containment check: with a range of 0 to 10, apps 2 to 8 gives true and 2 to 12
        /// gives false.
        /// </summary>
        bool IExposeAppsLimits.IsInAllowedRange(decimal appsMin, decimal appsMax)
        {
            if (appsMin > appsMax)
            {
                throw new ArgumentException(String.Format("AppsMin > AppsMax ({0} > {1})", appsMin, appsMax));
            }
            decimal rangeMin = (decimal)this._ToleranceRange._Min;
            decimal rangeMax = (decimal)this._ToleranceRange._Max;
            return (rangeMin <= appsMin) && (appsMax <= rangeMax);
        }

        /// <summary>
        /// Adjusts the range between Min and Max of the tolerance. The nominal is not moved.
        /// </summary>
        /// <param name="appsMin"></param>
        /// <param name="appsMax"></param>
        void IExposeAppsLimits.SetAppsRange(decimal appsMin, decimal appsMax)
        {
            if (appsMin > appsMax)
            {
                throw new ArgumentException(String.Format("AppsMin > AppsMax ({0} > {1})", appsMin, appsMax));
            }
            // Does not check AllowAdjustAppsLimits; callers are expected to check it first.
            this._ToleranceRange.SetMinMaxValues(appsMin, appsMax);
        }

        #endregion

        #region IRSTNWC - Support
        /// <summary>
        /// AFAICS, this is a plausibility setter (relative to feasible limits). We
        /// have arbitrarily chosen the lower bound to 0, because no end of these lives lies
        /// in negative lands. The upper bound is then given by the feasible range limits
        /// from the machine and additionally by the range of the current derived tolerance
        /// (=warning tolerance).
        /// </summary>
        /// <param name="retroSpecValue"></param>
        /// <returns></returns>
        public bool IsValidValue(decimal retroSpecValue)
        {
            bool isValid = true;
            if (this._IsRetroSpecValueValid != null)
            {
                // A supplied validator fully replaces the default rule.
                isValid = this._IsRetroSpecValueValid(retroSpecValue);
            }
            else
            {
                // By default any non-negative value is valid, so 0 passes and -0.1 fails.
                isValid = (retroSpecValue >= 0.0m); //no real upper border needed, since we move a trackbar
            }
            return isValid;
        }

        public delegate bool ValidRetroSpecValue(decimal RetroSpecValue);

        /// <summary>
        /// Null selects the default non-negative rule in IsValidValue.
        /// </summary>
        public ValidRetroSpecValue _IsRetroSpecValueValid = null; 

	
        #endregion

        /// <summary>
        /// Hides the base Defaults type; every constructor just forwards to the matching base
        /// constructor.
        /// </summary>
        public new class Defaults : ToleranceIntervalWithNominal2.Defaults
        {
            public Defaults()
            {
            }

            public Defaults(Defaults src)
                : base(src)
            {
            }

            public Defaults(ToleranceIntervalWithNominal2.Defaults baseDefaults)
                : base(baseDefaults)
            {
            }

            public Defaults(ToleranceIntervalWithNominal2_WithRetroSpec src)
                : base(src)
            {
            }

            public static new Defaults MakeGarbage()
            {
                // Wraps the base garbage defaults in this type.
                return new Defaults(ToleranceIntervalWithNominal2.Defaults.MakeGarbage());
            }
        }
    }
}
