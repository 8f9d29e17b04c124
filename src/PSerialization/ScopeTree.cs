/*
 * Builds a tree of naming scopes from the types registered in a TypeNameTree and derives from it
 * the shortest dotted name that still tells each type apart. Each type sits under a root scope
 * keyed by its short name, then follows the names on its TypeNameTree path without the assembly
 * node, and ends in a Leaf named after its assembly. getScopeString walks up from a leaf only as
 * far as needed to pass the first branch. The constructor indexes those strings so that
 * getScopeFromString can map them back to types, and GenericArgs uses both directions.
 */
using System;
using System.Collections.Generic;

using Misc.Graph.Tree;
using Misc.Exceptions;

namespace PSerialization
{
	/// <summary>
	/// Every node except the RootHolder takes its tree from its parent, so the parent must already
	/// be in the tree.
	/// </summary>
	public abstract class ScopeNode : BidirectionalTreeNode<ScopeNode>
	{
		public class NonLeaf : ScopeNode
		{
			public new Dictionary<string, Leaf> LeafChildren
			{
				get
				{
					return m_leafChildren;
				}
			}

			/// <summary>
			/// Keeps the name index and the base child list in step; a duplicate name throws in
			/// Dictionary.Add before the base list is touched.
			/// </summary>
			public new void addLeafChild( Leaf leaf )
			{
				m_leafChildren.Add( leaf.Name, leaf );
				base.addChild( leaf );
			}

			public new Dictionary<string, NonLeaf> NonLeafChildren
			{
				get
				{
					return m_nonLeafChildren;
				}
			}


			public new void addNonLeafChild( NonLeaf child )
			{
				m_nonLeafChildren.Add( child.Name, child );
				base.addChild( child );
			}

			public bool containsLeaf( string name )
			{
				return m_leafChildren.ContainsKey( name );
			}


			public NonLeaf( string name, ScopeNode parent )
				: base( name, parent )
			{
			}

			public NonLeaf( ScopeTree tree, string rootName )
				: base( tree, rootName )
			{ }

			public override bool IsLeaf { get { return false; } }

			readonly Dictionary<string, Leaf> m_leafChildren = new Dictionary<string,Leaf>();
			readonly Dictionary<string, NonLeaf> m_nonLeafChildren = new Dictionary<string,NonLeaf>();
		}

		public class RootHolder : NonLeaf
		{
			public RootHolder( ScopeTree tree )
				: base( tree, "ROOT" )
			{ }
		}

		public class Leaf : ScopeNode
		{
			/// <summary>
			/// A leaf is named after the assembly of its type, not after the type, which stays
			/// reachable through TypeNode.
			/// </summary>
			public Leaf( TypeNode tn, ScopeNode parent )
				: base( tn.findAssemblyNode().NameElement.Name, parent )
			{
				m_tn = tn;
			}

			public TypeNode TypeNode
			{
				get
				{
					return m_tn;
				}
			}

			private readonly TypeNode m_tn;

			public override bool IsLeaf { get { return true; } }
		}


		protected ScopeNode( string name, ScopeNode parent )
		{
			m_name = name;
			m_parent = parent;
			// Direct children of the RootHolder also count as roots, so upward walks in ScopeTree
			// stop at the per-name root scope without including it.
			m_isRoot = (parent is RootHolder);
			m_tree = parent.m_tree;
		}

		protected ScopeNode( ScopeTree tree, string rootName )
		{
			m_parent = null;
			m_name = rootName;
			m_isRoot = true;
			m_tree = tree;
		}

		private readonly string m_name;
		public override string Name { get { return m_name; } }

		public override string XmlName
		{
			get
			{
				return Name;
			}
		}

		public override bool SupportsAttributes
		{
			get
			{
				return false;
			}
		}

		private ScopeTree m_tree;
		public override Tree<ScopeNode> Tree
		{
			get
			{
				return m_tree;
			}
		}


		private readonly bool m_isRoot;
		////sealed performance optimization
		public sealed override bool IsRoot { get { return m_isRoot; } }
		protected override bool IsLeafEmpty { get { return true; } }

		private readonly ScopeNode m_parent;
		public sealed override ScopeNode Parent
		{
			get
			{
				return m_parent;
			}
		}

	}

