using System;
using System.Collections.Generic;
using System.Linq;

namespace Misc.Enumerations
{
    /// <summary>Enum parsing and listing.</summary>
    public static class EnumHelper
    {
        /// <summary>The value named by s (a name, or names joined by ',' for flags); false when s names none.</summary>
        public static bool TryParse<T>(string s, out T value) where T : struct
        {
            value = default(T);
            if (string.IsNullOrEmpty(s)) return false;
            T parsed;
            if (!Enum.TryParse(s.Trim(), false, out parsed)) return false;
            // A number that is no defined item of a non-flags enum is not taken.
            if (!typeof(T).IsDefined(typeof(FlagsAttribute), false) && !Enum.IsDefined(typeof(T), parsed)) return false;
            value = parsed;
            return true;
        }

        /// <summary>As TryParse; when s names no item, value is valueOnError.</summary>
        public static bool TryParse<T>(string s, T valueOnError, out T value) where T : struct
        {
            if (TryParse(s, out value)) return true;
            value = valueOnError;
            return false;
        }

        /// <summary>The items of the enum, in Enum.GetValues order.</summary>
        public static T[] getItems<T>() where T : struct
        {
            return (T[])Enum.GetValues(typeof(T));
        }

        /// <summary>The items or-ed into one value of the enum type (null when they are not all of it).</summary>
        public static object combineEnum(Type enumType, IEnumerable<object> items)
        {
            long bits = 0;
            foreach (object o in items)
            {
                if (o == null || o.GetType() != enumType) return null;
                bits |= Convert.ToInt64(o);
            }
            return Enum.ToObject(enumType, bits);
        }
    }
}
