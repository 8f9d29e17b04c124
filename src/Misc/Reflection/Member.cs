/*
 * Wraps reflection members in Member objects kept in a shared cache, so the same MemberInfo always
 * yields the same instance. createMember picks the subclass by the MemberInfo's kind. Each
 * subclass supplies the value type and the special-name flag, and Method also writes its parameter
 * list. Override details are computed once, on the first read of Lazy: LazyInfo asks the member
 * for its inheritance chain and derives the OverrideSignature flags from it and from the
 * accessor's virtual flags. Only Property builds a chain longer than itself, by walking base types
 * for the declarations its accessor overrides.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Misc.Reflection
{
    /// <summary>How a member stands to the members of its base classes.</summary>
    [Flags]
    public enum OverrideSignature
    {
        None = 0,
        Virtual = 1 << 0,
        Override = 1 << 1,
        /// <summary>It overrides a base declaration, which then yields to it.</summary>
        Resilient = 1 << 2,
    }

    /// <summary>
    /// A member of a type (field, property, method, event, constructor, nested type), one
    /// instance a MemberInfo (createMember), with what is costly to find worked out when first
    /// asked (Lazy).
    /// </summary>
    public abstract class Member
    {
        private readonly MemberInfo m_info;
        /// <summary>
        /// Null until Lazy is first read, then kept for the member's lifetime.
        /// </summary>
        private LazyInfo m_lazy;

        protected Member(MemberInfo info) { m_info = info; }

        public MemberInfo MemInfo { get { return m_info; } }
        public string Name { get { return m_info.Name; } }
        public abstract bool IsSpecialName { get; }

        /// <summary>The type of the member's value (or its return type).</summary>
        public abstract Type ValueType { get; }

        public LazyInfo Lazy
        {
            get
            {
                // The chain and flags are worked out here rather than in the constructor, so
                // creating a member costs no base-type walk; that walk only happens for members
                // whose Lazy is read.
                if (m_lazy == null) m_lazy = new LazyInfo(this);
                return m_lazy;
            }
        }

        /// <summary>The declarations this member overrides, itself first.</summary>
        protected virtual List<Member> FindInheritanceChain()
        {
            return new List<Member> { this };
        }

        /// <summary>Writes "indent type name;" (the member in a type's declaration).</summary>
        public virtual void writeDeclaration(LineWriter writeLine, string indent, int indentSize)
        {
            // Members with no value type, such as constructors and nested types, get no type
            // prefix, so their line is just indent, name and semicolon.
            string sType = ValueType == null ? "" : Reflection.Name.get(ValueType) + " ";
            writeLine(string.Format("{0}{1}{2};", indent, sType, Name));
        }

        public override string ToString() { return Name; }

        /// <summary>
        /// Cache of every Member created, keyed by MemberInfo; entries are never removed, and
        /// createMember reads and writes it only under a lock on the dictionary itself.
        /// </summary>
        static readonly Dictionary<MemberInfo, Member> s_members = new Dictionary<MemberInfo, Member>();

        /// <summary>The Member of a MemberInfo (the same instance for the same MemberInfo).</summary>
        public static Member createMember(MemberInfo info)
        {
            lock (s_members)
            {
                Member m;
                // Kinds are tested in order, and MethodBase covers both methods and constructors;
                // anything else, such as a nested type, becomes Other.
                if (!s_members.TryGetValue(info, out m))
                {
                    if (info is FieldInfo) m = new Field((FieldInfo)info);
                    else if (info is PropertyInfo) m = new Property((PropertyInfo)info);
                    else if (info is MethodBase) m = new Method((MethodBase)info);
                    else if (info is EventInfo) m = new Event((EventInfo)info);
                    else m = new Other(info);
                    s_members.Add(info, m);
                }
                return m;
            }
        }

        public class LazyInfo
        {
            private readonly List<Member> m_chain;

            internal LazyInfo(Member member)
            {
                // Of the members createMember makes, only Property overrides FindInheritanceChain,
                // so a field, method or event gets a chain of just itself and never Override or
                // Resilient.
                m_chain = member.FindInheritanceChain();
                OverrideSignature = OverrideSignature.None;
                var prop = member as Property;
                // A property is judged by its getter, or by its setter when it has no getter, with
                // non-public accessors included; other members count only if their MemberInfo is a
                // MethodInfo, so constructors and fields never get Virtual.
                MethodInfo accessor = prop != null ? (prop.Info.GetGetMethod(true) ?? prop.Info.GetSetMethod(true)) : member.MemInfo as MethodInfo;
                // IsVirtual also holds for sealed overrides and for interface implementations the
                // runtime marks virtual final, so IsFinal leaves those out.
                if (accessor != null && accessor.IsVirtual && !accessor.IsFinal) OverrideSignature |= OverrideSignature.Virtual;
                // A second entry in the chain means the member overrides a base declaration, so
                // Override and Resilient are always set together.
                if (m_chain.Count >= 2) OverrideSignature |= OverrideSignature.Override | OverrideSignature.Resilient;
            }

            public OverrideSignature OverrideSignature { get; private set; }

            /// <summary>A copy of the inheritance chain (the member first, then what it overrides).</summary>
            public List<Member> InheritanceChain { get { return new List<Member>(m_chain); } }

            /// <summary>The inheritance chain itself.</summary>
            public List<Member> InheritanceChainRef { get { return m_chain; } }
        }

        public class Field : Member
        {
            public Field(FieldInfo info) : base(info) { }
            public FieldInfo Info { get { return (FieldInfo)MemInfo; } }
            public FieldInfo FieldInfo { get { return Info; } }
            public override bool IsSpecialName { get { return Info.IsSpecialName; } }
            public override Type ValueType { get { return Info.FieldType; } }
        }

        public class Property : Member
        {
            public Property(PropertyInfo info) : base(info) { }
            public PropertyInfo Info { get { return (PropertyInfo)MemInfo; } }
            public PropertyInfo PropertyInfo { get { return Info; } }
            public override bool IsSpecialName { get { return Info.IsSpecialName; } }
            public override Type ValueType { get { return Info.PropertyType; } }

            /// <summary>The property, then the base declarations its accessor overrides.</summary>
            protected override List<Member> FindInheritanceChain()
            {
                var chain = new List<Member> { this };
                MethodInfo accessor = Info.GetGetMethod(true) ?? Info.GetSetMethod(true);
                if (accessor == null) return chain;
                // GetBaseDefinition gives the first declaration in the hierarchy; when that is the
                // accessor itself the property overrides nothing and the loop never runs.
                MethodInfo baseAccessor = accessor.GetBaseDefinition();
                // Once entered, the walk goes through every base type up to object and adds
                // matching declarations nearest first, e.g. C overriding B overriding A gives the
                // chain C, B, A.
                for (Type t = Info.DeclaringType.BaseType; t != null && baseAccessor != accessor; t = t.BaseType)
                {
                    // DeclaredOnly limits the search to a property declared on t itself, so each
                    // base declaration is found on its own type and not again through inheritance.
                    PropertyInfo pi = t.GetProperty(Info.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (pi == null) continue;
                    MethodInfo a = pi.GetGetMethod(true) ?? pi.GetSetMethod(true);
                    // Comparing base definitions skips a same-named property that hides rather
                    // than overrides, since its accessor starts a chain of its own.
                    if (a != null && a.GetBaseDefinition() == baseAccessor)
                        chain.Add(createMember(pi));
                }
                return chain;
            }
        }

        public class Method : Member
        {
            public Method(MethodBase info) : base(info) { }
            public MethodBase Info { get { return (MethodBase)MemInfo; } }
            public override bool IsSpecialName { get { return Info.IsSpecialName; } }
            /// <summary>
            /// ConstructorInfo is a MethodBase but not a MethodInfo, so constructors have no value
            /// type.
            /// </summary>
            public override Type ValueType { get { return Info is MethodInfo ? ((MethodInfo)Info).ReturnType : null; } }

            public override void writeDeclaration(LineWriter writeLine, string indent, int indentSize)
            {
                var args = new List<string>();
                // Each parameter is written as its type name, a space and its name; nothing else
                // about the parameter is written.
                foreach (ParameterInfo p in Info.GetParameters())
                    args.Add(Reflection.Name.get(p.ParameterType) + " " + p.Name);
                string sType = ValueType == null ? "" : Reflection.Name.get(ValueType) + " ";
                writeLine(string.Format("{0}{1}{2}({3});", indent, sType, Name, string.Join(", ", args)));
            }
        }

        public class Event : Member
        {
            public Event(EventInfo info) : base(info) { }
            public EventInfo Info { get { return (EventInfo)MemInfo; } }
            public override bool IsSpecialName { get { return Info.IsSpecialName; } }
            /// <summary>
            /// An event's value type is its handler delegate type.
            /// </summary>
            public override Type ValueType { get { return Info.EventHandlerType; } }
        }

        /// <summary>Nested types and other members.</summary>
        public class Other : Member
        {
            public Other(MemberInfo info) : base(info) { }
            /// <summary>
            /// Nested types and other members are never reported as special, and their declaration
            /// line has no type prefix.
            /// </summary>
            public override bool IsSpecialName { get { return false; } }
            public override Type ValueType { get { return null; } }
        }
    }
}
