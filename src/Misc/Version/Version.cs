/*
 * A major.minor version value with an undefined flag, which Empty uses. Equality compares Major,
 * Minor and IsUndefined, but the ordering operators and CompareTo look only at Major and Minor. So
 * Empty orders like 0.0 yet is not equal to new Version(0, 0). Comparer sorts through CompareTo,
 * optionally reversed, and TryParse reads the text that ToString writes.
 */
using System;
using System.Collections.Generic;

using Selmerix.Localization;


namespace Misc.Version
{
    public class Version : IComparable<Version>
    {
        public readonly int Major;
        public readonly int Minor;
        public readonly bool IsUndefined;
        /// <summary>
        /// Protected, so only this class and its subclasses can create undefined versions.
        /// </summary>
        protected Version(int major, int minor, bool isUndefined)
        {
            Major = major;
            Minor = minor;
            IsUndefined = isUndefined;
        }
        public Version(int major, int minor)
            : this(major, minor, false)
        { }
        public Version(Version src)
            : this(src.Major, src.Minor, src.IsUndefined)
        {
        }
        public static readonly Version Empty = new Version(0, 0, true);
        public override int GetHashCode()
        {
            // Minor values of 65536 or more, or negative ones, overlap Major's bits, so different
            // versions can share a hash. IsUndefined is ignored, so Empty and 0.0 collide, and
            // equality still tells them apart.
            return ((this.Major << 16) | this.Minor).GetHashCode();
        }
        public override bool Equals(object obj)
        {
            var _obj = obj as Version;
            if(null == _obj)
            {
                return false;
            }
            // Both operands are typed Version here, so this calls the overloaded == below.
            return this == _obj;
        }
        public static bool operator !=(Version lhs, Version rhs)
        {
            return !(lhs == rhs);
        }
        public static bool operator ==(Version lhs, Version rhs)
        {
            // ReferenceEquals is used because writing lhs == null would recurse into this
            // operator; two nulls compare equal.
            if(Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }
            if(Object.ReferenceEquals(lhs, null))
            {
                return false;
            }
            if(Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return (lhs.Major == rhs.Major) && (lhs.Minor == rhs.Minor) && (lhs.IsUndefined == rhs.IsUndefined);

        }
        /// <summary>
        /// Both operands must be non-null. Minor is compared numerically, so 3.2 &lt; 3.10 holds.
        /// </summary>
        public static bool operator <(Version lhs, Version rhs)
        {
            if(lhs.Major == rhs.Major)
            {
                return lhs.Minor < rhs.Minor;
            }
            else
            {
                return lhs.Major < rhs.Major;
            }
        }
        public static bool operator >(Version lhs, Version rhs)
        {
            if(lhs.Major == rhs.Major)
            {
                return lhs.Minor > rhs.Minor;
            }
            else
            {
                return lhs.Major > rhs.Major;
            }
        }
        public static bool operator <=(Version lhs, Version rhs)
        {
            if(lhs.Major == rhs.Major)
            {
                return lhs.Minor <= rhs.Minor;
            }
            else
            {
                return lhs.Major < rhs.Major;
            }
        }
        public static bool operator >=(Version lhs, Version rhs)
        {
            if(lhs.Major == rhs.Major)
            {
                return lhs.Minor >= rhs.Minor;
            }
            else
            {
                return lhs.Major > rhs.Major;
            }
        }
        /// <summary>
        /// Returns 0 for Empty against 0.0 even though == is false. It is virtual so subclasses can
        /// change the ordering, which both the IComparable and Comparer paths use.
        /// </summary>
        protected virtual int CompareTo(Version other)
        {
            if(this < other)
            {
                return -1;
            }
            else if(this > other)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        int IComparable<Version>.CompareTo(Version other)
        {
            return this.CompareTo(other);
        }

        public class Comparer : System.Collections.Generic.Comparer<Version>
        {
            readonly bool m_ascending;
            public Comparer(bool ascending)
            {
                m_ascending = ascending;
            }
            public Comparer()
                : this(true)
            {
            }
            /// <summary>
            /// Descending order negates the ascending result; x must be non-null because CompareTo
            /// is called on it.
            /// </summary>
            public override int Compare(Version x, Version y)
            {
                var _x = x as Version;
                var _y = y as Version;
                var result = _x.CompareTo(_y);
                if(!m_ascending)
                {
                    return -result;
                }
                else
                {
                    return result;
                }
            }
        }
        public static implicit operator Name(Version version)
        {
            return (Name)version.ToString();
        }
        public override string ToString()
        {
            return Major + "." + Minor;
        }

        /// <summary>
        /// Empty pieces are dropped, so '1..2' and '.1.2' both parse as 1.2, and Int32.TryParse
        /// also allows surrounding spaces and a sign. A parsed version is never undefined, and s
        /// must be non-null.
        /// </summary>
        public static bool TryParse(string s, out Version rev)
        {
            rev = null;
            var tokens = s.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if(2 != tokens.Length)
            {
                return false;
            }
            int major;
            if(false == Int32.TryParse(tokens[0], out major))
            {
                return false;
            }
            int minor;
            if(false == Int32.TryParse(tokens[1], out minor))
            {
                return false;
            }
            rev = new Version(major, minor);
            return true;
        }
    }


}
