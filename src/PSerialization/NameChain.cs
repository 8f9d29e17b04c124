/*
 * Turns a Type into an ordered list of name elements. There is one NS element for each dotted
 * namespace segment, then one Assy element for the assembly's simple name, then one type element
 * for each enclosing type, outermost first, ending with the type itself. A cursor walks this list:
 * CurrentName reads the element at the cursor, next returns it and moves on, and AtEnd reports
 * when the list is used up. TypeNameNode.setChild reads a chain in this way, one element for each
 * tree level. Generic types become Generic elements that are named after the generic definition
 * and keep their type arguments separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Exceptions;

namespace PSerialization
{
    public class NameChain
    {
        private List<NameElement> m_nameChain = new List<NameElement>();
        private readonly Type m_type;
        /// <summary>
        /// Cursor into m_nameChain; it starts at 0 and only moves forward, through next.
        /// </summary>
        private int p;

        public List<NameElement> Names
        {
            get
            {
                return m_nameChain;
            }
        }

        public Type Type
        {
            get
            {
                return m_type;
            }
        }

        public bool AtEnd
        {
            get
            {
                return p >= m_nameChain.Count;
            }
        }

        public NameElement CurrentName
        {
            get
            {
                // Reading this when AtEnd is true throws, because the List indexer rejects an
                // index past the end.
                return m_nameChain[p];
            }
        }

        public NameElement next()
        {
            // Post-increment: returns the element at the cursor, then advances it.
            return m_nameChain[p++];
        }
        //-----

        public class NameElement
        {
            private readonly String m_name;

            public String Name
            {
                get
                {
                    return m_name;
                }
            }

            protected NameElement(String name)
            {
                m_name = name;
            }
            //-----

            public class Root : NameElement
            {
                public Root(String name) : base(name) { }
            }

            public class NS : NameElement
            {
                public NS(String name) : base(name) { }
            }

            public class Assy : NS
            {
                public Assy(String name) : base(name) { }
            }

            public class TypeElement : NameElement
            {
                private readonly Type m_subType;

                public Type SubType
                {
                    get
                    {
                        return m_subType;
                    }
                }

                /// <summary>
                /// Takes the name from Type.Name, so a generic definition keeps its arity suffix,
                /// e.g. "List`1".
                /// </summary>
                private TypeElement(Type subType) : base(subType.Name)
                {
                    if (subType.IsGenericParameter)
                    {
                        throw new AssertionFailedException();
                    }
                    m_subType = subType;
                }

                public static TypeElement create(Type t)
                {
                    // IsGenericType is true for both open definitions and constructed types, so
                    // both become Generic elements.
                    return t.IsGenericType ? new Generic(t) : new TypeElement(t);
                }

                public class Generic : TypeElement
                {
                    private readonly Type[] m_typeArguments;

                    public Type[] TypeArguments
                    {
                        get
                        {
                            return m_typeArguments;
                        }
                    }

                    /// <summary>
                    /// The base receives the generic definition, so SubType and Name describe the
                    /// open type, while TypeArguments keeps the real arguments. For
                    /// List&lt;int&gt;: SubType List`1, Name "List`1", TypeArguments [Int32].
                    /// </summary>
                    public Generic(Type subType) : base(subType.GetGenericTypeDefinition())
                    {
                        m_typeArguments = subType.GetGenericArguments();
                    }
                }
            }
        }
        //####################
        public NameChain(Type t)
        {
            // Example: type N.M.Outer+Inner in assembly A yields NS "N", NS "M", Assy "A", then
            // type elements Outer and Inner.
            m_type = t;
            String ns = t.Namespace;
            // A type with no namespace gives a null Namespace here, so it contributes no segments.
            String[] nsparts = ns == null ? new String[0] : ns.Split('.');
            for (int ndx = 0; ndx < nsparts.Length; ndx++)
            {
                m_nameChain.Add(new NameElement.NS(nsparts[ndx]));
            }
            // GetName().Name is the simple assembly name, without version or culture.
            String assyname = t.Assembly.GetName().Name;
            m_nameChain.Add(new NameElement.Assy(assyname));
            // The tye hierarchy: work from the outermost to the innermost.
            List<Type> descentList = new List<Type>();
            // Climbs DeclaringType from the type to the top-level type, so the list starts
            // innermost; the Reverse below puts it outermost first.
            for (; t != null; t = t.DeclaringType)
            {
                if (t.IsGenericParameter)
                {
                    throw new AssertionFailedException();
                }
                descentList.Add(t);
            }
            descentList.Reverse();
            for (int ndx = 0; ndx < descentList.Count; ndx++)
            {
                m_nameChain.Add(NameElement.TypeElement.create(descentList[ndx]));
            }
        }
    }
}
