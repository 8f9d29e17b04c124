/*
 * Defines an abstract XML tree node that holds its parent, owning tree, name, attributes and
 * comments, plus a nested abstract tree type whose walker turns leaf content into escaped XML
 * text. A node is built either under a parent, sharing that parent's tree, or as a root of a given
 * tree. Copying goes through the copy constructor, which rebuilds every child by calling the
 * abstract copyNode with the new node as parent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Misc.Diagnostics;
using Misc.Graph.Tree;
using Misc.Xml;

namespace PSerialization
{
	public abstract class PXmlNode: BidirectionalTreeNode< PXmlNode >
	{
		public abstract class PXmlTree: Tree< PXmlNode >
		{
			protected PXmlTree( )
			{
			}

			public class Walker: TreeWalker< PXmlNode >
			{
				/// <summary>
				/// This builder is shared by every call on this walker, so its contents are
				/// overwritten on each use.
				/// </summary>
				protected System.Text.StringBuilder _StringBuilder { get { return m_stringBuilder; } }
				private System.Text.StringBuilder m_stringBuilder = new System.Text.StringBuilder( );
				
				private Walker( Tree< PXmlNode > tree ): base( tree ) { }
				/// <summary>
				/// Resets the shared builder first so the result holds only this node's text; the
				/// well-formed flag from the escaping is dropped.
				/// </summary>
				public string getLeafValue( PXmlNode n )
				{	_StringBuilder.Length = 0;
					bool wellFormed;
					return getLeafValue( n, _StringBuilder, out wellFormed );
				}
				/// <summary>
				/// The cast means any node that is not a PXmlLeaf throws. Escaped text is appended
				/// to sb, so callers pass a cleared builder.
				/// </summary>
				protected virtual string getLeafValue( PXmlNode n, StringBuilder sb, out bool wellFormed )
				{	string s = ((PXmlLeaf)n).Content;
					wellFormed = XmlEntity.stringToXmlContent( s, 0, s.Length, sb, new char[]{ '"', '\r', '\n' } );
					return sb.ToString( );
				}
				public Walker( PXmlTree tree ): base( tree ){ }
			};
		};

		// ===================================================================

		public List< string > Comments { get { return new List< string >( m_comments ); } }
		private readonly List< string > m_comments = new List< string >( );
		protected void addComment( string comment )
		{	m_comments.Add( comment );
		}

		// ===================================================================

		public override PXmlNode Parent	{ get { return m_parent; } }
		private readonly PXmlNode m_parent;

		public override string Name { get { return m_name; } }
		public override string XmlName	{ get { return Name; } }
		private readonly string m_name;

		public override bool IsLeaf { get { return false; } }
		public override bool IsRoot {get { return false; } }

		/// <summary>
		/// Each call returns a fresh copy of the attribute list.
		/// </summary>
		public override List< XmlAttribute > XmlAttributes { get { return new List< XmlAttribute >( m_attributes ); } }
		private readonly List< XmlAttribute > m_attributes;
		public override bool SupportsAttributes { get { return true; } }

		public override Tree< PXmlNode > Tree { get { return m_tree; } }
		private readonly PXmlTree m_tree;
		public PXmlTree _Tree { get { return m_tree; } }

		// ===================================================================

		protected PXmlNode( PXmlNode parent, string name, IEnumerable< XmlAttribute > attrs )
		{	ArgumentCheck.FailOnNullOrEmptyR( 1, name );
			// A child always joins its parent's tree; a null parent fails here with a null
			// reference.
			m_tree = parent.m_tree;
			m_parent = parent;
			m_name = name;
			m_attributes = attrs != null? new List< XmlAttribute >( attrs ): new List< XmlAttribute >( 0 );
		}

		protected PXmlNode( PXmlTree tree, string name, IEnumerable< XmlAttribute > attrs )
		{	ArgumentCheck.FailOnNullOrEmptyR( 1, name );
			m_tree = tree;
			m_parent = null;
			m_name = name;
			m_attributes = attrs != null? new List< XmlAttribute >( attrs ): new List< XmlAttribute >( 0 );
		}

		/// <summary>
		/// The tree is set before the child loop because child copies built with a parent read that
		/// parent's tree.
		/// </summary>
		protected PXmlNode( PXmlNode src, PXmlNode newParent, PXmlNode.PXmlTree tree ) // copy constructor
		{	m_comments = new List< string >( src.m_comments );
			m_name = src.m_name;
			m_attributes = new List< XmlAttribute >( src.m_attributes );
			m_parent = newParent;
			m_tree = tree;
			foreach( PXmlNode c in src.Children )
				addChild( c.copyNode( this ) );
		}
		/// <summary>
		/// Copies src as a root with no parent inside the given tree.
		/// </summary>
		protected PXmlNode( PXmlNode src, PXmlTree tree ): this( src, null, tree ){ }
		protected PXmlNode( PXmlNode src, PXmlNode newParent ): this( src, newParent, newParent.m_tree ){ }
		protected abstract PXmlNode copyNode( PXmlNode newParent );
		/// <summary>
		/// Returns a copy of this node and its descendants with a null parent.
		/// </summary>
		public PXmlNode getSubTree( ) { return copyNode( null ); } // Replicate stuff at a new address

		protected override bool IsLeafEmpty { get { return false; } }
	};

	// ################################################################################################
	/* Default XML formatting of serialized structures can be controlled using this annotation
	 */
	public class PXmlFormattingAttribute: Attribute
	{
		public bool SingleLine { get; set; } //	Format this entire structure in a single line when serializing
	};
}
