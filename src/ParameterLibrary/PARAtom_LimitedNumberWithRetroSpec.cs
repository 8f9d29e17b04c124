using System;
using System.ComponentModel;
using Logging;
using Misc;
using Misc.StateManagement;
using LimitsLib.Constraints2;
using PSerialization.Attributes;
using Misc.Serialization;
using Misc.Exceptions;
using Misc.Attributes;
using Misc.Copying;
using InspectionManagerLib.Limits;


namespace ParameterLibrary
{
    /// <summary>
    /// PARAtom_LimitedNumberWithRetroSpec serves as the base class for numeric types that are limited by
    /// a range or restrictive settings and whose internal value is a
    /// LimitedNumber2.WithRetroSpec.
    /// 
    /// Don't used this class directly.
    /// </summary>
    public abstract class PARAtom_LimitedNumberWithRetroSpec<TCompanion, TNumericType> : PARAtomWithLimits<TCompanion>
        where TCompanion : ParameterCompanionBase, ICopyable<TCompanion>, new()
    {
        /// <summary>
        /// Tracks which value object currently has our handler attached, so it can be detached when
        /// _InternalValue is replaced.
        /// </summary>
        private LimitedNumber2.WithRetroSpec m_registeredInternalValue;


        /// <summary>
        /// Gets or sets the internal value of the PARAtom_LimitedNumberWithRetroSpec instance.
        /// 
        /// Must be over-ridden by the derived class.
        /// </summary>
        protected abstract LimitedNumber2.WithRetroSpec _InternalValue
        {
            get;
            set;
        }

        #region -------- protected override object GetParamterObject()
        /// <summary>
        /// This method MUST be overridden so that a POPOParameter will support
        /// the GetParamterObject method.
        /// </summary>
        /// <returns>The actual object that is the value of this instance.</returns>
        protected override object GetParamterObject()
        {
            return _InternalValue;
        }
        #endregion


        /// <summary>
        /// Gets or sets the numerical value that is contained by this instance.
        /// </summary>
        /// <remarks>
        /// <para>
        /// _Value is the real number type (e.g. uint, int, double, etc) within a PARAtom_LimitedNumberWithRetroSpec Parameter object.
        /// TNumericTypeas can be one of uint, int, long, etc.  This variable is the single number that is used as the "value" of this 
        /// PARAtom_LimitedNumberWithRetroSpec object.
        /// </para>
        /// </remarks>
        [ShortHandProperty(), Browsable(false)]
        public TNumericType _Value
        {
            set
            {
                // Values are stored as decimal inside the limited number, whatever TNumericType
                // is.
                _InternalValue._Value = Misc.Math.NumberType.ToDecimal(value);
            }
            get
            {
                // The read goes through the projected value and Convert.ChangeType, so the result
                // can differ from what was last set once limits apply; a fractional decimal read
                // back as an integer type is rounded by the conversion.
                return (TNumericType)Convert.ChangeType(_InternalValue._PValue, typeof(TNumericType));
            }
        }

        #region -------- public PARAtom_LimitedNumberWithRetroSpec()
        /// <summary>
        /// Default constructor for this type
        /// </summary>
        public PARAtom_LimitedNumberWithRetroSpec()
        {
            // Attaches to whatever _InternalValue the derived class has ready at this point; a
            // null value is allowed and simply leaves nothing registered.
            ReRegister();
        }
        #endregion

        #region -------- public PARAtom_LimitedNumberWithRetroSpec(PARAtom_LimitedNumberWithRetroSpec<TCompanion, TNumericType> src)
        /// <summary>
        /// Copy constructor for this class
        /// </summary>
        /// <param name="src">The object to be copied.</param>
        public PARAtom_LimitedNumberWithRetroSpec(PARAtom_LimitedNumberWithRetroSpec<TCompanion, TNumericType> src)
            : base(src)
        {
            // A new value object is made from the source so the copy never shares, or receives
            // events from, the source's value.
            _InternalValue = new LimitedNumber2.WithRetroSpec( src._InternalValue );
            // Must follow the assignment so the handler is moved onto the new value object rather
            // than the copied one.
            ReRegister();
        }
        #endregion


        #region -------- private void ReRegister()
        /// <summary>
        /// Re-registers with the LimitedNumber instance so that we get events when it changes.
        /// </summary>
        private void ReRegister()
        {
            // Skipping when the reference is unchanged keeps the handler from being attached
            // twice, which would raise duplicate notices.
            if (!(ReferenceEquals(m_registeredInternalValue, _InternalValue)))
            {
                if (m_registeredInternalValue != null)
                    m_registeredInternalValue._ProjectedValueChanged -= Event_ValueChanged;
                m_registeredInternalValue = _InternalValue;
                if (m_registeredInternalValue != null)
                    m_registeredInternalValue._ProjectedValueChanged += Event_ValueChanged;
            }
        }
        #endregion

        #region -------- private void Event_ValueChanged(object sender, EventArgs e)
        /// <summary>
        /// Turns around and notifies listeners to this class when the 
        /// internal variable changes its projected value.
        /// </summary>
        private void Event_ValueChanged(object sender, EventArgs e)
        {
            // Listeners always get this instance as sender, not the inner value object.
            notify(this, EventArgs.Empty);
        }
        #endregion


        #region -------- public override void InitLimits(ref  Log.LogEntryList msgs)
        /// <summary>
        /// Initializes the limit information.
        /// </summary>
        /// <param name="msgs">Messages are passed back though this pointer.</param>
        public override void InitLimits(ref Log.LogEntryList msgs)
        {
            // Limits are rebuilt and then pushed into the value object; both steps are needed
            // because the value computes its projection from the limits it holds.
            _Limits = MakeLimits();
            _InternalValue.SetLimits(_Limits);
        }
        #endregion


        #region -------- public override SavedState saveState(SavedState.Mode mode)
        /// <summary>
        /// Saves the state of this instance using the specified save mode.
        /// </summary>
        /// <param name="mode">The saved state mode.</param>
        /// <returns>The saved state.</returns>
        public override SavedState saveState(SavedState.Mode mode)
        {
            // Save and restore delegate entirely to the value object, so the limits held in
            // _Limits are not part of the saved state.
            return ((ICanSaveState)_InternalValue).saveState(mode);
        }
        #endregion

        #region -------- public override void restoreState(SavedState state)
        /// <summary>
        /// Restores a saved state to this instance.
        /// </summary>
        /// <param name="state">The saved state to restore.</param>
        public override void restoreState(SavedState state)
        {
            ((ICanSaveState)_InternalValue).restoreState(state);
        }
        #endregion


        /// <summary>
        /// The second stage (post load) of deserialization and serialization save handled here.
        /// </summary>
        /// <param name="state">The state of the serialization.</param>
        protected override void HandleSerializationState_stage2(SerializationHandler.State state)
        {
            switch (state)
            {
                #region -------- SerializationHandler.State.EndDeserialization:

                // After loading, _Limits and _InternalValue are separate fresh objects; they must
                // be linked here and events re-attached, since deserialization may have replaced
                // _InternalValue without going through ReRegister.
                case SerializationHandler.State.EndDeserialization:

                    // -- the limits data need post load work in order to function correctly
                    _Limits.OnPostDeserialization();

                    // -- the "limits" has just been created, so we need to give it to the 
                    //    value object, so that the "value" object knows how to do the
                    //    calculations correctly.
                    _InternalValue.SetLimits(_Limits);
                    ReRegister();
                    break;
                #endregion

                #region -------- SerializationHandler.State.BeginSerialization:

                // Pull the current limits out of the value object into _Limits before writing, so
                // what is saved matches what the value is using.
                case SerializationHandler.State.BeginSerialization:

                    // -- this method code assures that the "limits" has been extracted from
                    // -- the _Value object before any serialization happens so that
                    // -- the limits have all of the correct information and that
                    // -- they have not been replaced by a default upon serialization
                    _InternalValue.ExtractLimits(_Limits);
                    break;
                #endregion


                #region -------- default: throw new IllegalDefaultCase(state);

                default:
                    // Any state not listed below is rejected, so a new serialization state must be
                    // added here explicitly.
                    throw new IllegalDefaultCase(state);

                #endregion -------- 

                #region -------- case empty blocks:

                // These states need no work, but are listed so they do not fall into the throwing
                // default.
                case SerializationHandler.State.EndSerialization:
                case SerializationHandler.State.BeginDeserialization:
                    break;

                #endregion -------- 
            }
        }
    }
}
