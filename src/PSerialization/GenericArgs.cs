/*
 * Represents the generic-argument structure of a type as a tree and converts it to and from two
 * string forms. Built from a Type, createChildren recurses through GetGenericArguments: generic
 * arguments become Nodes and non-generic ones become Leaves. makeArgString writes the short form
 * from ScopeTree scope strings, with '-' in place of '`' and arguments in brackets, while
 * makeTypeString writes a CLR assembly-qualified name. Tree.fromNameString goes the other way: it
 * parses the short form, resolves each name through the ScopeTree and checks the result with
 * Type.GetType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using Misc.Graph.Tree;
using Misc.Text;
using Misc.Parsing;
using Misc.Exceptions;


namespace PSerialization
{
public class GenericArgs
{
	public class Node : BasicNode<Node>
	{
		public class Root : Node
		{
			public Root( Tree tree, Type genericType )
				: base( tree, makeGenericName( genericType ), genericType )
			{
			}
			public Root( Type genericType, IEnumerable<Node> children, Tree tree )
				: base( genericType, children, tree )
			{
			}
		}


		public class Leaf : Node
		{
			public Leaf( Node parent, Type nonGenericType )
				: base( parent, nonGenericType, isLeaf_ignored: true )
			{
			}
			public Leaf( Type nonGenericType, Tree tree )
				: base( nonGenericType, tree )
			{
			}

			public override bool IsLeaf { get { return true; } }
		}

		private readonly Type m_type;
		public Type Type { get { return m_type; } }

		public Tree Tree { get { return (Tree) base.Tree; } }


		private struct NamePart
		{
			public string PartName;
			public int NumArguments;
			/// <summary>
			/// Splits a dash-marked name into dot-separated parts with their argument counts. For
			/// example "Outer-1.Inner-2" gives (Outer,1) and (Inner,2), and "Int32" gives
			/// (Int32,0). A '-' that no digit follows raises ContentError, and characters after the
			/// digits are dropped.
			/// </summary>
			public static NamePart[] splitName( string name_ )
			{
				string[] ps = name_.Split( '.' );
				NamePart[] parts = new NamePart[ps.Length];
				for( int i = 0; i < ps.Length; ++i )
				{
					string name = ps[i];
					int ind = name.IndexOf( '-' );
					if( ind < 0 )
					{
						parts[i] = new NamePart() { PartName = name, 
													NumArguments = 0 };
					}
					else
					{
						string part = name.Substring( 0, ind );
						++ind;
						int end_ind = Number.findFirstNonDigit( name, ind );
						if( end_ind == ind )
						{
							throw new ContentError("Expected a digit");
						}
						int numArgs = Int32.Parse( name.Substring( ind, end_ind - ind ) );
						parts[i] = new NamePart(){ PartName = part,
													NumArguments = numArgs };
					}
				}
				return parts;
			}
		}

		/// <summary>
		/// Turns a CLR name into the dotted, dashed form, so "Ns.Outer`1+Inner`1" becomes
		/// "Ns.Outer-1.Inner-1" and nested types split like namespaces in splitName.
		/// </summary>
		private static string makeName( string name )
		{
			name = name.Replace( '`', '-' );
			name = name.Replace( '+', '.' );
			return name;
		}

		static string makeGenericName( Type t )
		{
			return makeName( t.GetGenericTypeDefinition().FullName );
		}
		static string makeNGenericName( Type t )
		{
			return makeName( t.FullName );
		}


		/// <summary>
		/// One shared index consumes the children in order across all parts. For a scope string
		/// "A-1.B-1", the first child goes inside A's brackets and the second inside B's, giving
		/// "A[x].B[y]". Each child recurses with its own scope string, and a part whose count is 0
		/// gets no brackets.
		/// </summary>
		public void makeArgString( StringBuilder sb )
		{
			string s = Tree.ScopeTree.getScopeString( Type );
			s = s.Replace( '`', '-' );
			NamePart[] parts = NamePart.splitName( s );
			int index = 0;
			for( int i = 0; i < parts.Length; ++i )
			{
				NamePart p = parts[i];
				sb.Append( p.PartName );
				int numArgs = p.NumArguments;
				if( numArgs > 0 )
				{
					sb.Append( '[' );
				}
				for( int j = 0; j < numArgs; ++j )
				{
					ChildList[index++].makeArgString( sb );
					if( j < numArgs - 1 )
					{
						sb.Append( ',' );
					}
				}
				if( numArgs > 0 )
				{
					sb.Append( ']' );
				}
				if( i < parts.Length - 1 )
				{
					sb.Append( '.' );
				}
			}
		}
		/// <summary>
		/// Writes the form Type.GetType reads: each argument sits in its own brackets with its
		/// assembly name, e.g. two arguments give "Name[[Arg1, Asm1],[Arg2, Asm2]], Asm".
		/// </summary>
		public void makeTypeString( StringBuilder sb )
		{
			string name = Type.FullName;
			sb.Append( name );
			if( ChildCount > 0 )
			{
				sb.Append( '[' );
			}
			int cindex = 0;
			foreach( Node child in Children )
			{
				sb.Append( "[" );
				child.makeTypeString( sb );
				sb.Append( "]" );
				if( cindex < ChildCount - 1 )
				{
					sb.Append( "," );
				}
				++cindex;
			}
			if( ChildCount > 0 )
			{
				sb.Append( ']' );
			}
			sb.AppendFormat( ", {0}", Type.Assembly.GetName().Name );
		}


		/// <summary>
		/// Names the node after the generic type definition and recursively adds one node per
		/// generic argument.
		/// </summary>
		public Node( Node parent, Type type )
			: base( makeGenericName( type ), parent )
		{
			m_type = type;
			createChildren();
		}

		/// <summary>
		/// Leaf path: names the node by the full type name and creates no children; the bool only
		/// selects this overload.
		/// </summary>
		private Node( Node parent, Type type, bool isLeaf_ignored )
			: base( makeNGenericName( type ), parent )
		{
			m_type = type;
		}







		/// <summary>
		/// Used for leaves parsed from text; a generic type here throws ArgumentException.
		/// </summary>
		protected Node( Type nonGenericType, Tree tree )
			: base( makeNGenericName( nonGenericType ), tree )
		{
			if( nonGenericType.IsGenericType )
			{
				throw new ArgumentException();
			}
			m_type = nonGenericType;
		}
		/// <summary>
		/// Used when the children are already built, as in fromNameString; a non-generic type
		/// throws ArgumentException.
		/// </summary>
		public Node( Type genericType, IEnumerable<Node> children, Tree tree )
			: base( makeGenericName( genericType ), children, tree )
		{
			if( genericType.IsGenericType == false )
			{
				throw new ArgumentException();
			}
			m_type = genericType;
		}

		private Node( Tree tree, string rootName, Type type )
			: base( tree, rootName )
		{
			m_type = type;
			createChildren();
		}

		/// <summary>
		/// Generic arguments become Nodes and recurse. All others, open generic parameters
		/// included, become Leaves.
		/// </summary>
		private void createChildren()
		{
			foreach( Type arg in m_type.GetGenericArguments() )
			{
				Node child = arg.IsGenericType ? new Node( this, arg ) : new Leaf( this, arg );
				addChild( child );
			}
		}
	}



	//// holds the definition of the argument string - the actual types do not need to be loaded in this tree
	//// but there can be also non-generic types stored in this tree.
	public class Tree : BasicTree<GenericArgs.Node>
	{
		public void addGenericTypeDef( Type t )
		{
			m_genericTypeDefs.Add( t );
		}
		public void addNonGenericTypeDef( Type t )
		{
			m_nonGenericTypeDefs.Add( t );
		}


		private Node.Root m_root;

		private readonly List<Type> m_genericTypeDefs = new List<Type>();
		private readonly List<Type> m_nonGenericTypeDefs = new List<Type>();

		private ScopeTree m_scopeTree;

		public ScopeTree ScopeTree
		{
			get
			{
				return m_scopeTree;
			}
		}

		public override Node Root { get { return m_root; } }

		public Tree( Type t, ScopeTree scopeTree )
		{
			m_scopeTree = scopeTree;
			m_root = new Node.Root( this, t );
		}

		private Tree( ScopeTree scopeTree )
		{
			m_scopeTree = scopeTree;
		}

		/// <summary>
		/// Creates a tree with no root; setRoot fills it in once, after parsing.
		/// </summary>
		public static Tree createPreTree( ScopeTree scopeTree )
		{
			return new Tree( scopeTree );
		}

		public void setRoot( Node.Root root )
		{
			if( m_root != null )
			{
				throw new ArgumentException("Root is already set");
			}
			m_root = root;
		}

		public string makeArgumentString()
		{
			StringBuilder sb = new StringBuilder();
			m_root.makeArgString( sb );
			return sb.ToString();
		}

		public string makeTypeString()
		{
			StringBuilder sb = new StringBuilder();
			m_root.makeTypeString( sb );
			return sb.ToString();
		}



		/// <summary>
		/// Parses segments such as "Outer[x].Inner[y]" one at a time, each as a bracketed named
		/// list. After a segment must come '.' or the end of the string, otherwise ContentError is
		/// thrown. Names in each segment resolve with the scope strings of earlier segments as a
		/// prefix.
		/// </summary>
		public static Tree fromNameString( string s, ScopeTree scopeTree )
		{
			NamedListParser p = new NamedListParser( openList: '[', closeList: ']',
													 separator: ',',
													 ignoredChars: " \t\r\n",
													 nameTokens: NamedListParser.DefaultNameTokens.Instance );
			Tree tree = createPreTree( scopeTree );
			int index = 0;
			List<Node> genTypes = new List<Node>();
			string instantiationScope = "";
			string thisScope = "";
			while( true )
			{
				index = Parsing.skipAnyOf( s, " \t\r\n", index );
				if( index >= s.Length )
				{
					break;
				}
				Misc.Parsing.NamedListParser.Tree srcTree = p.parse( s, index );
				new TreeWalker<NamedListParser.Node>( srcTree );
				TreeConverter<NamedListParser.Node, Node> conv = new TreeConverter<NamedListParser.Node, Node>( srcTree, tree );
				TreeConverter<NamedListParser.Node, Node>.Walker walker = conv.createWalker();
				Creator creator = new Creator( tree, instantiationScope );
				Node thisGenArg = walker.walk_convert( creator );

				genTypes.Add( thisGenArg );

				// The scope string of the last segment outlives the loop and names the generic
				// type the root stands for.
				thisScope = scopeTree.getScopeString( thisGenArg.Type );
				index = srcTree.End;
				if( index >= s.Length )
				{
					break;
				}
				if( s[index] != '.' )
				{
					throw new ContentError();
				}
				++index;
				// Grows the prefix, so names in the next segment resolve as nested in this one.
				instantiationScope += instantiationScope.Length == 0 ? thisScope : "." + thisScope;
			}

			ScopeNode.Leaf genericScope = scopeTree.getScopeFromString( thisScope );
			Type gType = scopeTree.getTypeFromScope( genericScope );
			// The root takes the arguments of every segment in order, the same flat order
			// makeArgString consumes them in.
			List<Node> everything = new List<Node>();
			foreach( Node n in genTypes )
			{
				everything.AddRange( n.Children );
			}
			Node.Root root = new Node.Root( gType, everything, tree );
			tree.setRoot( root );
			StringBuilder test = new StringBuilder();
			root.makeTypeString( test );
			// Building the CLR type string and loading it throws if the parsed structure does not
			// name a loadable type.
			Type.GetType( test.ToString(), throwOnError: true );
			return tree;
		}

		private class Creator : TreeConverter<NamedListParser.Node, Node>.Walker.CreatorPost
		{
			public Creator( Tree tree, string typeNameHead )
			{
				m_tree = tree;
				m_typeNameHead = typeNameHead;
			}


			private string makeName( string name )
			{
				if( m_typeNameHead == "" )
					return name;
				return m_typeNameHead + "." + name;
			}

			/// <summary>
			/// Rebuilds the scope-string key from the prefix, the name and "`N" for N converted
			/// children. For example, prefix "Outer`1", name "Inner" and two children give
			/// "Outer`1.Inner`2". An unknown key makes getScopeFromString throw.
			/// </summary>
			public override Node createFrom( NamedListParser.Node node, List<Node> children )
			{
				string name = makeName(node.Name);
				if( children.Count > 0 )
				{
					name += String.Format( "`{0}", children.Count );
				}
				ScopeNode.Leaf scope = m_tree.m_scopeTree.getScopeFromString( name );
				Type t = m_tree.m_scopeTree.getTypeFromScope( scope );
				Node n = node.IsRoot ? new Node.Root( t, children, m_tree ) 
											: new Node( t, children, m_tree );
				return n;
			}

			/// <summary>
			/// Leaves are looked up by their bare name, without the segment prefix.
			/// </summary>
			public override Node createLeaf( NamedListParser.Node srcLeaf )
			{
				ScopeNode.Leaf scope = m_tree.m_scopeTree.getScopeFromString( srcLeaf.Name );
				Type t = m_tree.m_scopeTree.getTypeFromScope( scope );
				return new Node.Leaf( t, m_tree );
			}

			readonly Tree m_tree;
			readonly string m_typeNameHead;
		}

	}
}
}
