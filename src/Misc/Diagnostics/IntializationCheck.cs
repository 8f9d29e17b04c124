/*
 * Uses reflection to confirm that each non-public instance field of an object, whose declared type
 * derives from a given base type, holds a non-null value. It throws PostConditionFailed for the
 * first null one found.
 */
using System;
using System.Reflection;

using Misc.Exceptions;

using Selmerix.Localization;

namespace Misc.Diagnostics
{
    public static class IntializationCheck
    {
        public static void checkFieldsInitialized(object o, Type fieldBaseType)
        {
            const BindingFlags bindingFlags = BindingFlags.NonPublic | BindingFlags.Instance;

            var members = o.GetType().FindMembers(MemberTypes.Field, bindingFlags, (minfo, args) =>
                {
                    var f = (FieldInfo)minfo;
                    // IsSubclassOf is false for the base type itself, so fields declared exactly
                    // as fieldBaseType are not checked.
                    return f.FieldType.IsSubclassOf(fieldBaseType);
                }, null);
            const string postConditionMsg = "Field {0} of type {1} was not initalized";
            foreach(var member in members)
            {
                var field = (FieldInfo)member;
                var t = field.GetValue(o);
                if(null == t)
                {
                    throw new PostConditionFailed(postConditionMsg, field.Name, o.GetType().FullName);
                }
            }
        }
        public static void checkAttributes(Type t, System.Collections.Generic.List<Type> requiredAttrs, MemberTypes memberTypes)
        {
        }
    }
}
