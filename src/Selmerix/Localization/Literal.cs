using System;
using System.Linq;

namespace Selmerix.Localization
{
    /// <summary>
    /// Literal
    /// 
    /// A Literal string.
    /// 
    /// </summary>
    public class Literal
    {
        // =========================================================================

        private readonly string m_literal; // immutable value

        public string _Literal { get { return m_literal; } }

        // =========================================================================

        /// <summary>
        /// Literal - a private constructor. Use the explicit cast from string
        /// 
        /// Non-identifier, most likely an English language string.
        /// 
        /// </summary>
        /// <param name="literal">
        ///     An English language string; null is stored as an empty string.
        /// </param>
        private Literal(string literal)
        {
            // Null becomes empty so _Literal is never null; == and GetHashCode rely on that, and
            // (Literal)null equals (Literal)"".
            if (literal == null) { literal = ""; } // no ArgumentNullException

            m_literal = literal;
        }

        // =========================================================================

        /// <summary>
        /// (Literal)string - explicit cast constructor, not copy constructor
        /// </summary>
        /// <param name="literal"> a string, an English Language Literal. </param>
        /// <returns> a new Literal instance </returns>
        public static explicit operator Literal(string literal)
        {
            return new Literal(literal);
        }

        // =========================================================================

        /// <summary>
        /// (string)Literal - implicit cast operator
        /// </summary>
        /// <param name="literal"> a Literal </param>
        /// <returns> a string </returns>
        public static implicit operator string(Literal literal)
        {
            // The caller must pass a non-null Literal; a null reference throws
            // NullReferenceException here.
            return literal._Literal;
        }

        // =========================================================================


        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>a string</returns>
        public override string ToString()
        {
            return _Literal;
        }

        // =========================================================================

        /// <summary>
        /// Equals, '==', and '!=' operators
        /// </summary>
        /// <param name="oRhs"></param>
        /// <returns></returns>
        public override bool Equals(object oRhs) { return this == oRhs as Literal; }
        public static bool operator ==(Literal lhs, Literal rhs)
        {
            // ReferenceEquals avoids re-entering this operator. It also makes two nulls, or one
            // instance compared with itself, equal.
            if (object.ReferenceEquals(lhs, rhs)) { return true; }      // catches (null, null)
            if (object.ReferenceEquals(lhs, null)) { return false; }    // catches (null, non-null)
            if (object.ReferenceEquals(null, rhs)) { return false; }    // catches (non-null, null)

            // This is reached only with two non-null operands. The ordinal string comparison is
            // case-sensitive, so "OK" and "ok" differ.
            return lhs._Literal == rhs._Literal; // factored
        }
        public static bool operator !=(Literal lhs, Literal rhs)
        {
            return !(lhs == rhs);
        }

        // =========================================================================

        public override int GetHashCode()
        {
            // Must stay in step with ==: equal text gives equal hashes, so a Literal works as a
            // dictionary key.
            return _Literal.GetHashCode();
        }
    }
}
