/*
 * Holds a culture name and builds a CultureInfo from it on demand, with equality and hashing based
 * only on that name.
 */
using System;
using System.Globalization;

namespace Misc.Intellispec
{
    /// <summary>
    /// Culture settings.
    /// </summary>
    [Serializable]
    public class LanguageSettings
    {
        /// <summary>
        /// Default CultureInfo.
        /// </summary>
        public string _LanguageCode = "en-US";
        
        /// <summary>
        /// CultureInfo Read only.
        /// </summary>
        public CultureInfo _Culture
        {
            get
            {
                // The culture is looked up on every read; an unknown name throws
                // CultureNotFoundException and a null name throws ArgumentNullException.
                return CultureInfo.GetCultureInfo(_LanguageCode);
            }
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public LanguageSettings()
        {
        }

        /// <summary>
        /// Another Constructor.
        /// </summary>
        public LanguageSettings(LanguageSettings src)
        {
			// Copies only the culture name; src must not be null.
			_LanguageCode = src._LanguageCode;
        }

        /// <summary>
        /// Present as a decent human readable string.
        /// </summary>
        public override string ToString()
        {
			string name = "(null)";
			var ci = _Culture;
			if (ci != null)
            {
				name = ci.EnglishName;
            }
            return name;
        }

		public override bool Equals(object obj)
		{
			var ci = obj as LanguageSettings;
			if (ReferenceEquals(ci, null)) return false;
			return this == ci;
		}

		public static bool operator == (LanguageSettings lhs, LanguageSettings rhs)
		{
			// Two nulls or the same reference compare equal; a single null never does.
			if (ReferenceEquals(lhs, rhs)) return true;
			if (ReferenceEquals(lhs, null)) return false;
			if (ReferenceEquals(rhs, null)) return false;

			// Ordinal, case-sensitive string comparison, so en-US and en-us are unequal even
			// though they name the same culture.
			return lhs._LanguageCode == rhs._LanguageCode;
		}

		public static bool operator != (LanguageSettings lhs, LanguageSettings rhs)
		{
			return !(lhs == rhs);
		}

		public override int GetHashCode()
		{
			// Hashes the same string the equality operator compares, so equal objects get equal
			// hashes.
			return _LanguageCode == null ? 0 : _LanguageCode.GetHashCode();
		}
	}
}
