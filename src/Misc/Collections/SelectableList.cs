using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;
using Misc.Undo;
using PSerialization.Attributes;

namespace Misc.Collections {
    /// <summary>
    /// An implementation of the generic list which also keeps track of the selected index of the list.
    /// If the list is empty the selected index is -1; otherwise it must have a value in the list
    /// range; i.e. [0, m_items.Count).
    /// </summary>
    /// <remarks>
    /// <para>
    /// This has several advantages over either a ListBox, which can also keep track of a selected index,
    /// and over a generic list, which doesn't (although one can be added indirectly in GUI code).
    /// For instance, ListBox isn't designed to be serialized; the generic list isn't designed to be
    /// selectable in a GUI.  The list code itself doesn't draw upon the windows `System.Windows.Forms'
    /// namespace.
    /// </para>
    /// </remarks>
    [Misc.TypeManipulation.ContainsTypeConverter]
    public class SelectableList<T>
        : IList<T>
        , IValueRestorable {

        /// <summary>
        /// Handler backing the _CollectionChanged event; null when nobody has subscribed.
        /// </summary>
        private Action<SelectableList<T>, CollectionChangeState, object[]> m_CollectionChanged;

        /// <summary>
        /// Generic method of reporting change on this list: change of contents or reordering.
        /// </summary>
        /// <remarks>
        /// Receivers get the list which has changed, the type of change, and an array of objects which
        /// reports additional info on the change (e.g. the index of an added, inserted or removed item).
        /// </remarks>
        public event Action<SelectableList<T>, CollectionChangeState, object[]> _CollectionChanged {
            add { m_CollectionChanged += value; }
            remove { m_CollectionChanged -= value; }
        }

        /// <summary>
        /// May be left out of range by removals; _SelectedIndex reads it as -1 in that case.
        /// </summary>
        private int m_selectedIndex = -1;

        private readonly List<T> m_items = new List<T>();

        /// <summary>
        /// When true, CheckCanAdd rejects duplicates and, unless m_allowNull, nulls.
        /// </summary>
        private readonly bool m_exclusive = true;

        /// <summary>
        /// The index of the selected item, or -1 if no item is selected.
        /// </summary>
        [PSerializable]
        [Browsable( false )]
        public int _SelectedIndex {
            get {
                // Removing the selected item or clearing the list does not adjust m_selectedIndex,
                // so the range is checked on every read.
                if( !IsValidIndex( m_selectedIndex ) ) {
                    return -1;
                }
                return m_selectedIndex;
            }
            set {
                // Any out-of-range value, including on an empty list, is stored as -1 instead of
                // throwing.
                if( !IsValidIndex( value ) ) {
                    value = -1;
                }
                // Compared against the effective old index before the store, so the event fires
                // only on a real change.
                bool bChanged = value != this._SelectedIndex;
                m_selectedIndex = value;
                if( bChanged && m_SelectedIndexChanged != null ) {
                    m_SelectedIndexChanged( this, value );
                }
            }
        }

        /// <summary>
        /// Return the selected item or null if no element is selected.
        /// </summary>
        /// <remarks>
        /// In the case that no item is selected and type T is a value type (i.e. a non-reference
        /// type such as a number) the method returns 0, not null.
        /// </remarks>
        [Browsable( false )]
        public T _SelectedItem {
            get {
                // Returns default(T) when nothing is selected, which is 0 for numeric value types.
                if( !IsValidIndex( this._SelectedIndex ) ) {
                    return default( T );
                }
                return this._Items[ this._SelectedIndex ];
            }
        }

        private Action<SelectableList<T>, int> m_SelectedIndexChanged;

        /// <summary>
        /// Delegate returns the identity of this list and the new selected index of the changed selected index, or -1 if there's no currently-selected item.
        /// </summary>
        public event Action<SelectableList<T>, int> _SelectedIndexChanged {
            add { m_SelectedIndexChanged += value; }
            remove { m_SelectedIndexChanged -= value; }
        }

        private readonly bool m_allowNull;

        [Browsable( false )]
        public T this[ int ndx ] {
            // For implementations of IList
            get {
                return this._Items[ ndx ];
            }
            set {
                // Null check runs regardless of exclusive mode, unlike CheckCanAdd.
                if( !m_allowNull && object.ReferenceEquals( value, null ) ) throw new ArgumentNullException( "This collection is configured not to allow null elements." );
                // Compared against the selected item, not the old value at ndx.
                bool bChanged = !object.ReferenceEquals( value, this._SelectedItem );
                this._Items[ ndx ] = value;
                if( bChanged ) Report( CollectionChangeState.ItemReplaced );
            }
        }

        /// <summary>
        /// Lists are equal only when count, selected index and every element in order match under
        /// elementEquals.
        /// </summary>
        public bool OrderedEquals( SelectableList<T> rhs, Func<T, T, bool> elementEquals ) {
            if( this.Count != rhs.Count ) return false;
            if( this._SelectedIndex != rhs._SelectedIndex ) return false;
            for( int i=0; i<this.Count; ++i ) {
                if( !elementEquals( this[ i ], rhs[ i ] ) ) return false;
            }
            return true;
        }


        public bool SetFrom( SelectableList<T> rhs, Func<T, T, bool> elementEquals ) {

            // Returns false and reports nothing when the lists already match, so listeners see no
            // spurious FullChange.
            if( this.OrderedEquals( rhs, elementEquals ) ) return false;

            // The mode checks run only after the equality test, so equal lists with different
            // modes do not throw.
            if( m_exclusive != rhs.m_exclusive ) throw new InvalidOperationException( "Cannot set a list from a rhs with a different exclusive mode." );
            if( m_allowNull != rhs.m_allowNull ) throw new InvalidOperationException( "Cannot set a list from a rhs with a different allow-null mode." );

            this.m_items.Clear();
            this.m_items.AddRange( rhs._Items );
            // Written to the field directly, so _SelectedIndexChanged is not raised; only
            // FullChange is reported.
            this.m_selectedIndex = rhs._SelectedIndex;

            this.Report( CollectionChangeState.FullChange );
            return true;
        }

        /// <summary>
        /// Construct an empty, non-exclusive list.
        /// </summary>
        private SelectableList()
            : this( new T[ 0 ] ) {
        }

        /// <summary>
        /// Selects the first item; on an empty list the setter stores -1. No CheckCanAdd is run for
        /// the initial items.
        /// </summary>
        public SelectableList( bool exclusive, bool allowNull, params T[] items ) {
            m_exclusive = exclusive;
            m_allowNull = allowNull;
            this._Items.AddRange( items );
            this._SelectedIndex = 0;
        }

        /// <summary>
        /// Lists built this way are non-exclusive and reject nulls only through the indexer.
        /// </summary>
        public SelectableList( params T[] items )
            : this( false, false, items ) {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public SelectableList( SelectableList<T> src ) {
            // Items are copied before the index is set so the setter sees a valid range. Copied
            // items are the same references.
            this._Items.AddRange( src._Items );
            this._SelectedIndex = src._SelectedIndex;
            m_exclusive = src.m_exclusive;
            m_allowNull = src.m_allowNull;
        }

        public bool IsValidIndex( int ndx ) {
            return ( ndx >= 0 && ndx < this._Items.Count );
        }

        /// <summary>
        /// Returns the permutation: entry i holds the old index of the item now at position i.
        /// </summary>
        public int[] Sort( Comparison<T> comparison ) {
            int[] sorterIndices = new int[ this.Count ];
            int i;
            for( i = 0; i < sorterIndices.Length; ++i ) {
                sorterIndices[ i ] = i;
            }
            // Sorting indices instead of items keeps the old-to-new mapping needed to move the
            // selection.
            System.Array.Sort( sorterIndices, ( ndxLhs, ndxRhs ) => { return comparison( this._Items[ ndxLhs ], this._Items[ ndxRhs ] ); } );

            bool itemsMoved = false;
            for( int ndx = 0; ndx < sorterIndices.Length; ++ndx ) {
                if( sorterIndices[ ndx ] != ndx ) {
                    itemsMoved = true;
                    break;
                }
            }

            // A list already in order is left untouched and raises no Reordered event.
            if( itemsMoved ) {
                // Snapshot of the old order, read from while m_items is overwritten in place.
                List<T> newItem = new List<T>( this._Items );
                for( int ndxTo = 0; ndxTo < sorterIndices.Length; ++ndxTo ) {
                    int ndxFrom = sorterIndices[ ndxTo ];
                    m_items[ ndxTo ] = newItem[ ndxFrom ];
                }

                if( this._SelectedIndex >= 0 ) {
                    // The selected item's old index is searched in the permutation to find its new
                    // position.
                    this._SelectedIndex = System.Array.IndexOf( sorterIndices, this._SelectedIndex );
                }
                Report( CollectionChangeState.Reordered );
            }
            return sorterIndices;
        }

        public override string ToString() {
            // Returns null when nothing is selected or the selected item is null.
            if( object.ReferenceEquals( this._SelectedItem, null ) ) return null;
            return this._SelectedItem.ToString();
        }

        /// <summary>
        /// Select the 1st item of the list whose ToString() method matches the selected string exactly.
        /// </summary>
        public void SelectByString( string displayed ) {
            this._SelectedIndex = this.IndexByString( displayed );
        }


        /// <summary>
        /// Return the 1st index by the 1st item of the list whose ToString() method matches exactly.
        /// </summary>
        /// <param name="displayString">The string to search for.</param>
        /// <returns>An index; or -1 if there's no item that matches the search.</returns>
        public int IndexByString( string displayString ) {
            bool actionItem;
            return this.IndexByString( displayString, out actionItem );
        }

        /// <summary>
        /// Null items are skipped; isAction is true only for a match implementing IActionStandIn
        /// with IsAction set.
        /// </summary>
        public int IndexByString( string displayString, out bool isAction ) {
            isAction = false;
            for( int i = 0; i < this._Items.Count; ++i ) {
                object o = this._Items[ i ];
                if( o != null && o.ToString() == displayString ) {
                    var action = o as IActionStandIn;
                    isAction = ( action != null && action.IsAction );
                    return i;
                }
            }
            return -1;
        }

        private Action<SelectableList<T>, int> m_ActionItemClicked;

        /// <summary>
        /// To receive notification that an action item has been picked, add a receiver to 
        /// this member.
        /// </summary>
        public event Action<SelectableList<T>, int> _ActionItemClicked {
            add { m_ActionItemClicked += value; }
            remove { m_ActionItemClicked -= value; }
        }

        private void NotifyActionItemClicked( int indexItem ) {
            if( m_ActionItemClicked != null ) {
                m_ActionItemClicked( this, indexItem );
            }
        }

        /// <summary>
        /// Report that some aspect of this list has changed.
        /// </summary>
        private void Report( CollectionChangeState state, params object[] additionalInfo ) {
            if( m_CollectionChanged != null ) m_CollectionChanged( this, state, additionalInfo );
        }



        /// <summary>
        /// If the collection is exclusive (<see cref="SelectableList{T}.m_exclusive"/>), ensure 
        /// that the object can be added to the collection; else throw an exception.
        /// </summary>
        /// <param name="item">Item to try to add to the collection.</param>
        /// <exception cref="ArgumentException">The item already exists in the list (for exclusive lists).</exception>
        /// <exception cref="ArgumentNullException">An attempt to add a null element.</exception>
        private void CheckCanAdd( T item ) {
            // Non-exclusive lists accept anything here, including nulls and duplicates.
            if( !m_exclusive ) return;

            if( !m_allowNull && object.ReferenceEquals( null, item ) ) throw new ArgumentNullException();

            if( _Items.Contains( item ) ) throw new ArgumentException( string.Format( "The item already exists in the list: {0}", item != null ? item.ToString() : "(null)" ) );
        }

        string IValueRestorable.WriteValue() {
            // The marker stands for "no selection" and is recognised by TryParseValue.
            return this.ToString() ?? "@@NULL@@";
        }

        bool IValueRestorable.TryParseValue( string s ) {
            if( s == "@@NULL@@" ) {
                this._SelectedIndex = -1;
                return true;
            } else {
                this.SelectByString( s );
                // Returns false when the text matches no item, leaving the selection at -1.
                return this._SelectedIndex >= 0;
            }
        }

        // Implementations of IList<T>

        public int IndexOf( T item ) {
            return this._Items.IndexOf( item );
        }
        public bool Contains( T item ) {
            return this._Items.Contains( item );
        }

        [Browsable( false )]
        public int Count {
            get { return this._Items.Count; }
        }

        bool ICollection<T>.IsReadOnly {
            get { return false; }
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator() {
            return this._Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this._Items.GetEnumerator();
        }

        public void Insert( int index, T item ) {
            this.CheckCanAdd( item );
            int selected = this._SelectedIndex;
            this._Items.Insert( index, item );
            if( selected >= 0 && index <= selected ) {
                this._SelectedIndex = selected + 1;
            }
            Report( CollectionChangeState.ItemInserted, index );
        }

        public void RemoveAt( int index ) {
            int selected = this._SelectedIndex;
            this._Items.RemoveAt( index );
            if( index < selected ) {
                this._SelectedIndex = selected - 1;
            }
            Report( CollectionChangeState.ItemRemoved, index );
        }

        public void Add( T item ) {
            this.CheckCanAdd( item );
            this._Items.Add( item );
            Report( CollectionChangeState.ItemAdded, this._Items.Count - 1 );
        }

        public void AddRange( IEnumerable<T> items ) {
            // All items are checked before any are added, so a rejected item leaves the list
            // unchanged. Duplicates inside the batch itself are not detected.
            foreach( T item in items ) {
                this.CheckCanAdd( item );
            }
            this._Items.AddRange( items );
            Report( CollectionChangeState.FullChange );
        }

        public void RemoveAll( Predicate<T> predicate ) {
            int selected = this._SelectedIndex, ndx = 0, removedBefore = 0;
            this._Items.RemoveAll( item => { bool remove = predicate( item ); if( remove && ndx < selected ) ++removedBefore; ++ndx; return remove; } );
            if( removedBefore > 0 ) {
                this._SelectedIndex = selected - removedBefore;
            }
            Report( CollectionChangeState.FullChange );
        }

        public void Clear() {
            this._Items.Clear();
            Report( CollectionChangeState.Cleared );
        }

        public void CopyTo( T[] array, int arrayIndex ) {
            this._Items.CopyTo( array, arrayIndex );
        }

        public bool Remove( T item ) {
            int index = this._Items.IndexOf( item );
            int selected = this._SelectedIndex;
            bool removed = this._Items.Remove( item );
            if( removed && index < selected ) {
                this._SelectedIndex = selected - 1;
            }
            // Unlike RemoveAt, the extra info is the removed item, not its index.
            if( removed ) Report( CollectionChangeState.ItemRemoved, item );
            return removed;
        }

        private List<T> _Items {
            get {
                return m_items;
            }
        }

        /// <summary>Support for the WinForms Designer</summary>
        /// <remarks>
        /// Misc.TypeManipulation.ContainsTypeConverter attribute.
        /// </remarks>
        public class Converter
            : TypeConverter {

            /// <summary>
            /// Only conversion to a string is supported.
            /// </summary>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType ) {
                return destinationType == typeof( String );
            }

            /// <summary>
            /// Only conversion from a string is supported.
            /// </summary>
            public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType ) {
                return sourceType == typeof( String );
            }

            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType ) {
                // Shows the selected item's text, or null when nothing is selected.
                return value.ToString();
            }

            public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value ) {

                SelectableList<T> list = this.GetList( context );
                string selected = (string)value;
                bool actionItem;
                // Text that matches nothing sets the selection to -1.
                int ndxSelected = list.IndexByString( selected, out actionItem );
                // Picking an action item raises _ActionItemClicked and keeps the current
                // selection.
                if( actionItem ) {
                    list.NotifyActionItemClicked( ndxSelected );
                } else {
                    list._SelectedIndex = ndxSelected;
                }
                return list;
            }

            public override bool IsValid( ITypeDescriptorContext context, object value ) {
                string s = (string)value;
                if( s == null ) return false;
                return this.GetList( context ).IndexByString( s ) >= 0;
            }

            public override bool GetStandardValuesSupported( ITypeDescriptorContext context ) {
                return true;
            }

            public override bool GetStandardValuesExclusive( ITypeDescriptorContext context ) {
                return this.GetList( context ).m_exclusive;
            }

            private SelectableList<T> GetList( ITypeDescriptorContext context ) {
                object parentObject = context.Instance;
                // The list is read through the property descriptor from the grid's edited object,
                // so context must supply both.
                return (SelectableList<T>)context.PropertyDescriptor.GetValue( parentObject );
            }

            public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context ) {
                return new StandardValuesCollection( this.GetList( context )._Items );
            }

        }


    }
    /// <summary>
    /// A test derivation.
    /// </summary>
    public class TestDerivedSelectable : SelectableList<string> {
        /// <summary>
        /// Extra member of the derived type, used alongside the inherited list behaviour.
        /// </summary>
        public int X { get; set; }
        public TestDerivedSelectable( params string[] items )
            : base( items ) {
        }
    }
}
