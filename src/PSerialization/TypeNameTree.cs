/*
 * A tree of type names under a named RootNode, plus a dictionary that maps each registered Type to
 * its TypeNode. registerType builds a type's path from its NameChain, records every TypeNode on
 * that path, and recursively registers generic arguments that are not open parameters. Creator
 * rebuilds a tree from a parsed PXmlReader tree. It maps each XML node to a namespace, assembly or
 * type node according to the kind of its parent and its "ns:" or "assy:" prefix, and resolves type
 * nodes to real Types by name. These types are registered after the walk, in postProcess.
 * createFromParsed connects a TreeConverter, a Creator and a walker. Walker dumps the tree as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Graph.Tree;
using Misc.Exceptions;

namespace PSerialization
{
    public class TypeNameTree : BidirectionalTree<TypeNameNode>
    {
        private readonly Dictionary<Type, TypeNode> m_registeredTypes = new Dictionary<Type, TypeNode>();
        private readonly RootNode m_rootNode;

        public override TypeNameNode Root
        {
            get
            {
                return m_rootNode;
            }
        }

        public Dictionary<Type, TypeNode> RegisteredTypes
        {
            get
            {
                return m_registeredTypes;
            }
        }

        public TypeNameTree(String rootName)
        {
            m_rootNode = new RootNode(this, rootName);
        }

        public void registerType(Type t)
        {
            // Arrays are registered by their element type, so int[] registers Int32.
            if (t.IsArray)
            {
                t = t.GetElementType();
            }
            // Only t itself is checked; enclosing types reach the dictionary through refTypeNodes
            // below.
            if (m_registeredTypes.ContainsKey(t))
            {
                return;
            }
            if (Misc.Intellispec.ISpecProfiler.IsTracing)
            {
                Misc.Intellispec.ISpecProfiler.PrintEnter("PSerialization.TypeNameTree.RegisterType");
            }
            NameChain chain = new NameChain(t);
            List<TypeNode> refTypeNodes = new List<TypeNode>();
            m_rootNode.setChild(chain, refTypeNodes);
            foreach (TypeNode n in refTypeNodes)
            {
                // An existing entry for the same Type must hold a node of that Type; otherwise the
                // type is added.
                if (m_registeredTypes.ContainsKey(n._Type))
                {
                    if (m_registeredTypes[n._Type]._Type != n._Type)
                    {
                        throw new AssertionFailedException();
                    }
                }
                else
                {
                    m_registeredTypes.Add(n._Type, n);
                }
                // For each generic node on the path, the arguments are read from t, the type being
                // registered. Example: Dictionary<string, List<int>> registers String and
                // List<int>, and List<int> in turn registers Int32.
                if (n is TypeNode.Generic)
                {
                    Type[] ga = t.GetGenericArguments();
                    foreach (Type innerType in ga)
                    {
                        // Open parameters are skipped because TypeElement rejects generic
                        // parameters.
                        if (!innerType.IsGenericParameter)
                        {
                            registerType(innerType);
                        }
                    }
                }
            }
            if (Misc.Intellispec.ISpecProfiler.IsTracing)
            {
                Misc.Intellispec.ISpecProfiler.PrintExit("PSerialization.TypeNameTree.RegisterType");
            }
        }

        //---

        public class Walker : TreeWalker<TypeNameNode>
        {
            public Walker(TypeNameTree tree) : base(tree)
            {
            }

            private String getLeafValue(TreeNode<TypeNameNode> node)
            {
                // The nodes have no leaves, so a fixed placeholder is given for the leaf value.
                return "--leaf--";
            }

            public void walk_dumpXml()
            {
                base.walk_dumpXml(getLeafValue);
            }
        }

        public class Creator : TreeConverter<PXmlNode, TypeNameNode>.Walker.CreatorPre
        {
            /// <summary>
            /// Collects each resolved type once during the walk, so that postProcess can register
            /// it afterwards.
            /// </summary>
            private HashSet<Type> m_referencedTypes = new HashSet<Type>();

            private readonly TypeNameTree m_tree;

            public Creator(TypeNameTree tree)
            {
                m_tree = tree;
            }

            public override void postProcess()
            {
                // registerType also adds the generic arguments of each type and its enclosing
                // types to RegisteredTypes.
                foreach (Type t in m_referencedTypes)
                {
                    m_tree.registerType(t);
                }
            }

            /// <summary>
            /// Builds an assembly-qualified name from the ancestors. Example: parent Outer under
            /// assy:C under ns:B under ns:A, with name "Inner", gives "A.B.Outer+Inner, C". A '-'
            /// becomes '`' again, so "List-1" names List`1.
            /// </summary>
            private Type createType(TypeNameNode parent, String name)
            {
                String ns = "";
                String asm = "";
                String tName = name.Replace('-', '`');
                // Ancestors are visited innermost first, so type and namespace names are put in
                // front of what has been built so far.
                for (TypeNameNode node = parent; !node.IsRoot; node = node.Parent)
                {
                    // NamespaceAssemblyNode must be tested before NamespaceNode because it derives
                    // from it; otherwise the assembly name would be added to the namespace.
                    if (node is TypeNode)
                    {
                        // '+' is the CLR separator for a nested type in a type name.
                        tName = node.NameElement.Name.Replace('-', '`') + '+' + tName;
                    }
                    else if (node is NamespaceAssemblyNode)
                    {
                        asm = node.NameElement.Name;
                    }
                    else if (node is NamespaceNode)
                    {
                        ns = node.NameElement.Name + ("" != ns ? "." : "") + ns;
                    }
                }
                String tn = ns + "." + tName + ", " + asm;
                // Recall that this type and any generic arguments must be serialized too.
                // To do this, we first add them to m_referencedTypes. Then, in Postprocesse (element of the abstract base class CreatorPre), 
                // we register them in the tree. In registerType(Type), the generic arguments within the type t will also be registered.
                Type t = Type.GetType(tn, true);
                if (false == m_referencedTypes.Contains(t))
                {
                    m_referencedTypes.Add(t);
                }
                return t;
            }

            private static NameChain.NameElement.Assy createAssyName(PXmlNode node)
            {
                // Removes the prefix, e.g. "assy:C" becomes "C".
                return new NameChain.NameElement.Assy(node.Name.Substring("assy:".Length));
            }

            private static NameChain.NameElement.NS createNSName(PXmlNode node)
            {
                return new NameChain.NameElement.NS(node.Name.Substring("ns:".Length));
            }

            private static String stripTypeName(PXmlNode node)
            {
                return node.Name;
            }

            /// <summary>
            /// Directly under the root only namespace or assembly nodes are valid; the "assy:"
            /// prefix is tested first, and any other name throws.
            /// </summary>
            private NamespaceNode createFrom(RootNode parent, PXmlNode node)
            {
                if (node.Name.StartsWith("assy:"))
                {
                    return new NamespaceAssemblyNode(parent, createAssyName(node));
                }
                if (node.Name.StartsWith("ns:"))
                {
                    return new NamespaceNode(parent, createNSName(node));
                }
                throw new IllegalDefaultCase("Unhandled state");
            }

            private NamespaceNode createFrom(NamespaceNode parent, PXmlNode node)
            {
                if (node.Name.StartsWith("assy:"))
                {
                    return new NamespaceAssemblyNode(parent, createAssyName(node));
                }
                if (node.Name.StartsWith("ns:"))
                {
                    return new NamespaceNode(parent, createNSName(node));
                }
                throw new IllegalDefaultCase("Unhandled state");
            }

            /// <summary>
            /// Type nodes are built from the resolved Type, so generic names become Generic nodes
            /// through TypeElement.create.
            /// </summary>
            private TypeNode createFrom(NamespaceAssemblyNode parent, PXmlNode node)
            {
                Type t = createType(parent, node.Name);
                NameChain.NameElement.TypeElement te = NameChain.NameElement.TypeElement.create(t);
                return TypeNode.create(parent, te);
            }

            private TypeNode createFrom(TypeNode parent, PXmlNode node)
            {
                Type t = createType(parent, node.Name);
                NameChain.NameElement.TypeElement te = NameChain.NameElement.TypeElement.create(t);
                return TypeNode.create(parent, te);
            }

            /// <summary>
            /// Dispatches on the parent's kind. NamespaceAssemblyNode is tested before
            /// NamespaceNode, its base class, so that assembly parents produce type children.
            /// </summary>
            public override TypeNameNode createFrom(TypeNameNode parent, PXmlNode node)
            {
                if (parent is RootNode)
                {
                    return createFrom((RootNode)parent, node);
                }
                if (parent is NamespaceAssemblyNode)
                {
                    return createFrom((NamespaceAssemblyNode)parent, node);
                }
                if (parent is NamespaceNode)
                {
                    return createFrom((NamespaceNode)parent, node);
                }
                if (parent is TypeNode)
                {
                    return createFrom((TypeNode)parent, node);
                }
                throw new IllegalDefaultCase("Unhandled state");
            }
            public override TypeNameNode processRoot(PXmlNode rootNode)
            {
                // The parsed root must carry the tree's root name; the existing root node is
                // returned so that children attach to it.
                if (rootNode.Name != m_tree.Root.Name)
                {
                    throw new ContentError("The root name '{0}' does not match the expected name '{1}'.",
                                           rootNode.Name,
                                           m_tree.Root.Name);
                }
                return m_tree.Root;
            }
        }

        public static TypeNameTree createFromParsed(PXmlReader.ReaderTree srcTree)
        {
            // The tree takes the parsed root's name, so the check in processRoot passes.
            TypeNameTree tree = new TypeNameTree(srcTree.Root.Name);
            TreeConverter<PXmlNode, TypeNameNode> converter = new TreeConverter<PXmlNode, TypeNameNode>(srcTree, tree);
            Creator creator = new Creator(tree);
            TreeConverter<PXmlNode, TypeNameNode>.Walker walker = converter.createWalker();
            walker.walk_convert(creator);
            return tree;
        }
    }
}
