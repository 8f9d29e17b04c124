using System;
using System.Collections.Generic;

namespace PSerialization.Attributes
{
    /// <summary>
    /// Marks a field or property (or a constructor argument) for serialization. The factory's
    /// CreationInfo takes any member carrying it (or a subclass such as PSerializableLeafAttribute)
    /// as a candidate.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter
                    | AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = true)]
    public class PSerializableAttribute : Attribute
    {
        /// <summary>
        /// The member is read from a file but not written back (an older form kept readable).
        /// </summary>
        public bool NoWrite { get; set; }
    }

    /// <summary>
    /// The name under which a member is written, in place of the member's own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter,
                    AllowMultiple = false, Inherited = true)]
    public class PSerializedAsAttribute : Attribute
    {
        public string Name { get; private set; }

        public PSerializedAsAttribute(string itsName)
        {
            Name = itsName;
        }
    }

    /// <summary>
    /// On a type: the name under which members of this type are written unless the member names
    /// another with PSerializedAs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum,
                    AllowMultiple = false, Inherited = true)]
    public class PSerializedAsDefaultAttribute : Attribute
    {
        public string Name { get; private set; }

        public PSerializedAsDefaultAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// On a type: members of this type are serialized, without a PSerializable of their own, when
    /// the class that declares them is one of these types or derives from one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum,
                    AllowMultiple = false, Inherited = true)]
    public class PSerializableIfContainedByAttribute : Attribute
    {
        public Type[] ImpliedBaseTypes { get; private set; }

        public PSerializableIfContainedByAttribute(Type firstImpliedBaseType, params Type[] moreImpliedBaseTypes)
        {
            List<Type> types = new List<Type>(1 + moreImpliedBaseTypes.Length);
            types.Add(firstImpliedBaseType);
            types.AddRange(moreImpliedBaseTypes);
            ImpliedBaseTypes = types.ToArray();
        }
    }

    /// <summary>
    /// On a serialized member: the name of a method of the declaring class (no arguments, returns
    /// the member's type) whose result is taken when the member's value fails to read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DefaultValueOnErrorProvidedByAttribute : Attribute
    {
        public string MethodName { get; private set; }

        public DefaultValueOnErrorProvidedByAttribute(string methodName)
        {
            MethodName = methodName;
        }
    }

    /// <summary>
    /// On a constructor: the object is created through it when read, its arguments taken from the
    /// serialized members of these names, in order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
    public class PSerializableCtorAttribute : Attribute
    {
        public string[] ArgumentNames { get; private set; }

        public PSerializableCtorAttribute(params string[] argumentNames)
        {
            ArgumentNames = argumentNames;
        }
    }
}
