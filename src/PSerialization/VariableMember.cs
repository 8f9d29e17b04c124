using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using Misc.UtilityClasses;

using RMember = Misc.Reflection.Member;

namespace PSerialization
{
  /// <summary>
  /// A variable that the serializer reads or writes: a field or property of an owner variable, the
  /// root object, or a proxy that stands for the contents of an array or collection.
  /// A member found on a type (VariableTree.Factory.findCandidateMembers) has no owner; bind gives
  /// the same member of one owner variable.
  /// </summary>
  public abstract class VariableMember
  {
    private readonly VariableMember m_owner;
    private readonly RMember m_member;
    private readonly int m_inheritanceLevel;

    public VariableMember Owner { get { return m_owner; } }

    /// <summary>
    /// The reflected member; null for the root, proxies and collection items.
    /// </summary>
    public RMember Member { get { return m_member; } }

    public virtual MemberInfo Info { get { return m_member != null ? m_member.MemInfo : null; } }

    public virtual string Name { get { return Info.Name; } }

    public abstract Type DeclaredType { get; }

    /// <summary>
    /// 0 for a member declared by the type itself, -1 for one of its base type, and so on.
    /// </summary>
    public int InheritanceLevel { get { return m_inheritanceLevel; } }

    protected VariableMember( VariableMember owner, RMember member, int inheritanceLevel )
    {
      m_owner = owner;
      m_member = member;
      m_inheritanceLevel = inheritanceLevel;
    }

    public static VariableMember create( VariableMember owner, Misc.Reflection.Reflection.InfoWithLevel< MemberInfo > info )
    {
      PropertyInfo _prop = info.Info as PropertyInfo;
      if( _prop != null )
      {
        if( _prop.GetIndexParameters().Length > 0 )
          return new Indexer( owner, RMember.createMember( _prop ), info.Level );
        return new PropertyVariable( owner, (RMember.Property)RMember.createMember( _prop ), info.Level );
      }
      return new FieldVariable( owner, (RMember.Field)RMember.createMember( info.Info ), info.Level );
    }

    public override string ToString()
    {
      return String.Format( "{0} {1}", DeclaredType != null ? DeclaredType.Name : "?", Name );
    }

    // ===================================================================

    /// <summary>
    /// A variable holding one value.
    /// </summary>
    public abstract class Scalar : VariableMember
    {
      protected Scalar( VariableMember owner, RMember member, int inheritanceLevel )
        : base( owner, member, inheritanceLevel )
      {
      }

      public new Scalar Owner { get { return (Scalar)base.Owner; } }

      public abstract object getValue();
      public abstract void setValue( object value );

      /// <summary>
      /// The type of the current value, the declared type while the value is null.
      /// </summary>
      public Type ActualType
      {
        get
        {
          object _value = getValue();
          return _value != null ? _value.GetType() : DeclaredType;
        }
      }

      /// <summary>
      /// The same member of another owner.
      /// </summary>
      public virtual Scalar bind( Scalar owner )
      {
        throw new NotSupportedException( String.Format( "{0} cannot be bound to an owner.", GetType().Name ) );
      }

      /// <summary>
      /// The value lives in the holder's field from now on.
      /// </summary>
      public virtual void setHolder( Holder holder, FieldInfo field )
      {
        throw new NotSupportedException( String.Format( "{0} has no holder.", GetType().Name ) );
      }

      /// <summary>
      /// A member of a struct is written into the owner's boxed value, which then goes back to
      /// the owner's own place.
      /// </summary>
      protected void writeBackOwner( object ownerValue )
      {
        if( ownerValue != null && ownerValue.GetType().IsValueType )
          Owner.setValue( ownerValue );
      }
    }

    public class FieldVariable : Scalar
    {
      public RMember.Field Field { get { return (RMember.Field)Member; } }
      private FieldInfo FieldInfo_ { get { return (FieldInfo)Member.MemInfo; } }

      public FieldVariable( VariableMember owner, RMember.Field field, int inheritanceLevel )
        : base( owner, field, inheritanceLevel )
      {
      }

      public override Type DeclaredType { get { return FieldInfo_.FieldType; } }

      public override object getValue()
      {
        object _owner = Owner.getValue();
        return _owner == null ? null : FieldInfo_.GetValue( _owner );
      }

      public override void setValue( object value )
      {
        object _owner = Owner.getValue();
        FieldInfo_.SetValue( _owner, value );
        writeBackOwner( _owner );
      }

      public override Scalar bind( Scalar owner )
      {
        return new FieldVariable( owner, Field, InheritanceLevel );
      }
    }

    public class PropertyVariable : Scalar
    {
      public RMember.Property Property { get { return (RMember.Property)Member; } }
      private PropertyInfo PropertyInfo_ { get { return (PropertyInfo)Member.MemInfo; } }

      public PropertyVariable( VariableMember owner, RMember.Property property, int inheritanceLevel )
        : base( owner, property, inheritanceLevel )
      {
      }

