/*
 * Holds a numeric interval as two scalars in the Projectable base, with min at index 0 and max at
 * index 1, and works out projected bounds by chaining the scalar's own projection, the optional
 * interval projector, a tolerance-mode clamp and rounding. Serialization reads and writes the raw
 * decimal values through _Min and _Max. A trackbar control reaches this class only through the
 * explicit IHasTrackbarSupport members, which forward to protected virtual members so subclasses
 * can change the behaviour. Reading a pin gives a projected value, but setting a pin writes the
 * raw scalar value. NotifySelectedPin records the pin the control reports, and ToString uses it to
 * pick which end to highlight.
 */
using Misc.GUI;
using Misc.Reflection;
using Misc.Text;
using Misc.Undo;
using Selmerix.Localization;
using System;

namespace LimitsLib.Constraints2
{
    public class Interval3 : Projectable, IHasTrackbarSupport
    {
        /// <summary>
        /// Indices into the base scalar array; they match the order in which both base constructors
        /// and SetMinMax pass the scalars, min first and then max.
        /// </summary>
        private const int NDX_MIN = 0;
        private const int NDX_MAX = 1;

        /// <summary>
        /// Set only by constructors. When true, the projected min is clamped to at most 0 and the
        /// projected max to at least 0, so the interval always holds zero; the trackbar also gets
        /// an internal optimum pin and symmetric pin movement.
        /// </summary>
        private readonly bool m_useToleranceMode;
        private TrackbarFenceColoring m_fenceColoring;
        private TrackbarValueStringMode m_valueStringMode;
        /// <summary>
        /// These three pin sets are only stored and handed back through the matching
        /// IHasTrackbarSupport properties; nothing else in this class reads them.
        /// </summary>
        private TrackbarPins m_pinsImprintedWhenPushedByNeighbor;
        private TrackbarPins m_pinsKeepingDistanceWhenPushedByRightNeighbor;
        private TrackbarPins m_pinsKeepingDistanceWhenPushedByLeftNeighbor;

        /// <summary>
        /// Serialized as a plain decimal rather than a Scalar object; both accessors go through
        /// _Min, so loading writes _Value on the scalar that _Min returns.
        /// </summary>
        [PSerialization.PXmlFormatting(SingleLine = true)]
        [PSerialization.Attributes.PSerializable]
        [PSerialization.Attributes.PSerializedAs("Min")]
        private decimal _SerializedMin
        {
            get { return _Min._Value; }
            set { _Min._Value = value; }
        }

