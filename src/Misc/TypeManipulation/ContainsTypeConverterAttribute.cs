#if true

using System;

namespace Misc.TypeManipulation
{
	[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class)]
	public class ContainsTypeConverterAttribute : Attribute
	{
        public static System.ComponentModel.TypeConverterAttribute FindConverter(Type type)
        {
            Type[] nestedTypes = type.GetNestedTypes(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
            System.Collections.Generic.List<Type> typeConverters = new System.Collections.Generic.List<Type>();
            foreach (Type t in nestedTypes)
            {
                if (t.IsSubclassOf(typeof(System.ComponentModel.TypeConverter)))
                    typeConverters.Add(t);
            }
            // if there is more than one matching type converter, the first one is returned
            if (typeConverters.Count == 0)
                return null;
            Type tOf_TypeConverter = typeConverters[0];

            if (tOf_TypeConverter.IsGenericTypeDefinition)
            {
                Type[] tTypeArgumentsFor_TypeConverter = type.GetGenericArguments();
                tOf_TypeConverter = tOf_TypeConverter.MakeGenericType(tTypeArgumentsFor_TypeConverter);
            }

            return new System.ComponentModel.TypeConverterAttribute(tOf_TypeConverter);
        }
	} // public class ContainsTypeConverterAttribute
} // namespace Misc.TypeManipulation

#endif
