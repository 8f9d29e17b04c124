/*
 * Keeps trackbar state for whichever property the PropertyGrid reports as virtually selected, and
 * lets callers read, write and range-check the pins on that property's trackbar. On each selection
 * event it counts the internal pins, chooses the internal and displayed pin sets, resolves the
 * internal and external numeric types and the formatter, and selects the first displayed pin.
 * Value access looks the property up again by its stored ID. It then goes either through an
 * attached IHasTrackbarSupport object, which works in decimal, or through the property's primary
 * value plus its additional value keys. An interval object with a hidden optional second pin is
 * shown as one pin, and IPIN maps that single displayed index onto the real internal pin.
 */
using System;

using VisualHint.SmartPropertyGrid;

using Misc.GUI;
using Misc.TypeManipulation;
using static Misc.Reflection.Reflection;
using Misc.Attributes.AttributeHandling;
using Misc.Text;
using Misc.Exceptions;

using LimitsLib.Constraints;
using LimitsLib.Constraints2;

using Selmerix.Localization;

using SmartPropertyGridExtendedLib.Interfaces;
using SmartPropertyGridExtendedLib.Utilities;

namespace SmartPropertyGridExtendedLib
{
	/// <summary>
	/// Built only inside the assembly, from a grid whose virtual-selection event it subscribes to
	/// in the constructor. The state below describes the property most recently passed to that
	/// event.
	/// </summary>
	public class TrackbarInfo
	{
        readonly PropertyGrid m_xpg;

        /// <summary>
        /// Holds the selected property's Id, or -999 when the event carried no property. Value
        /// methods call FindProperty with this ID on every call rather than keeping the Property
        /// object.
        /// </summary>
        public int _SelectedPropertyID
        {
            get { return m_selectedPropertyID; }
            private set { m_selectedPropertyID = value; }
        }

        int m_selectedPropertyID;

        public System.Type _Type 
        { 
            get { return m_type; }

            // Null is accepted and marks "no trackbar". Any other value must be a numeric
            // primitive type, otherwise an ArgumentException is thrown before the field changes.
            private set 
            {
                if (!ReferenceEquals(value, null)
                    && !Misc.Math.NumberType.isNumericPrimitive(value))
                {
                    throw new ArgumentException(string.Format("Expected a number type, found {0}", Misc.Reflection.Reflection.Name.get(value)));
                }
                m_type = value;
            }
        }

        System.Type m_type;

        /// <summary>
        /// Set to decimal when an IHasTrackbarSupport object is attached, otherwise to the runtime
        /// type of the property value. Values written to plain properties are converted to this
        /// type.
        /// </summary>
        public System.Type _InternalType { get; private set; }

        public INumberFormatter _Formatter
        {
            get { return m_formatter; }
            // Null falls back to DefaultNumberFormatter._Instance, so the getter does not hand out
            // null after this setter has run.
            private set { m_formatter = value != null ? value : DefaultNumberFormatter._Instance; }
        }

        /// <summary>
        /// Converts a value to the visible type through Convert.ChangeType. For example, a decimal
        /// 2.7 read from a trackbar object becomes 3 when _Type is int, because Convert rounds.
        /// </summary>
        System.IComparable ToExternalType(System.IComparable oVal)
        {
            return (System.IComparable)System.Convert.ChangeType(oVal, _Type);
        }

        System.IComparable FromExternalType(System.IComparable oVal)
        {
            return (System.IComparable)System.Convert.ChangeType(oVal, _InternalType);
        }

		/// <summary>
		/// Pin currently selected for drag and drop operation.
		/// </summary>
        public TrackBarPin _SelectedPin
        {
            get { return m_selectedPin; }

            // When an object is attached, the setter also notifies that object and refreshes the
            // grid. It never raises _SelectedPinChanged; SelectPin and SelectNextPin do that
            // themselves.
            private set
            {
                m_selectedPin = value;
                if (_AttachedObject != null)
                {
                    _AttachedObject.NotifySelectedPin(value);
                    RedrawValue();
                }
            }
        }

        TrackBarPin m_selectedPin;

        public event Action<System.Object, TrackBarPin> _SelectedPinChanged;

        /// <summary>
        /// Can differ from the internal count. A hidden optional pin gives 1 displayed pin against
        /// 2 internal pins, and an attached object reports its two sets separately.
        /// </summary>
        public int _NumDisplayedPins { get; set; }

        int _NumInternalPins { get; set; }

