using System;
using System.ComponentModel;

using Misc.Exceptions;
using Misc.Reflection;

namespace Misc.Attributes.AttributeHandling
{
    /// <summary>
    /// Some utility code for using attributes to get certain types <typeparamref name="T" />
    /// of Attribute <see cref="Attribute" />.
    /// </summary>
    public static class AttributeFinder
    {
        /// <summary>
        /// Finds an attribute of type <typeparamref name="T"/> (which must
        /// be present at most once; <see cref="Attribute.TypeId"/>. If the attribute is not found,
        /// default_value is returned.
        /// 
        /// Throw if there are two same attributes.
        /// </summary>
        /// <throws cref="InvalidStateException">if there are multiple attributes of the same type at the 
        /// top level.</throws>
        public static T findUnique<T>(PropertyDescriptor prop, T default_value)
            where T : Attribute
        {
            // Attributes from the descriptor include ones merged in by wrappers such as
            // BasicPropertyDescriptor.
            AttributeCollection atts = prop.Attributes;
            // A missing collection returns null even when a default value was given.
            if (atts == null)
                return null;

            T result = null;
            foreach (Attribute a in atts)
            {
                // Subclasses of T match too, so two different derived attributes also count as
                // duplicates and throw.
                if (a is T)
                {
                    if (result != null)
                        throw new InvalidStateException("Expected only a single attribute of type {0} attached to property {1}" +
                        " of type {2}", typeof(T).Name, prop.Name, prop.ComponentType.Name);
                    result = a as T;
                }
            }

            // The default is used only when nothing matched; it is never checked against the
            // property.
            if (result == null)
                result = default_value;

            return result;
        }

        /// <summary>
        /// Finds an attribute of type <typeparamref name="T"/>, which must
        /// be present at most once; returns null if it is not found.
        /// 
        /// Throw if there are two otherwise identical attributes.
        /// 
        /// <see cref="findUnique{T}(PropertyDescriptor,T)"/>
        /// </summary>
        public static T findUnique<T>(PropertyDescriptor prop)
            where T : Attribute
        {
            return findUnique<T>(prop, null);
        }

        /// <summary>
        /// Like <see cref="findUnique{T}(PropertyDescriptor)"/>, but the attribute <typeparamref name="T"/> <em />must
        /// be present exactly once. Will throw if the attribute is not found.
        /// </summary>
        public static T findExistingAndUnique<T>(PropertyDescriptor prop)
            where T : Attribute
        {
            // Passing null as default means a null result can only mean the attribute is absent.
            T result = findUnique<T>(prop, null);
            if (result == null)
                throw new InvalidStateException("Expected an attribute {0} present in property {1} of type {2}",
                    typeof(T).Name, prop.Name, prop.ComponentType.Name);
            return result;
        }
    }
}
