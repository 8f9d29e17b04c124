/*
 * Wraps a selectable list as a parameter value and turns the list's events into parameter
 * notifications. The _Value setter keeps one list instance subscribed: it adopts a first list,
 * fills an existing list through SetFrom instead of swapping it, and unsubscribes when the value
 * is set to null. Saved state holds a separate list instance, and restoring writes back into the
 * held list so the subscriptions stay in place. Derived classes supply item equality, which is
 * used both for comparing lists and for change detection.
 */
using System;
using Misc;
using Misc.Collections;
using Misc.StateManagement;
using Misc.Serialization;
using System.Drawing.Design;
using Misc.Drawing;
using PSerialization;

namespace ParameterLibrary
{
    public abstract class PARAtomSelectableList<TCompanion, TValue> : PARAtom2<TCompanion>
    where TCompanion : ParameterCompanionBase, Misc.Copying.ICopyable<TCompanion>, new()
    {
        private SelectableList<TValue> m_value;

        /// <summary>
        /// Used by ValueEquals for ordered comparison and passed to SetFrom to decide whether items
        /// differ.
        /// </summary>
        protected abstract bool ItemValueEquals( TValue lhs, TValue rhs );

        protected virtual bool ValueEquals( SelectableList<TValue> rhs )
        {
            return _Value.OrderedEquals( rhs, ( itemLeft, itemRight ) => ItemValueEquals( itemLeft, itemRight ) );
        }

        protected SelectableList<TValue> _Value
        {
            get { return m_value; }
            set
            {
                bool didChangeValue;
                // Assigning the instance already held changes nothing and sends no notification.
                if ( ReferenceEquals( m_value, value ) )
                    didChangeValue = false;
                else
                {
                    // With no list held, the new instance is adopted and subscribed. Otherwise a
                    // non-null value is merged into the held list, and the bool from SetFrom
                    // decides whether to notify.
                    if ( m_value == null )
                    {
                        didChangeValue = true;
                        m_value = value;
                        RegisterEventHandlers();
                    }
                    else
                        if ( value != null )
                            didChangeValue = m_value.SetFrom( value, ItemValueEquals );
                        else
                        {
                            // Unsubscribe before dropping the reference so the old list stops
                            // calling back into this parameter.
                            UnregisterEventHandlers();
                            m_value = null;
                            didChangeValue = true;
                        }
                }

                // Plain EventArgs marks a change through the setter, while list events below carry
                // ListEventArgs with their source.
                if ( didChangeValue == true ) 
                    notify( this, EventArgs.Empty );
            }
        }

        protected override object GetParamterObject() 
        {
            return _Value;
        }

        private void UnregisterEventHandlers()
        {
            if ( m_value != null )
            {
                m_value._CollectionChanged -= new Action<SelectableList<TValue>, CollectionChangeState, object[]>( Event_CollectionChanged );
                m_value._SelectedIndexChanged -= new Action<SelectableList<TValue>, int>( Event_SelectedIndexChanged );
                m_value._ActionItemClicked -= new Action<SelectableList<TValue>, int>( Event_ActionItemClicked );
            }
        }

        private void RegisterEventHandlers()
        {
            if ( m_value != null )
            {
                m_value._CollectionChanged += new Action<SelectableList<TValue>, CollectionChangeState, object[]>( Event_CollectionChanged );
                m_value._SelectedIndexChanged += new Action<SelectableList<TValue>, int>( Event_SelectedIndexChanged );
                m_value._ActionItemClicked += new Action<SelectableList<TValue>, int>( Event_ActionItemClicked );
            }
        }

        private void Event_SelectedIndexChanged( SelectableList<TValue> arg1, int arg2 )
        {
            notify( this, new ListEventArgs( ListEventArgs.SourceT.Selection, arg2 ) );
        }

        private void Event_CollectionChanged( SelectableList<TValue> arg1, CollectionChangeState arg2, object[] arg3 )
        {
            // A collection change does not point to a single item, so the index is -1.
            notify( this, new ListEventArgs( ListEventArgs.SourceT.ItemList, -1 ) );
        }

        private void Event_ActionItemClicked( SelectableList<TValue> arg1, int ndxItemClicked )
        {
            notify( this, new ListEventArgs( ListEventArgs.SourceT.ActionItemClick, ndxItemClicked ) );
        }
    
        /// <summary>
        /// The list is created and subscribed at once, so _Value is non-null from the start.
        /// </summary>
        protected PARAtomSelectableList()
        {
            m_value = new SelectableList<TValue>();
            RegisterEventHandlers();
        }

        protected PARAtomSelectableList( PARAtomSelectableList<TCompanion, TValue> src ) : base( src )
        {
            // Builds a new list instance from src's list, so this parameter subscribes to its own
            // list and not to the one src holds.
            m_value = new SelectableList<TValue>( src._Value );
            RegisterEventHandlers();
        }

        public override SavedState saveState( SavedState.Mode mode )
        {
            // Wraps a separate list instance, so the snapshot is not the object that later edits
            // go through.
            return new SavedState<SelectableList<TValue>>( new SelectableList<TValue>( _Value ), null, null, mode );
        }

        public override void restoreState( SavedState state )
        {
            // The cast throws InvalidCastException if the state was not saved by a parameter of
            // this list type.
            SavedState<SelectableList<TValue>> stateT = ( SavedState<SelectableList<TValue>> )state;
            // Restores through SetFrom on the held list instead of the setter, so the event
            // handlers stay attached.
            _Value.SetFrom( stateT._InstanceState, ItemValueEquals );
        }

        protected override void HandleSerializationState_stage2( SerializationHandler.State state )
        {
        }

    }
}
