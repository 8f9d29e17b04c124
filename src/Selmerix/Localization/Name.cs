using System;
using System.Linq;

namespace Selmerix.Localization
{
    /// <summary>
    /// Name
    /// 
    /// Represents a Unique Name which is an identifier.
    ///     
    /// </summary>
    public class Name
    {
        // =========================================================================

        private readonly string m_name; // immutable value

        public string _Name { get { return m_name; } }

        // =========================================================================

        /// <summary>
        /// Name - private constructor. use the explicit cast from string
        /// 
        /// An identifier.
        /// </summary>
        /// <param name="name">
        ///     An identifier; null is stored as an empty string.
        /// </param>
        private Name(string name)
        { 
            // Mapping null to empty keeps _Name non-null, so == and GetHashCode never dereference
            // null, and (Name)null equals (Name)"".
            if (name == null)  { name = ""; } // no ArgumentNullException

            m_name = name;
        }

        // =========================================================================

        /// <summary>
        /// (Name)string - explicit cast constructor, not copy constructor
        /// </summary>
        /// <param name="name"> a string </param>
        /// <returns> a new Name instance </returns>
        public static explicit operator Name(string name)
        {
            return new Name(name);
        }

        // =========================================================================

        /// <summary>
        /// (string)Name - implicit cast operator
        /// </summary>
        /// <param name="name"> a Name </param>
        /// <returns> a string </returns>
        public static implicit operator string(Name name)
        {
            // A null Name reference throws NullReferenceException here; only the wrapped text is
            // guaranteed non-null.
            return name._Name;
        }

        // =========================================================================


        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>a string</returns>
        public override string ToString()
        {
            return _Name;
        }

        // =========================================================================

        /// <summary>
        /// Equals, '==', and '!=' operators
        /// </summary>
        /// <param name="oRhs"></param>
        /// <returns></returns>
        public override bool Equals(object oRhs) { return this == oRhs as Name; }
        public static bool operator==(Name lhs, Name rhs)
        {
            // ReferenceEquals is used instead of == so these checks do not call this operator
            // again and recurse. The same instance, or two nulls, count as equal.
            if (object.ReferenceEquals(lhs, rhs)) { return true; }      // catches (null, null)
            if (object.ReferenceEquals(lhs, null)) { return false; }    // catches (null, non-null)
            if (object.ReferenceEquals(null, rhs)) { return false; }    // catches (non-null, null)

            // Both sides are non-null here. String == compares ordinally, so "Id" and "id" are
            // different names.
            return lhs._Name == rhs._Name; // factored
        }
        public static bool operator!=(Name lhs, Name rhs)
        {
            return !(lhs == rhs);
        }

        // =========================================================================

        public override int GetHashCode()
        {
            // Hashes the same text that == compares, so equal names hash alike as dictionary keys.
            return _Name.GetHashCode();
        }
    }
}
