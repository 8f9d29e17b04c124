using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Tagging;
using Misc.Reflection;

namespace SmartPropertyGridExtendedLib.Tagging
    {
    /// <summary>
    /// A tag class for storing a pointer to a Node in a property tag
    /// node. This is used to store a reference directly to the Node
    /// where a tag is assigned.
    /// </summary>
    public abstract class NodeTag
        : Tag
        {
        private readonly PropertyTree.Node             m_node;

        public PropertyTree.Node Node_
            {
            get { return m_node; }
            }

        /// <summary>
        /// Provided for easier derived class implemenetation
        /// </summary>
        public NodeTag(NodeTag  src)
            {
            ArgumentCheck.FailOnNullR(0, src);
            // The copy shares the same node reference; the node is not duplicated.
            m_node = src.m_node;
            }

        public NodeTag(PropertyTree.Node node)
            {
            ArgumentCheck.FailOnNullR(0, node);
            m_node = node;
            }

        public override string ToString()
            {
            return string.Format("{0} '{1}' ({2})", 
                    Reflection.Name.get(GetType()), 
                    m_node.Property.Descriptor.Name, 
                    ((IHasInstanceID)this).InstanceID);
            }
        }

    public class NodeTag<T>
        : NodeTag
        where T : PropertyTree.Node<T>
        {
        public NodeTag(NodeTag src)
            :base(src)
            {
            }

        public NodeTag(PropertyTree.Node<T> node)
            : base(node)
            {
            }

        public PropertyTree.Node<T> Node
            {
            // The cast is valid because the only constructor that sets a node takes a
            // PropertyTree.Node<T>. The copy constructor carries that node over from its source.
            get { return(PropertyTree.Node<T>)Node_; }
            }


        /// <summary>
        /// Copies get the same node, so a copied tag still points at the original grid row.
        /// </summary>
        protected override Tag getCopy()
            {
            return new NodeTag<T>(this);
            }

        }
    }