        /// <summary>
        /// Pin set used for selection and cycling; _PinsInternal below is the set used to convert
        /// between pins and value indexes.
        /// </summary>
        public TrackbarPins _PinsDisplayed { get; private set; }

        public TrackbarPins _PinsInternal { get; private set; }

        public event EventHandler<AttachedTrackbarObjectedChangedEventArgs> _AttachedObjectChanged;

        public IHasTrackbarSupport _AttachedObject
        {
            get { return m_attachedObject; }

            // Raises _AttachedObjectChanged only when the reference actually changes, passing both
            // the previous object and the new one.
            private set
            {
                bool bObjChanged = !ReferenceEquals(m_attachedObject, value);
                IHasTrackbarSupport oBefore = m_attachedObject;
                m_attachedObject = value;
                if (bObjChanged && _AttachedObjectChanged != null)
                {
                    _AttachedObjectChanged(this, new AttachedTrackbarObjectedChangedEventArgs(oBefore, value));
                }
            }
        }

        IHasTrackbarSupport m_attachedObject;

        /// <summary>
        /// Keys for the values after the primary one: internal pin n &gt; 0 reads key n-1.
        /// </summary>
        object[] m_oAdditionalValueKeys;

        INumberFormatter m_formatter = DefaultNumberFormatter._Instance;

        public bool _SelectedPropertyHasTrackbar { get { return _NumDisplayedPins > 0; } }

        internal TrackbarInfo(PropertyGrid xpg)
        {
            m_xpg = xpg;

            m_xpg._PropertySelectedVirtually += this.Event_XPG_PropertySelectedVirtually;
        }
        /// <summary>
        /// Set to true only when the interval object implements IOptionalPinRangeTrackbar and its
        /// second pin is not visible. The selection handler clears it at the start of every
        /// selection.
        /// </summary>
        bool _NeedsOptionalPinTrackbarHandling { get; set; }
     
        IOptionalPinRangeTrackbar _OptinalPinTrackbarObject { get; set; }

        /// <summary>
        /// Maps a displayed index to an internal index. Without optional-pin handling the index
        /// passes through unchanged. With it, only index 0 is valid, and it maps to 0 if the
        /// primary pin is Left and to 1 otherwise, so a Right primary pin reads the second value.
        /// </summary>
        int IPIN(int virtual_pin_index)
        {
            if(_NeedsOptionalPinTrackbarHandling == false){
                return virtual_pin_index;
            }
            if(virtual_pin_index != 0){
                throw new AssertionFailedException("Unexpected pin index ({0})", virtual_pin_index);
            }
            return _OptinalPinTrackbarObject.PrimaryPin == TrackBarPin.Left ? 0 : 1;
        }

        /// <summary>
        /// Reverse of IPIN: with optional-pin handling, every internal index collapses to the
        /// single displayed index 0.
        /// </summary>
        int VPIN(int internal_pin_index)
        {
            if(_NeedsOptionalPinTrackbarHandling == false){
                return internal_pin_index;
            }
            return 0;
        }

