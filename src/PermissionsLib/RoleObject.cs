/*
 * Wraps a Role so it can sit in a list control. Equality and the hash code come from the wrapped
 * role, so two separate wrappers of one role match, and ToString gives the role's display name.
 */
using System;
using System.Collections.Generic;
using Misc.Enumerations;

namespace PermissionsLib
{
    /// <summary>
    /// A Role as an object: its id (what files store) and the permissions it holds by default.
    /// </summary>
    public class RoleObject
    {
        private readonly Role m_role;

        private RoleObject(Role role)
        {
            m_role = role;
        }

        public Role _Role { get { return m_role; } }
        /// <summary>
        /// Converts by the enum's numeric value, so each Role maps to the RoleID with the same
        /// number.
        /// </summary>
        public RoleID ID { get { return (RoleID)m_role; } }
        public IList<Permission> _DefaultPermissions { get { return RoleHelper.GetDefaultPermissions(m_role); } }

        public static explicit operator RoleObject(Role role)
        {
            return new RoleObject(role);
        }

        public override bool Equals(object obj)
        {
            RoleObject other = obj as RoleObject;
            return null != other && other.m_role == m_role;
        }
        public override int GetHashCode()
        {
            return (int)m_role;
        }
        public override string ToString()
        {
            return EnumGUITools.EnumGetItemDisplayName(m_role);
        }
    }
}
