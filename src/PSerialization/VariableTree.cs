using System;
using System.Collections.Generic;
using System.Reflection;

using PSerialization.Attributes;

using Misc.Graph.Tree;
using Misc.Exceptions;
using Misc.Diagnostics;
using Misc.Reflection;
using static Misc.Text.Message;
using Misc.Intellispec;

using Selmerix.Localization;
using System.Collections;

namespace PSerialization
{
  /* This class is the base of any object that wishes to serialize a set of 
   * parameters of a context of any type (eg Xml file or Database tables).
   * It uses reflection to identify the parameters (fields and properties)
   * and containers of those parameters, and creates a navigator.
   * 
   * Type processing:
   * 
   * There are two for serializing a piece of data by using the reflection
   * type system. One uses the actual type based on the value to serialize.
   * This can provide the most flexibility though it requries the1 deserializing
   * code to support them, so they are also the most complex.
   * The other approach uses the declared type by the use of attributes
   * that specify the serialization rules. In this case the reflection types of
   * properties and fields are used; this creates the simplest code structure
   * but requries that attributes be used to handle cases such as upper level
   * declarations with lower level specifications. As such, lboth apppraoches are
   * supported and in some cases may be mixed.
   * It is ungruaded that the approach of serialzation of types will still work
   * in the presence of the use of attributes; new cases of how to do this are
   * easy to add but may require small amount of code modifications.
   * There are various sections of the code to make this work.
   * The amount of code can be cut down by at least 50% by deciding if a generic
   * approach (deriving categories of objects with a uniform interface) is possible.
   * 
   * Here are the issures:
   * 
   * types:fields -> declared type ~ actual type
   *       :properties -> declared type, though getter may decide to return different type
   *       :enumerables     -> declared type ~ actual type
   *       :arrays    -> declared type ~ actual type
   *                -> index with a number or a pattern
   *       :collections  -> declared type ~ actual type
   *                -> index with a number or a pattern

   * fields:(for types) individual (fields and properties) element: by name or pattern
   *        (for values) index by number
   *        get and set values
   *        determine if a the field/property can be set
   *          
   * 
   * rules:(for data containing types):
   *       1) general rule: the declared type 
   *       2) a type rule that supplants the geneal rule that is relative 
   *          to that field, property, or object: either by name, type, or an attribute.
   *          Pertinent to a sub-category, field, or property DELEGATE to SubCategory
   * 
   */
  public abstract class VariableTree< T,TRoot > :
      BidirectionalTree< VariableNode< T > >
    where T: VariableNode< T > 
    where TRoot: T, VariableNode< T >.IRootNode
  {
    /// <summary>
    /// Set once, either through setRoot or by a derived constructor; Root returns null until then,
    /// and create casts it to T.
    /// </summary>
    private TRoot m_root;
    private Factory m_factory;
    private Type m_declaredRootType;
    private string m_rootName;

    /// <summary>
    /// Throws if a root is already present, so a tree's root can be assigned only once.
    /// </summary>
    protected void setRoot( TRoot root )
    {
      if( m_root != null ) 
        throw new InvalidStateException("Root is alread set");
      m_root = root;
    }
    public override VariableNode< T > Root
    {
      get
      {
        return m_root;
      }
    }

    /// <summary>
    /// The constructor already stores its factory argument, so this throws whenever that argument
    /// was non-null; it only serves trees built with a null factory.
    /// </summary>
    protected void setFactory( Factory factory )
    {
      if( m_factory != null )
        throw new InvalidStateException("Factory is already set.");
      m_factory = factory;
    }

    protected Factory getFactory()
    {
      return m_factory;
    }

    protected Type DeclaredRootType
    {
      get
      {
        return m_declaredRootType;
      }
    }

    protected string RootName
    {
      get
      {
        return m_rootName;
      }
    }

    /// <summary>
    /// The root object and msgs are not stored here; m_root stays null until a derived class calls
    /// setRoot.
    /// </summary>
    protected VariableTree( Factory factory, object root, Type declaredRootType, string name, Recorder msgs )
    {
      m_factory = factory;
      m_declaredRootType = declaredRootType;
      m_rootName = name;
    }

    /*
     * Only the factory will read files and define children
     */
    protected virtual void create( Recorder msgs )
    {
      // Requires both the root and the factory to be set; with either unset, the cast or the call
      // fails.
      Factory _factory = getFactory();
      _factory.createChildren( (T)Root, msgs );
    }

    public class Walker : TreeWalker< VariableNode< T > >
    {
      public Walker( VariableTree< T,TRoot > tree )
        :base( tree )
      {
      }
    }

    /// <summary>
    /// Finds the serializable members of a type through reflection and turns them into child nodes.
    /// Derived factories decide which members qualify through MemberFilter, MainFilter and
    /// MainPropertyOverrideFilter.
    /// </summary>
    public abstract class Factory
    {
      private VariableTree< T,TRoot > m_tree;

      /// <summary>
      /// Throws if a tree is already set. The constructor that takes a tree sets it, so only
      /// factories built with the parameterless constructor can call this.
      /// </summary>
      protected void setTree( VariableTree< T,TRoot > tree )
      {
        if( m_tree != null )
          throw new InvalidStateException("Tree is already set");
        m_tree = tree;
      }
      protected VariableTree< T,TRoot > Tree
      {
        get
        {
          return m_tree;
        }
      }

      protected Factory( VariableTree< T,TRoot > tree )
      {
        m_tree = tree;
      }

      protected Factory()
      {
      }
      /// <summary>
      /// Check if some memberinfo is a candidate to be converted to a candidate info for this
      /// serialization. Each implementation of this class defines what a candidate is.
      /// </summary>
      /// <param name="info"></param>
      /// <param name="args"></param>
      /// <returns></returns>
      protected virtual bool MemberFilter( MemberInfo info, object args )
      {
        return true;
      }

      /// <summary>
      /// Check if the candidate info obtained by processing a MemberInfo can be 
      /// passed into the population algorithm. 
      /// </summary>
      /// <param name="v">The candidate created by initial processing the result
      /// of a MemberInfo by MemberFilter. No new object should be created at this
      /// stage; the anticipation is that this is a suitable candidate and the processing
      /// of the attribute will be used to make this determination.
      /// </param>
      /// <param name="info"></param>
      /// <returns></returns>
      protected abstract bool MainFilter( VariableMember v, VariableMember.AbstractCreationInfo info );

      protected abstract bool MainPropertyOverrideFilter( VariableMember.PropertyVariable overridden_property, VariableMember.AbstractCreationInfo info );

      protected abstract VariableMember.AbstractCreationInfo createCreationInfo( VariableMember v );
      public abstract void createChildren( T parentNode, Recorder msgs );
      public abstract T createNode( VariableMember.AbstractCreationInfo candidate, T owner );

      /// <summary>
      /// Instance members of any visibility, so private fields marked for serialization are found
      /// too. Static members are never candidates.
      /// </summary>
      private readonly BindingFlags m_binding = 
          BindingFlags.Instance 
        | BindingFlags.Public 
        | BindingFlags.NonPublic;

      /// <summary>
      /// Static, so it is shared by every factory and every derived factory class, keyed only by
      /// type. A type therefore keeps the filter results of whichever factory processed it first.
      /// The dictionary has no locking.
      /// </summary>
      private static Dictionary< Type, Dictionary< string, List< VariableMember.AbstractCreationInfo > > >
          m_cachedCandidateMembersForType = new Dictionary<Type,Dictionary<string,List<VariableMember.AbstractCreationInfo>>>();
      /// <summary>
      /// Holds every reference object passed to checkCircular for the whole life of this factory;
      /// it is never cleared.
      /// </summary>
      private Dictionary< object, object > m_elements = new Dictionary<object, object>();

      /// <summary>
      /// Throws the second time the same object reference is checked by this factory. Null, value
      /// types and strings are skipped, because repeated boxed values and shared strings are not
      /// cycles.
      /// </summary>
      protected void checkCircular( object reference )
      {
        if( null == reference )
          return;
        Type _type = reference.GetType();

        if( _type.IsValueType ) 
          return;
        if( _type == typeof( string ) )
          return;

        // Dictionary lookup uses the object's Equals and GetHashCode. ReferenceEquals then
        // confirms it is the same instance, so two equal but distinct objects are not reported as
        // a cycle.
        if( m_elements.ContainsKey( reference ) )
        {
          object _obj = m_elements[ reference ];
          if( Object.ReferenceEquals( _obj, reference ) )
            throw new InvalidOperationException("circle detected");
        }
        else
          m_elements.Add( reference, reference );
      }

      protected void showCandidates( 
        Type t, 
        VariableMember owner,
        Dictionary< string, List< VariableMember.AbstractCreationInfo > > candidates )
      {
        foreach( var pair in candidates )
        {
          foreach( var item in pair.Value )
          {
          }
        }
      }

      private static void showPassedCandidates( 
        Type t,
        Dictionary< string, List< VariableMember.AbstractCreationInfo > > cands )
      {
        foreach( var pair in cands )
        {
          for( int i = 0; i < pair.Value.Count; i++ )
          {
          }
        }
      }

      /// <summary>
      /// Deep-copies each creation info with CopyAsTemplate, so callers can change the returned
      /// lists and entries without altering the cached ones. The keys and the list order stay the
      /// same.
      /// </summary>
      private static Dictionary< string, List< VariableMember.AbstractCreationInfo > >
            makeCachedCandidateMembers( Type type, Dictionary< string, List< VariableMember.AbstractCreationInfo > > src )
      {
        Dictionary< string, List< VariableMember.AbstractCreationInfo > > _cloned = new Dictionary<string,List<VariableMember.AbstractCreationInfo>>( src.Count );
        foreach( var pair in src )
        {
          int _n = pair.Value.Count;
          List< VariableMember.AbstractCreationInfo > _cline = new List< VariableMember.AbstractCreationInfo >( _n );
          for( int i = 0; i < _n; i++ )
          {
            _cline.Add( pair.Value[ i ].CopyAsTemplate() );
          }
          _cloned.Add( pair.Key, _cline );
        }
        return _cloned;
      }

      private static Dictionary< string, List< VariableMember.AbstractCreationInfo > > 
            getCachedCandidateMembers( Type type )
      {
        // The caller has already checked that the key exists; the indexer throws
        // KeyNotFoundException otherwise.
        Dictionary< string, List< VariableMember.AbstractCreationInfo > > _src =
            m_cachedCandidateMembersForType[type];
        return makeCachedCandidateMembers( type, _src );
      }

      /// <summary>
      /// passes members through the finders and filters
      /// </summary>
      /// <param name="type">the actual type of variables we are searching for</param>
      /// <returns></returns>
      protected Dictionary< string, List< VariableMember.AbstractCreationInfo > > findCandidateMembers( Type type )
      {
        // A cache hit returns a fresh copy and skips the profiler enter and exit calls, so timings
        // cover uncached types only.
        if( m_cachedCandidateMembersForType.ContainsKey( type ) )
          return getCachedCandidateMembers( type );

        if( ISpecProfiler.IsTracing )
          ISpecProfiler.PrintEnter( "PSerialization.VariableTree.FindCandidateMembers" );
        if( ISpecProfiler.IsTiming )
          ISpecProfiler.enterRegion( ProfRegion.RRRFCM );

        // The null check comes after the cache lookup; Dictionary.ContainsKey(null) throws
        // ArgumentNullException before this line is reached.
        ArgumentCheck.FailOnNullR( 0, type );

    
        Misc.Reflection.Reflection.InfoWithLevel< MemberInfo >[] _info = 
              Misc.Reflection.Reflection.findMembers( type, m_binding, MemberFilter, null );

        Dictionary< 
          string,            // a uniuqe name
          List< VariableMember.AbstractCreationInfo > // its effective list of creation info
          > _candidates = new Dictionary< string, List< VariableMember.AbstractCreationInfo > >();
        // holds the creation info that will be used to pass into the algorithm
        List< VariableMember.AbstractCreationInfo > _passedCandidates = new List<VariableMember.AbstractCreationInfo>();

        // Filter the candidates with these two filters
        for( int i = 0; i < _info.Length; i++ )
        {
          // Each member is wrapped with no owner, because this describes the type rather than an
          // instance. That is what makes the result cacheable per type.
          VariableMember _var = VariableMember.create( null, _info[i] );

          if( ISpecProfiler.IsTiming )
            ISpecProfiler.enterRegion( ProfRegion.RRRFCCI );
          VariableMember.AbstractCreationInfo _aci = createCreationInfo( _var );
          if( ISpecProfiler.IsTiming )
            ISpecProfiler.exitRegion( ProfRegion.RRRFCCI );
          
          if( MainFilter( _var, _aci ) )
          {
            // Only scalar members (fields and plain properties) can pass MainFilter. An indexer
            // that passes the filters aborts the whole search.
            VariableMember.Scalar _scalar = _var as VariableMember.Scalar;
            if( _scalar == null ) 
              throw new InvalidOperationException("Indexers are not supported");

            // Several members can share one effective name, for example through a rename attribute
            // or a base and derived declaration. They are grouped into one list here, and
            // createNameSiblings later requires them to sit at different inheritance levels.
            string _effName = _aci.EffectiveName;

            if( !_candidates.ContainsKey( _effName ) )
              _candidates.Add( _effName, new List< VariableMember.AbstractCreationInfo >() );

            _candidates[ _effName ].Add( _aci );
            _passedCandidates.Add( _aci );
          }
        } /* end filtering */

        // resilience of overrides; remove candidates that were overridden
        List< Misc.Reflection.Member.Property > _propsWVer = new List< Misc.Reflection.Member.Property >();
        // For a property marked Resilient, the entry at index 1 of its inheritance chain, the
        // member it overrides, is recorded. A chain of length 1 has nothing overridden.
        foreach( var c in _passedCandidates )
        {
          VariableMember.PropertyVariable _var = c.Candidate as VariableMember.PropertyVariable;
          if( _var != null )
          {
            if( (_var.Property.Lazy.OverrideSignature & OverrideSignature.Resilient) != 0 )
            {
              var _infos = _var.Property.Lazy.InheritanceChainRef;
              if( _infos.Count >= 2 )
              {
                Misc.Reflection.Member.Property _propRemove = (Misc.Reflection.Member.Property)_infos[ 1 ];
                _propsWVer.Add( _propRemove );
              }
            }
          }
        }

        // remove candidates
        {
          List< VariableMember.AbstractCreationInfo > _toBeRemoved = new List< VariableMember.AbstractCreationInfo >();
          foreach( var item in _passedCandidates )
          {
            VariableMember.PropertyVariable _pv = item.Candidate as VariableMember.PropertyVariable;
            if( _pv != null )
            {
              // Reference comparison: it only matches when the passed candidate's Property is the
              // same object as the chain entry.
              Misc.Reflection.Member.Property _prop =
                  _propsWVer.Find( ( Misc.Reflection.Member.Property prop ) => { return prop == _pv.Property; } );

              // Recorded candidates are dropped unless MainPropertyOverrideFilter keeps them.
              // Removal is done after the loop so _passedCandidates is not changed while it is
              // being enumerated.
              if( _prop != null && !MainPropertyOverrideFilter( _pv, item ) )
              {
                _toBeRemoved.Add( item );
              }
            }
          }

          foreach( var item in _toBeRemoved )
          {
            List< VariableMember.AbstractCreationInfo > _effList = _candidates[item.EffectiveName];
            _effList.Remove( item );
            // A name whose last candidate was removed is dropped entirely, so no key maps to an
            // empty list.
            if( _effList.Count == 0 )
              _candidates.Remove( item.EffectiveName );
          }
        }

        if( ISpecProfiler.IsTiming )
          ISpecProfiler.exitRegion( ProfRegion.RRRFCM );
        if( ISpecProfiler.IsTracing )
          ISpecProfiler.PrintExit( "PSerialization.VariableTree.FindCandidateMembers" );

        // The cache stores a copy, and the caller gets the working dictionary. This keeps the two
        // independent, the same as on later cache hits.
        m_cachedCandidateMembersForType.Add( type, makeCachedCandidateMembers( type, _candidates ) );
        return _candidates;
      } // end of findCandidateMembers


      /// <summary>
      /// Every entry in siblings shares one effective name. Two entries at the same inheritance
      /// level are ambiguous and raise PreConditionFailed.
      /// </summary>
      protected IEnumerable< T > createNameSiblings( 
          List< VariableMember.AbstractCreationInfo > siblings, T owner )
      {
        /* Observe a set of name siblings has the same inheritance level
         */
        for(int i = 0; i < siblings.Count; i++ )
        {
          for( int k = i+1; k < siblings.Count; k++)
            if( siblings[k].Candidate.InheritanceLevel == siblings[i].Candidate.InheritanceLevel )
            {
              string _msg = "";
              try
              {
                _msg = String.Format( "Found siblings with effecive name '{0}' declared multiple times in type '{1}'. This may be caused by using the attribute '{2}' twice inside the class {1} with the same name argument, or by using a name that is already the name of a member.",
                  siblings[k].EffectiveName,
                  Misc.Reflection.Reflection.Name.get( siblings[k].Candidate.Member.MemInfo.DeclaringType, Misc.Reflection.Reflection.Name.Mode.FullName ),
                  typeof( PSerializedAsAttribute ).Name );
              }
              catch( Exception e )
              {
                // A failure while building the message is wrapped, so it is not mistaken for the
                // precondition failure itself.
                throw new Exception("Exception in handler", e );
              }
              throw new PreConditionFailed( _msg );
            }
        }
        List< T > _siblings = 
            new List< T >( siblings.Count );
        for( int j = 0; j < siblings.Count; j++ )
        {
          T node = createNode( siblings[j], owner );
          _siblings.Add( node );
        }
        // Every node, itself included, receives every sibling. A list of n entries makes n*n
        // calls, for example 3 siblings give 9 calls.
        for( int k = 0; k < _siblings.Count; k++ )
        {
          for( int j = 0; j < _siblings.Count; j++ )
          {
            T _to = _siblings[k];
            _to.addNameSibling( _siblings[j] );
          }
        }
        return _siblings;
      }
    }

  }
}