      public override Type DeclaredType { get { return PropertyInfo_.PropertyType; } }

      public override object getValue()
      {
        object _owner = Owner.getValue();
        if( _owner == null || PropertyInfo_.GetGetMethod( true ) == null )
          return null;
        return PropertyInfo_.GetValue( _owner, null );
      }

      /// <summary>
      /// A property without a setter keeps its object; the reader fills that object in place.
      /// </summary>
      public override void setValue( object value )
      {
        object _owner = Owner.getValue();
        if( PropertyInfo_.GetSetMethod( true ) == null )
        {
          if( Object.ReferenceEquals( getValue(), value ) )
            return;
          throw new InvalidOperationException( String.Format( "Property {0} of {1} has no setter.",
            PropertyInfo_.Name, PropertyInfo_.DeclaringType ) );
        }
        PropertyInfo_.SetValue( _owner, value, null );
        writeBackOwner( _owner );
      }

      public override Scalar bind( Scalar owner )
      {
        return new PropertyVariable( owner, Property, InheritanceLevel );
      }
    }

    /// <summary>
    /// An indexed property: found among the members, never serialized.
    /// </summary>
    public class Indexer : VariableMember
    {
      public Indexer( VariableMember owner, RMember member, int inheritanceLevel )
        : base( owner, member, inheritanceLevel )
      {
      }

      public override Type DeclaredType { get { return ( (PropertyInfo)Member.MemInfo ).PropertyType; } }
    }

    /// <summary>
    /// The object a tree starts from, kept in a holder.
    /// </summary>
    public class RootVar : Scalar
    {
      private readonly Type m_declaredType;
      private Holder m_holder;
      private FieldInfo m_field;

      public RootVar( object root, Type declaredType )
        : base( null, null, 0 )
      {
        m_declaredType = declaredType;
        Holder _holder = new Holder( root );
        setHolder( _holder, _holder.Field );
      }

      public override string Name { get { return "Root"; } }
      public override MemberInfo Info { get { return m_field; } }
      public override Type DeclaredType { get { return m_declaredType; } }

      public override object getValue()
      {
        return m_field.GetValue( m_holder );
      }

      public override void setValue( object value )
      {
        m_field.SetValue( m_holder, value );
      }

      public override void setHolder( Holder holder, FieldInfo field )
      {
        m_holder = holder;
        m_field = field;
      }
    }

    // ===================================================================

    /// <summary>
    /// Stands for a part of its owner that no member holds: the lengths of an array, the items of
    /// a collection.
    /// </summary>
    public abstract class ProxyMember : Scalar
    {
      protected ProxyMember( Scalar owner )
        : base( owner, null, 0 )
      {
      }

      public abstract bool IsLeaf { get; }

      public override MemberInfo Info { get { return Owner.Info; } }
    }

    /// <summary>
    /// The lengths of an array, as "8,16". Setting them makes a new array of these lengths unless
    /// the array already has them.
    /// </summary>
    public class ArrayInfo : ProxyMember
    {
      private ArrayInfo( Scalar array )
        : base( array )
      {
      }

      public static ArrayInfo create( Scalar array )
      {
        return new ArrayInfo( array );
      }

      public override string Name { get { return "Lengths"; } }
      public override Type DeclaredType { get { return typeof( string ); } }
      public override bool IsLeaf { get { return true; } }

      public override object getValue()
      {
        Array _array = (Array)Owner.getValue();
        if( _array == null )
          return null;
        int[] _lengths = new int[ _array.Rank ];
        for( int i = 0; i < _array.Rank; i++ )
          _lengths[ i ] = _array.GetLength( i );
        return String.Join( ",", Array.ConvertAll( _lengths, l => l.ToString() ) );
      }

      public override void setValue( object value )
      {
        string[] _parts = ( (string)value ).Split( ',' );
        int[] _lengths = Array.ConvertAll( _parts, s => Int32.Parse( s.Trim() ) );
        Array _array = (Array)Owner.getValue();
        if( _array != null && _array.Rank == _lengths.Length )
        {
          bool _same = true;
          for( int i = 0; i < _lengths.Length; i++ )
            _same &= _array.GetLength( i ) == _lengths[ i ];
          if( _same )
            return;
        }
        Owner.setValue( Array.CreateInstance( Owner.DeclaredType.GetElementType(), _lengths ) );
      }
    }

    /// <summary>
    /// The items of an array or collection. Written: one item per element. Read: the collection
    /// is emptied, and each item read is added to it (an array is filled in order).
    /// </summary>
    public class CollectionInfo : ProxyMember
    {
      private readonly Direction m_direction;
      private int m_itemCount;

      private CollectionInfo( Scalar collection, Direction direction )
        : base( collection )
      {
        m_direction = direction;
      }