        [PSerialization.Attributes.PSerializedAs("Max")]
        [PSerialization.Attributes.PSerializable]
        [PSerialization.PXmlFormatting(SingleLine = true)]
        private decimal _SerializedMax
        {
            get { return _Max._Value; }
            set { _Max._Value = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Scalar _Min
        {
            // The setter replaces both scalars in one SetMinMax call and passes the current max
            // back unchanged; the _Max setter does the same with the current min.
            get { return GetScalar(NDX_MIN); }
            set { SetMinMax(value,GetScalar(NDX_MAX)); }
        }

        [System.ComponentModel.Browsable(false)]
        public Scalar _Max
        {
            get { return GetScalar(NDX_MAX); }
            set { SetMinMax(GetScalar(NDX_MIN), value); }
        }
        /// <summary>
        /// The array order must stay min then max, or NDX_MIN and NDX_MAX would address the wrong
        /// bound.
        /// </summary>
        public void SetMinMax(Scalar min, Scalar max)
        {
            SetScalars(new Scalar[]{min, max});
        }

        /// <summary>
        /// Unlike SetMinMax, this keeps the existing scalar objects and only writes their _Value
        /// fields.
        /// </summary>
        public void SetMinMaxValues(decimal min, decimal max)
        {
            _Min._Value = min;
            _Max._Value = max;
        }

        /// <summary>
        /// Starts as the none value, so ToString shows the wide-range text until NotifySelectedPin
        /// reports a real pin.
        /// </summary>
        private TrackBarPin m_selectedPin = TrackBarPin.__ALL__NONE__INVALID__ON_SELECTION__;
        /// <summary>
        /// Fixed at construction and exposed read-only through _TrackbarBarringInfo.
        /// </summary>
        private TrackbarPinBarringInfo m_trackbarBarringInfo = new TrackbarPinBarringInfo(TrackbarBarringMode.NotAllowForDirectedPinToCrossNonDirectedPin);
        
        /// <summary>
        /// Spans the full range of the numeric type, from its min scalar to its max scalar, with
        /// tolerance mode off.
        /// </summary>
        public Interval3(System.Type numericType)
            : base(Scalar.NewMinScalar(numericType), new Scalar[] { Scalar.NewMaxScalar(numericType) })
        {
            InitEventHandlers();
        }

        public Interval3(Scalar min, Scalar max, bool useToleranceMode)
            : base(min, new Scalar[] { max })
        {
            // Both bounds must share one numeric type; the message names both types for diagnosis.
            if (min._NumericType != max._NumericType)
            {
                throw new System.ArgumentException(
                    string.Format("min and max have different numeric types (min = {0}, max = {1}).", 
                                  Misc.Reflection.Reflection.Name.get(min._NumericType),
                                  Misc.Reflection.Reflection.Name.get(max._NumericType))
                );
            }
                        
            // These assignments go through the property setters, so both scalars are set again
            // through SetMinMax after the base constructor has received them.
            _Min = min;
            _Max = max;

            m_useToleranceMode = useToleranceMode;

            InitEventHandlers();
        }

        public Interval3(Scalar min, Scalar max)
            : this(min, max, false)
        {
            
        }

        /// <summary>
        /// Scalar state comes from the base copy constructor, and only tolerance mode is copied
        /// here; hide flags, fence coloring, value string mode, pin sets and the selected pin are
        /// not copied by this constructor and start at their defaults.
        /// </summary>
        public Interval3(Interval3 src)
            : base((Projectable)src)
        {
            m_useToleranceMode = src._UseToleranceMode;

            InitEventHandlers();
        }

        /// <summary>
        /// Same full-type range as the Type constructor, built through the two-argument
        /// constructor, so tolerance mode is off.
        /// </summary>
        public static Interval3 NewMaxInterval(System.Type numericType)
        {
            return new Interval3(Scalar.NewMinScalar(numericType),
                                 Scalar.NewMaxScalar(numericType)
            );
        }

        protected override void GetProjectedScalarValues(decimal[] values)
        {
            // Fills the base's array by index, so the array must have at least two slots.
            GetProjectedRange(out values[NDX_MIN], out values[NDX_MAX]);
        }

        public virtual void GetProjectedRange(out decimal min, out decimal max)
        {
            min = GetProjectedMin();
            max = GetProjectedMax();
        }

        /// <summary>
        /// Order matters: the scalar's own projection comes first, then the interval projector,
        /// then the tolerance clamp, then rounding. For example, in tolerance mode a min that
        /// projects to 2.5 is clamped to 0 before rounding; without tolerance mode it is passed to
        /// _Rounding.Round as 2.5.
        /// </summary>
        public virtual decimal GetProjectedMin()
        {
            decimal valMin = _Min.GetProjectedScalarValue();

            if (_Projector != null)
            {
                valMin = _Projector.GetProjectedValue(valMin);
            }

            if (_UseToleranceMode && valMin > 0)
            {
                valMin = 0;
            }

            return _Rounding.Round(valMin);
        }

        /// <summary>
        /// Mirrors GetProjectedMin. In tolerance mode a projected max of -1.2 becomes 0 before
        /// rounding, so the max never falls below zero.
        /// </summary>
        public virtual decimal GetProjectedMax()
        {
            decimal valMax = _Max.GetProjectedScalarValue();

            if (_Projector != null)
            {
                valMax = _Projector.GetProjectedValue(valMax);
            }

            if (_UseToleranceMode && valMax < 0)
            {
                valMax = 0;
            }

            return _Rounding.Round(valMax);
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _PMin
        {
            // Recomputed on every read; nothing is cached.
            get { return GetProjectedMin(); }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _PMax
        {
            get { return GetProjectedMax(); }
        }

        /// <summary>
        /// Writes text of the form MIN:[a] MAX:[b]. The parser reads only the bracket contents in
        /// this order, so the labels are not checked. The casts throw InvalidCastException if a
        /// scalar does not implement IValueRestorable.
        /// </summary>
        protected override string UndoSupport_WriteValue()
        {
            IValueRestorable val_min = (IValueRestorable)_Min;
            IValueRestorable val_max = (IValueRestorable)_Max;
            return string.Format("MIN:[{0}] MAX:[{1}]",
                                    val_min.WriteValue(),
                                    val_max.WriteValue());
        }

        /// <summary>
        /// Finds the first bracket pair within the given span and hands its inside to the min
        /// scalar, then searches again just after that closing bracket for the max. For "MIN:[3]
        /// MAX:[7]" the two parts are "3" and "7". If the max part fails, the min value parsed
        /// before it stays applied.
        /// </summary>
        protected override bool UndoSupport_TryParseValueAndRestore(string s, int ndxStart, int ndxEnd)
        {
            int ndxOpenStart;
            int ndxCloseStart;

            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out ndxOpenStart, out ndxCloseStart))
            {
                return false;
            }

            IValueRestorable val_min = (IValueRestorable)_Min;
            if (!val_min.TryParseValue(s.Substring(ndxOpenStart + 1, ndxCloseStart - ndxOpenStart - 1)))
            {
                return false;
            }

            ndxStart = ndxCloseStart + 1;
            if (!Misc.Text.Strings.FindBracketPair(s, ndxStart, ndxEnd, '[', ']', 0, out ndxOpenStart, out ndxCloseStart))
            {
                return false;
            }

            IValueRestorable val_max = (IValueRestorable)_Max;
            if (!val_max.TryParseValue(s.Substring(ndxOpenStart + 1, ndxCloseStart - ndxOpenStart - 1)))
            {
                return false;
            }

            return true;
        }
        public override bool Equals(object obj)
        {
            // Only another Interval3 can be equal; a null or any other type returns false before
            // the base comparison runs.
            Interval3 cst = obj as Interval3;

            if (object.ReferenceEquals(cst, null))
            {
                return false;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Defers to the base so that equal objects keep equal hash codes, matching Equals.
            return base.GetHashCode();
        }
        public override string ToString()
        {
            // Both texts come from projected, rounded values, so they match what the trackbar
            // reads rather than the raw scalar values.
            string min = _NumberFormatter.FormatDisplayString(GetProjectedMin(), _NumericType, _Rounding);
            string max = _NumberFormatter.FormatDisplayString(GetProjectedMax(), _NumericType, _Rounding);

            if (_ShowRightPin && _ShowLeftPin)
            {
                // A highlight is shown only in VB value-string mode and only when the selected pin
                // is left or right; any other case falls through to the wide-range message.
                bool val_bar = ((IHasTrackbarSupport)this)._ValueStringMode == TrackbarValueStringMode.VB;

                if ((
                    val_bar && m_selectedPin == TrackBarPin.__LEFT__PIN__
                    ))
                {
                    return Msg.F(Str._R0_R1.LeftHighlightRange, (Literal)min, (Literal)max).ToTranslatedString();
                }
                else if (val_bar && m_selectedPin == TrackBarPin.__RIGHT__PIN__)
                {
                    return Msg.F(Str.R0_R1_.RightHighlightRange, (Literal)min, (Literal)max).ToTranslatedString();
                }
                else
                {
                    return Msg.F(Str.R0_R1.WideRange, (Literal)min, (Literal)max).ToTranslatedString();
                }
            }
            else if (_ShowLeftPin)
            {
                // With one pin hidden, only the visible bound is shown, without range formatting.
                return min.ToString();
            }
            else if (_ShowRightPin)
            {
                return max.ToString();
            }
            return string.Format(" -- no pin -- ");
        }

        [System.ComponentModel.Browsable(false)]
        public bool _UseToleranceMode
        {
            get
            {
                return m_useToleranceMode;
            }
        }

        /// <summary>
        /// The left pin maps to the projected min and the right pin to the projected max. The none
        /// and invalid pins throw InvalidOperationException. The max, optimum and reverse-optimum
        /// pins throw NotSupportedException even in tolerance mode, where the optimum pin is listed
        /// as internal. Range-only and any unknown value throw IllegalDefaultCase.
        /// </summary>
        protected virtual decimal TrackbarGetValue(TrackBarPin pin)
        {
            switch (pin)
            {
                case TrackBarPin.__ALL__NONE__INVALID__ON_SELECTION__:
                case TrackBarPin.__INVALID_PIN__:
                    {
                        throw new System.InvalidOperationException(
                                string.Format("Cannot get value for pin {0}", pin));
                    }
                case TrackBarPin.__LEFT__PIN__:
                    {
                        return GetProjectedMin();
                    }

                case TrackBarPin.__MAX__PIN__:
                case TrackBarPin.__OPTIMUM__PIN__:
                case TrackBarPin.__REVERSE__OPTIMUM__PIN__:
                    {
                        throw new System.NotSupportedException(
                                string.Format(
                                    "Getting the pin {0} on an instance of type {1} is not supported",
                                    pin,
                                    Misc.Reflection.Reflection.Name.get(GetType())));
                    }
                case TrackBarPin.__RIGHT__PIN__:
                    {
                        return GetProjectedMax();
                    }
                case TrackBarPin.__RANGE_ONLY__:
                default:
                    {
                        throw new Misc.Exceptions.IllegalDefaultCase(pin);
                    }
            }
        }

        /// <summary>
        /// Writes the raw scalar value with no reverse projection, so after a set a get can return
        /// a different number when a projector, tolerance clamp or rounding applies.
        /// </summary>
        protected virtual void TrackbarSetValue(TrackBarPin pin, decimal val)
        {
            switch (pin)
            {
                case TrackBarPin.__ALL__NONE__INVALID__ON_SELECTION__:
                case TrackBarPin.__INVALID_PIN__:
                    {
                        throw new System.InvalidOperationException(
                                string.Format( "Cannot set value on pin {0}", pin));

                    }
                case TrackBarPin.__LEFT__PIN__:
                    {
                        _Min._Value = val;
                        break;
                    }

                case TrackBarPin.__MAX__PIN__:
                case TrackBarPin.__OPTIMUM__PIN__:
                case TrackBarPin.__REVERSE__OPTIMUM__PIN__:
                    {
                        throw new System.NotSupportedException(
                                string.Format(
                                    "Setting the pin {0} on an instance of type {1} is not supported",
                                    pin,
                                    Misc.Reflection.Reflection.Name.get(GetType())));
                    }

                case TrackBarPin.__RIGHT__PIN__:
                    {
                        _Max._Value = val;
                        break;
                    }
                case TrackBarPin.__RANGE_ONLY__:
                default:
                    {
                        throw new Misc.Exceptions.IllegalDefaultCase(pin);
                    }
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool _HideLeftPin { get; set; }
        [System.ComponentModel.Browsable(false)]
        public bool _HideRightPin { get; set; }

        [System.ComponentModel.Browsable(false)]
        public bool _ShowLeftPin { get { return !_HideLeftPin; } }
        [System.ComponentModel.Browsable(false)]
        public bool _ShowRightPin { get { return !_HideRightPin; } }

        /// <summary>
        /// Without a projector the trackbar limit is the base's _MinScalarValue; with an
        /// IntervalProjector it is the projector's image range min; any other projector type throws
        /// NotSupportedException.
        /// </summary>
        protected virtual decimal GetTrackbarConstraintMin()
        {
            if (_Projector == null)
            {
                return this._MinScalarValue;
            }
            else if(_Projector is IntervalProjector)
            {
                IntervalProjector pr = (IntervalProjector)_Projector;

                return pr.GetImageRangeMin();
            }
            else
            {
                throw new NotSupportedException(string.Format("The projector type {0} does not support getting the image range", Misc.Reflection.Reflection.Name.get(_Projector.GetType())));
            }
        }

        /// <summary>
        /// Same three cases as GetTrackbarConstraintMin, using the max side of each source.
        /// </summary>
        protected virtual decimal GetTrackbarConstraintMax()
        {
            if (_Projector == null)
            {
                return this._MaxScalarValue;
            }
            else if (_Projector is IntervalProjector)
            {
                IntervalProjector pr = (IntervalProjector)_Projector;

                return pr.GetImageRangeMax();
            }
            else
            {
                throw new NotSupportedException(string.Format("The projector type {0} does not support getting the image range", Misc.Reflection.Reflection.Name.get(_Projector.GetType())));
            }
        }
        decimal IHasTrackbarSupport.GetValue(TrackBarPin pin)
        {
            return this.TrackbarGetValue(pin);
        }

        void IHasTrackbarSupport.SetValue(TrackBarPin pin, decimal val)
        {
            this.TrackbarSetValue(pin, val);
        }

        /// <summary>
        /// Tolerance mode adds the optimum pin to the internal set, but _TrackbarDisplayedPins
        /// never includes it.
        /// </summary>
        protected virtual TrackbarPins _TrackbarInternalPins
        {
            get
            {
                if (!_UseToleranceMode)
                {
                    return TrackbarPins.PIN__LEFT | TrackbarPins.PIN__RIGHT;
                }

                return TrackbarPins.PIN__LEFT | TrackbarPins.PIN__RIGHT | TrackbarPins.PIN__OPTIMUM;
            }
        }

        /// <summary>
        /// Built only from the two hide flags; when both pins are hidden the result is 0.
        /// </summary>
        protected virtual TrackbarPins _TrackbarDisplayedPins
        {
            get
            {
                TrackbarPins val = 0;
                if (this._ShowLeftPin)
                {
                    val |= TrackbarPins.PIN__LEFT;
                }
                if (this._ShowRightPin)
                {
                    val |= TrackbarPins.PIN__RIGHT;
                }
                return val;
            }
        }

        /// <summary>
        /// Tolerance mode turns asymmetric response off; otherwise pins respond asymmetrically when
        /// they collide.
        /// </summary>
        protected virtual TrackbarSymmetry _TrackbarPinMovementSymmetry
        {
            get
            {
                if (!_UseToleranceMode)
                {
                    return TrackbarSymmetry.ENABLE__ASYMMETRIC_RESPONSE_MODE__ON__PIN_COLLISION;
                }

                return TrackbarSymmetry.DISABLE__ASYMMETRIC_RESPONSE_MODE;
            }
        }
        protected virtual TrackbarFenceColoring _TrackbarFenceColoring
        {
            get { return m_fenceColoring; }
            set { m_fenceColoring = value; }
        }

        protected virtual TrackbarPinBarringInfo _TrackbarBarringInfo
        {
            get { return m_trackbarBarringInfo; }
        }

        protected virtual void TrackbarOnSelectedPinChanged(TrackBarPin pin)
        {
            // Left blank.    
        }

        /// <summary>
        /// Gives the range the user may type for a pin. Only the left and right pins are accepted.
        /// The outer bound is the numeric type's limit, or the projector's image range when an
        /// IntervalProjector is set. When the opposite pin is visible it caps the range, so the
        /// left pin cannot be entered above the right one. For example, with no projector, the
        /// right pin shown and a projected max of 10, the left pin's range is [type min, 10]. Other
        /// projector types give 0 to 0.
        /// </summary>
        protected virtual void Trackbar_GetDirectEntryRange(TrackBarPin pin, out decimal min, out decimal max)
        {
            var val_unreachableRangeURight = pin == TrackBarPin.__LEFT__PIN__;
            var val_unreachableRangeULeft = pin == TrackBarPin.__RIGHT__PIN__;
            
            if (!val_unreachableRangeULeft && !val_unreachableRangeURight)
            {
                throw new System.ArgumentException(
                    string.Format("The pin {0} is not supported for direct enttry", pin)
                );
            }

            // Both projected bounds are computed up front, even though only one of them is used in
            // each branch.
            decimal valL = this._PMin;
            decimal valR = this._PMax;

            if (_Projector == null)
            {
                min = Scalar.MinScalarValue(_NumericType);
                max = Scalar.MaxScalarValue(_NumericType);

                if (val_unreachableRangeURight)
                {

                    if (_ShowRightPin)
                    {
                        max = valR;
                    }
                }
                else
                {
                    if (_ShowLeftPin)
                    {
                        min = valL;
                    }
                }
            }
            else if (_Projector is IntervalProjector)
            {
                IntervalProjector pr = (IntervalProjector)_Projector;

                min = pr.GetImageRangeMin();
                max = pr.GetImageRangeMax();

                if (val_unreachableRangeURight)
                {
                    if (_ShowRightPin)
                    {
                        max = valR;
                    }
                }
                else
                {
                    if (_ShowLeftPin)
                    {
                        min = valL;
                    }
                }
            }
            else
            {
                min = 0;
                max = 0;
            }
        }

        void IHasTrackbarSupport.GetDirectEntryRange(TrackBarPin pin, out decimal min, out decimal max)
        {
            Trackbar_GetDirectEntryRange(pin, out min, out max);
        }
        decimal IHasTrackbarSupport.GetTrackbarConstraintMin()
        {
            return GetTrackbarConstraintMin();
        }
        decimal IHasTrackbarSupport.GetTrackbarConstraintMax()
        {
            return GetTrackbarConstraintMax();
        }

        TrackbarPins IHasTrackbarSupport._InternalPins
        {
            get { return _TrackbarInternalPins; }
        }

        TrackbarPins IHasTrackbarSupport._DisplayedPins
        {
            get { return _TrackbarDisplayedPins; }
        }

        /// <summary>
        /// The pin is stored before the hook runs, so an override and any later ToString call
        /// already see the new selection.
        /// </summary>
        void IHasTrackbarSupport.NotifySelectedPin(TrackBarPin pin)
        {
            m_selectedPin = pin;
            TrackbarOnSelectedPinChanged(pin);
        }

        /// <summary>
        /// ToString reads this mode to decide whether a selected pin is highlighted.
        /// </summary>
        TrackbarValueStringMode IHasTrackbarSupport._ValueStringMode
        {
            get { return m_valueStringMode; }
            set { m_valueStringMode = value; }
        }

        TrackbarSymmetry IHasTrackbarSupport._PinMovementSymmetry
        {
            get { return _TrackbarPinMovementSymmetry; }
        }

        TrackbarFenceColoring IHasTrackbarSupport._FenceColoring
        {
            get { return _TrackbarFenceColoring; }
            set { _TrackbarFenceColoring = value; }
        }

        TrackbarPinBarringInfo IHasTrackbarSupport._BarringInfo
        {
            get { return _TrackbarBarringInfo; }
        }

        TrackbarPins IHasTrackbarSupport._PinsImprintedWhenPushedByNeighbor
        {
            get
            {
                return m_pinsImprintedWhenPushedByNeighbor;
            }
            set
            {
                m_pinsImprintedWhenPushedByNeighbor = value;
            }
        }

        TrackbarPins IHasTrackbarSupport._PinsKeepingDistanceWhenPushedByRightNeighbor
        {
            get
            {
                return m_pinsKeepingDistanceWhenPushedByRightNeighbor;
            }
            set
            {
                m_pinsKeepingDistanceWhenPushedByRightNeighbor = value;
            }
        }

        TrackbarPins IHasTrackbarSupport._PinsKeepingDistanceWhenPushedByLeftNeighbor
        {
            get
            {
                return m_pinsKeepingDistanceWhenPushedByLeftNeighbor;
            }
            set
            {
                m_pinsKeepingDistanceWhenPushedByLeftNeighbor = value;
            }
        }
    }
}
