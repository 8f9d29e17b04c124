using System;
using System.Collections.Generic;
using System.Linq;

namespace Misc.Collections
{
    /// <summary>
    /// Dictionary key built from a string or an enum value; an enum
    /// compares equal to a key holding its name.
    /// </summary>
    public class DictionaryKey
    {
        /// <summary>
        /// Enum values are stored by name, so two enum types with the same member name compare
        /// equal.
        /// </summary>
        private readonly string key;
        public DictionaryKey(string key)
        {
            this.key = key;
        }

        public static explicit operator DictionaryKey(string key)
        {
            return new DictionaryKey(key);
        }

        /// <summary>
        /// Implicit, so enum values can be passed wherever a key is expected; explicit for strings
        /// avoids accidental conversion.
        /// </summary>
        public static implicit operator DictionaryKey(Enum key)
        {
            return new DictionaryKey(key.ToString());
        }

        /// <summary>
        /// These two ought to match up...
        /// </summary>
        public override int  GetHashCode()
        {
            return key.GetHashCode();
        }

        /// <summary>
        /// An Enum argument is converted to a key first, so a key equals a boxed enum of the same
        /// name, though the enum's own Equals is not symmetric.
        /// </summary>
        public override bool Equals(object obj)
        {
 	        if (obj == null)
                return false;

            DictionaryKey k0 = obj as DictionaryKey;

            if (k0 == null)
            {
                Enum e = obj as Enum;
                if (e == null)
                    return false;

                return Equals((DictionaryKey)e);
            }

            return key.Equals(k0.key);
        }

        public override string ToString()
        {
 	        // The "(key)" prefix is for display only and plays no part in equality or hashing.
 	        return "(key)" + key;
        }
    }
}
