/*
 * Converts one tree into another of a different node type by walking the source and letting a
 * creator object build each target node. The pre-order walk first creates a target root, then
 * builds each node and adds it under its target parent before its own children are visited. The
 * post-order walk converts all children first and passes them as a list to createFrom, so nodes
 * are built bottom-up and the root's result is returned. Both walks call postProcess once at the
 * end.
 */
using System;
using System.Collections.Generic;

using Misc.Graph.Tree;

namespace PSerialization
{
	public class TreeConverter<TSrc, TTrg> where TSrc : TreeNode<TSrc> where TTrg : TreeNode<TTrg>
	{
		private Tree<TSrc> m_srcTree;
		private Tree<TTrg> m_trgTree;

		public Tree<TSrc> SrcTree
		{
			get
			{
				return m_srcTree;
			}
		}
		public Tree<TTrg> TrgTree
		{
			get
			{
				return m_trgTree;
			}
		}

		public TreeConverter( Tree<TSrc> srcTree, Tree<TTrg> trgTree )
		{
			m_srcTree = srcTree;
			m_trgTree = trgTree;
		}

		public Walker createWalker()
		{
			return new Walker( this );
		}


		public class Walker
		{
			public abstract class CreatorPre
			{
				public abstract TTrg createFrom( TTrg parent, TSrc node );
				public abstract TTrg processRoot( TSrc rootNode );

				public virtual void postProcess()
				{
				}
			}

			public abstract class CreatorPost
			{
				public abstract TTrg createFrom( TSrc node, List<TTrg> children );
				public abstract TTrg createLeaf( TSrc srcLeaf );
				public virtual void postProcess()
				{
				}
			}

			public Walker( TreeConverter<TSrc, TTrg> conv )
			{
				m_conv = conv;
			}

			public void walk_convert( CreatorPre creatorPre )
			{
				walkRootPre( m_conv.m_srcTree.Root, creatorPre );
				creatorPre.postProcess();

			}

			public TTrg walk_convert( CreatorPost creatorPost )
			{
				TTrg res = walkRootPost( m_conv.m_srcTree.Root, creatorPost );
				creatorPost.postProcess();
				return res;
			}

			/// <summary>
			/// A null from the creator is rejected before addChild, so the target tree never
			/// receives null nodes.
			/// </summary>
			protected virtual void walkPre( int level, TTrg targetParent, TSrc node, CreatorPre createPre )
			{
				TTrg newTargetNode = createPre.createFrom( targetParent, node );
				if( newTargetNode == null )
				{
					throw new InvalidOperationException( "The creator must return a non-null object" );
				}

				targetParent.addChild( newTargetNode );

				foreach( TSrc child in node.Children )
				{
					walkPre( level + 1, newTargetNode, child, createPre );
				}
			}

			/// <summary>
			/// Source leaves go to createLeaf and other nodes recurse; the list keeps the source
			/// order of the children.
			/// </summary>
			protected virtual TTrg walkPost( int level, TSrc node,  CreatorPost createPost )
			{
				List<TTrg> children = new List<TTrg>();
				foreach( TSrc child in node.Children )
				{
					if( child.IsLeaf )
					{
						TTrg leaf = createPost.createLeaf( child );
						children.Add(leaf);
					}
					else
					{
						TTrg nonLeaf = walkPost( level + 1, child, createPost );
						children.Add(nonLeaf);
					}
				}
				return createPost.createFrom( node, children );
			}

			protected virtual void walkRootPre( TSrc srcRoot, CreatorPre createPre )
			{
				TTrg trgRoot = createPre.processRoot( srcRoot );

				if( trgRoot == null )
				{
					throw new InvalidOperationException( "The root processor must return a non-null object" );
				}
				foreach( TSrc srcChild in srcRoot.Children )
				{
					walkPre( 1, trgRoot, srcChild, createPre );
				}
			}

			/// <summary>
			/// The root is always built with createFrom, even with no children, in which case the
			/// list is empty.
			/// </summary>
			protected virtual TTrg walkRootPost( TSrc srcRoot, CreatorPost createPost )
			{
				List<TTrg> trgChildren = new List<TTrg>();
				foreach( TSrc srcChild in srcRoot.Children )
				{
					TTrg trgChild;
					if( !srcChild.IsLeaf )
					{
						trgChild = walkPost( 1, srcChild, createPost );

					}
					else
					{
						trgChild = createPost.createLeaf( srcChild );
					}

					trgChildren.Add( trgChild );
				}

				return createPost.createFrom( srcRoot, trgChildren );
			}

			private readonly TreeConverter<TSrc, TTrg> m_conv;
		}
	}

}
