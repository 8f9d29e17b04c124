/*
 * An abstract base for parameter items whose value is a ParameterLib.TextProperty that the
 * subclass stores and exposes through _InternalValue. The text is serialized as the string "Text"
 * and saved and restored as a plain string snapshot. The class keeps one subscription to the
 * property's TextChanged and KeyboardConfigNeeded events and forwards both to listeners through
 * notify, wrapped in TextInputEventArgs. ReRegister must run whenever the subclass's instance may
 * have changed: after copy construction, in CreateDefaults, and at the end of deserialization.
 */
using Misc.Copying;
using System;

namespace ParameterLibrary
{
    public abstract class PARAtom_TextValue<TCompanion> : PARAtom2<TCompanion> where TCompanion : Companion_Text, ICopyable<TCompanion>, new()
    {
        /// <summary>
        /// The TextProperty instance whose events are currently hooked, so ReRegister can unhook it
        /// before hooking a replacement.
        /// </summary>
        private ParameterLib.TextProperty m_registeredInternalValue = null;

        /// <summary>
        /// Since some TextValue have different CorrespondanceTypes (different reasons why they exist), I can't have an IParameterItem property that can be typed.
        /// Therefore we we have specific subclassesees provide this abstract property.  The type IParameterItem has been factored out as a typesafe implmentation
        /// class (not an interaface) so that the PARAtomValue can specify the specific objectType
        /// </summary>
        protected abstract ParameterLib.TextProperty _InternalValue { get; set; }

        protected override object GetParamterObject()
        {
            return _InternalValue;
        }

        [PSerialization.Attributes.PSerializedAs("Text")]
        [System.ComponentModel.Browsable(false)]
        [PSerialization.Attributes.PSerializable]
        public string _Text
        {
            get { return _InternalValue.Text; }
            set { _InternalValue.Text = value; }
        }

        protected virtual void InternalValueModified()
        {
        }

        public PARAtom_TextValue() { }

        public override void CreateDefaults(ref Logging.Log.LogEntryList msgs)
        {
            // Hooks the current TextProperty before the base class builds its defaults.
            ReRegister();
            base.CreateDefaults(ref msgs);
        }

        public PARAtom_TextValue(PARAtom_TextValue<TCompanion> src) : base(src)
        {
            // base(src) has already run, and the subclass's own field initializers run before it.
            // This replaces the instance with one built from the source's, and ReRegister then
            // hooks the new instance.
            this._InternalValue = new ParameterLib.TextProperty(src._InternalValue);

            ReRegister();
        }

        private void ReRegister()
        {
            // The reference check makes repeated calls do nothing while the instance is unchanged,
            // so handlers are never added twice to the same object.
            if (!object.ReferenceEquals(m_registeredInternalValue, this._InternalValue))
            {
                if (m_registeredInternalValue != null)
                {
                    m_registeredInternalValue.TextChanged -= Event_ValueChanged;
                    m_registeredInternalValue.KeyboardConfigNeeded -= Event_KeyboardConfigNeeded;
                }

                m_registeredInternalValue = this._InternalValue;

                if (m_registeredInternalValue != null)
                {
                    m_registeredInternalValue.TextChanged += Event_ValueChanged;
                    m_registeredInternalValue.KeyboardConfigNeeded += Event_KeyboardConfigNeeded;
                }
            }
        }
        private void Event_KeyboardConfigNeeded(object sender, PopupDialogLib.ConfigureKeyboardEventArgs e)
        {
            this.notify(this, new TextInputEventArgs() { ConfigureKeyboard = e });
        }

        private void Event_ValueChanged(object sender, System.EventArgs e)
        {
            // Listeners are notified first; the subclass hook InternalValueModified runs
            // afterwards.
            this.notify(this, new TextInputEventArgs() { TextChanged = e });
            InternalValueModified();
        }


        public override Misc.StateManagement.SavedState saveState(Misc.StateManagement.SavedState.Mode mode)
        {
            // The mode argument is ignored; only the current text is captured.
            return new Misc.StateManagement.SavedState<string>(this._InternalValue.Text);
        }
        public override void restoreState(Misc.StateManagement.SavedState state)
        {
            // Expects the SavedState<string> produced by saveState; any other SavedState type
            // makes this cast throw InvalidCastException.
            var IParameterItemState = ((Misc.StateManagement.SavedState<string>)state);
            this._InternalValue.Text = IParameterItemState._InstanceState;
        }

        protected override void HandleSerializationState_stage2(Misc.Serialization.SerializationHandler.State state)
        {
            switch (state)
            {
                case Misc.Serialization.SerializationHandler.State.AT_DESERIALIZED_END:
                    // The subclass hook runs first, then ReRegister hooks whatever instance
                    // _InternalValue holds once loading is complete.
                    this.InternalValueModified();
                    ReRegister();
                    break;
                case Misc.Serialization.SerializationHandler.State.IN_PROPERTY_GRID_END:
                case Misc.Serialization.SerializationHandler.State.IN_PROPERTY_GRID_START:
                case Misc.Serialization.SerializationHandler.State.NOT_APPLICABLE:
                    break;
                // Any state without its own case throws, so a new serialization state needs an
                // entry here.
                default: throw new Misc.Exceptions.IllegalDefaultCase(state);
            }
        }
    }
}
