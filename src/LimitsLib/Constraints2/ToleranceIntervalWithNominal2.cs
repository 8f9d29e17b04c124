/*
 * Models a tolerance band around a nominal value: five scalars hold offsets from the nominal in
 * axis order (outer lower, inner lower, a fixed zero, inner upper, outer upper), and a separate
 * scalar holds the absolute nominal, projected into an apps range that is itself projected into an
 * absolute range. The offsets pass through a projector whose image interval, the tolerance range,
 * UpdateRange recomputes as apps bounds minus nominal whenever the nominal or apps range changes,
 * with absolute bounds minus nominal as that interval's own bound. Priority decides whether inner
 * tolerances bound outer ones or the reverse, symmetry mirrors upper offsets from lower ones, and
 * hide flags drop sides or kinds from display, checks and pins. Trackbar access, display strings,
 * serialization, state save/restore and undo text all read and write the same five scalars and the
 * nominal.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Selmerix.Localization;

using ATO = Misc.Enumerations.EnumHelper;

namespace LimitsLib.Constraints2
{
    public class ToleranceIntervalWithNominal2 : Projectable
        , LimitsLib.Constraints.IToleranceIntervalWithNominal
        , LimitsLib.Constraints.IBasicIntervalConstrained<decimal>
        , Misc.TypeManipulation.IHasNumericType
        , Misc.GUI.IHasTrackbarSupport
        , Misc.Serialization.ISerializationHandler
    {
        #region ctors

        /// <summary>
        /// Builds an instance from defaults. The nominal and apps bounds are absolute values, while
        /// the four tolerances are offsets from the nominal. Unsigned numeric types are rejected
        /// because the lower offsets must lie at or below zero, as the ordering check in
        /// GetProjectedScalarValues requires, e.g. a lower outer tolerance of -0.5.
        /// </summary>
        public ToleranceIntervalWithNominal2(System.Type numericType, Defaults defaults, IntervalProjector absoluteLimits)
            : base(numericType, 5)
        {
            if (Misc.Math.NumberType.isUnsignedInteger(numericType))
                throw new System.NotSupportedException(@"The type {0} cannot be used with an unsigned numeric type ({1})."
                    .format(Misc.Reflection.Reflection.Name.get(GetType())
                        , Misc.Reflection.Reflection.Name.get(numericType)));

            // The nominal is kept as an absolute value in its own scalar, outside the five offset
            // scalars, and is later projected through _AppsRange.
            _Nominal = new Scalar(_NumericType, defaults.Nominal);
            _MinScalar = Scalar.NewMinScalar(_NumericType);
            _MaxScalar = Scalar.NewMaxScalar(_NumericType);
            Scalar app_min = new Scalar(numericType, defaults.Apps_Min);
            Scalar app_max = new Scalar(numericType, defaults.Apps_Max);
            _AppsRange = new IntervalProjector(app_min, app_max);
            // A projector spanning the full range of the numeric type takes its range from
            // absoluteLimits. It becomes the projector of the apps range's image interval, which
            // forms the chain nominal → apps range → absolute range.
            IntervalProjector absoluteProjector = new IntervalProjector(
                Scalar.NewMinScalar(numericType), Scalar.NewMaxScalar(numericType));
            absoluteProjector.CopyProjectedRangeRecursivelyFrom(absoluteLimits);
            _AppsRange._ImageInterval._Projector = absoluteProjector;
            _Nominal._Projector = _AppsRange;

            Scalar outerTolLower = new Scalar(numericType, defaults.LowerTol_Outer);
            Scalar innerTolLower = new Scalar(numericType, defaults.LowerTol_Inner);
            Scalar zero = new Scalar(numericType, (decimal) 0);
            Scalar innerTolUpper = new Scalar(numericType, defaults.UpperTol_Inner);
            Scalar outerTolUpper = new Scalar(numericType, defaults.UpperTol_Outer);

            // Apps and absolute bounds are turned into offsets from the default nominal. For
            // example, Apps_Min 0, Apps_Max 100 and Nominal 40 give the offset interval [-40, 60].
            // The absolute offsets then bound that interval through its image-interval projector.
            decimal apps_tol_minDelta = defaults.Apps_Min - defaults.Nominal;
            decimal apps_tol_maxDelta = defaults.Apps_Max - defaults.Nominal;
            Scalar absolute_tol_min = new Scalar(numericType, (decimal)absoluteLimits._ImageInterval._Min - defaults.Nominal);
            Scalar absolute_tol_max = new Scalar(numericType, (decimal)absoluteLimits._ImageInterval._Max - defaults.Nominal);
            IntervalProjector absoluteTolProjector = new IntervalProjector(absolute_tol_min, absolute_tol_max);

            IntervalProjector appTolProjector = new IntervalProjector(
                new Scalar(numericType, apps_tol_minDelta),
                new Scalar(numericType, apps_tol_maxDelta), true);
            appTolProjector._ImageInterval._Projector = absoluteTolProjector;

            // Scalars are registered and valued before _Projector is set. InitProjectors reads
            // them through GetScalar and reads _ToleranceRange, which casts _Projector, so both
            // must already exist when it runs.
            SetScalars(outerTolLower, innerTolLower, zero, innerTolUpper, outerTolUpper);
            SetValues(outerTolLower, innerTolLower, zero, innerTolUpper, outerTolUpper);

            _Projector = appTolProjector;
            // InitEventHandlers ends with UpdateRange. That call recomputes the offset interval
            // from the projected nominal, apps range and absolute range, replacing the
            // default-derived bounds set just above.
            InitProjectors();
            InitEventHandlers(); // At this point we are sure that the scalars are set.
        }

        /// <summary>
        /// Copy constructor. It copies visibility, lock, priority, symmetry, pin and barring
        /// settings from src, takes src's raw nominal, and projects that nominal through a new apps
        /// range built from appsLimits. The tolerance interval starts as a copy of src's, with
        /// bounds taken from the new apps range relative to src's projected nominal.
        /// </summary>
        public ToleranceIntervalWithNominal2(ToleranceIntervalWithNominal2 src, IntervalProjector appsLimits)
            : base(src)
        {
            m_hideInnerTolerances = src.m_hideInnerTolerances;
            m_hideLowerTolerances = src.m_hideLowerTolerances;
            m_hideOuterTolerances = src.m_hideOuterTolerances;
            m_hideUpperTolerances = src.m_hideUpperTolerances;
            m_lockInnerToOuterTolerance = src.m_lockInnerToOuterTolerance;
            m_pinsImprintedWhenPushedByNeighbor = src.m_pinsImprintedWhenPushedByNeighbor;
            m_pinsKeepingDistanceWhenPushedByLeftNeighbor = src.m_pinsKeepingDistanceWhenPushedByLeftNeighbor;
            m_pinsKeepingDistanceWhenPushedByRightNeighbor = src.m_pinsKeepingDistanceWhenPushedByRightNeighbor;
            m_priority = src.m_priority;
            m_selectedPin = src.m_selectedPin;
            m_symmetry = src.m_symmetry;
            m_barringInfo = src.m_barringInfo;
            m_isNominalPinned = src.m_isNominalPinned;

            // The raw _Value of src's nominal is copied, not its projected value. The new
            // _AppsRange projection therefore decides where the nominal ends up.
            _Nominal = new Scalar(_NumericType, src._Nominal._Value);
            _MinScalar = Scalar.NewMinScalar(_NumericType);
            _MaxScalar = Scalar.NewMaxScalar(_NumericType);
            // The apps range starts at the numeric type's maximal interval, then takes its range
            // from appsLimits through CopyProjectedRangeRecursivelyFrom.
            _AppsRange = IntervalProjector.NewMaxIntervalProjector(_NumericType);
            _AppsRange.CopyProjectedRangeRecursivelyFrom(appsLimits);
            _Nominal._Projector = _AppsRange;

            // Offsets are taken against src's projected nominal, with overflow protection for
            // _NumericType. For example, apps [0, 100] and nominal 40 give [-40, 60].
            decimal appmin = (decimal) _AppsRange._ImageInterval._Min;
            decimal appmin_minusNominal_rounded =
                Misc.Math.Math.Substract_OverflowProtected(appmin, src._NominalValue, _NumericType);

            decimal appmax = (decimal) _AppsRange._ImageInterval._Max;
            decimal appmax_minusNominal_rounded =
                Misc.Math.Math.Substract_OverflowProtected(appmax, src._NominalValue, _NumericType);

            Scalar minoffset = new Scalar(_NumericType, appmin_minusNominal_rounded);
            Scalar maxoffset = new Scalar(_NumericType, appmax_minusNominal_rounded);
            IntervalProjector absoluteProjector = new IntervalProjector(minoffset, maxoffset);

            // pt is a new projector over a new Interval3 made from src's tolerance range. Its
            // image interval is then bound by the apps offsets computed above.
            IntervalProjector pt = new IntervalProjector(new Interval3(src._ToleranceRange));
            pt._ImageInterval._Projector = absoluteProjector;

            // Both kinds of change notification are suspended while the projector is replaced and
            // the per-scalar projectors are rebuilt. On failure, the default handler decides
            // whether the exception is rethrown unchanged or, after notifications resume, wrapped
            // in PropagatedException.
            SuspendNotifyProjectorImageChanged();
            SuspendNotifyProjectedValueChanged();
            try
            {
                _Projector = pt;
                InitProjectors();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;

                ResumeNotifyProjectorImageChanged();
                ResumeNotifyProjectedValueChanged();
                throw new Misc.Exceptions.PropagatedException(ex);
            }
            ResumeNotifyProjectorImageChanged();
            ResumeNotifyProjectedValueChanged();
            // Handlers are wired only after notifications resume. InitEventHandlers then runs
            // UpdateRange and CompareProjectedScalarValuesAndUpdate on the finished setup.
            InitEventHandlers();
        }

        #endregion

        /// <summary>
        /// _NominalValueChanged is raised from OnNominalProjectedValueChanged, after the tolerance
        /// range has been recomputed for the new nominal.
        /// </summary>
        public event EventHandler _NominalValueChanged;
        public event EventHandler _SymmetryChanged;
        public event EventHandler _LockInnerToOuterToleranceChanged;

        readonly Scalar _MaxScalar;
        readonly Scalar _MinScalar;

        protected override void OnProjectorObjectChanged(EventArgs args)
        {
            base.OnProjectorObjectChanged(args);
        }

        protected override void OnProjectorImageChanged(EventArgs args)
        {
            base.OnProjectorImageChanged(args);
        }

        /// <summary>
        /// Converts the sender's absolute bounds into offsets from the current projected nominal
        /// and writes them back into the sender's own image interval. For example, [10, 90] with
        /// nominal 40 becomes [-30, 50].
        /// </summary>
        void Event_AbsoluteLimits_ImageChanged(object sender, EventArgs e)
        {
            IntervalProjector offset = (IntervalProjector)_ToleranceRange._Projector;
            IntervalProjector newAbsolute = (IntervalProjector)sender;
            decimal appmin = (decimal) newAbsolute._ImageInterval._Min;
            decimal appmax = (decimal) newAbsolute._ImageInterval._Max;
            decimal nom = _NominalValue;
            decimal min = appmin - nom;
            decimal max = appmax - nom;
            newAbsolute._ImageInterval.SetMinMaxValues(min, max);
        }

        
        /// <summary>
        /// Gives each tolerance scalar a new interval projector whose bounds are live Scalars.
        /// Under Inner priority, the inner tolerances range between the tolerance range edge and
        /// zero, and each outer tolerance is bounded by its inner neighbour, so outer never moves
        /// inside inner. Under Outer priority, the outer tolerances range from the edge to zero,
        /// and each inner tolerance sits between its outer neighbour and zero. Any other enum value
        /// throws IllegalDefaultCase.
        /// </summary>
        private void InitProjectors()
        {
            switch (m_priority)
            {
                case InnerOrOuter.Inner:
                    _InnerTolLower._Projector = new IntervalProjector(_ToleranceRange._Min, _Zero);
                    _InnerTolUpper._Projector = new IntervalProjector(_Zero, _ToleranceRange._Max);
                    _OuterTolLower._Projector = new IntervalProjector(_ToleranceRange._Min, _InnerTolLower);
                    _OuterTolUpper._Projector = new IntervalProjector(_InnerTolUpper, _ToleranceRange._Max);
                    break;

                case InnerOrOuter.Outer:
                    _InnerTolLower._Projector = new IntervalProjector(_OuterTolLower, _Zero);
                    _InnerTolUpper._Projector = new IntervalProjector(_Zero, _OuterTolUpper);
                    _OuterTolLower._Projector = new IntervalProjector(_ToleranceRange._Min, _Zero);
                    _OuterTolUpper._Projector = new IntervalProjector(_Zero, _ToleranceRange._Max);
                    break;

                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(m_priority);
            }
        }

        /// <summary>
        /// Subscribes to changes of the apps range image and of the nominal's projected value,
        /// because both shift the offset bounds. UpdateRange then brings the tolerance range in
        /// line before the base comparison runs.
        /// </summary>
        protected override void InitEventHandlers()
        {
            base.InitEventHandlers();
            this._AppsRange._ImageChanged += Event_AppsRange_ImageChanged;
            this._Nominal._ProjectedValueChanged += Event_Nominal_ProjectedValueChanged;
            UpdateRange();
            CompareProjectedScalarValuesAndUpdate();
        }
   
        void Event_AppsRange_ImageChanged(object sender, EventArgs e)
        {
            UpdateRange();
        }

        /// <summary>
        /// Turns the offset at index ndx into an absolute value. It adds the projected nominal and
        /// passes the sum through _AppsRange. For example, an offset of -5 with nominal 40 gives 35
        /// before that projection. It fills the shared m_tmpValues buffer on every call.
        /// </summary>
        private decimal GetNonTolProjected(int ndx)
        {
            GetProjectedScalarValues(m_tmpValues);
            decimal minDelta = m_tmpValues[ndx];

            decimal minAbs = minDelta + _NominalValue;
            decimal minRange = _AppsRange.GetProjectedValue(minAbs);

            return minRange;
        }

        /// <summary>
        /// Unlike InitProjectors, edits the bounds of the existing projector intervals in place. A
        /// bound that points at a hidden neighbour falls back to zero or to the tolerance range
        /// edge, so a hidden tolerance never limits a visible one. The matching global barring mode
        /// is also set on m_barringInfo.
        /// </summary>
        private void SetPriority(InnerOrOuter priority)
        {
            switch (priority)
            {
                case InnerOrOuter.Inner:
                    _PInnerTolLower._Min = _ToleranceRange._Min;
                    _PInnerTolLower._Max = _Zero;
                    _PInnerTolUpper._Min = _Zero;
                    _PInnerTolUpper._Max = _ToleranceRange._Max;
                    _POuterTolLower._Min = _ToleranceRange._Min;
                    // With inner lower hidden, outer lower may move all the way up to zero instead
                    // of stopping at the inner value.
                    _POuterTolLower._Max = (_Show_InnerTolLower ? _InnerTolLower : _Zero);
                    _POuterTolUpper._Min = (_Show_InnerTolUpper ? _InnerTolUpper : _Zero);
                    _POuterTolUpper._Max = _ToleranceRange._Max;
                    m_barringInfo.SetGlobalBarringMode(Misc.GUI.TrackbarBarringMode.InnerDominates);
                    break;

                case InnerOrOuter.Outer:
                    _PInnerTolLower._Min = (_Show_OuterTolLower ? _OuterTolLower : _ToleranceRange._Min);
                    _PInnerTolLower._Max = _Zero;
                    _PInnerTolUpper._Min = _Zero;
                    _PInnerTolUpper._Max = (_Show_OuterTolUpper ? _OuterTolUpper : _ToleranceRange._Max);
                    _POuterTolLower._Min = _ToleranceRange._Min;
                    _POuterTolLower._Max = _Zero;
                    _POuterTolUpper._Min = _Zero;
                    _POuterTolUpper._Max = _ToleranceRange._Max;
                    m_barringInfo.SetGlobalBarringMode(Misc.GUI.TrackbarBarringMode.OuterDominates);
                    break;

                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(priority);
            }
        }

        /// <summary>
        /// Switching to symmetric tolerances imprints mirrored values, except during
        /// deserialization, where the stored values must stay as loaded. UpdateRange then shrinks
        /// the tolerance range to equal extents on both sides, and the event is raised last.
        /// </summary>
        protected virtual void OnSymmetryChanged(EventArgs e)
        {
            if ((_Symmetry == LimitsLib.Constraints.ToleranceSymmetry.SymmetricTolerances) && (!m_deserializationEntered))
                Imprint();
            UpdateRange();
            if (_SymmetryChanged != null)
                _SymmetryChanged(this, e);
        }

        /// <summary>
        /// In symmetric mode, upper values are first written as the negated projected lower values,
        /// and lower values are then written back from the upper side. For example, an inner lower
        /// of -0.2 yields an inner upper of 0.2. After base.Imprint, any remaining asymmetry is
        /// logged as an internal error rather than thrown.
        /// </summary>
        public override void Imprint()
        {
            if (_Symmetry == LimitsLib.Constraints.ToleranceSymmetry.SymmetricTolerances)
            {
                _InnerTol_Upper = -_InnerTolLower._PValue;
                _OuterTol_Upper = -_OuterTolLower._PValue;
                _InnerTol_Lower = -_InnerTolUpper._PValue;
                _OuterTol_Lower = -_OuterTolUpper._PValue;
            }

            base.Imprint();

            if (_Symmetry == LimitsLib.Constraints.ToleranceSymmetry.SymmetricTolerances)
            {
                if ((decimal)_InnerTolUpper != -(decimal)_InnerTolLower ||
                    (decimal)_OuterTolUpper != -(decimal)_OuterTolLower)
                    Logging.Log.writeIntErr(Msg.L("@Tolerance not symmetric after imprint."));
            }
        }

        /// <summary>
        /// Offset bounds are relative to the nominal, so they are recomputed first. For example,
        /// with apps [0, 100] a nominal moving from 40 to 50 turns the range [-40, 60] into [-50,
        /// 50]. Listeners of _NominalValueChanged therefore see the updated range.
        /// </summary>
        protected virtual void OnNominalProjectedValueChanged(EventArgs e)
        {
            UpdateRange();

            if (_NominalValueChanged != null)
                _NominalValueChanged(this, e);
        }

        void Event_Nominal_ProjectedValueChanged(object sender, EventArgs e)
        {
            OnNominalProjectedValueChanged(e);
        }

        protected virtual void OnLockInnerToOuterToleranceChanged(EventArgs e)
        {
            if (_LockInnerToOuterToleranceChanged != null)
                _LockInnerToOuterToleranceChanged(this, e);
        }

        /// <summary>
        /// Visibility changes alter which neighbour bounds each tolerance and whether symmetry
        /// applies. Priority bounds are reapplied first, then the range.
        /// </summary>
        protected virtual void OnTolerancesShownChanged(EventArgs e)
        {
            SetPriority(_Priority);
            UpdateRange();
        }

        /// <summary>
        /// Each scalar's projected value is first passed through the tolerance-range projector, so
        /// every entry is an offset inside the current range.
        /// </summary>
        protected override void GetProjectedScalarValues(decimal[] values)
        {
            for (int ndx = 0; ndx < values.Length; ndx++)
            {
                values[ndx] = GetScalar(ndx).GetProjectedScalarValue();
                if (_Projector != null)
                    values[ndx] = _Projector.GetProjectedValue(values[ndx]);
            }

            // Symmetric mode takes two passes when a projector exists. Pass one mirrors each upper
            // from its lower, projects it, and projects the negation back into the lower. Pass two
            // mirrors once more. For example, with a range of [-5, 3] and an outer lower of -4:
            // the upper becomes 4, is projected to 3, the lower becomes -3, and pass two sets the
            // upper to 3.
            if (_UseSymmetry)
            {
                int n = (_Projector == null ? 1 : 2);
                for (int i = 0; i < n; i++)
                {
                    values[NDX_OUTERTOL_UPPER] = -values[NDX_OUTERTOL_LOWER];
                    values[NDX_INNERTOL_UPPER] = -values[NDX_INNERTOL_LOWER];
                    if ((_Projector != null) && (i == 0))
                    {
                        values[NDX_OUTERTOL_UPPER] = _Projector.GetProjectedValue(values[NDX_OUTERTOL_UPPER]);
                        values[NDX_INNERTOL_UPPER] = _Projector.GetProjectedValue(values[NDX_INNERTOL_UPPER]);
                        values[NDX_OUTERTOL_LOWER] = _Projector.GetProjectedValue(-values[NDX_OUTERTOL_UPPER]);
                        values[NDX_INNERTOL_LOWER] = _Projector.GetProjectedValue(-values[NDX_INNERTOL_UPPER]);
                    }
                }
            }

            // With no projector, the outer bounds fall back to the full decimal range, so only the
            // ordering among the tolerances themselves is checked.
            int ndxError = -1;
            decimal outerMin = _Projector != null
                ? _ToleranceRange._PMin
                : decimal.MinValue;
            decimal outerMax = _Projector != null
                ? _ToleranceRange._PMax
                : decimal.MaxValue;
            // Hidden values are replaced by neighbours so the ordering check still holds. A hidden
            // outer lower takes the range minimum, a hidden inner lower takes the outer lower, a
            // hidden inner upper takes 0, and a hidden outer upper takes the inner upper.
            decimal v_OuterTol_Lower = _Show_OuterTolLower ? values[NDX_OUTERTOL_LOWER] : outerMin;
            decimal v_InnerTol_Lower = _Show_InnerTolLower ? values[NDX_INNERTOL_LOWER] : v_OuterTol_Lower;
            decimal v_InnerTol_Upper = _Show_InnerTolUpper ? values[NDX_INNERTOL_UPPER] : 0;
            decimal v_OuterTol_Upper = _Show_OuterTolUpper ? values[NDX_OUTERTOL_UPPER] : v_InnerTol_Upper;

            // Checks the chain rangeMin ≤ OL ≤ IL ≤ 0 ≤ IU ≤ OU ≤ rangeMax. ndxError records which
            // link breaks first, from 0 to 5.
            if (outerMin > v_OuterTol_Lower)
                ndxError = 0;
            else if (v_OuterTol_Lower > v_InnerTol_Lower)
                ndxError = 1;
            else if (v_InnerTol_Lower > 0)
                ndxError = 2;
            else if (v_InnerTol_Upper < 0)
                ndxError = 3;
            else if (v_InnerTol_Upper > v_OuterTol_Upper)
                ndxError = 4;
            else if (v_OuterTol_Upper > outerMax)
                ndxError = 5;

            // Symmetry mismatches report 10 for the outer pair and 11 for the inner pair. Either
            // overrides any ordering error found above.
            if (_UseSymmetry)
            {
                if (_Show_OuterTolLower && v_OuterTol_Lower != -v_OuterTol_Upper)
                    ndxError = 10;
                if (_Show_InnerTolLower && v_InnerTol_Lower != -v_InnerTol_Upper)
                    ndxError = 11;
            }
            if (ndxError >= 0)
                throw new Misc.Exceptions.PostConditionFailed("Postcondition failed at index {0}", ndxError);
        }

        /// <summary>
        /// Aliases of ConstraintMin and ConstraintMax: the projected apps range bounds.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal _ContraintMin
        {
            get { return ConstraintMin; }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _ContraintMax
        {
            get { return ConstraintMax; }
        }

        /// <summary>
        /// Reads the projected offset but writes the raw scalar value. A written value can
        /// therefore read back differently once the projector limits it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal _InnerTol_Lower
        {
            get { return _InnerTolLower._PValue; }
            set { _InnerTolLower._Value = value; }
        }

        /// <summary>
        /// Under symmetry, the getter ignores the upper scalar and returns the negated projected
        /// inner lower. The setter always writes the upper scalar.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal _InnerTol_Upper
        {
            get { return (_UseSymmetry ? -_InnerTolLower._PValue : _InnerTolUpper._PValue); }
            set { _InnerTolUpper._Value = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _OuterTol_Lower
        {
            get { return _OuterTolLower._PValue; }
            set { _OuterTolLower._Value = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _OuterTol_Upper
        {
            get { return (_UseSymmetry ? -_OuterTolLower._PValue : _OuterTolUpper._PValue); }
            set { _OuterTolUpper._Value = value; }
        }

        /// <summary>
        /// Takes an absolute value and stores it as an offset from the nominal. For example,
        /// nominal 40 and value 45 give an offset of 5. In symmetric mode it writes -5 into the
        /// outer lower scalar instead. The getter returns the absolute value through
        /// GetNonTolProjected.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal _OuterMax
        {
            set
            {
                if (_UseSymmetry)
                    _OuterTol_Lower = -Misc.Math.Math.Substract_OverflowProtected(value, _NominalValue, _NumericType);
                else
                    _OuterTol_Upper = Misc.Math.Math.Substract_OverflowProtected(value, _NominalValue, _NumericType);
            }
            get { return GetNonTolProjected(NDX_OUTERTOL_UPPER); }
        }

        /// <summary>
        /// The setter converts an absolute value to an offset from the projected nominal, with no
        /// symmetry branch.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal _OuterMin
        {
            get { return GetNonTolProjected(NDX_OUTERTOL_LOWER); }
            set { _OuterTolLower._Value = Misc.Math.Math.Substract_OverflowProtected(value, _NominalValue, _NumericType); }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _InnerMin
        {
            get { return GetNonTolProjected(NDX_INNERTOL_LOWER); }
            set { _InnerTolLower._Value = Misc.Math.Math.Substract_OverflowProtected(value, _NominalValue, _NumericType); }
        }

        /// <summary>
        /// Same conversion as _OuterMax, applied to the inner pair. Under symmetry the negated
        /// offset goes to the inner lower scalar.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal _InnerMax
        {
            set
            {
                if (_UseSymmetry)
                    _InnerTol_Lower = -Misc.Math.Math.Substract_OverflowProtected(value, _NominalValue, _NumericType);
                else
                    _InnerTol_Upper = Misc.Math.Math.Substract_OverflowProtected(value, _NominalValue, _NumericType);
            }
            get { return GetNonTolProjected(NDX_INNERTOL_UPPER); }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _NominalValue
        {
            // Returns the nominal after projection through _AppsRange, not the raw stored value.
            get { return _Nominal.GetProjectedScalarValue(); }
            set { SetNominal(value); }
        }

        /// <summary>
        /// Tests the value against the image of the nominal's projector, which is _AppsRange.
        /// </summary>
        public bool CanSetNominal(decimal value)
        {
            bool canSet = _Nominal._Projector.ImageContains(value);
            return canSet;
        }

        public bool IsNominalClamping(decimal value)
        {
            bool clamping = !_Nominal._Projector.ImageContains(value);
            return clamping;
        }

        /// <summary>
        /// Always stores the value. It returns true when the value lies outside the apps image,
        /// i.e. when it will be clamped, and does not report success.
        /// </summary>
        public bool SetNominal(decimal value)
        {
            _Nominal._Value = value;
            bool clamping = IsNominalClamping(value);
            return clamping;
        }

        protected virtual bool _IsNominalPinned
        {
            get { return m_isNominalPinned; }
        }

        /// <summary>
        /// Pinning is one-way: no member of this class clears m_isNominalPinned. While pinned, a
        /// nominal whose raw value is 0 is left out of ToString.
        /// </summary>
        public void PinNominal()
        {
            m_isNominalPinned = true;
        }

        bool LimitsLib.Constraints.IToleranceIntervalWithNominal._IsNominalPinned
        {
            get { return _IsNominalPinned; }
        }


        bool m_isNominalPinned;



        /// <summary>
        /// <see cref="Projectable.SetOverallRounding"/>
        /// </summary>
        /// <param name="rounding"></param>
        protected override void SetOverallRounding(Misc.Math.RoundingInfo? rounding)
        {
            // The flag makes nested calls return at once while an update is running. finally
            // clears it whether the handler swallows or rethrows an exception. A null rounding
            // gives the nominal RoundingInfo._Default, and the absolute and apps ranges receive
            // the same setting.
            if (m_isSettingOverallRounding)
                return;

            m_isSettingOverallRounding = true;
            try
            {
                base.SetOverallRounding(rounding);
                _Nominal._Rounding = rounding ?? Misc.Math.RoundingInfo._Default;
                if (_AbsoluteRange != null)
                    _AbsoluteRange.SetOverallRounding(rounding);
                if (_AppsRange != null)
                    _AppsRange.SetOverallRounding(rounding);
            }
            catch (System.Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
                m_isSettingOverallRounding = false;
            }
        }
        bool m_isSettingOverallRounding;

        /// <summary>
        /// The default ToleranceDisplayMode makes ToString use tolerance notation. Any other value
        /// makes it use absolute range notation.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ToleranceDisplayMode _DisplayMode
        {
            get { return m_displayMode; }
            set { m_displayMode = value; }
        }
        ToleranceDisplayMode m_displayMode = default(ToleranceDisplayMode);

        [System.ComponentModel.Browsable(false)]
        public bool _HideLowerTolerances
        {
            get { return m_hideLowerTolerances; }
            set
            {
                // Notifies only on an actual change. OnTolerancesShownChanged then reapplies
                // priority bounds and the range for the new visibility.
                bool hitNotify = value != m_hideLowerTolerances;
                m_hideLowerTolerances = value;
                if (hitNotify)
                    OnTolerancesShownChanged(EventArgs.Empty);
            }
        }
        bool m_hideLowerTolerances;

        [System.ComponentModel.Browsable(false)]
        public bool _HideUpperTolerances
        {
            get { return m_hideUpperTolerances; }
            set
            {
                bool hitNotify = value != m_hideUpperTolerances;
                m_hideUpperTolerances = value;
                if (hitNotify)
                    OnTolerancesShownChanged(EventArgs.Empty);
            }
        }
        bool m_hideUpperTolerances;

        [System.ComponentModel.Browsable(false)]
        public bool _HideInnerTolerances
        {
            get { return m_hideInnerTolerances; }
            set
            {
                bool hitNotify = value != m_hideInnerTolerances;
                m_hideInnerTolerances = value;
                if (hitNotify)
                    OnTolerancesShownChanged(EventArgs.Empty);
            }
        }
        bool m_hideInnerTolerances;

        [System.ComponentModel.Browsable(false)]
        public bool _HideOuterTolerances
        {
            get { return m_hideOuterTolerances; }
            set
            {
                bool hitNotify = value != m_hideOuterTolerances;
                m_hideOuterTolerances = value;
                if (hitNotify)
                    OnTolerancesShownChanged(EventArgs.Empty);
            }
        }
        bool m_hideOuterTolerances;

        /// <summary>
        /// A tolerance is shown only when neither its kind (inner or outer) nor its side (lower or
        /// upper) is hidden.
        /// </summary>
        private bool _Show_OuterTolLower { get { return !_HideOuterTolerances && !_HideLowerTolerances; } }
        private bool _Show_InnerTolLower { get { return !_HideInnerTolerances && !_HideLowerTolerances; } }
        private bool _Show_InnerTolUpper { get { return !_HideInnerTolerances && !_HideUpperTolerances; } }
        private bool _Show_OuterTolUpper { get { return !_HideOuterTolerances && !_HideUpperTolerances; } }

        /// <summary>
        /// Recomputes the tolerance range as offsets from the nominal. Apps bounds give the range
        /// itself, and absolute bounds give that range's own projector image.
        /// </summary>
        private void UpdateRange()
        {
            decimal pappmin = _AppsRange._ImageInterval._Min.GetProjectedScalarValue();
            decimal pappmax = _AppsRange._ImageInterval._Max.GetProjectedScalarValue();
            decimal paboslutemin = _AbsoluteRange._ImageInterval._Min.GetProjectedScalarValue();
            decimal paboslutemax = _AbsoluteRange._ImageInterval._Max.GetProjectedScalarValue();
            decimal nom = _Nominal.GetProjectedScalarValue();
            // The projected nominal is clamped into the apps range so that neither delta changes
            // sign. For example, a nominal of 120 with apps [0, 100] is treated as 100.
            if (nom < pappmin)
                nom = pappmin;
            if (nom > pappmax)
                nom = pappmax;
            // For example, apps [0, 100] and nominal 40 give outer deltas [-40, 60]. Absolute
            // [-50, 200] gives inner deltas [-90, 160].
            decimal outerMin_delta = Misc.Math.Math.Substract_OverflowProtected(
                pappmin, nom, _NumericType);
            decimal outerMax_delta = Misc.Math.Math.Substract_OverflowProtected(
                pappmax, nom, _NumericType);
            decimal innerMin_delta = Misc.Math.Math.Substract_OverflowProtected(
                paboslutemin, nom, _NumericType);
            decimal innerMax_delta = Misc.Math.Math.Substract_OverflowProtected(
                paboslutemax, nom, _NumericType);
            // A hidden side collapses to 0, so its tolerances can only sit on the nominal.
            if (_HideLowerTolerances)
            {
                outerMin_delta = 0;
                innerMin_delta = 0;
            }
            if (_HideUpperTolerances)
            {
                outerMax_delta = 0;
                innerMax_delta = 0;
            }

            // Under symmetry, the wider side is cut to the narrower one. For example, [-40, 60]
            // becomes [-40, 40] and [-90, 160] becomes [-90, 90].
            if (_UseSymmetry)
            {
                if (-outerMin_delta < outerMax_delta)
                    outerMax_delta = -outerMin_delta;
                else if (outerMax_delta < -outerMin_delta)
                    outerMin_delta = -outerMax_delta;

                if (-innerMin_delta < innerMax_delta)
                    innerMax_delta = -innerMin_delta;
                else if (innerMax_delta < -innerMin_delta)
                    innerMin_delta = -innerMax_delta;
            }

            _ToleranceRange.SetMinMaxValues(outerMin_delta, outerMax_delta);
            ((IntervalProjector)(_ToleranceRange._Projector))._ImageInterval.SetMinMaxValues(innerMin_delta, innerMax_delta);
        }

        /// <summary>
        /// Absolute apps bounds. The getter returns the projected value, and the setter writes the
        /// raw value of the bound scalar.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal ConstraintMin
        {
            get { return _AppsRange._ImageInterval._Min.GetProjectedScalarValue(); }
            set { _AppsRange._ImageInterval._Min._Value = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal ConstraintMax
        {

            get { return _AppsRange._ImageInterval._Max.GetProjectedScalarValue(); }
            set { _AppsRange._ImageInterval._Max._Value = value; }
        }

        /// <summary>
        /// Maps a pin to its scalar index. Invalid and None throw ArgumentException, and unknown
        /// pins throw IllegalDefaultCase.
        /// </summary>
        private int GetScalarIndex(Misc.GUI.TrackBarPin pin)
        {
            switch (pin)
            {
                case Misc.GUI.TrackBarPin.Invalid:
                case Misc.GUI.TrackBarPin.None:
                    throw new System.ArgumentException("Cannot get index for pin {0}".format(pin));
                case Misc.GUI.TrackBarPin.OuterMin:
                    return NDX_OUTERTOL_LOWER;
                case Misc.GUI.TrackBarPin.InnerMin:
                    return NDX_INNERTOL_LOWER;
                case Misc.GUI.TrackBarPin.Nominal:
                    return NDX_OUTERTOL_LOWER;
                case Misc.GUI.TrackBarPin.InnerMax:
                    return NDX_INNERTOL_UPPER;
                case Misc.GUI.TrackBarPin.OuterMax:
                    return NDX_OUTERTOL_UPPER;
                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(pin);
            }
        }

        /// <summary>
        /// Returns an offset from the nominal after the full projection and symmetry pass. It uses
        /// a fresh array rather than m_tmpValues.
        /// </summary>
        public decimal GetValue(Misc.GUI.TrackBarPin pin)
        {
            decimal[] vals = new decimal[_NumScalars];
            GetProjectedScalarValues(vals);
            int ndx = GetScalarIndex(pin);
            return vals[ndx];
        }

        /// <summary>
        /// Values are offsets from the nominal and are written raw. Under symmetry, a max pin
        /// writes the negated value into its lower partner, because the upper is read as that
        /// mirror.
        /// </summary>
        public void SetValue(Misc.GUI.TrackBarPin pin, decimal val)
        {
            switch (pin)
            {
                case Misc.GUI.TrackBarPin.OuterMin:
                    _OuterTolLower._Value = val;
                    break;
                case Misc.GUI.TrackBarPin.OuterMax:
                    if (_UseSymmetry)
                        _OuterTolLower._Value = -val;
                    else
                        _OuterTolUpper._Value = val;
                    break;
                case Misc.GUI.TrackBarPin.InnerMin:
                    _InnerTolLower._Value = val;
                    break;
                case Misc.GUI.TrackBarPin.InnerMax:
                    if (_UseSymmetry)
                        _InnerTolLower._Value = -val;
                    else
                        _InnerTolUpper._Value = val;
                    break;
                case Misc.GUI.TrackBarPin.Nominal:
                    // The nominal pin's offset is zero by definition. Zero is accepted and
                    // ignored, and any other value throws.
                    if (val != 0)
                        throw new System.ArgumentException("Cannot set value for pin {0} to anything but zero".format(pin));
                    break;
                case Misc.GUI.TrackBarPin.Invalid:
                case Misc.GUI.TrackBarPin.None:
                    throw new System.ArgumentException("Cannot set value for pin {0}".format(pin));
                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(pin);
            }
        }



        /// <summary>
        /// Starts from the base min/max scalar values and narrows them to the scalar's own interval
        /// projector image when it has one. Both ends then pass through the tolerance-range
        /// projector.
        /// </summary>
        void Misc.GUI.IHasTrackbarSupport.GetDirectEntryRange(Misc.GUI.TrackBarPin pin, out decimal min, out decimal max)
        {
            int ndx = GetScalarIndex(pin);
            Scalar scalar = GetScalar(ndx);
            IntervalProjector intervalProjector = scalar._Projector as IntervalProjector;
            min = _MinScalarValue;
            max = _MaxScalarValue;
            if (intervalProjector != null)
                intervalProjector.GetImageRange(out min, out max);
            if (_Projector != null)
            {
                min = _Projector.GetProjectedValue(min);
                max = _Projector.GetProjectedValue(max);
            }
        }

        /// <summary>
        /// Returns 0 when the lower side is hidden. Under symmetry it returns the negated smaller
        /// extent. For example, a range of [-40, 60] gives -40, and [-70, 30] gives -30.
        /// </summary>
        public decimal GetTrackbarConstraintMin()
        {
            if (_HideLowerTolerances)
                return 0;

            if (_UseSymmetry)
            {
                decimal left = -_ToleranceRange._Min;
                decimal right = _ToleranceRange._Max;
                return (left >= right ? -right : -left);
            }

            return _ToleranceRange._Min;
        }

        /// <summary>
        /// Mirror of GetTrackbarConstraintMin. A range of [-40, 60] gives 40 under symmetry, and 60
        /// otherwise.
        /// </summary>
        public decimal GetTrackbarConstraintMax()
        {
            if (_HideUpperTolerances)
                return 0;

            if (_UseSymmetry)
            {
                decimal left = -_ToleranceRange._Min;
                decimal right = _ToleranceRange._Max;
                return (left >= right ? right : left);
            }

            return _ToleranceRange._Max;
        }





        /// <summary>
        /// Uses the same visibility rule as the _Show_ properties. The nominal pin is never part of
        /// the displayed set.
        /// </summary>
        Misc.GUI.TrackbarPins Misc.GUI.IHasTrackbarSupport._DisplayedPins
        {
            get
            {
                Misc.GUI.TrackbarPins pins = default(Misc.GUI.TrackbarPins);

                bool OL = !_HideLowerTolerances && !_HideOuterTolerances;
                bool IL = !_HideLowerTolerances && !_HideInnerTolerances;
                bool IU = !_HideUpperTolerances && !_HideInnerTolerances;
                bool OU = !_HideUpperTolerances && !_HideOuterTolerances;

                if (OL)
                    pins |= Misc.GUI.TrackbarPins.OuterMin;
                if (IL)
                    pins |= Misc.GUI.TrackbarPins.InnerMin;
                if (IU)
                    pins |= Misc.GUI.TrackbarPins.InnerMax;
                if (OU)
                    pins |= Misc.GUI.TrackbarPins.OuterMax;
                
                return pins;
            }
        }

        /// <summary>
        /// All four tolerance pins, whatever their visibility.
        /// </summary>
        Misc.GUI.TrackbarPins Misc.GUI.IHasTrackbarSupport._InternalPins
        {
            get { return (Misc.GUI.TrackbarPins.OuterMin | Misc.GUI.TrackbarPins.InnerMin | Misc.GUI.TrackbarPins.InnerMax | Misc.GUI.TrackbarPins.OuterMax); }
        }

        /// <summary>
        /// The selected pin is only stored here. ToString highlights its value in pin-value mode.
        /// </summary>
        void Misc.GUI.IHasTrackbarSupport.NotifySelectedPin(Misc.GUI.TrackBarPin pin)
        {
            m_selectedPin = pin;
        }

        Misc.GUI.TrackbarValueStringMode Misc.GUI.IHasTrackbarSupport._ValueStringMode
        {
            get { return m_valueStringMode; }
            set { m_valueStringMode = value; }
        }

        Misc.GUI.TrackbarPinBarringInfo Misc.GUI.IHasTrackbarSupport._BarringInfo { get { return m_barringInfo; } }

        /// <summary>
        /// Symmetric when symmetry is active, User when at least one full pair is shown but
        /// independent tolerances are chosen, and Asymmetric when no full pair is shown.
        /// </summary>
        Misc.GUI.TrackbarSymmetry Misc.GUI.IHasTrackbarSupport._PinMovementSymmetry
        {
            get
            {
                return (_UseSymmetry ? Misc.GUI.TrackbarSymmetry.Symmetric : _CanUseSymmetry ? Misc.GUI.TrackbarSymmetry.User : Misc.GUI.TrackbarSymmetry.Asymmetric);
            }
        }

        /// <summary>
        /// These pin sets are only stored and returned here. The copy constructor carries them over
        /// from its source.
        /// </summary>
        Misc.GUI.TrackbarPins Misc.GUI.IHasTrackbarSupport._PinsImprintedWhenPushedByNeighbor
        {
            get { return m_pinsImprintedWhenPushedByNeighbor; }
            set { m_pinsImprintedWhenPushedByNeighbor = value; }
        }

        Misc.GUI.TrackbarPins Misc.GUI.IHasTrackbarSupport._PinsKeepingDistanceWhenPushedByRightNeighbor
        {
            get { return m_pinsKeepingDistanceWhenPushedByRightNeighbor; }
            set { m_pinsKeepingDistanceWhenPushedByRightNeighbor = value; }
        }

        Misc.GUI.TrackbarPins Misc.GUI.IHasTrackbarSupport._PinsKeepingDistanceWhenPushedByLeftNeighbor
        {
            get { return m_pinsKeepingDistanceWhenPushedByLeftNeighbor; }
            set { m_pinsKeepingDistanceWhenPushedByLeftNeighbor = value; }
        }

        Misc.GUI.TrackbarFenceColoring Misc.GUI.IHasTrackbarSupport._FenceColoring
        {
            get { return m_fenceColoring; }
            set { m_fenceColoring = value; }
        }

        /// <summary>
        /// A counter, so nested suppressions each need a matching RestoreImprint before
        /// pre-serialization imprints again.
        /// </summary>
        public void SuppressImprint()
        {
            m_ctrSuppressImprint++;
        }

        public void RestoreImprint()
        {
            m_ctrSuppressImprint--;
        }


        /// <summary>
        /// Imprints, unless suppressed, so mirrored values are persisted. It then snapshots the raw
        /// scalar values into _SerializedValue, which the serializer writes as
        /// "ValueAndTolerances".
        /// </summary>
        protected virtual void OnPreSerialization()
        {
            if (m_ctrSuppressImprint == 0)
                Imprint();
            _SerializedValue = new SerializedValue(this);
        }

        void Misc.Serialization.ISerializationHandler.OnPreSerialization()
        {
            OnPreSerialization();
        }

        protected virtual void OnPostSerialization()
        {
            // Does nothing
        }

        void Misc.Serialization.ISerializationHandler.OnPostSerialization()
        {
            OnPostSerialization();
        }


        /// <summary>
        /// Marks deserialization so OnSymmetryChanged skips imprinting, and suspends verification
        /// while properties load in arbitrary order.
        /// </summary>
        protected virtual void OnPreDeSerialization()
        {
            m_deserializationEntered = true;
            SuspendVerify();
        }

        void Misc.Serialization.ISerializationHandler.OnPreDeSerialization()
        {
            OnPreDeSerialization();
        }

        #region Serialization Support For File Loading _______________________________________________

        /// <summary>
        /// Applies the loaded snapshot through init. Without one, the current tolerance range
        /// bounds are used for both pairs.
        /// </summary>
        protected virtual void OnPostDeSerialization()
        {
            decimal xMin = _ToleranceRange._Min;
            decimal xMax = _ToleranceRange._Max;

            decimal innerMin = (_SerializedValue == null ? _ToleranceRange._Min : _SerializedValue._InnerMin);
            decimal innerMax = (_SerializedValue == null ? _ToleranceRange._Max : _SerializedValue._InnerMax);
            decimal outerMin = (_SerializedValue == null ? _ToleranceRange._Min : _SerializedValue._OuterMin);
            decimal outerMax = (_SerializedValue == null ? _ToleranceRange._Max : _SerializedValue._OuterMax);
            // With no snapshot, the nominal falls back to the midpoint of the tolerance range. For
            // example, [-40, 60] gives 10.
            decimal nominal = (_SerializedValue == null ? (_ToleranceRange._Min + _ToleranceRange._Max) / 2 : _SerializedValue._Nominal);

            // The current _Symmetry is passed back in, so the setter sees no change and raises
            // nothing.
            init(xMin, xMax, outerMin, outerMax, innerMin, innerMax, nominal, _Symmetry);

            if (m_deserializationEntered)
                ResumeVerify();

        }

        void Misc.Serialization.ISerializationHandler.OnPostDeSerialization()
        {
            OnPostDeSerialization();
        }

        /// <summary>
        /// Overload used with the apps projector. It re-derives the tolerance range from the
        /// projector's bounds and the nominal through init2.
        /// </summary>
        public void OnPostDeSerialization(IntervalProjector projector)
        {
            init2(projector);
        }

        #endregion

        /// <summary>
        /// Saves 17 child states in a fixed order: nominal, tolerance range min and max, four
        /// tolerance projectors, eight projector bounds, priority, symmetry. RestoreState reads
        /// them by position, so the two lists must change together.
        /// </summary>
        protected override Misc.StateManagement.SavedState SaveState(Misc.StateManagement.SavedState.Mode mode
          , int baseCallLevel)
        {
            Misc.StateManagement.SavedState baseState = base.SaveState(mode, baseCallLevel + 1);
            List<Misc.StateManagement.SavedState> superStates = new List<Misc.StateManagement.SavedState>();
            {
                // The nominal saves its own state through ICanSaveState. The other entries capture
                // the current objects directly.
                Misc.StateManagement.SavedState n = ((Misc.StateManagement.ICanSaveState)_Nominal).saveState(mode);
                superStates.Add(n);
                Misc.StateManagement.SavedState atm = new Misc.StateManagement.SavedState<Scalar>(
                  _ToleranceRange._Min, null, null, mode);
                superStates.Add(atm);
                Misc.StateManagement.SavedState atM = new Misc.StateManagement.SavedState<Scalar>(
                  _ToleranceRange._Max, null, null, mode);
                superStates.Add(atM);

                Misc.StateManagement.SavedState otlp = new Misc.StateManagement.SavedState<Projector>(
                  _OuterTolLower._Projector, null, null, mode);
                superStates.Add(otlp);
                Misc.StateManagement.SavedState itlp = new Misc.StateManagement.SavedState<Projector>(
                  _InnerTolLower._Projector, null, null, mode);
                superStates.Add(itlp);
                Misc.StateManagement.SavedState itup = new Misc.StateManagement.SavedState<Projector>(
                  _InnerTolUpper._Projector, null, null, mode);
                superStates.Add(itup);
                Misc.StateManagement.SavedState otup = new Misc.StateManagement.SavedState<Projector>(
                  _OuterTolUpper._Projector, null, null, mode);
                superStates.Add(otup);

                Misc.StateManagement.SavedState potlm = new Misc.StateManagement.SavedState<Scalar>(
                  _POuterTolLower._Min, null, null, mode);
                superStates.Add(potlm);
                Misc.StateManagement.SavedState potlM = new Misc.StateManagement.SavedState<Scalar>(
                  _POuterTolLower._Max, null, null, mode);
                superStates.Add(potlM);

                Misc.StateManagement.SavedState pitlm = new Misc.StateManagement.SavedState<Scalar>(
                  _PInnerTolLower._Min, null, null, mode);
                superStates.Add(pitlm);
                Misc.StateManagement.SavedState pitlM = new Misc.StateManagement.SavedState<Scalar>(
                  _PInnerTolLower._Max, null, null, mode);
                superStates.Add(pitlM);

                Misc.StateManagement.SavedState pitum = new Misc.StateManagement.SavedState<Scalar>(
                  _PInnerTolUpper._Min, null, null, mode);
                superStates.Add(pitum);
                Misc.StateManagement.SavedState pitum2 = new Misc.StateManagement.SavedState<Scalar>(
                  _PInnerTolUpper._Max, null, null, mode);
                superStates.Add(pitum2);

                Misc.StateManagement.SavedState potum = new Misc.StateManagement.SavedState<Scalar>(
                  _POuterTolUpper._Min, null, null, mode);
                superStates.Add(potum);
                Misc.StateManagement.SavedState potuM = new Misc.StateManagement.SavedState<Scalar>(
                  _POuterTolUpper._Max, null, null, mode);
                superStates.Add(potuM);

                Misc.StateManagement.SavedState p = new Misc.StateManagement.SavedState<InnerOrOuter>(
                  _Priority, null, null, mode);
                superStates.Add(p);
                Misc.StateManagement.SavedState sym = new Misc.StateManagement.SavedState<LimitsLib.Constraints.ToleranceSymmetry>(
                  _Symmetry, null, null, mode);
                superStates.Add(sym);
            }
            // The base state is stored as the inherited state, and the label matches the one
            // RestoreState reports.
            Misc.StateManagement.SavedState resultState = new Misc.StateManagement.SavedState<ToleranceIntervalWithNominal2>(
              null, baseState, superStates, mode);
            ReportSave(resultState, "PriorityToleranceIntervalWithNominal", baseCallLevel);
            return resultState;
        }

        /// <summary>
        /// Reads the child states in the order SaveState wrote them, then restores the base from
        /// the inherited state.
        /// </summary>
        protected override void RestoreState(Misc.StateManagement.SavedState state, int baseCallLevel)
        {
            ReportRestore(state, "PriorityToleranceIntervalWithNominal", baseCallLevel);
            List<Misc.StateManagement.SavedState> states = state._ChildStates;
            int ndx = 0;

            ((Misc.StateManagement.ICanSaveState)_Nominal).restoreState(states[ndx++]);
            _ToleranceRange._Min = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _ToleranceRange._Max = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _OuterTolLower._Projector = ((Misc.StateManagement.SavedState<Projector>)states[ndx++])._InstanceState;
            _InnerTolLower._Projector = ((Misc.StateManagement.SavedState<Projector>)states[ndx++])._InstanceState;
            _InnerTolUpper._Projector = ((Misc.StateManagement.SavedState<Projector>)states[ndx++])._InstanceState;
            _OuterTolUpper._Projector = ((Misc.StateManagement.SavedState<Projector>)states[ndx++])._InstanceState;
            _POuterTolLower._Min = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _POuterTolLower._Max = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _PInnerTolLower._Min = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _PInnerTolLower._Max = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _PInnerTolUpper._Min = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _PInnerTolUpper._Max = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _POuterTolUpper._Min = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            _POuterTolUpper._Max = ((Misc.StateManagement.SavedState<Scalar>)states[ndx++])._InstanceState;
            // Priority and symmetry are assigned to their fields directly. This bypasses
            // SetPriority and OnSymmetryChanged, so no bounds, barring mode, imprint or event
            // follow.
            m_priority = ((Misc.StateManagement.SavedState<InnerOrOuter>)states[ndx++])._InstanceState;
            m_symmetry = ((Misc.StateManagement.SavedState<LimitsLib.Constraints.ToleranceSymmetry>)states[ndx++])._InstanceState;

            base.RestoreState(state._InheritedState, baseCallLevel + 1);
        }

        /// <summary>
        /// Adds nominal, symmetry and priority to the signature. It also refreshes
        /// _SerializedValue, whose ToString throws AssertionFailedException when the raw tolerances
        /// fail its sign checks.
        /// </summary>
        protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            base.AddSignature(level, sigBuild);
            sigBuild.addElement(level, "_Nominal", _Nominal);
            sigBuild.addElement(level, "_Symmetry", _Symmetry);
            sigBuild.addElement(level, "_Priority", _Priority);
            _SerializedValue = new SerializedValue(this);
            sigBuild.addElement(level, "_SerializedValue.ToString()", _SerializedValue.ToString());
        }

        /// <summary>
        /// Applies loaded values in axis order: the range first, so the tolerance scalars are set
        /// against the loaded bounds. Symmetry is applied last.
        /// </summary>
        private void init(decimal L, decimal U, decimal lowerTol_outer,
                               decimal upperTol_outer, decimal lowerTol_inner,
                               decimal upperTol_inner, decimal N, LimitsLib.Constraints.ToleranceSymmetry symmetry)
        {
            _ToleranceRange.SetMinMaxValues(L, U);
            _OuterTol_Lower = lowerTol_outer;
            _InnerTol_Lower = lowerTol_inner;
            _NominalValue = N;
            _InnerTol_Upper = upperTol_inner;
            _OuterTol_Upper = upperTol_outer;
            _Symmetry = symmetry;
        }

        /// <summary>
        /// Rebuilds the tolerance range from an apps projector. An inverted range is collapsed to
        /// appMin, and the nominal is clamped inside it. For example, apps [0, 100] with nominal
        /// 120 gives n = 100 and offsets [-100, 0].
        /// </summary>
        private void init2(IntervalProjector projector)
        {
            decimal n = _NominalValue;
            decimal appMin = (decimal)projector._ImageInterval._Min;
            decimal appMax = (decimal)projector._ImageInterval._Max;
            if (appMax < appMin)
                appMax = appMin;
            if (n < appMin)
                n = appMin;
            if (n > appMax)
                n = appMax;
            decimal absMin_delta = appMin - n;
            decimal absMax_delta = appMax - n;
            IntervalProjector newtol = new IntervalProjector(
                new Scalar(_NumericType, absMin_delta), new Scalar(_NumericType, absMax_delta));

            ((IntervalProjector)_Projector).CopyProjectedRangeRecursivelyFrom(newtol);
            // VerifyConstraints_Debug only records that verification was requested. ResumeVerify
            // checks that record.
            VerifyConstraints_Debug();
        }


        /// <summary>
        /// Produces eleven bracketed fields in a fixed order: five scalar values (OL, IL, N, IU,
        /// OU), symmetry, priority, then the hide flags I, O, L, U.
        /// UndoSupport_TryParseValueAndRestore reads them back in exactly this order.
        /// </summary>
        protected override string UndoSupport_WriteValue()
        {
            string inner_outer_lower_upper = "I:[{0}] O:[{1}] L:[{2}] U:[{3}]".format(
              _HideInnerTolerances, _HideOuterTolerances, _HideLowerTolerances, _HideUpperTolerances);
            string symmetry = @"[{0}]".format(_Symmetry);
            string priority = @"[{0}]".format(ValueRestorableHelper.WritePriority(_Priority));
            Misc.Undo.IValueRestorable otl = _OuterTolLower;
            Misc.Undo.IValueRestorable itl = _InnerTolLower;
            Misc.Undo.IValueRestorable n = _Nominal;
            Misc.Undo.IValueRestorable itu = _InnerTolUpper;
            Misc.Undo.IValueRestorable otu = _OuterTolUpper;
            string valueString = "OL:[{0}] IL:[{1}] N:[{2}] IU:[{3}] OU:[{4}]".format(
              otl.WriteValue()    // 0
              , itl.WriteValue()  // 1
              , n.WriteValue()    // 2
              , itu.WriteValue()  // 3
              , otu.WriteValue()  // 4
              );
            string val = "Tol:{0} Symm:{1} Priority:{2} Hide:{3}".format(
              valueString,            // 0
              symmetry,               // 1
              priority,               // 2
              inner_outer_lower_upper // 3
              );
            return val;
        }


        /// <summary>
        /// Reads eleven consecutive bracket pairs in the order UndoSupport_WriteValue writes them.
        /// It returns false as soon as one is missing or fails to parse.
        /// </summary>
        protected override bool UndoSupport_TryParseValueAndRestore(string s, int ndxStart, int ndxEnd)
        {
            int outerIndex, innerIndex;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            // Takes the text between the brackets. Max(0, ...) yields an empty string for adjacent
            // brackets instead of a negative length.
            string outerLowerString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string innerLowerString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string nominalString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string innerUpperString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string outerUpperString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string symmString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string priString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string hideInnerString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string hideOuterString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string hideLowerString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            ndxStart = innerIndex + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out outerIndex, out innerIndex))
                return false;

            string hideUpperString = s.Substring(outerIndex + 1, System.Math.Max(0, innerIndex - outerIndex - 1));

            // All four hide flags must parse as booleans before anything is applied.
            bool outer;
            if (!Boolean.TryParse(hideOuterString, out outer))
                return false;

            bool inner;
            if (!Boolean.TryParse(hideInnerString, out inner))
                return false;

            bool lower;
            if (!Boolean.TryParse(hideLowerString, out lower))
                return false;

            bool upper;
            if (!Boolean.TryParse(hideUpperString, out upper))
                return false;

            LimitsLib.Constraints.ToleranceSymmetry symm;
            if (!ATO.TryParse(symmString, out symm))
                return false;

            // ValueRestorableHelper.TryParsePriority reads the whole bracketed text. A successful
            // parse supplies the value read below.
            InnerOrOuter? pri;
            if (!ValueRestorableHelper.TryParsePriority(priString, 0, priString.Length, out pri))
                return false;

            // Priority and symmetry are assigned only when they differ, to avoid needless
            // SetPriority runs and symmetry events. Symmetry goes before the values, because
            // switching to symmetric imprints and would otherwise overwrite the restored values. A
            // false return from the value parsing below can follow these assignments.
            if (_Priority != pri.Value)
                _Priority = pri.Value;
            if (_Symmetry != symm)
                _Symmetry = symm;

            Misc.Undo.IValueRestorable otl = _OuterTolLower;
            Misc.Undo.IValueRestorable itl = _InnerTolLower;
            Misc.Undo.IValueRestorable n = _Nominal;
            Misc.Undo.IValueRestorable itu = _InnerTolUpper;
            Misc.Undo.IValueRestorable otu = _OuterTolUpper;
            if (!otl.TryParseValue(outerLowerString))
                return false;
            if (!itl.TryParseValue(innerLowerString))
                return false;
            if (!n.TryParseValue(nominalString))
                return false;
            if (!itu.TryParseValue(innerUpperString))
                return false;
            if (!otu.TryParseValue(outerUpperString))
                return false;
            
            // Hide flags go last. Each change reapplies priority bounds and the range for the
            // restored values.
            _HideInnerTolerances = inner;
            _HideOuterTolerances = outer;
            _HideLowerTolerances = lower;
            _HideUpperTolerances = upper;

            return true;
        }





        #region Constraint verification
        // NOTE: Used to check constraints but that really shouldn't be done because before all properties
        // are loaded we may or may not fall within the constraints depending on the order of property loading.

        void SuspendVerify()
        {
            // Only the outermost SuspendVerify clears the hit flag. Nested suspensions then share
            // one pending verification.
            if (m_suspendCtr_verify == 0)
                m_verifyHit = false;
            m_suspendCtr_verify++;
        }

        void ResumeVerify()
        {
            // Going below zero throws InvalidStateException. Verification reruns only when the
            // outermost resume finds a request recorded while suspended.
            m_suspendCtr_verify--;
            if (m_suspendCtr_verify < 0)
                throw new Misc.Exceptions.InvalidStateException("More calls to ResumeVerify() than to SuspendVerify()");
            if (m_suspendCtr_verify == 0)
            {
                if (m_verifyHit)
                    VerifyConstraints_Debug();
            }
        }

        /// <summary>
        /// Only records the request. No constraint is evaluated here.
        /// </summary>
        void VerifyConstraints_Debug()
        {
            m_verifyHit = true;
        }
        #endregion



        /// <summary>
        /// InitEventHandlers subscribes to this scalar's projected-value event. A scalar assigned
        /// later does not receive that handler here.
        /// </summary>
        public Scalar _Nominal { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IntervalProjector _NominalProjector { get { return (IntervalProjector)_Nominal._Projector; } set { _Nominal._Projector = value; } }

        public IntervalProjector _AppsRange { get; private set; }

        [System.ComponentModel.Browsable(false)]
        public IntervalProjector _AbsoluteRange { get { return (IntervalProjector)_AppsRange._ImageInterval._Projector; } }

        [System.ComponentModel.ReadOnly(true)]
        public string _AbsoluteRangeString { get { return _AbsoluteRange._ImageInterval.ToString(); } }

        /// <summary>
        /// Casts _Projector. It is valid only after a constructor has set it, and UpdateRange
        /// rewrites its bounds.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Interval3 _ToleranceRange { get { return ((IntervalProjector)_Projector)._ImageInterval; } }

        /// <summary>
        /// The five scalars are reached through the base by index. These accessors fix the mapping
        /// used throughout.
        /// </summary>
        private Scalar _OuterTolLower { get { return GetScalar(NDX_OUTERTOL_LOWER); } }

        private Scalar _InnerTolLower { get { return GetScalar(NDX_INNERTOL_LOWER); } }

        private Scalar _Zero { get { return GetScalar(NDX_ZERO); } }

        private Scalar _InnerTolUpper { get { return GetScalar(NDX_INNERTOL_UPPER); } }

        private Scalar _OuterTolUpper { get { return GetScalar(NDX_OUTERTOL_UPPER); } }

        /// <summary>
        /// Copies the projected outer offsets into the inner scalars while projected-value
        /// notifications are suspended. SetOuterToInnerValue does the reverse.
        /// </summary>
        public void SetInnerToOuterValue()
        {
            SuspendNotifyProjectedValueChanged();
            _InnerTolLower._Value = _OuterTolLower.GetProjectedScalarValue();
            _InnerTolUpper._Value = _OuterTolUpper.GetProjectedScalarValue();
            ResumeNotifyProjectedValueChanged();
        }

        public void SetOuterToInnerValue()
        {
            SuspendNotifyProjectedValueChanged();
            _OuterTolLower._Value = _InnerTolLower.GetProjectedScalarValue();
            _OuterTolUpper._Value = _InnerTolUpper.GetProjectedScalarValue();
            ResumeNotifyProjectedValueChanged();
        }
        
        /// <summary>
        /// The image interval of each tolerance's own projector. SetPriority edits these bounds and
        /// SaveState captures them. The cast requires the projectors built by InitProjectors.
        /// </summary>
        Interval3 _POuterTolLower
        {
            get { return ((IntervalProjector)(_OuterTolLower._Projector))._ImageInterval; }            
        }

        Interval3 _PInnerTolLower
        {
            get { return ((IntervalProjector)(_InnerTolLower._Projector))._ImageInterval; }            
        }

        Interval3 _PInnerTolUpper
        {
            get { return ((IntervalProjector)(_InnerTolUpper._Projector))._ImageInterval; }            
        }

        Interval3 _POuterTolUpper
        {
            get { return ((IntervalProjector)(_OuterTolUpper._Projector))._ImageInterval; }            
        }

        /// <summary>
        /// SetPriority runs before the field is stored. An unknown value throws there and leaves
        /// m_priority unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public InnerOrOuter _Priority
        {
            get { return m_priority; }
            set { SetPriority(value); m_priority = value; }
        }

        /// <summary>
        /// Serialized as "Symmetry". Setting it notifies only on change, which may imprint and
        /// always recomputes the range.
        /// </summary>
        [PSerialization.Attributes.PSerializedAs("Symmetry")]
        [PSerialization.Attributes.PSerializable]
        [System.ComponentModel.Browsable(false)]
        public LimitsLib.Constraints.ToleranceSymmetry _Symmetry
        {
            get { return m_symmetry; }
            set
            {
                bool hitNotify = m_symmetry != value;

                m_symmetry = value;

                if (hitNotify)
                    OnSymmetryChanged(EventArgs.Empty);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool _FixedSymmetry { get; set; }

        /// <summary>
        /// Symmetry applies only when it is selected and at least one full lower/upper pair is
        /// shown. With just one side visible, tolerances behave as independent.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool _UseSymmetry { get { return _CanUseSymmetry && _Symmetry == LimitsLib.Constraints.ToleranceSymmetry.SymmetricTolerances;} }

        bool _CanUseSymmetry { get { return ((_Show_InnerTolLower && _Show_InnerTolUpper) || (_Show_OuterTolLower && _Show_OuterTolUpper)); } }

        /// <summary>
        /// Raises the change event on every assignment, even when the value is unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool _LockInnerToOuterTolerance
        {
            get { return m_lockInnerToOuterTolerance; }
            set
            {
                m_lockInnerToOuterTolerance = value;
                OnLockInnerToOuterToleranceChanged(EventArgs.Empty);
            }
        }

        bool m_lockInnerToOuterTolerance;

        /// <summary>
        /// When both inner and outer are shown, this picks which one ToString prints. Null leaves
        /// the choice to the hide flags.
        /// </summary>
        public InnerOrOuter? _ToStringShortTolerance_ = null;

        /// <summary>
        /// Indices follow the axis order OL ≤ IL ≤ 0 ≤ IU ≤ OU that GetProjectedScalarValues
        /// checks.
        /// </summary>
        private const int NDX_OUTERTOL_LOWER = 0;
        private const int NDX_INNERTOL_LOWER = 1;
        private const int NDX_ZERO = 2;
        private const int NDX_INNERTOL_UPPER = 3;
        private const int NDX_OUTERTOL_UPPER = 4;

        /// <summary>
        /// Scratch buffer shared by GetNonTolProjected, ToString and RangeToString. Each call
        /// overwrites it.
        /// </summary>
        readonly decimal[] m_tmpValues = new decimal[5];

        /// <summary>
        /// Outer priority is the default until SetPriority or RestoreState changes it.
        /// </summary>
        InnerOrOuter m_priority = InnerOrOuter.Outer;
        LimitsLib.Constraints.ToleranceSymmetry m_symmetry;

        /// <summary>
        /// Depth counter and pending flag for SuspendVerify and ResumeVerify.
        /// </summary>
        int m_suspendCtr_verify;
        bool m_verifyHit = false;

        /// <summary>
        /// Set in OnPreDeSerialization. It decides whether OnSymmetryChanged imprints and whether
        /// OnPostDeSerialization resumes verification.
        /// </summary>
        bool m_deserializationEntered;

        #region Trackbar support

        /// <summary>
        /// Invalid until the trackbar reports a selection, so no value is highlighted at first.
        /// </summary>
        Misc.GUI.TrackBarPin m_selectedPin = Misc.GUI.TrackBarPin.Invalid;
        readonly Misc.GUI.TrackbarPinBarringInfo m_barringInfo = new Misc.GUI.TrackbarPinBarringInfo();
        Misc.GUI.TrackbarPins m_pinsImprintedWhenPushedByNeighbor;
        Misc.GUI.TrackbarPins m_pinsKeepingDistanceWhenPushedByRightNeighbor;
        Misc.GUI.TrackbarPins m_pinsKeepingDistanceWhenPushedByLeftNeighbor;
        Misc.GUI.TrackbarFenceColoring m_fenceColoring;
        Misc.GUI.TrackbarValueStringMode m_valueStringMode;
        #endregion

        /// <summary>
        /// Depth counter for SuppressImprint and RestoreImprint. Pre-serialization imprints only at
        /// zero.
        /// </summary>
        int m_ctrSuppressImprint;


        /// <summary>
        /// A pinned nominal whose raw value is 0 is never shown. Otherwise _HideNominal decides.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        bool _ShowNominal { get { return ((_IsNominalPinned && _Nominal._Value == 0) ? false : !_HideNominal); } }

        [System.ComponentModel.Browsable(false)]
        public bool _HideNominal { get; set; }

        #region Formatting

        /// <summary>
        /// In pin-value mode, lists each shown offset followed by a space and highlights the
        /// selected pin. Otherwise it formats the nominal plus one tolerance pair.
        /// </summary>
        public override string ToString()
        {
            string nominalString = _NumberFormatter.FormatDisplayString(_NominalValue, _NumericType, _Rounding);
            string space = TextHelper.Space;
            Misc.GUI.IHasTrackbarSupport trackbarSupport = this;

            if (trackbarSupport._ValueStringMode == Misc.GUI.TrackbarValueStringMode.PinValues)
            {
                StringBuilder sb = new StringBuilder();
                GetProjectedScalarValues(m_tmpValues);
                if (_Show_OuterTolLower)
                {
                    string valueString = _NumberFormatter.FormatDisplayString(m_tmpValues[NDX_OUTERTOL_LOWER], _NumericType, _Rounding);
                    if (m_selectedPin == Misc.GUI.TrackBarPin.OuterMin)
                        valueString = Msg.F(Str._R0_.HighlightedNumber, (Literal)valueString).ToTranslatedString();
                    sb.Append(valueString + space);
                }
                if (_Show_InnerTolLower)
                {
                    string valueString = _NumberFormatter.FormatDisplayString(m_tmpValues[NDX_INNERTOL_LOWER], _NumericType, _Rounding);
                    if (m_selectedPin == Misc.GUI.TrackBarPin.InnerMin)
                        valueString = Msg.F(Str._R0_.HighlightedNumber, (Literal)valueString).ToTranslatedString();
                    sb.Append(valueString + space);
                }
                if (_Show_InnerTolUpper)
                {
                    string valueString = _NumberFormatter.FormatDisplayString(m_tmpValues[NDX_INNERTOL_UPPER], _NumericType, _Rounding);
                    if (m_selectedPin == Misc.GUI.TrackBarPin.InnerMax)
                        valueString = Msg.F(Str._R0_.HighlightedNumber, (Literal)valueString).ToTranslatedString();
                    sb.Append(valueString + space);
                }
                if (_Show_OuterTolUpper)
                {
                    string valueString = _NumberFormatter.FormatDisplayString(m_tmpValues[NDX_OUTERTOL_UPPER], _NumericType, _Rounding);
                    if (m_selectedPin == Misc.GUI.TrackBarPin.OuterMax)
                        valueString = Msg.F(Str._R0_.HighlightedNumber, (Literal)valueString).ToTranslatedString();
                    sb.Append(valueString + space);
                }
                return sb.ToString();
            }

            // With a side hidden, the tolerance text is wrapped in parentheses after the nominal.
            // For example, nominal 10 with only an upper of 0.5 gives "10 (0.5)".
            bool oneSided = _HideLowerTolerances || _HideUpperTolerances;
            InnerOrOuter whichTolerance;
            // The short-tolerance override applies only when neither kind is hidden. Otherwise
            // inner is used when outer is hidden, and outer in all other cases.
            if (_ToStringShortTolerance_.HasValue && !_HideOuterTolerances && !_HideInnerTolerances)
                whichTolerance = _ToStringShortTolerance_.Value;
            else
                whichTolerance = (_HideOuterTolerances ? InnerOrOuter.Inner : InnerOrOuter.Outer);

            // For example, nominal 10 with outer ±0.5 gives "10 +/-0.5" in tolerance mode. Range
            // mode shows the absolute limits instead.
            string toleranceString = (_DisplayMode == default(ToleranceDisplayMode)
                ? ToleranceToString(whichTolerance)
                : RangeToString(whichTolerance));

            if (oneSided)
            {
                if (_ShowNominal)
                    return nominalString + space + TextHelper.SurroundWith_Parens(toleranceString);
                return toleranceString;
            }
            if (_ShowNominal)
                return nominalString + space + toleranceString;
            return toleranceString;
        }

        /// <summary>
        /// Adds the nominal back to each offset with overflow protection. For example, offsets -0.5
        /// and 0.3 with nominal 10 give 9.5 and 10.3, passed to the WideRange message. If the
        /// chosen kind is hidden, the result is an empty string.
        /// </summary>
        private string RangeToString(InnerOrOuter whichTolerance)
        {
            StringBuilder sb = new StringBuilder();
            GetProjectedScalarValues(m_tmpValues);
            bool useOuter = whichTolerance == InnerOrOuter.Outer && !_HideOuterTolerances;
            bool useInner = whichTolerance == InnerOrOuter.Inner && !_HideInnerTolerances;
            int ndxLower = -1;
            int ndxUpper = -1;
            if (useOuter)
            {
                ndxLower = NDX_OUTERTOL_LOWER;
                ndxUpper = NDX_OUTERTOL_UPPER;
            }
            else if (useInner)
            {
                ndxLower = NDX_INNERTOL_LOWER;
                ndxUpper = NDX_INNERTOL_UPPER;
            }

            if (ndxLower >= 0 && ndxUpper >= 0)
            {
                decimal min = Misc.Math.Math.Add_OverflowProtected(m_tmpValues[ndxLower], _NominalValue, _NumericType);
                decimal max = Misc.Math.Math.Add_OverflowProtected(m_tmpValues[ndxUpper], _NominalValue, _NumericType);
                string minString = _NumberFormatter.FormatDisplayString(min, _NumericType, _Rounding);
                string maxString = _NumberFormatter.FormatDisplayString(max, _NumericType, _Rounding);
                sb.Append(Msg.F(Str.R0_R1.WideRange, (Literal)minString, (Literal)maxString).ToTranslatedString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads the pair through the public getters, so symmetry mirroring applies. An unknown
        /// kind falls back to outer.
        /// </summary>
        private string ToleranceToString(InnerOrOuter whichTolerance)
        {
            decimal upper;
            decimal lower;
            switch (whichTolerance)
            {
                case InnerOrOuter.Inner:
                    lower = _InnerTol_Lower;
                    upper = _InnerTol_Upper;
                    break;
                case InnerOrOuter.Outer:
                default:
                    lower = _OuterTol_Lower;
                    upper = _OuterTol_Upper;
                    break;
            }

            decimal upperNormalized = Misc.Math.DecimalHelper.Normalize(upper);
            decimal lowerNormalized = Misc.Math.DecimalHelper.Normalize(lower);
            string upperString = _NumberFormatter.FormatDisplayString(upperNormalized, _NumericType, _Rounding);
            // With one side hidden, only the other side's value is printed, with no sign prefix.
            if (_HideLowerTolerances)
                return upperString;
            if (_HideUpperTolerances)
                return _NumberFormatter.FormatDisplayString(lowerNormalized, _NumericType, _Rounding);

            // Independent tolerances usually print as "+upper/ lower". For example, 0.3 and -0.2
            // give "+0.3/ -0.2". "+/-" is used only when the negated upper text equals the lower
            // part.
            if (_Symmetry == LimitsLib.Constraints.ToleranceSymmetry.IndependentTolerances)
            {
                string lowerString = _NumberFormatter.FormatDisplayString(lowerNormalized, _NumericType, _Rounding);
                string negatedUpper = string.Format("-{0}", upperString);
                string lowerPart = string.Format(" {0}", lowerString);
                if (lowerNormalized == 0)
                    lowerPart = "-" + lowerPart;
                if (negatedUpper == lowerPart)
                    return string.Format("+/-{0}", upperString);
                return string.Format("+{0}/{1}", upperString, lowerPart);
            }
            // Symmetric mode always prints the upper value behind "+/-".
            return string.Format("+/-{0}", upperString);
        }

        #endregion

        #region Serialized value

        /// <summary>
        /// Serialized as "ValueAndTolerances". OnPreSerialization and AddSignature refresh it, and
        /// OnPostDeSerialization reads it.
        /// </summary>
        [PSerialization.Attributes.PSerializedAs("ValueAndTolerances")]
        [PSerialization.Attributes.DefaultValueOnErrorProvidedBy("GetSerializedValueOnError")]
        [PSerialization.Attributes.PSerializable]
        private SerializedValue _SerializedValue { get; set; }

        /// <summary>
        /// Named by the attribute above as the fallback provider. It snapshots the current scalars.
        /// </summary>
        private SerializedValue GetSerializedValueOnError()
        {
            return new SerializedValue(this);
        }

        /// <summary>
        /// Snapshot of the raw, unprojected nominal and tolerance values, plus a compact text form
        /// and its parsers.
        /// </summary>
        private class SerializedValue
        {
            public decimal _Nominal { get; set; }
            public decimal _InnerMin { get; set; }
            public decimal _InnerMax { get; set; }
            public decimal _OuterMin { get; set; }
            public decimal _OuterMax { get; set; }

            public SerializedValue(ToleranceIntervalWithNominal2 src)
            {
                _Nominal = src._Nominal._Value;
                _InnerMin = src._InnerTolLower._Value;
                _InnerMax = src._InnerTolUpper._Value;
                _OuterMin = src._OuterTolLower._Value;
                _OuterMax = src._OuterTolUpper._Value;
            }

            private SerializedValue()
            {
            }

            /// <summary>
            /// Error fallback that zeroes every field.
            /// </summary>
            [PSerialization.Attributes.ProvidesDefaultValueOnError]
            private static SerializedValue ProvideDefaultValueOnError()
            {
                SerializedValue val = new SerializedValue();
                val._InnerMax = 0;
                val._InnerMin = 0;
                val._OuterMax = 0;
                val._OuterMin = 0;
                val._Nominal = 0;
                return val;
            }

            /// <summary>
            /// Formats "nominal inner outer". For example, nominal 10, inner ±0.1 and outer
            /// 0.5/-0.3 give "10 +/-0.1 +0.5/-0.3". A positive min is treated as 0, and a zero min
            /// is written "-0" so it compares against the negated max text.
            /// </summary>
            public override string ToString()
            {
                decimal outerMax = Misc.Math.DecimalHelper.Normalize(_OuterMax);
                decimal outerMin = Misc.Math.DecimalHelper.Normalize(_OuterMin);
                decimal innerMax = Misc.Math.DecimalHelper.Normalize(_InnerMax);
                decimal innerMin = Misc.Math.DecimalHelper.Normalize(_InnerMin);
                decimal nominal = Misc.Math.DecimalHelper.Normalize(_Nominal);
                if (outerMin > 0)
                    outerMin = 0;
                if (innerMin > 0)
                    innerMin = 0;

                bool invalid = false;

                string outerString;
                string negatedOuterMax = string.Format("-{0}", outerMax);
                string outerMinString = string.Format("{0}", outerMin);
                if (outerMin == 0)
                    outerMinString = "-" + outerMinString;
                // Equal texts mean a symmetric pair, written "+/-max". Otherwise the form is
                // "+max/min", which is invalid if the min text does not start with '-'.
                if (negatedOuterMax == outerMinString)
                {
                    outerString = string.Format("+/-{0}", outerMax);
                    if (outerMax < 0)
                        invalid = true;
                }
                else
                {
                    outerString = string.Format("+{0}/{1}", outerMax, outerMinString);
                    if (outerMinString[0] != '-')
                        invalid = true;
                }

                string innerString;
                string negatedInnerMax = string.Format("-{0}", innerMax);
                string innerMinString = string.Format("{0}", innerMin);
                if (innerMin == 0)
                    innerMinString = "-" + innerMinString;
                if (negatedInnerMax == innerMinString)
                {
                    innerString = string.Format("+/-{0}", innerMax);
                    if (innerMax < 0)
                        invalid = true;
                }
                else
                {
                    innerString = string.Format("+{0}/{1}", innerMax, innerMinString);
                    if (innerMinString[0] != '-')
                        invalid = true;
                }

                string value = string.Format("{0} {1} {2}", nominal, innerString, outerString);
                // Invalid text is not returned. It throws AssertionFailedException with all raw
                // values.
                if (invalid)
                    throw new Misc.Exceptions.AssertionFailedException(
                        "Tolerance not correctly serialized: Value is '{0}' from tolerances N:{1}, OMax:{2}, OMin: {3}, IMax : {4}, IMin: {5}",
                        value, _Nominal, _OuterMax, _OuterMin, _InnerMax, _InnerMin);
                return value;
            }

            /// <summary>
            /// Preferred format: a number, then two tolerance groups, all parsed with the decimal
            /// recognizer and whitespace separators. Each parsed lower part is negated before
            /// storing.
            /// </summary>
            private static bool TryParseFirst(string s, out SerializedValue val)
            {
                val = null;
                int ndx;
                object nominalObject;
                if (!s_numParser(s, 0, s.Length, WS, out ndx, out nominalObject))
                    return false;
                decimal nominal = (decimal)nominalObject;

                decimal innerMax, innerMin;
                if (!Misc.Parsing.AtomParsing.TryParseTolerance<decimal>(s, ndx, s.Length, WS, out ndx, s_numParser, out innerMax, out innerMin))
                    return false;
                innerMin = -innerMin;

                decimal outerMax, outerMin;
                if (!Misc.Parsing.AtomParsing.TryParseTolerance<decimal>(s, ndx, s.Length, WS, out ndx, s_numParser, out outerMax, out outerMin))
                    return false;
                outerMin = -outerMin;

                val = new SerializedValue();
                val._Nominal = nominal;
                val._InnerMin = innerMin;
                val._InnerMax = innerMax;
                val._OuterMin = outerMin;
                val._OuterMax = outerMax;
                return true;
            }

            /// <summary>
            /// Return the first index at or after ndx that is, or for SkipNonWS is not, whitespace.
            /// Both return s.Length when none exists.
            /// </summary>
            private static int SkipWS(string s, int ndx)
            {
                for (int i = ndx; i < s.Length; i++)
                    if (!char.IsWhiteSpace(s[i]))
                        return i;
                return s.Length;
            }

            private static int SkipNonWS(string s, int ndx)
            {
                for (int i = ndx; i < s.Length; i++)
                    if (char.IsWhiteSpace(s[i]))
                        return i;
                return s.Length;
            }

            /// <summary>
            /// Returns null when the start is at or past the end. A missing token therefore makes
            /// the later parse fail instead of throwing.
            /// </summary>
            private static string ExtractSubstring(string s, int ndxStart, int ndxEnd)
            {
                if (ndxStart < 0 || ndxStart >= s.Length)
                    return null;
                if (ndxEnd < 0 || ndxEnd > s.Length)
                    return null;
                return s.Substring(ndxStart, ndxEnd - ndxStart);
            }

            /// <summary>
            /// Skips everything before the first digit or '.', dropping "+" or "+/-" prefixes. The
            /// rest is split at '/'. For example, "+0.5/-0.3" gives max 0.5 and min -0.3, and
            /// "+/-0.1" gives max 0.1 and min -0.1. The max is forced non-negative and the min
            /// non-positive.
            /// </summary>
            private static bool ParseGroup(string s, out decimal minVal, out decimal maxVal)
            {
                minVal = maxVal = 0;
                if (s == null)
                    return false;

                int ndxFirst = -1;
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    if (char.IsDigit(c) || c == '.')
                    {
                        ndxFirst = i;
                        break;
                    }
                }
                if (ndxFirst < 0)
                    return false;

                s = s.Substring(ndxFirst);
                int ndxSlash = s.IndexOf('/');
                string maxString;
                string minString;
                if (ndxSlash < 0)
                {
                    maxString = s;
                    minString = null;
                }
                else
                {
                    maxString = s.Substring(0, ndxSlash);
                    minString = s.Substring(ndxSlash + 1);
                }

                decimal max;
                if (!decimal.TryParse(maxString, out max))
                    return false;
                if (max < 0)
                    max = -max;

                decimal min = -max;
                if (minString != null)
                {
                    if (!decimal.TryParse(minString, out min))
                        return false;
                    if (min > 0)
                        min = -min;
                }

                minVal = min;
                maxVal = max;
                return true;
            }

            /// <summary>
            /// Fallback for text the first parser rejects. It splits on whitespace into nominal,
            /// inner group and outer group, each parsed with decimal.TryParse and the current
            /// culture.
            /// </summary>
            private static bool TryParseAlternative(string s, out SerializedValue val)
            {
                val = null;
                string[] parts = new string[3];
                int ndxStart = SkipWS(s, 0);
                int ndxEnd = SkipNonWS(s, ndxStart);
                parts[0] = ExtractSubstring(s, ndxStart, ndxEnd);
                ndxStart = SkipWS(s, ndxEnd);
                ndxEnd = SkipNonWS(s, ndxStart);
                parts[1] = ExtractSubstring(s, ndxStart, ndxEnd);
                ndxStart = SkipWS(s, ndxEnd);
                ndxEnd = SkipNonWS(s, ndxStart);
                parts[2] = ExtractSubstring(s, ndxStart, ndxEnd);

                decimal nominal;
                if (!decimal.TryParse(parts[0], out nominal))
                    return false;

                decimal innerMin, innerMax;
                if (!ParseGroup(parts[1], out innerMin, out innerMax))
                    return false;

                decimal outerMin, outerMax;
                if (!ParseGroup(parts[2], out outerMin, out outerMax))
                    return false;

                SerializedValue result = new SerializedValue();
                result._Nominal = nominal;
                result._OuterMax = outerMax;
                result._OuterMin = outerMin;
                result._InnerMax = innerMax;
                result._InnerMin = innerMin;
                val = result;
                return true;
            }

            /// <summary>
            /// Tries the preferred format first. If that fails, the alternative parse is attempted,
            /// and a two-entry warning is logged saying whether and how the value was recovered. A
            /// handled exception yields false with val null, and others are rethrown.
            /// </summary>
            public static bool TryParse(string s, out SerializedValue val)
            {
                try
                {
                    if (TryParseFirst(s, out val))
                        return true;

                    bool recovered = TryParseAlternative(s, out val);
                    Logging.Log.LogEntryList entries = new Logging.Log.LogEntryList(Logging.Log.LogType.Warning);
                    entries.add(0, Msg.L("@Type {0} failed to parse the serialzed value '{1}'.",
                        Misc.Reflection.Reflection.Name.get(typeof(ToleranceIntervalWithNominal2)), s));
                    if (recovered)
                    {
                        string recoveredString = val.ToString();
                        entries.add(1, Msg.L("@Recovered value will be interpreted as '{0}'.", recoveredString));
                    }
                    else
                        entries.add(1, Msg.L("@Value could not be recovered and a default value will be used."));
                    Logging.Log.write(entries);
                    return recovered;
                }
                catch (Exception ex)
                {
                    val = null;
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                        throw;
                    return false;
                }
            }

            /// <summary>
            /// Decimal parser and whitespace separators shared by TryParseFirst.
            /// </summary>
            private static readonly Misc.Parsing.RecognizerAndParser s_numParser = Misc.Parsing.AtomParsing.findRecognizerAndParser(typeof(decimal));
            private static readonly string[] WS = new string[] { " ", "\r", "\n", "\t" };
        }

        #endregion

        /// <summary>
        /// Construction defaults. Nominal and apps bounds are absolute values, and the four
        /// tolerances are offsets from the nominal.
        /// </summary>
        public class Defaults
        {
            [PSerialization.Attributes.PSerializable]
            public decimal Apps_Min;
            [PSerialization.Attributes.PSerializable]
            public decimal Apps_Max;
            [PSerialization.Attributes.PSerializable]
            public decimal LowerTol_Outer;
            [PSerialization.Attributes.PSerializable]
            public decimal UpperTol_Outer;
            [PSerialization.Attributes.PSerializable]
            public decimal LowerTol_Inner;
            [PSerialization.Attributes.PSerializable]
            public decimal UpperTol_Inner;
            [PSerialization.Attributes.PSerializable]
            public decimal Nominal;
            [PSerialization.Attributes.PSerializable]
            public LimitsLib.Constraints.ToleranceSymmetry Symmetry;

            public Defaults(Defaults src)
            {
                LowerTol_Outer = src.LowerTol_Outer;
                UpperTol_Outer = src.UpperTol_Outer;
                LowerTol_Inner = src.LowerTol_Inner;
                UpperTol_Inner = src.UpperTol_Inner;
                Nominal = src.Nominal;
                Symmetry = src.Symmetry;
                Apps_Min = src.Apps_Min;
                Apps_Max = src.Apps_Max;
            }

            /// <summary>
            /// Captures the instance's tolerances through the public getters, so symmetric mode
            /// stores mirrored upper values, together with the raw apps bounds.
            /// </summary>
            public Defaults(ToleranceIntervalWithNominal2 src)
            {
                LowerTol_Outer = src._OuterTol_Lower;
                UpperTol_Outer = src._OuterTol_Upper;
                LowerTol_Inner = src._InnerTol_Lower;
                UpperTol_Inner = src._InnerTol_Upper;
                Nominal = (decimal)src._Nominal;
                Symmetry = src._Symmetry;
                Apps_Min = (decimal)src._AppsRange._ImageInterval._Min;
                Apps_Max = (decimal)src._AppsRange._ImageInterval._Max;
            }

            public Defaults()
            {
            }

            /// <summary>
            /// Fills every field with fixed values and independent symmetry. The offsets keep the
            /// order outer lower &lt; inner lower &lt; 0 &lt; inner upper &lt; outer upper.
            /// </summary>
            public static Defaults MakeGarbage()
            {
                Defaults defaults = new Defaults();
                defaults.Apps_Min = -88888;
                defaults.Apps_Max = 88888;
                defaults.Nominal = 55555;
                defaults.LowerTol_Outer = -22222;
                defaults.UpperTol_Outer = 22222;
                defaults.LowerTol_Inner = -11111;
                defaults.UpperTol_Inner = 11111;
                defaults.Symmetry = LimitsLib.Constraints.ToleranceSymmetry.IndependentTolerances;
                return defaults;
            }
        }
    }
}