	// a tree containing the shortened names of a System.Type
	// it excludes namespaces which are not namespacees necessary for seperating types with the same name
	// e.g.
	// Misc.OLTrees.OLTrees.OLTree<int> would be
	// OLTree.OLTree<int>, where both types are specified in the Namespace OLTrees in the Assembly Misc
	// while
	// Integration.OLTrees.OLTree<int> would be
	// OLTrees.OLTree<int>, where both types are specified in the Namespace OLTrees, the first in Assembly Misc
	// and the latter in Integration
	// In both cases the Assembly Name is not necessary, since names already exist in the assembly
	// though everything but the simple types (double,string,etc.) requires to keep the Assembly Names
	// since types with the same namespaces exist in multiple assemblies
	public class ScopeTree : Tree<ScopeNode>
	{
		public ScopeTree( TypeNameTree tnTree )
		{
			m_tnTree = tnTree;
			m_rootHolder = new ScopeNode.RootHolder( this );
			foreach( Type t in tnTree.RegisteredTypes.Keys )
			{
				addType(t);
			}
			// Called only after every type is added, because adding a type changes the child
			// counts that scope strings depend on.
			m_nameToScopeMap = getNameToScopeMap();
		}

		/// <summary>
		/// The path must hold exactly one assembly node: none raises PostConditionFailed and a
		/// second raises AssertionFailedException. That node is dropped from the path.
		/// </summary>
		private void addType( Type t )
		{
			TypeNode node = m_tnTree.RegisteredTypes[t];
			List<TypeNameNode> path = node.NodeToRootPath;
			NamespaceAssemblyNode currAssemblyNode = null;
			List<TypeNameNode> filteredPath = new List<TypeNameNode>();
			int pi;
			for( pi = 0; pi < path.Count; ++pi )
			{
				TypeNameNode n = path[pi];
				if( n is NamespaceAssemblyNode )
				{
					if( currAssemblyNode != null )
					{
						throw new AssertionFailedException();
					}
					currAssemblyNode = (NamespaceAssemblyNode) n;
					continue;
				}
				filteredPath.Add( path[pi] );
			}
			path = filteredPath;
			if( currAssemblyNode == null )
			{
				throw new PostConditionFailed();
			}
			ScopeNode.NonLeaf scopeParent;


			// Types that share a short name share one root scope, and their paths branch below it.
			if( !m_rootScopes.ContainsKey( t.Name ) )
			{
				scopeParent = new ScopeNode.NonLeaf( t.Name, m_rootHolder );
				m_rootScopes.Add( t.Name, scopeParent );
				m_rootHolder.addNonLeafChild( scopeParent );
			}

			scopeParent = m_rootScopes[t.Name];
			// add scope, not type, nodes!!!important!!
			for( pi = 0; pi < path.Count; ++pi )
			{
				string scopeName = path[pi].NameElement.Name;
				if( !scopeParent.NonLeafChildren.ContainsKey( scopeName ) )
				{
					scopeParent.addNonLeafChild( new ScopeNode.NonLeaf( scopeName, scopeParent ) );
				}
				scopeParent = scopeParent.NonLeafChildren[scopeName];
			}

			// A name clash at the final scope node is reported with both types rather than
			// replacing the earlier leaf.
			if( scopeParent.LeafChildren.ContainsKey( node.NameElement.Name ) )
			{
				ScopeNode.Leaf e = scopeParent.LeafChildren[node.NameElement.Name];
				throw new AssertionFailedException( "The node scope {0} has already a leaf with the name the associated type '{1}' - cannot add type '{2}'.",
													scopeParent,
													Misc.Reflection.Reflection.Name.get( e.TypeNode._Type ), Misc.Reflection.Reflection.Name.get( node._Type ) );
			}
			else
			{
				ScopeNode.Leaf leafChild = new ScopeNode.Leaf( node, scopeParent );
				scopeParent.addLeafChild( leafChild );
				m_scopeMap.Add( node._Type, leafChild );
			}
		}

		/// <summary>
		/// Throws KeyNotFoundException for a type that was never registered.
		/// </summary>
		public ScopeNode.Leaf getScopeFromType( Type t )
		{
			return m_scopeMap[t];
		}