      public static CollectionInfo create( Scalar collection, Direction direction )
      {
        CollectionInfo _info = new CollectionInfo( collection, direction );
        if( direction == Direction.Read )
          _info.clear();
        return _info;
      }

      public override string Name { get { return "Items"; } }
      public override Type DeclaredType { get { return Owner.DeclaredType; } }
      public override bool IsLeaf { get { return false; } }
      public Direction Direction { get { return m_direction; } }

      public override object getValue()
      {
        return Owner.getValue();
      }

      public override void setValue( object value )
      {
        Owner.setValue( value );
      }

      /// <summary>
      /// The element type: that of an array, of the IEnumerable&lt;T&gt; the collection implements,
      /// else object.
      /// </summary>
      public Type ItemType
      {
        get
        {
          Type _type = Owner.ActualType;
          if( _type.IsArray )
            return _type.GetElementType();
          foreach( Type i in _type.GetInterfaces() )
            if( i.IsGenericType && i.GetGenericTypeDefinition() == typeof( IEnumerable<> ) )
              return i.GetGenericArguments()[ 0 ];
          return typeof( object );
        }
      }

      /// <summary>
      /// The items of the collection, each as a variable.
      /// </summary>
      public List< ItemVariable > getItems()
      {
        List< ItemVariable > _items = new List< ItemVariable >();
        IEnumerable _collection = (IEnumerable)getValue();
        if( _collection == null )
          return _items;
        int i = 0;
        foreach( object o in _collection )
          _items.Add( new ItemVariable( this, i++, o ) );
        return _items;
      }

      /// <summary>
      /// A variable for the next item read; setting its value adds it to the collection.
      /// </summary>
      public ItemVariable createNextItem()
      {
        return new ItemVariable( this, m_itemCount++, null );
      }

      private void clear()
      {
        object _collection = getValue();
        if( _collection == null || _collection is Array )
          return;
        IList _list = _collection as IList;
        if( _list != null )
        {
          _list.Clear();
          return;
        }
        MethodInfo _clear = _collection.GetType().GetMethod( "Clear", Type.EmptyTypes );
        if( _clear != null )
          _clear.Invoke( _collection, null );
      }

      internal void setItem( int index, bool added, object value )
      {
        object _collection = getValue();
        Array _array = _collection as Array;
        if( _array != null )
        {
          _array.SetValue( value, indicesOf( _array, index ) );
          return;
        }
        IList _list = _collection as IList;
        if( _list != null )
        {
          if( added )
            _list[ index ] = value;
          else
            _list.Add( value );
          return;
        }
        MethodInfo _add = _collection.GetType().GetMethod( "Add", new Type[] { ItemType } );
        if( _add == null || added )
          throw new InvalidOperationException( String.Format( "Cannot add items to a {0}.", _collection.GetType() ) );
        _add.Invoke( _collection, new object[] { value } );
      }

      /// <summary>
      /// Row-major indices of the n-th element, the order in which an array enumerates.
      /// </summary>
      private static int[] indicesOf( Array array, int n )
      {
        int[] _indices = new int[ array.Rank ];
        for( int d = array.Rank - 1; d >= 0; d-- )
        {
          int _length = array.GetLength( d );
          _indices[ d ] = array.GetLowerBound( d ) + n % _length;
          n /= _length;
        }
        return _indices;
      }
    }

    /// <summary>
    /// One item of a collection.
    /// </summary>
    public class ItemVariable : Scalar
    {
      private readonly int m_index;
      private object m_value;
      private bool m_added;

      internal ItemVariable( CollectionInfo owner, int index, object value )
        : base( owner, null, 0 )
      {
        m_index = index;
        m_value = value;
        m_added = value != null || owner.Direction == Direction.Write;
      }

      private new CollectionInfo Owner { get { return (CollectionInfo)base.Owner; } }

      public override string Name { get { return "Item"; } }
      public override MemberInfo Info { get { return Owner.Info; } }
      public override Type DeclaredType { get { return Owner.ItemType; } }

      public override object getValue()
      {
        return m_value;
      }

      public override void setValue( object value )
      {
        m_value = value;
        Owner.setItem( m_index, m_added, value );
        m_added = true;
      }
    }

    // ===================================================================

    /// <summary>
    /// What a factory knows of a candidate member before it makes a node of it: the effective
    /// name it is written under, and (in derived classes) its attributes.
    /// </summary>
    public abstract class AbstractCreationInfo
    {
      private readonly VariableMember m_candidate;

      public VariableMember Candidate { get { return m_candidate; } }

      public abstract string EffectiveName { get; }

      /// <summary>
      /// A copy that can be changed without changing this one (the factory caches one per type).
      /// </summary>
      public abstract AbstractCreationInfo CopyAsTemplate();

      protected AbstractCreationInfo( VariableMember candidate )
      {
        m_candidate = candidate;
      }

      protected AbstractCreationInfo( AbstractCreationInfo src )
      {
        m_candidate = src.m_candidate;
      }
    }
  }
}
