/*
 * Base node of the type-name tree, which stores namespaces, assemblies and types as paths of named
 * children. Each node keeps its children in a dictionary keyed by name, alongside the base class's
 * child list. It also keeps its parent and the owning tree, which a child copies from its parent
 * when it is built. setChild reads a NameChain one element per level: it finds or creates the
 * child for the current element, using the subclass's createChild, and recurses, recording every
 * TypeNode on the path. These nodes are never leaves and support no attributes.
 */
using System;
using System.Collections.Generic;
using Misc.Graph.Tree;

namespace PSerialization
{
    public abstract class TypeNameNode : BidirectionalTreeNode<TypeNameNode>
    {
        private Dictionary<String, TypeNameNode> m_children 
            = new Dictionary<String, TypeNameNode>();

        private readonly NameChain.NameElement m_nameElement;
        private readonly TypeNameNode m_parent;
        private readonly TypeNameTree m_tree;

        protected abstract TypeNameNode createChild(NameChain.NameElement element);

        public NameChain.NameElement NameElement
        {
            get
            {
                return m_nameElement;
            }
        }

        public override TypeNameNode Parent
        {
            get
            {
                return m_parent;
            }
        }

        public override void addChild(TypeNameNode child)
        {
            // Dictionary.Add throws on a duplicate name, so setChild checks for an existing child
            // before adding one.
            m_children.Add(child.Name, child);
            // Also adds the child to the base class's children so that both collections stay in
            // step.
            base.addChild(child);
        }
        //-----

        public override String Name
        {
            get { return NameElement.Name; }
        }

        public override string XmlName
        {
            get
            {
                return Name;
            }
        }

        public override bool SupportsAttributes
        {
            get { return false; }
        }

        protected override bool IsLeafEmpty
        {
            // Because IsLeaf is always false here, asking whether a leaf is empty is rejected.
            get { throw new NotSupportedException("this class has no leafs."); }
        }
        //-----

        internal void setChild(NameChain names, List<TypeNode> referencedTypeNodes)
        {
            // Recursion ends when the chain is used up; the node reached last is the deepest one
            // on the path.
            if (names.AtEnd)
            {
                return;
            }
            NameChain.NameElement name = names.CurrentName;
            // The cursor advances before the recursion, so the child sees the next element.
            names.next();
            if (!m_children.ContainsKey(name.Name))
            {
                TypeNameNode child = createChild(name);
                // The dictionary is keyed by the element's name, so a created child whose Name
                // differs would never be found again.
                if (child.Name != name.Name)
                {
                    throw new Misc.Exceptions.AssertionFailedException();
                }
                addChild(child);
            }
            TypeNameNode childNode = m_children[name.Name];
            // Both new and existing type nodes are recorded; registering Outer+Inner records the
            // nodes for both Outer and Inner.
            if (childNode is TypeNode)
            {
                // Keep track of referenced types: Recall that these need to be serialized too, but these are not explicitly given in the tree.
                referencedTypeNodes.Add((TypeNode)childNode);
            }
            m_children[name.Name].setChild(names, referencedTypeNodes);
        }
        //-----

        protected TypeNameNode(TypeNameNode parent, NameChain.NameElement name)
        {
            m_parent = parent;
            m_nameElement = name;
            // The parent must be non-null, because the tree is copied from it.
            m_tree = parent.m_tree;
        }

        protected TypeNameNode(TypeNameTree tree, String rootName)
        {
            m_parent = null;
            // Root nodes get a Root element carrying the tree's root name.
            m_nameElement = new NameChain.NameElement.Root(rootName);
            m_tree = tree;
        }

        public override Misc.Graph.Tree.Tree<TypeNameNode> Tree
        {
            get { return m_tree; }
        }

        public TypeNameTree Tree_
        {
            get { return m_tree; }
        }

        public override bool IsLeaf
        {
            get { return false; }
        }

        public override bool IsRoot
        {
            get { return false; }
        }

        public override string ToString()
        {
            return XmlName;
        }
    }
}
