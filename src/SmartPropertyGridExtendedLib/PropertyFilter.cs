/*
 * Lists the public instance properties of an object's runtime type that count as browsable, for
 * building reflected property trees. Null values, strings, primitives and decimal yield a shared
 * empty array.
 */
using System;
using System.Reflection;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using Misc;
using Misc.Collections.Generic;
using Misc.Reflection;

namespace SmartPropertyGridExtendedLib
{
    static class PropertyFilter
    {
        /// <summary>
        /// One empty array is returned for every skipped value, so callers get no properties and
        /// nothing new is allocated.
        /// </summary>
        static PropertyInfo[] EmptyInfos = new PropertyInfo[0];

        /// <summary>
        /// returns the properties that are public, instance and browsable
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static PropertyInfo[] GetProps(object val)
        {
            if (val == null)
            {
                return EmptyInfos;
            }

            Type t = val.GetType();

            // ignore simple types
            if (t== typeof(string))
            {
                return EmptyInfos;
            }

            if (t.IsPrimitive)
            {
                return EmptyInfos;
            }
            
            // ignore some "known" non-primitive types
            if (t == typeof (decimal))
            {
                return EmptyInfos;
            }

            MemberInfo[] members = t.FindMembers(
                MemberTypes.Property,
                BindingFlags.Public | BindingFlags.Instance,
                new MemberFilter((prop_, o) =>
                {
                    PropertyInfo pinfo = (PropertyInfo)prop_;
                    Type declType = pinfo.DeclaringType;
                    // Walks from the declaring type up through its base types, checking each
                    // same-named property for a BrowsableAttribute, and the first one found
                    // decides. For example, a property declared on a derived class without the
                    // attribute, whose base declares it with Browsable(false), is dropped. If no
                    // type in the chain has the attribute, or a base type lacks the property, the
                    // property is kept.
                    while (pinfo != null)
                    {
                        object[] attrs = pinfo.GetCustomAttributes(typeof(BrowsableAttribute), true);
                        BrowsableAttribute browsable = CollectionsExtensions.FindSingleOfBase<BrowsableAttribute>(attrs);
                        if (browsable != null)
                        {
                            return browsable.Browsable;
                        }
                        declType = declType.BaseType;
                        pinfo = declType != null ? declType.GetProperty(prop_.Name) : null;
                    }
                    return true;
                }),
                null);

            PropertyInfo[] pinfos = new PropertyInfo[members.Length];
            for (int i = 0; i < pinfos.Length; i++)
            {
                pinfos[i] = (PropertyInfo)members[i];
            }

            return pinfos;
        }
    }
}
