/*
 * Provides the namespace levels of the type-name tree. A NamespaceNode holds one namespace
 * segment, appears in XML as "ns:" plus its name, and creates either a further namespace child or
 * an assembly child from the next name element. A NamespaceAssemblyNode appears as "assy:" plus
 * its name and creates only type children, through TypeNode.create. Any other element kind throws
 * IllegalDefaultCase. Together these classes accept only the order of a NameChain: namespaces,
 * then an assembly, then types.
 */
using System.Linq;
using Misc.Graph.Tree;
using Misc.Exceptions;

namespace PSerialization
{
    public class NamespaceNode : TypeNameNode
    {
        private NamespaceNode(NameChain.NameElement name) : base((TypeNameNode)null, name)
        {            
        }

        public override string XmlName
        {
            get
            {
                return "ns:" + Name;
            }
        }

        protected override TypeNameNode createChild(NameChain.NameElement element)
        {
            // Assy is tested before NS because Assy derives from NS; in the other order, assembly
            // elements would become plain namespace nodes.
            NameChain.NameElement.Assy assy = element as NameChain.NameElement.Assy;
            if (assy != null)
            {
                return new NamespaceAssemblyNode(this, assy);
            }
            NameChain.NameElement.NS subns = element as NameChain.NameElement.NS;
            if (subns != null)
            {
                return new NamespaceNode(this, subns);
            }
            throw new IllegalDefaultCase("Unhandled state");
        }

        //-----
        public NamespaceNode(NamespaceNode container, NameChain.NameElement.NS name) : base(container, name)
        {
        }

        public NamespaceNode(RootNode container, NameChain.NameElement.NS name) : base(container, name)
        {
        }
    }

    public class NamespaceAssemblyNode : NamespaceNode
    {
        //The "ns" prefix is changed to "assy" if this is the namespace containing the types from
        //the assembly in question. In other words, if there is an "assy" prefix, the assembly
        //name is also an implicit namespace.
        public NamespaceAssemblyNode(NamespaceNode container, NameChain.NameElement.Assy name) 
            : base(container, name)
        {
        }

        public NamespaceAssemblyNode(RootNode container, NameChain.NameElement.Assy name)
            : base(container, name)
        {
        }

        public override string XmlName
        {
            get
            {
                return "assy:" + Name;
            }
        }

        /// <summary>
        /// Below an assembly node only type elements are valid; a namespace element here throws.
        /// </summary>
        protected override TypeNameNode createChild(NameChain.NameElement element)
        {
            NameChain.NameElement.TypeElement type = element as NameChain.NameElement.TypeElement;
            if (type != null)
            {
                return TypeNode.create(this, type);
            }
            throw new IllegalDefaultCase("Unhandled state");
        }
    }
}
