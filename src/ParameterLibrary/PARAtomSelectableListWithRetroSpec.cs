/*
 * Wraps a SelectableListWithRetroSpec<TValue> as the value of a parameter atom, and turns the
 * list's collection and selection events into this atom's notify calls. The _Value setter keeps
 * the same list instance whenever it can: a new non-null list is copied into the held one through
 * SetFrom, so event subscriptions stay attached. Subscriptions change only when the held list goes
 * from null to non-null or the reverse. Subclasses define item equality in ItemValueEquals, which
 * ValueEquals, the setter and restoreState all use. saveState stores a separate list built from
 * the live one, and restoreState copies it back into the live instance.
 */
using System;
using Misc;
using Misc.Attributes;
using Misc.Collections;
using Misc.Copying;
using Misc.Serialization;
using Misc.StateManagement;
using ParameterLib.RetroSpec;
using PropertyDescriptionCompanion;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    public abstract class PARAtomSelectableListWithRetroSpec<TCompanion, TValue> : PARAtom2<TCompanion>
        where TCompanion : ParameterCompanionBase, ICopyable<TCompanion>, new()
    {
        /// <summary>
        /// Whenever this is non-null the atom is subscribed to its two change events, so replace it
        /// only through _Value or with matching Unregister/Register calls.
        /// </summary>
        private SelectableListWithRetroSpec<TValue> m_value;

        protected abstract bool ItemValueEquals(TValue lhs, TValue rhs);

        protected virtual bool ValueEquals(SelectableListWithRetroSpec<TValue> rhs)
        {
            // Item comparison is delegated to ItemValueEquals, so each subclass decides what makes
            // two items equal.
            return _Value.OrderedEquals(rhs,
                (itemLeft, itemRight) => ItemValueEquals(itemLeft, itemRight));
        }

        protected SelectableListWithRetroSpec<TValue> _Value
        {
            get
            {
                return m_value;
            }

            set
            {
                bool requiresNotification = false;

                // Assigning the list already held changes nothing, so listeners are not notified.
                if (ReferenceEquals(m_value, value))
                {
                    requiresNotification = false;
                }
                else if (m_value == null)
                {
                    // When no list is held, the incoming instance itself is adopted and then
                    // subscribed to.
                    requiresNotification = true;
                    m_value = value;
                    RegisterEventHandlers();
                }
                else if (value != null)
                {
                    // When both lists are non-null, the contents are copied into the existing
                    // instance instead of replacing it, so subscriptions and outside references
                    // stay valid; SetFrom's result decides whether to notify.
                    requiresNotification = m_value.SetFrom(value, ItemValueEquals);
                }
                else
                {
                    // Unsubscribing before the reference is dropped keeps the old list from
                    // calling back into this atom.
                    UnregisterEventHandlers();
                    m_value = null;
                    requiresNotification = true;
                }

                if (requiresNotification)
                {
                    // At most one notification is sent per assignment, however the change was
                    // made.
                    notify(this, EventArgs.Empty);
                }
            }
        }

        protected override object GetParamterObject()
        {
            return _Value;
        }

        private void UnregisterEventHandlers()
        {
            if (m_value != null)
            {
                m_value._CollectionChanged -= Event_CollectionChanged;
                m_value._SelectedIndexChanged -= Event_SelectedIndexChanged;
            }
        }

        private void RegisterEventHandlers()
        {
            if (m_value != null)
            {
                m_value._CollectionChanged += Event_CollectionChanged;
                m_value._SelectedIndexChanged += Event_SelectedIndexChanged;
            }
        }

        protected virtual void OnSelectedIndexChanged(int newIndex)
        {
        }

        protected virtual void OnCollectionChanged(CollectionChangeState changeType, object[] changeArgs)
        {
        }

        void Event_SelectedIndexChanged(SelectableList<TValue> arg1, int arg2)
        {
            // The subclass hook runs before listeners are notified.
            OnSelectedIndexChanged(arg2);
            notify(this, EventArgs.Empty);
        }

        void Event_CollectionChanged(SelectableList<TValue> arg1, CollectionChangeState arg2, object[] arg3)
        {
            // The change kind and arguments go to the subclass hook unchanged; listeners only get
            // EventArgs.Empty.
            OnCollectionChanged(arg2, arg3);
            notify(this, EventArgs.Empty);
        }

        protected PARAtomSelectableListWithRetroSpec()
            : base()
        {
            // A new atom starts with an empty list that is already subscribed, so the events fire
            // from the start.
            m_value = new SelectableListWithRetroSpec<TValue>();
            RegisterEventHandlers();
        }

        protected PARAtomSelectableListWithRetroSpec(PARAtomSelectableListWithRetroSpec<TCompanion, TValue> src)
            : base(src)
        {
            // The copy gets its own list instance built from the source's, so the two atoms never
            // subscribe to the same object.
            m_value = new SelectableListWithRetroSpec<TValue>(src._Value);
            RegisterEventHandlers();
        }

        public override SavedState saveState(SavedState.Mode mode)
        {
            // The snapshot holds a new list instance and not the live one, so it does not share
            // the live list object.
            return new SavedState<SelectableListWithRetroSpec<TValue>>(new SelectableListWithRetroSpec<TValue>(_Value), null, null, mode);
        }

        public override void restoreState(SavedState state)
        {
            // This cast throws InvalidCastException if the state was saved by an atom of another
            // value type.
            var typedState = (SavedState<SelectableListWithRetroSpec<TValue>>)state;
            // The snapshot is copied into the live list rather than assigned, which keeps
            // subscriptions; unlike the setter, the SetFrom result is ignored and notify is not
            // called here.
            _Value.SetFrom(typedState._InstanceState, ItemValueEquals);
        }

        /// <summary>
        /// Nothing extra is done at this serialization stage.
        /// </summary>
        protected override void HandleSerializationState_stage2(SerializationHandler.State state) {}
    }
}
