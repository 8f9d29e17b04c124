using System;
using System.Collections.Generic;

using static Misc.Text.Message;

namespace PSerialization
{
  /// <summary>
  /// A node of the tree of serialized variables: the variable, the name it is written under and
  /// the serialization attributes in force for it.
  /// </summary>
  public class PSerializationNode : VariableNode< PSerializationNode >
  {
    private readonly string m_effectiveName;
    private readonly List< Attribute > m_attributes;

    public PSerializationNode( PSerializationTree tree, VariableMember.Scalar variable, PSerializationNode parent,
                               string effectiveName, IEnumerable< Attribute > attributes )
      : base( tree, variable, parent )
    {
      m_effectiveName = effectiveName;
      m_attributes = attributes != null ? new List< Attribute >( attributes ) : new List< Attribute >();
    }

    protected PSerializationNode( PSerializationTree tree, object root, Type declaredRootType, string name )
      : base( tree, root, declaredRootType, name )
    {
      m_effectiveName = name;
      m_attributes = new List< Attribute >();
    }

    public new VariableMember.Scalar Variable { get { return base.Variable; } }

    public PSerializationTree PTree { get { return (PSerializationTree)Tree; } }

    public string EffectiveName { get { return m_effectiveName; } }

    /// <summary>
    /// The first attribute of this kind in force for the node (overridden ones are null entries).
    /// </summary>
    public TAttr findAttribute< TAttr >() where TAttr : Attribute
    {
      foreach( Attribute a in m_attributes )
      {
        TAttr _a = a as TAttr;
        if( _a != null )
          return _a;
      }
      return null;
    }

    public override string XmlName { get { return m_effectiveName; } }
    public override bool SupportsAttributes { get { return false; } }
    protected override bool IsLeafEmpty { get { return Value == null; } }

    /// <summary>
    /// Besides a null, primitive or string value, a value written as one text is a leaf.
    /// </summary>
    public override bool IsLeaf
    {
      get
      {
        if( base.IsLeaf )
          return true;
        if( Variable is VariableMember.ProxyMember )
          return false;
        return LeafValue.isLeaf( ActualType, findAttribute< Attributes.PSerializableLeafAttribute >() );
      }
    }

    public new IEnumerable< PSerializationNode > Children
    {
      get
      {
        foreach( VariableNode< PSerializationNode > c in base.Children )
          yield return (PSerializationNode)c;
      }
    }

    public class Root : PSerializationNode, IRootNode
    {
      public Root( PSerializationTree tree, object root, Type declaredRootType, string name )
        : base( tree, root, declaredRootType, name )
      {
      }
    }
  }

  /// <summary>
  /// The variables of one object, read or written: the root holds the object, the factory adds
  /// the children of a node on demand.
  /// </summary>
  public class PSerializationTree : VariableTree< PSerializationNode, PSerializationNode.Root >
  {
    private readonly Direction m_direction;
    private readonly PSerializationFactory m_factory;

    public PSerializationTree( Direction direction, object root, Type declaredRootType, string name, Recorder msgs )
      : base( null, root, declaredRootType, name, msgs )
    {
      m_direction = direction;
      m_factory = new PSerializationFactory( this );
      setFactory( m_factory );
      setRoot( new PSerializationNode.Root( this, root, declaredRootType, name ) );
    }

    public Direction Direction { get { return m_direction; } }

    public new PSerializationNode.Root Root { get { return (PSerializationNode.Root)base.Root; } }

    public PSerializationFactory Factory { get { return m_factory; } }
  }

  public class PSerializationFactory : VariableFactory< PSerializationNode, PSerializationNode.Root, PSerializationTree >
  {
    public PSerializationFactory( PSerializationTree tree )
      : base( tree )
    {
    }

    /// <summary>
    /// Adds the child nodes of a non-leaf node: its serializable members by effective name, and
    /// the proxies of an array or collection. The items of a collection are its children when
    /// writing; when reading, the reader adds one for each item it finds.
    /// </summary>
    public override void createChildren( PSerializationNode parentNode, Recorder msgs )
    {
      VariableMember.CollectionInfo _collection = parentNode.Variable as VariableMember.CollectionInfo;
      if( _collection != null )
      {
        if( _collection.Direction == Direction.Write )
          foreach( VariableMember.ItemVariable item in _collection.getItems() )
            parentNode.addChild( new PSerializationNode( _Tree, item, parentNode, item.Name, null ) );
        return;
      }
      if( parentNode.Variable is VariableMember.ProxyMember )
        return;

      if( _Tree.Direction == Direction.Write )
        checkCircular( parentNode.Value );

      Dictionary< string, List< VariableMember.AbstractCreationInfo > > _candidates =
        findCandidateMembers( parentNode.ActualType );
      addProxyCandidates( parentNode, _candidates, _Tree.Direction, msgs );
      foreach( var pair in _candidates )
        foreach( PSerializationNode node in createNameSiblings( pair.Value, parentNode ) )
          parentNode.addChild( node );
    }

    public override PSerializationNode createNode( VariableMember.AbstractCreationInfo candidate, PSerializationNode owner )
    {
      VariableMember.Scalar _variable = (VariableMember.Scalar)candidate.Candidate;
      if( !( _variable is VariableMember.ProxyMember ) )
        _variable = _variable.bind( owner.Variable );
      CreationInfo _info = candidate as CreationInfo;
      return new PSerializationNode( _Tree, _variable, owner, candidate.EffectiveName,
                                     _info != null ? _info.EffectiveAttributes : null );
    }
  }
}