		public Type getTypeFromScope( ScopeNode.Leaf scope )
		{
			return scope.TypeNode._Type;
		}

		/// <summary>
		/// Accepts only strings that getScopeString produced for a registered type; anything else
		/// raises ArgumentException naming the key.
		/// </summary>
		public ScopeNode.Leaf getScopeFromString( string s )
		{
			if( m_nameToScopeMap.ContainsKey(s) == false)
			{
				throw new ArgumentException(String.Format("Key not found: '{0}'", s));
			}
			return m_nameToScopeMap[s];
		}

		/// <summary>
		/// Any failure while building the argument tree is rethrown wrapped, with the type's name
		/// in the message.
		/// </summary>
		public string getGenericScopeString( Type t )
		{
			try
			{
				GenericArgs.Tree tree = new GenericArgs.Tree( t, this );
				return tree.makeArgumentString();
			}
			catch( Exception e )
			{
				throw new Exception( String.Format( "getGenericScopeString failed for type {0}", Misc.Reflection.Reflection.Name.get( t ) ), e );
			}
		}

		/// <summary>
		/// Instantiations are looked up by their generic definition. The walk starts at the leaf's
		/// parent, and the result is the highest node before the first node with more than one
		/// child. For example, with parent P1, then P2 with one child and P3 with two, the result
		/// is P2. The first ancestor whose name holds '`' at a position after its start overrides
		/// that result.
		/// </summary>
		public string getScopeString( Type t )
		{
			if( t.IsGenericType )
			{
				t = t.GetGenericTypeDefinition();
			}
			ScopeNode.Leaf scope = getScopeFromType( t );
			ScopeNode parent = scope.Parent;
			ScopeNode topMostGenericType = null;
			// NOTE: relies on the fact that whenever a generic nested class is part of an non-nested generic class 
			// the argument count is specified in the non-nested class name (e.g. A`1+B`1 instead of A`1+B)
			ScopeNode result = scope.Parent;
			for( ; parent.IsRoot == false; parent = parent.Parent )
			{
				if( parent.Name.IndexOf('`') > 0 && topMostGenericType == null )
				{
					topMostGenericType = parent;
				}
				if( parent.ChildCount > 1 ) break;
				result = parent;
			}
			if( topMostGenericType != null )
			{
				result = topMostGenericType;
			}
			// The string names the result first, then each ancestor up to, but not including, the
			// root scope; the example above gives "P2.P3".
			parent = result;
			string str = result.Name;
			parent = parent.Parent;
			for( ; parent.IsRoot == false; parent = parent.Parent )
			{
				str += "." + parent.Name;
			}
			return str;
		}

		public void dumpScopeStrings()
		{
			foreach( Type t in m_tnTree.RegisteredTypes.Keys )
			{
			}
		}

		public TypeNameTree TypeNameTree
		{
			get
			{
				return m_tnTree;
			}
		}

		private readonly TypeNameTree m_tnTree;

		private readonly Dictionary<Type, ScopeNode.Leaf> m_scopeMap = new Dictionary<Type,ScopeNode.Leaf>();
		private readonly Dictionary<string, ScopeNode.NonLeaf> m_rootScopes = new Dictionary<string,ScopeNode.NonLeaf>();
		private readonly Dictionary<string, ScopeNode.Leaf> m_nameToScopeMap;
		private readonly ScopeNode.RootHolder m_rootHolder;
		public override ScopeNode Root { get { return m_rootHolder; } }

		/// <summary>
		/// Two registered types that yield the same scope string make Dictionary.Add throw
		/// ArgumentException.
		/// </summary>
		private Dictionary<string, ScopeNode.Leaf> getNameToScopeMap()
		{
			Dictionary<string, ScopeNode.Leaf> map = new Dictionary<string,ScopeNode.Leaf>();
			foreach( KeyValuePair<Type, TypeNode> kvp in m_tnTree.RegisteredTypes )
			{
				Type t = kvp.Key;
				string scopeStr = getScopeString( t );
				ScopeNode.Leaf scope = getScopeFromType( t );
				map.Add( scopeStr, scope );
			}
			return map;
		}
	}
}
