using System;
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
    /// <summary>
    /// Base of the parameter library's elements (parameters and parameter groups).
    /// </summary>
    public abstract class PARLibraryElement
    {
        static readonly HashSet<Type> s_initialized = new HashSet<Type>();

        /// <summary>
        /// Run once per type from its static constructor: a parameter type (PARAtom2 of a
        /// companion) is registered as described by its companion, so the property grid finds
        /// the companion for a property of that type.
        /// </summary>
        public static void initStatic(Type type)
        {
            lock (s_initialized)
            {
                if (!s_initialized.Add(type))
                    return;
            }
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(PARAtom2<>))
                {
                    CompanionBase.Provider.RegisterDescribedType(type, t.GetGenericArguments()[0]);
                    return;
                }
            }
        }
    }
}