        /// <summary>
        /// Checks are tried in order. A null property or feel gives 0. The range feels give 2 and
        /// the single trackbar feels give 1. Otherwise the method uses the TagInfo: the value of
        /// the node, or of its replacement, is checked for IHasTrackbarSupport, and if one is found
        /// its internal pin count is returned. Failing that, the look-and-feel type decides the
        /// count, and an unknown type throws IllegalDefaultCase. ihts stays null unless an object
        /// is found.
        /// </summary>
        static public int CountPropertyInternalPins(PropertyEnumerator propE, out IHasTrackbarSupport ihts)
        {
            Property prop = propE.Property;
            ihts = null;
            if (ReferenceEquals(prop, null) || ReferenceEquals(null, prop.Feel))
            {
                return 0;
            }
            else if (prop.Feel.Name == "FeelTrackBarRange")
            {
                return 2;
            }
            else if (prop.Feel.Name == "FeelTrackBarRangeEdit")
            {
                return 2;
            }
            else if (prop.Feel.Name == "trackbar")
            {
                return 1;
            }
            else if (prop.Feel.Name == "trackbaredit")
            {
                return 1;
            }

            PropertyGrid.TagInfo pinfo = prop.Tag as PropertyGrid.TagInfo;
            if (ReferenceEquals(null, pinfo)){
                // A slave property has no TagInfo of its own, so the master property's tag is used
                // instead.
                XPG_SlaveTag slave = prop.Tag as XPG_SlaveTag;
                if (slave != null){
                    pinfo = slave._MasterProperty.Tag as PropertyGrid.TagInfo;
                }
            }

            if(!ReferenceEquals(null, pinfo)){
                PropertyTree.Node pNode = pinfo.Node;
                // handle replaced nodes
                if(pNode.ReplacedNode_ != null){
                    pNode = pNode.ReplacedNode_;
                }                
                object valComp = pNode.Property.getValue();
                // If we happen to be a value in a dropdown list, we have to check
                // the underlying object
                {
                    ihts = valComp as IHasTrackbarSupport;
                }
                // Falls back to the value of the node before replacement when the replacement
                // value does not support trackbars.
                if(ihts == null){
                    valComp = pinfo.Node.Property.getValue();
                    ihts = ((valComp) as IHasTrackbarSupport);
                }
                if(ihts != null){
                    return TrackbarHelper.Count(ihts._InternalPins);
                }
                else{
                    // With no supporting object, the look-and-feel alone fixes the pin count.
                    switch(pinfo.Node.UsedLookAndFeel.LookAndFeel.LookAndFeelType){
                    case LookAndFeel.LNF.RangeSliderInt:
                    case LookAndFeel.LNF.RangeSliderFloat:
                        return 2;
                    case LookAndFeel.LNF.RangeSliderIntWithOptionalPin:
                    case LookAndFeel.LNF.RangeSliderFloatWithOptionaPin:
                        return 2;
                    case LookAndFeel.LNF.SingleSliderInt:
                    case LookAndFeel.LNF.SingleSliderFloat:
                        return 1;
                    case LookAndFeel.LNF.Default:
                    case LookAndFeel.LNF.EnumCheckBox:
                    case LookAndFeel.LNF.EnumList:    
                    case LookAndFeel.LNF.EnumRadioButton:
                    case LookAndFeel.LNF.Bool:
                    case LookAndFeel.LNF.Button:
                        return 0;
                    default:
                        throw new IllegalDefaultCase(pinfo.Node.UsedLookAndFeel.LookAndFeel.LookAndFeelType);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Resets the optional-pin state first, so settings from the previously selected property
        /// cannot leak into this one.
        /// </summary>
        void Event_XPG_PropertySelectedVirtually(PropertyEnumerator propE)
        {
            Property prop = propE.Property;
            _SelectedPropertyID = prop != null ? prop.Id : -999;
            _OptinalPinTrackbarObject = null;
            _NeedsOptionalPinTrackbarHandling = false;
            
            // Count the number of pins on this object:
            IHasTrackbarSupport ihts;
            _NumInternalPins = CountPropertyInternalPins(propE, out ihts);

            // An attached object reports its own displayed pins; otherwise the displayed count
            // matches the internal count.
            if(ihts != null){
                _NumDisplayedPins = TrackbarHelper.Count(ihts._DisplayedPins);
            }
            else{
                _NumDisplayedPins = _NumInternalPins;
            }

            this._AttachedObject = ihts;

            if(ihts == null){
                // Counts 1 to 5 map to the predefined pin sets, and the displayed set is the same
                // as the internal set.
                if(_NumInternalPins == 1){
                    _PinsInternal = TrackbarPins.Single;
                }
                else if(_NumInternalPins == 2){
                    _PinsInternal = TrackbarPins.DoubleL_R;
                }
                else if(_NumInternalPins == 3){
                    _PinsInternal = TrackbarPins.TripleL_M_R;
                }
                else if(_NumInternalPins == 4){
                    _PinsInternal = TrackbarPins.QuadrupleL_ML_MR_R;
                }
                else if(_NumInternalPins == 5){
                    _PinsInternal = TrackbarPins.QuintupleL_ML_M_MR_R;
                }

                _PinsDisplayed = _PinsInternal;
            }
            else{
                _PinsInternal = ihts._InternalPins;
                _PinsDisplayed = ihts._DisplayedPins;
            }

            if (_NumDisplayedPins > 0)
            {
                System.Type numTypeOverride = null;
                INumberFormatter cusNumFormatter = null;
                // prop is not null here: a null property counts 0 pins, which leaves the displayed
                // count at 0.
                PropertyGrid.TagInfo pinfo = prop.Tag as PropertyGrid.TagInfo;
                if (pinfo != null)
                {
                    numTypeOverride = pinfo.Node.NumericTypeOverride;
                    cusNumFormatter = pinfo.Node.NumberFormatter;

                    // An interval object with an optional pin always uses two internal pins. If
                    // its second pin is hidden, only one displayed pin remains and IPIN/VPIN
                    // remapping is switched on.
                    var ei = pinfo.Node._IntervalElementInfo;
                    if(ei != null){
                        var intervalObject = ei.IntervalObject;
                        if(intervalObject is IOptionalPinRangeTrackbar){
                            var apin = intervalObject as IOptionalPinRangeTrackbar;
                            _NumDisplayedPins = 2;
                            _NumInternalPins = 2;
                            _NeedsOptionalPinTrackbarHandling = false;
                            _OptinalPinTrackbarObject = apin;
                            if(apin.IsSecondPinVisible == false){
                                _NumDisplayedPins = 1;
                                _PinsDisplayed = TrackbarPins.Single;
                                _NeedsOptionalPinTrackbarHandling = true;
                            }
                        }
                    }
                }

                // Settings on the node take precedence, and the value's own IHasNumericType and
                // IHasNumberFormatter are used only to fill gaps.
                object oVal = prop.Value.GetValue();
                if (numTypeOverride == null)
                {
                    IHasNumericType iHasNumType = oVal as IHasNumericType;
                    if (iHasNumType != null) { numTypeOverride = iHasNumType._NumericType; }
                }
                if (cusNumFormatter == null)
                {
                    IHasNumberFormatter hasFormatter = oVal as IHasNumberFormatter;
                    if (hasFormatter != null) { cusNumFormatter = hasFormatter._NumberFormatter; }
                }

                // Reads the additional keys once per selection; GetValue, SetValue and GetRange
                // index into them later.
                m_oAdditionalValueKeys = prop.GetValueKeys();

                // The .Net type of the numeric data.  Mainly used for conversion.
                // In the case of an IHasTrackbarSupport object, this will be decimal, since the trackbar **always** operates using
                // a decimal value, independent of the userspace type.
                _InternalType = (ihts != null) ? typeof(decimal) : oVal.GetType();

				// The externally visable type of the data.
                _Type = (numTypeOverride != null) ? numTypeOverride : _InternalType;

                _Formatter = cusNumFormatter;

                // The setter notifies any attached object and redraws, so the first displayed pin
                // shows as selected right away.
                _SelectedPin = TrackbarHelper.FirstPin(_PinsDisplayed);
            }
            else
            {
                // Without pins, _Type becomes null and the pin becomes Invalid; the public value
                // methods then fail in CheckProperty.
                this._Type = null;
                this._SelectedPin = TrackBarPin.Invalid;
            }
        }

        public IComparable GetValueAtSelectedPin()
        {
            return GetValue(_SelectedPin);
        }

        public void SetValueAtSelectedPin(IComparable val)
        {
            SetValue(_SelectedPin, val);
        }

        /// <summary>
        /// Used only for error text: it gives "(undefined)" when the ID is no longer in the grid
        /// and "(null)" when the entry has no property.
        /// </summary>
        string SelectedPropertyName()
        {
            PropertyEnumerator propE = m_xpg.FindProperty(m_selectedPropertyID);
            if(null == propE){ return "(undefined)"; }
            Property prop = propE.Property;
            return prop == null ? "(null)" : prop.Name;
        }

        /// <summary>
        /// Guards the public value and range methods against being used on a property without a
        /// trackbar.
        /// </summary>
        void CheckProperty()
        {
            if (!_SelectedPropertyHasTrackbar)
            {
                throw new InvalidOperationException(
                    string.Format("Selected property {0} does not support a trackbar", SelectedPropertyName()));
            }
        }

        /// <summary>
        /// The index is turned into a pin through the internal set, because the object addresses
        /// its values by pin.
        /// </summary>
        private IComparable GetValue(IHasTrackbarSupport iHasPin, int pin)
        {
            return (IComparable)iHasPin.GetValue(TrackbarHelper.IndexToPin(pin, _PinsInternal));
        }

        private void SetValue(IHasTrackbarSupport iHasPin, int pin, decimal val)
        {
            iHasPin.SetValue(TrackbarHelper.IndexToPin(pin, _PinsInternal), val);
        }

        /// <summary>
        /// pin is a displayed index, mapped by IPIN. An object supplies its value directly.
        /// Otherwise index 0 reads prop.Value and index n reads additional key n-1, so internal
        /// index 2 uses m_oAdditionalValueKeys[1]. Either way the result is converted to _Type.
        /// </summary>
        public IComparable GetValue(int pin)
        {
            CheckProperty();
            PropertyEnumerator propE = m_xpg.FindProperty(m_selectedPropertyID);
            object oHasTrackbarSupport =
                Helpers.GetUnderlyingObject<IHasTrackbarSupport>(propE);
            IHasTrackbarSupport iHasPin = oHasTrackbarSupport as IHasTrackbarSupport;
            if(iHasPin != null){
                return ToExternalType(GetValue(iHasPin, IPIN(pin)));
            }
            else{
                Property prop = propE.Property;
                PropertyValue val = IPIN(pin) == 0 ? prop.Value: prop.GetValue(m_oAdditionalValueKeys[IPIN(pin)-1]);
                return ToExternalType((IComparable)val.GetValue());
            }
        }

        // Reads a pin by its internal index, without mapping through IPIN.
        private IComparable GetInternalValue(int internal_pin)
        {
            PropertyEnumerator propE = m_xpg.FindProperty(m_selectedPropertyID);
            IHasTrackbarSupport iHasPin =
                Helpers.GetUnderlyingObject<IHasTrackbarSupport>(propE) as IHasTrackbarSupport;
            if(iHasPin != null){
                return ToExternalType(GetValue(iHasPin, internal_pin));
            }
            Property prop = propE.Property;
            PropertyValue val = internal_pin == 0 ? prop.Value : prop.GetValue(m_oAdditionalValueKeys[internal_pin-1]);
            return ToExternalType((IComparable)val.GetValue());
        }

        /// <summary>
        /// On the object path the value is converted to decimal, the type the object works in. On
        /// the plain path it is converted to _InternalType. After the visible pin is written,
        /// AdjustHiddenPin lets the interval object move its hidden pin.
        /// </summary>
        public void SetValue(int pin, IComparable val)
        {
            CheckProperty();
            PropertyEnumerator propE = m_xpg.FindProperty(m_selectedPropertyID);
            object oHasTrackbarSupport =
                Helpers.GetUnderlyingObject<IHasTrackbarSupport>(propE);
            IHasTrackbarSupport iHasPin = oHasTrackbarSupport as IHasTrackbarSupport;
            if(iHasPin != null){
                SetValue(iHasPin, IPIN(pin), System.Convert.ToDecimal(val));
            }
            else{
                Property prop = propE.Property;
                PropertyValue propVal = IPIN(pin) == 0 ? prop.Value : prop.GetValue(m_oAdditionalValueKeys[IPIN(pin)-1]);
                propVal.SetValue(FromExternalType(val));
                if(_NeedsOptionalPinTrackbarHandling){
                    _OptinalPinTrackbarObject.AdjustHiddenPin();
                }
            }
        }

        /// <summary>
        /// Converts the pin through the internal set, and the int overload then applies IPIN to the
        /// result.
        /// </summary>
        public void SetValue(TrackBarPin pin, IComparable val)
        {
            SetValue(PinToIndex(pin), val);
        }

        public IComparable GetValue(TrackBarPin pin)
        {
            return GetValue(PinToIndex(pin));
        }

        public bool DisplaysPin(TrackBarPin pin)
        {
            return TrackbarHelper.PinContainedInSet(pin, _PinsDisplayed);
        }

        public bool UsesPinInternally(TrackBarPin pin)
        {
            return TrackbarHelper.PinContainedInSet(pin, _PinsInternal);
        }

        /// <summary>
        /// Projectable objects supply their range directly. Otherwise each pin is bounded by its
        /// internal neighbours, and at the ends by the validator's Min/Max or the type's limits.
        /// For example, with pins at 10, 20 and 30, the middle pin's range is 10 to 30. Both bounds
        /// are converted to _Type at the end.
        /// </summary>
        public void GetRange(TrackBarPin pin_, out IComparable oMin, out IComparable oMax)
        {
            CheckProperty();

            if(_AttachedObject is Projectable){
                decimal dMin;
                decimal dMax;
                _AttachedObject.GetDirectEntryRange(pin_, out dMin, out dMax);
                oMin = ToExternalType(dMin);
                oMax = ToExternalType(dMax);
                return;
            }
            // Converts to an internal index so that the neighbour pins can be found.
            int pin = TrackbarHelper.PinToIndex(pin_, _PinsInternal);

            PropertyEnumerator propE = m_xpg.FindProperty(m_selectedPropertyID);
            Property prop = propE.Property;

            PropertyValidatorMinMax minMax = prop.Value.Validator as PropertyValidatorMinMax;
            int ndxBelow = IPIN(pin) - 1;
            int ndxAbove = IPIN(pin) + 1;

            if (ndxBelow < 0)
            {
                if (minMax != null)
                {
                    oMin = minMax.Min;
                }
                else
                {
                    oMin = (IComparable)Misc.Math.NumberType.getMin(_Type);
                }
            }
            else
            {
                oMin = GetInternalValue(ndxBelow);
            }

            if (ndxAbove >= _NumInternalPins)
            {
                if (minMax != null)
                {
                    oMax = minMax.Max;
                }
                else
                {
                    oMax = (IComparable)Misc.Math.NumberType.getMax(_Type);
                }
            }
            else
            {
                oMax = GetInternalValue(ndxAbove);
            }
            // For a hidden optional pin in ByInterval mode, the bound on the hidden pin's side is
            // replaced by the overall limit, so the visible pin is not held back by the hidden
            // pin's value.
            if(_NeedsOptionalPinTrackbarHandling){
                if(pin != 0){                    
                    throw new AssertionFailedException("Unexpected pin index ({0}).", pin);
                }
                if( _OptinalPinTrackbarObject.ConstraintMode == OptionalPinRangeTrackbarConstraintMode.ByInterval){
                    if(_OptinalPinTrackbarObject.PrimaryPin == TrackBarPin.Left){
                        oMax = minMax != null ? minMax.Max : (IComparable)Misc.Math.NumberType.getMax(_Type);
                    }
                    else{
                        oMin = minMax != null ? minMax.Min : (IComparable)Misc.Math.NumberType.getMin(_Type);
                    }
                }
            }
            oMax = ToExternalType(oMax);
            oMin = ToExternalType(oMin);
        }

        /// <summary>
        /// Both ends are inclusive: with a range of 0 to 10, the value 10 is inside and 10.5 is
        /// not.
        /// </summary>
        public bool IsInsideRange(TrackBarPin pin, IComparable oVal)
        {
            IComparable oMin;
            IComparable oMax;
            GetRange(pin, out oMin, out oMax);
            return oMin.CompareTo(oVal) <= 0 && !(oVal.CompareTo(oMax) > 0);
		}

        public bool IsInsideRangeForSelectedPin(System.IComparable oVal)
        {
            return IsInsideRange(this._SelectedPin, oVal);
        }

        public int PinToIndex(TrackBarPin pin)
        {
            return TrackbarHelper.PinToIndex(pin, _PinsInternal);
        }

        public TrackBarPin IndexToPin(int ndx)
        {
            return TrackbarHelper.IndexToPin(ndx, _PinsInternal);
        }

        void RedrawValue()
        {
            // Must redraw entire XPG, because otherwise the value isn't invalidated.
            m_xpg.Refresh();

            // Slave grids are refreshed as well as the main grid.
            m_xpg._Slaves.Refresh();
        }

        /// <summary>
        /// Invalid is rejected. The setter runs even when the pin is unchanged, which notifies the
        /// object and redraws. The change event fires only on a real change and only if it has
        /// handlers, after another refresh.
        /// </summary>
        public void SelectPin(System.Object sender, TrackBarPin pin)
        {
            if(pin == TrackBarPin.Invalid){
                throw new ArgumentException(string.Format("Cannot select pin to {0}", pin));
            }
            bool bPinCngd = _SelectedPin != pin;
            _SelectedPin = pin;
            if (bPinCngd)
            {
                if (_SelectedPinChanged != null)
                {
                    RedrawValue();
                    _SelectedPinChanged(sender, pin);
                }
            }
        }

        /// <summary>
        /// Cycles through the displayed set and wraps to the first pin when NextPin returns
        /// Invalid; for example, in DoubleL_R the order is L, R, L. With a single displayed pin
        /// nothing changes, so neither the setter nor the event runs.
        /// </summary>
        public void SelectNextPin(System.Object sender)
        {
            TrackBarPin oOrigPin = _SelectedPin;
            // go the next pin
            TrackBarPin oNewPin = TrackbarHelper.NextPin(_SelectedPin, _PinsDisplayed);
            // if there is no next pin, go back to the first
            if (oNewPin == TrackBarPin.Invalid)
            {
                oNewPin = TrackbarHelper.FirstPin(_PinsDisplayed);
            }
            bool bPinCngd = oNewPin != oOrigPin;
            if(bPinCngd){
                this._SelectedPin = oNewPin;
                if (_SelectedPinChanged != null)
                {
                    RedrawValue();
                    _SelectedPinChanged(sender, _SelectedPin);
                }
            }
        }
	}
} // end namespace
