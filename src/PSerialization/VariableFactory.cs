/*
 * Decides which reflected members of a type become serialized children and under what name.
 * VariableTree's findCandidateMembers turns each member into a creation info through
 * createCreationInfo, then keeps it only if MainFilter reports that CreationInfo.AddsCandidate is
 * true. A member qualifies when its merged attributes contain PSerializable, when its declared
 * type carries PSerializableIfContainedBy matching the containing class, or when it is a
 * KeyValuePair field. A PSerializedAs attribute, or one derived from PSerializedAsDefault on the
 * member's type, renames it. addProxyCandidates adds synthetic array and collection members, and
 * for reads it creates empty collection instances so elements have somewhere to go.
 */
using System;
using System.Collections.Generic;

using PSerialization.Attributes;

using Misc.Exceptions;
using Misc.Diagnostics;
using Misc.Reflection;
using Misc.Collections.Generic;
using static Misc.Text.Message;
using Misc.UtilityClasses;

using Selmerix.Localization;
using System.Reflection;

namespace PSerialization
{

  #region children
  /// <summary>
  /// Create ( serialize from ) or find ( de-serialize to ) thechildren nodes of a data node
  /// following this algorithm:
  /// 1) get all members of an object
  /// 
  /// </summary>
  /// <typeparam name="T"></typeparam>
  /// <typeparam name="TRoot"></typeparam>
  /// <typeparam name="TTree"></typeparam>
  public abstract class VariableFactory< T, TRoot, TTree >:
      VariableTree< T,TRoot >.Factory
    where T: VariableNode< T >
    where TRoot : T, VariableNode< T >.IRootNode
    where TTree : VariableTree< T, TRoot >
  {
    /// <summary>
    /// Casts the base Tree to TTree. After the parameterless constructor, Tree is null until
    /// setTree is called, so this also returns null until then.
    /// </summary>
    protected TTree _Tree
    {
      get
      {
        return (TTree)Tree;
      }
    }
    protected VariableFactory( TTree tree )
      : base( tree )
    {
    }

    protected VariableFactory()
    {
    }

    protected override bool MainFilter( VariableMember var, VariableMember.AbstractCreationInfo info )
    {
      // The cast throws InvalidCastException unless info is a CreationInfo; ProxyCreationInfo
      // objects reach the dictionary through passCandidate, which applies no filter.
      CreationInfo ci = (CreationInfo)info;
      return ci.AddsCandidate;
    }

    protected override bool MainPropertyOverrideFilter( 
      VariableMember.PropertyVariable overridden_property,
      VariableMember.AbstractCreationInfo info )
    {
      // Returning false means that in findCandidateMembers, every property overridden by a
      // Resilient override is removed from the candidates, leaving only the overriding one.
      return false;
    }

    protected override bool MemberFilter( MemberInfo info, object args )
    {
      // Defers to the base filter, which accepts every member, so selection happens in MainFilter.
      return base.MemberFilter( info, args );
    }
    protected override VariableMember.AbstractCreationInfo createCreationInfo( VariableMember candidate )
    {
      // Proxy members get a ProxyCreationInfo, which has no attributes and keeps its plain name;
      // every other member gets attribute analysis through CreationInfo.
      if( candidate is VariableMember.ProxyMember )
        return new ProxyCreationInfo( (VariableMember.ProxyMember)candidate );

      return new CreationInfo( candidate );
    }

    protected class ProxyCreationInfo:
      VariableMember.AbstractCreationInfo
    {
      public ProxyCreationInfo( VariableMember.ProxyMember candidate )
        :base( candidate )
      {
      }

      protected ProxyCreationInfo( ProxyCreationInfo src )
        :base( src )
      {
      }

      public override VariableMember.AbstractCreationInfo CopyAsTemplate()
      {
        return new ProxyCreationInfo( this );
      }

      public override string EffectiveName
      {
        get
        {
          return Candidate.Name;
        }
      }
    }

    public class CreationInfo:
      VariableMember.AbstractCreationInfo
    {
      private readonly Attributes m_attrs;

      public class Attributes
      {
        private readonly VariableMember m_member;
        /// <summary>
        /// Attributes are resolved once at construction; member must not be null.
        /// </summary>
        public Attributes( VariableMember member )
        {
          ArgumentCheck.FailOnNullR( 0, member );
          m_member = member;
          m_effectiveAttrs = findEffectiveAttributes();
        }

        public Attributes( Attributes src )
        {
            // Copies only the attribute list into a new list, so a template and its copy can
            // change their lists independently. m_member stays null in the copy.
            m_effectiveAttrs = new List<Attribute>( src.m_effectiveAttrs );
        }

        private readonly List< Attribute > m_effectiveAttrs = new List< Attribute >();
        public List< Attribute > EffectiveAttributes
        {
          get { return m_effectiveAttrs; }
        }

        private bool attributeFilter( Attribute attr )
        {
          if( AttributeFilter.isApplicable( attr ) )
          {
            return true;
          }
          return false;
        }

        private bool attributeOverrides( Attribute attrOvrrides, Attribute attrOvrridden )
        {
          // Overriding is decided by exact runtime type: a subclass attribute does not replace its
          // base attribute type.
          if( attrOvrrides.GetType() == attrOvrridden.GetType() )
            return true;
          return false;
        }

        private bool attributeAddsCandidate( Attribute attr )
        {
          // The is test also matches subclasses of PSerializableAttribute.
          if( attr is PSerializableAttribute )
            return true;
          return false;
        }

        public bool addsCandidate()
        {
          foreach( var attr in m_effectiveAttrs )
          {
            if( attributeAddsCandidate( attr ) )
              return true;
          }
          return false;
        }

        public List< Attribute > findEffectiveAttributes()
        {
          // Members owned by a proxy, or with no reflected Member, are treated as serializable
          // without looking at any attributes.
          if( m_member.Owner is VariableMember.ProxyMember || m_member.Member == null )
          {
            return 
                new List<Attribute>(){ new PSerializableAttribute() };
          }
          // Fields of a KeyValuePair are also forced serializable, because the struct's own fields
          // carry no PSerializable attribute.
          if( m_member.Info.DeclaringType.Name.StartsWith( "KeyValuePair" ) 
            && m_member.Info.MemberType == System.Reflection.MemberTypes.Field )
          {
            return 
                new List<Attribute>(){ new PSerializableAttribute() };
          }

          List< Attribute > _attrs = new List<Attribute>();
          Attribute _attr;
      
          // A PSerializedAsDefault on the member's declared type, including inherited ones,
          // becomes a PSerializedAs with the same name. It enters the list first, so a later
          // attribute of the same type replaces it.
          object[] _sibFromDeclaredAttrs = m_member.DeclaredType.GetCustomAttributes( true );
          foreach( var at in _sibFromDeclaredAttrs )
          {
            _attr = at as Attribute;
            if( _attr != null )
            {
              PSerializedAsDefaultAttribute _def = _attr as PSerializedAsDefaultAttribute;
              if( _def != null )
              {
                _attrs.Add( new PSerializedAsAttribute( _def.Name ) );
              }
            }
          }
          /* set all attributes in order of inheritance */
          List< Member > _membersWithLevel = m_member.Member.Lazy.InheritanceChain;
          // After Reverse, an attribute from a later entry in the chain nulls out any earlier
          // attribute of the same type. Replaced entries stay in the list as null, so readers of
          // EffectiveAttributes skip nulls. For example, if AttributeFilter accepts PSerializedAs,
          // type default "X" plus member attribute "Y" gives [null, Y], and the effective name is
          // "Y".
          _membersWithLevel.Reverse();
          for( int i = 0; i < _membersWithLevel.Count; i++ )
          {
            var _attribs = _membersWithLevel[i].MemInfo.GetCustomAttributes( false );
            foreach( Attribute attrib in _attribs )
            {
              if( attributeFilter( attrib ) )
              {
                /* check if it overrides a previous one */
                for( int j = 0; j < _attrs.Count; j++ )
                  if( _attrs[j] != null )
                    if( attributeOverrides( attrib, _attrs[j] ) )
                      _attrs[j] = null;
                _attrs.Add( attrib );
              }
            }
          }

          return _attrs;
        }
      }

      public List< Attribute > EffectiveAttributes
      {
        get { return m_attrs.EffectiveAttributes; }
      }

      public bool AddsCandidate
      {
        get
        {
          if( m_attrs.addsCandidate() )
            return true;

          VariableMember.FieldVariable _field = Candidate as VariableMember.FieldVariable;
          // Compiler-generated backing fields of auto-properties are never candidates unless an
          // attribute explicitly adds them, which keeps a property from being serialized twice.
          bool _isBackingField = _field != null && Misc.Reflection.Reflection.Field.isBackingField( _field.Field.FieldInfo );
          if( _isBackingField ) 
            return false;

          object[] _classAttrs = Candidate.DeclaredType.GetCustomAttributes( true );
          Attribute[] _classAttrs2 = new Attribute[ _classAttrs.Length ];
          for( int i = 0; i < _classAttrs.Length; i++ )
            _classAttrs2[ i ] = (Attribute)_classAttrs[ i ];
          
          // Class-level rule: if the member's type is marked PSerializableIfContainedBy, the
          // member qualifies when its declaring class equals, or derives from, one of
          // ImpliedBaseTypes. For example, if AlgBase is listed, a field of that type declared in
          // AmbTest qualifies.
          PSerializableIfContainedByAttribute _ifContainedByAttr =
            _classAttrs2.FindSingleOfBase< PSerializableIfContainedByAttribute >();
          if( _ifContainedByAttr != null )
          {
            Type tContainer = Candidate.Info.DeclaringType;
            bool _declaringTypeIsAlsoImpliedBaseType = System.Linq.Enumerable.Any( _ifContainedByAttr.ImpliedBaseTypes, 
              (Type t) => t == tContainer || tContainer.IsSubclassOf(t) );
            if( _declaringTypeIsAlsoImpliedBaseType )
               return true;
          }

          if( Candidate.Info.DeclaringType.Name.StartsWith( "KeyValuePair" )
            && Candidate.Info.MemberType == System.Reflection.MemberTypes.Field )
          {
            return true;
          }

          return false;
        }
      }

      public override string EffectiveName
      { 
        get
        {
          // The first non-null PSerializedAs in the merged list wins; otherwise the member's own
          // name is used.
          foreach( var item in EffectiveAttributes )
          {
            PSerializedAsAttribute _serAs = item as PSerializedAsAttribute;
            if( _serAs != null )
            {
              return _serAs.Name;
            }
          }
          return Candidate.Name;
        }
      }

      public CreationInfo( VariableMember candidate )
        :base( candidate )
      {
        m_attrs = new Attributes( candidate );
        /*
         * determine the effective name of a variable:
         * if there is an attribute then the effective name of the
         * variable will be the argument in the attribute.
         * 
         */
      }

      protected CreationInfo( CreationInfo src )
        :base( src )
      {
        // Builds a separate Attributes copy so cached templates do not share a list with live
        // creation infos.
        m_attrs = new Attributes( src.m_attrs );
        // Note: must also recreate the attrs!
      }

      /// <summary>
      /// findCandidateMembers caches per-type candidates through this copy and hands out further
      /// copies on each cache hit.
      /// </summary>
      public override VariableMember.AbstractCreationInfo CopyAsTemplate()
      {
        return new CreationInfo( this );
      }

      public override string ToString()
      {
        return String.Format( "{0} {1} {2}", Misc.Reflection.Reflection.Name.get( GetType() ), EffectiveName, Candidate );
      }
    }

    /// <summary>
    /// called by addProxyCandidates, it adds auxiliary candidates, 
    /// like strides for arrays, and holders for collections.
    /// </summary>
    /// <param name="candidate"></param>
    /// <param name="passedCandidatesByName"></param>
    private void passCandidate( 
      VariableMember candidate, 
      Dictionary< string, List< VariableMember.AbstractCreationInfo > > passedCandidatesByName )
    {
      // Candidates are grouped by effective name, and a name that is already present gets another
      // entry in its list instead of replacing the first.
      VariableMember.AbstractCreationInfo _ci = createCreationInfo( candidate );
      if( !passedCandidatesByName.ContainsKey( _ci.EffectiveName ) )
        passedCandidatesByName.Add( _ci.EffectiveName, new List< VariableMember.AbstractCreationInfo >() );
      passedCandidatesByName[ _ci.EffectiveName ].Add( _ci );
    }

    private void initCollection( VariableMember.Scalar var, Recorder msgs )
    {
      const BindingFlags _binding =
          BindingFlags.Instance
        | BindingFlags.Public
        | BindingFlags.NonPublic;
      // Looks for a parameterless constructor, public or not; if none exists, a message is
      // recorded and the variable is left without a value.
      ConstructorInfo _constr = var.DeclaredType.GetConstructor(
          _binding,
          null, // binder
          Type.EmptyTypes, // no parameters
          null // param modifiers
      );

      if( _constr == null )
      {
        msgs.add( Msg.L( "@Did not find a default constructor for the collection type {0}",
             Misc.Reflection.Reflection.Name.get( var.DeclaredType ) ) );
        return;
      }

      object _value = _constr.Invoke( null );
      // A variable with an owner stores the new collection on that owner. A root variable has no
      // owner, so the collection goes into a Holder, and its Field becomes the variable's storage.
      if( var.Owner != null )
        var.setValue( _value );
      else
      {
        Holder _holder = new Holder( _value );
        var.setHolder( _holder, _holder.Field );
      }
    }

    protected virtual void addProxyCandidates( 
      PSerializationNode parent, 
      Dictionary< string, List< VariableMember.AbstractCreationInfo > > passedCandidatesByName,
      Direction direction,
      Recorder msgs )
    {
      Type _actualType = parent.Variable.ActualType;

      // A string implements IEnumerable and would otherwise be treated as a collection of
      // characters.
      if( _actualType == typeof( string ) )
        return;

      ///////////// Check for arrays 
      if( _actualType.IsArray )
      {
        // An array gets an ArrayInfo here and, because arrays implement IEnumerable, a
        // CollectionInfo below as well; both are added under their effective names.
        VariableMember.ArrayInfo _arrayInfo = VariableMember.ArrayInfo.create( parent.Variable );
        passCandidate( _arrayInfo, passedCandidatesByName );
      }

      ///////////// Check for collections

      /* this is a trick for now so no more work has to be done to support collections;
       * this probably does not include dictionaries
       * */
      bool _isCollection = null != _actualType.GetInterface("IEnumerable");
      if( _isCollection ) 
      {
        // A root or null collection is created first, so CollectionInfo has an instance to add
        // elements to while reading. An array has no such constructor: its Lengths create it.
        if( !_actualType.IsArray && direction == Direction.Read &&
            ( parent.Variable.Owner == null ||
              parent.Variable.getValue() == null ) )
        {
          initCollection( parent.Variable, msgs );
        }
        // A CollectionInfo is created for both directions, and the direction is passed on to
        // CollectionInfo.create.
        VariableMember.CollectionInfo _collection = VariableMember.CollectionInfo.create( parent.Variable, direction );
        passCandidate( _collection, passedCandidatesByName );
      }
    }
  }
  #endregion
}
