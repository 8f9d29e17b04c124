/*
 * Tree node for one CLR type: either a top-level type under an assembly node or a nested type
 * under the node of its declaring type. It stores the SubType of its type element, which for
 * generics is the generic definition. Generic nodes also expose the element's type arguments and
 * write the name's backtick as '-' in XML, which Creator.createType turns back. Nodes are built
 * only through create or createChild, which choose Generic or plain by element kind.
 * findAssemblyNode climbs the parents to the nearest assembly node.
 */
using System;
using Misc.Exceptions;

namespace PSerialization
{
    public class TypeNode : TypeNameNode
    {
        private Type m_type;

        public Type _Type
        {
            get
            {
                return m_type;
            }
        }
        //-----

        protected override TypeNameNode createChild(NameChain.NameElement element)
        {
            NameChain.NameElement.TypeElement.Generic generic = element as NameChain.NameElement.TypeElement.Generic;
            if (generic != null)
            {
                return new Generic(this, generic);
            }
            if (element != null)
            {
                return new TypeNode(this, (NameChain.NameElement.TypeElement)element);
            }
            throw new IllegalDefaultCase("Unhandled state");
        }
        //---

        private TypeNode(TypeNameNode container, NameChain.NameElement.TypeElement element) : base(container, element)
        {
            m_type = element.SubType;
            if (m_type.IsGenericParameter)
            {
                throw new AssertionFailedException();
            }
        }

        private static TypeNode create_(TypeNameNode container, NameChain.NameElement.TypeElement element)
        {
            NameChain.NameElement.TypeElement.Generic genericElement = element as NameChain.NameElement.TypeElement.Generic;
            TypeNode result = genericElement != null ? 
                              new Generic(container, genericElement) : 
                              new TypeNode(container, element);
            return result;
        }

        /// <summary>
        /// The public overloads allow only an assembly node or a type node as container, and both
        /// forward to create_.
        /// </summary>
        public static TypeNode create(NamespaceAssemblyNode container, NameChain.NameElement.TypeElement element)
        {
            return create_(container, element);
        }

        public static TypeNode create(TypeNode container, NameChain.NameElement.TypeElement element)
        {
            return create_(container, element);
        }

        public NamespaceAssemblyNode findAssemblyNode()
        {
            // Starts at the parent, not at this node, and throws PostConditionFailed if no
            // assembly node lies above.
            for (TypeNameNode node = Parent; node != null; node = node.Parent)
            {
                if (node is NamespaceAssemblyNode)
                {
                    return (NamespaceAssemblyNode)node;
                }
            }
            throw new PostConditionFailed("Assembly node not found");
        }

        public class Generic : TypeNode
        {
            public Generic(TypeNameNode container, NameChain.NameElement.TypeElement.Generic element) 
                : base(container, element)
            {
            }

            public Type[] TypeArguments
            {
                get
                {
                    return ((NameChain.NameElement.TypeElement.Generic)this.NameElement).TypeArguments;
                }
            }

            public override string XmlName
            {
                get
                {
                    // A backtick is not allowed in an XML name, so "Dictionary`2" is written as
                    // "Dictionary-2".
                    return Name.Replace('`', '-');
                }
            }
        }

        /// <summary>
        /// Plain type nodes use the name itself as their XML name.
        /// </summary>
        public override string XmlName
        {
            get
            {
                return base.XmlName;
            }
        }
    }
}
