using System.Collections.Generic;

namespace Misc.Graph.Tree
{
    /// <summary>
    /// A tree of nodes of type T: its root (TreeWalker walks from it).
    /// </summary>
    public abstract class Tree<T> where T : TreeNode<T>
    {
        public abstract T Root { get; }

        public override string ToString()
        {
            return Root == null ? "(empty tree)" : Root.Path;
        }
    }

    /// <summary>A tree whose nodes know their parents.</summary>
    public abstract class BidirectionalTree<T> : Tree<T> where T : BidirectionalTreeNode<T>
    {
    }

    /// <summary>A tree of BasicNodes.</summary>
    public abstract class BasicTree<T> : BidirectionalTree<T> where T : BasicNode<T>
    {
    }

    /// <summary>
    /// A named node that knows its tree and its parent; children given to a constructor are
    /// adopted (their parent becomes this node).
    /// </summary>
    public abstract class BasicNode<T> : BidirectionalTreeNode<T> where T : BasicNode<T>
    {
        private readonly string m_name;
        private readonly BasicTree<T> m_tree;
        private readonly bool m_isRoot;
        private T m_parent;

        /// <summary>A child of parent, in parent's tree.</summary>
        protected BasicNode(string name, T parent)
        {
            m_name = name;
            m_parent = parent;
            m_tree = parent == null ? null : ((BasicNode<T>)parent).m_tree;
        }

        /// <summary>A node without children (its parent is set when a parent adopts it).</summary>
        protected BasicNode(string name, BasicTree<T> tree)
        {
            m_name = name;
            m_tree = tree;
        }

        /// <summary>The root of a tree.</summary>
        protected BasicNode(BasicTree<T> tree, string rootName)
        {
            m_name = rootName;
            m_tree = tree;
            m_isRoot = true;
        }

        protected BasicNode(string name, IEnumerable<T> children, BasicTree<T> tree)
            : this(name, children, tree, false)
        {
        }

        protected BasicNode(string name, IEnumerable<T> children, BasicTree<T> tree, bool isRoot)
        {
            m_name = name;
            m_tree = tree;
            m_isRoot = isRoot;
            if (children != null)
            {
                foreach (T child in children)
                {
                    ((BasicNode<T>)child).m_parent = (T)this;
                    ChildList.Add(child);
                }
            }
        }

        /// <summary>A copy of a node: its name, tree, parent and children (shared).</summary>
        protected BasicNode(BasicNode<T> src)
        {
            m_name = src.m_name;
            m_tree = src.m_tree;
            m_isRoot = src.m_isRoot;
            m_parent = src.m_parent;
            ChildList.AddRange(src.ChildList);
        }

        public override string Name { get { return m_name; } }
        public override string XmlName { get { return m_name; } }
        public override bool SupportsAttributes { get { return false; } }
        public override Tree<T> Tree { get { return m_tree; } }
        public override T Parent { get { return m_parent; } }

        public override bool IsRoot
        {
            get { return m_isRoot || (m_parent == null && m_tree != null && ReferenceEquals(m_tree.Root, this)); }
        }

        public override bool IsLeaf { get { return ChildCount == 0; } }
        protected override bool IsLeafEmpty { get { return false; } }

        /// <summary>Adds a child and makes this node its parent.</summary>
        public override void addChild(T child)
        {
            ((BasicNode<T>)child).m_parent = (T)this;
            base.addChild(child);
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
