using Misc.Exceptions;

namespace PSerialization
{
    /// <summary>
    /// The root of a TypeNameTree: its children are the namespace and assembly nodes of the
    /// registered types.
    /// </summary>
    public class RootNode : TypeNameNode
    {
        public RootNode(TypeNameTree tree, string rootName) : base(tree, rootName)
        {
        }

        public override bool IsRoot
        {
            get { return true; }
        }

        /// <summary>
        /// An assembly element is also a namespace element, so it is tested first.
        /// </summary>
        protected override TypeNameNode createChild(NameChain.NameElement element)
        {
            NameChain.NameElement.Assy assy = element as NameChain.NameElement.Assy;
            if (assy != null)
            {
                return new NamespaceAssemblyNode(this, assy);
            }
            NameChain.NameElement.NS ns = element as NameChain.NameElement.NS;
            if (ns != null)
            {
                return new NamespaceNode(this, ns);
            }
            throw new IllegalDefaultCase("Unhandled state");
        }
    }
}
