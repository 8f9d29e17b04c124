/*
 * Declares marker attributes for Role and Permission enum members, plus helpers that read them
 * through EnumGetItemAttribute to work out role metadata. From these the helpers decide which
 * roles may edit permissions, which permissions a role gets by default, which roles are
 * assignable, and which roles a role needs transitively. RoleID wraps a role's integer for
 * PSerialization. RolePermissionSet decides each permission for one role: an explicit deny wins
 * over an explicit grant, and a grant wins over the role's defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Misc.Enumerations;
using PSerialization.Attributes;
using Misc;

namespace PermissionsLib
{
    public class PermitWithAnyOfPermissionsAttribute : Attribute
    {
        private readonly Permission[] m_permissions;
        /// <summary>
        /// Each read returns a new list built from the array, so changes a caller makes to it don't
        /// reach the stored permissions.
        /// </summary>
        public List<Permission> _Permissions { get { return new List<Permission>(m_permissions); } }
        /// <summary>
        /// Taking the first permission as its own parameter means the attribute always holds at
        /// least one; (A, B, C) is stored as [A, B, C].
        /// </summary>
        public PermitWithAnyOfPermissionsAttribute(Permission firstPermission, params Permission[] otherPermissions)
        {
            m_permissions = new Permission[1 + otherPermissions.Length];
            m_permissions[0] = firstPermission;
            for (int i = 0; i < otherPermissions.Length; ++i)
            {
                m_permissions[1 + i] = otherPermissions[i];
            }
        }
    }
    /// <summary>
    /// GetDefaultPermissions reads this from Permission values, so the roles listed on a permission
    /// are the roles that get it by default.
    /// </summary>
    class DefaultRolesAttribute : Attribute
    {
        private readonly Role[] m_defaultRoles;
        public List<Role> _DefaultRoles { get { return new List<Role>(m_defaultRoles); } }
        public DefaultRolesAttribute(Role firstRole, params Role[] otherRoles)
        {
            m_defaultRoles = new Role[1 + otherRoles.Length];
            m_defaultRoles[0] = firstRole;
            for (int i = 0; i < otherRoles.Length; ++i)
            {
                m_defaultRoles[1 + i] = otherRoles[i];
            }
        }
    }

    class RequiresPermissionsAttribute : Attribute
    {
        private readonly Permission[] m_requiresPermissions;
        public List<Permission> _RequiresPermissions { get { return new List<Permission>(m_requiresPermissions); } }
        public RequiresPermissionsAttribute(Permission firstPermission, params Permission[] otherPermissions)
        {
            m_requiresPermissions = new Permission[1 + otherPermissions.Length];
            m_requiresPermissions[0] = firstPermission;
            for (int i = 0; i < otherPermissions.Length; ++i)
            {
                m_requiresPermissions[1 + i] = otherPermissions[i];
            }
        }
    }

    /// <summary>
    /// GetRequiredRoles reads this from Role members and then follows each listed role's own
    /// requirements.
    /// </summary>
    public class RequiresRolesAttribute : Attribute
    {
        private readonly Role[] m_requiresRoles;
        public List<Role> _RequiresRoles { get { return new List<Role>(m_requiresRoles); } }
        public RequiresRolesAttribute(Role firstRole, params Role[] otherRoles)
        {
            m_requiresRoles = new Role[1 + otherRoles.Length];
            m_requiresRoles[0] = firstRole;
            for (int i = 0; i < otherRoles.Length; ++i)
            {
                m_requiresRoles[1 + i] = otherRoles[i];
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class IsProperRoleAttribute : Attribute
    {
        public IsProperRoleAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class IsAssignableRoleAttribute : Attribute
    {
        /// <summary>
        /// A role counts as assignable only when this attribute is present and true; a role without
        /// it is never returned by GetAssignableRoles.
        /// </summary>
        public readonly bool IsAssignable;
        public IsAssignableRoleAttribute(bool isAssignable)
        {
            IsAssignable = isAssignable;
        }
    }

    public class RolePriorityAttribute : Attribute
    {
        public readonly int Value;
        public RolePriorityAttribute(int value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// CanEditPermissions treats a missing attribute the same as false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CanEditPermissionsAttribute : Attribute
    {
        private readonly bool m_canEdit;
        public bool _CanEdit { get { return m_canEdit; } }
        public CanEditPermissionsAttribute(bool canEdit)
        {
            m_canEdit = canEdit;
        }
    }

    public static class RoleHelper
    {
        public static bool CanEditPermissions(Role role)
        {
            CanEditPermissionsAttribute attrib = role.EnumGetItemAttribute<CanEditPermissionsAttribute>();
            return (null != attrib && attrib._CanEdit);
        }
        /// <summary>
        /// Scans every Permission value in enum order and keeps those whose DefaultRolesAttribute
        /// lists the role; a permission without the attribute is never a default.
        /// </summary>
        public static List<Permission> GetDefaultPermissions(Role role)
        {
            List<Permission> result = new List<Permission>();
            DefaultRolesAttribute attrib;
            foreach (Permission permission in Enum.GetValues(typeof(Permission)))
            {
                attrib = permission.EnumGetItemAttribute<DefaultRolesAttribute>();
                if (null != attrib && attrib._DefaultRoles.Contains(role))
                {
                    result.Add(permission);
                }
            }
            return result;
        }
        /// <summary>
        /// With browsableOnly set, a role also needs to lack [Browsable(false)]; a missing
        /// Browsable attribute counts as browsable. For example, an assignable role with no
        /// Browsable attribute is returned whichever way the flag is set.
        /// </summary>
        public static List<RoleObject> GetAssignableRoles(bool browsableOnly)
        {
            List<RoleObject> assignableRoles = new List<RoleObject>();
            bool assignable;
            IsAssignableRoleAttribute iAssignableRole;
            BrowsableAttribute brAttrib;
            foreach (Role role in Enum.GetValues(typeof(Role)))
            {
                assignable = false;
                iAssignableRole = role.EnumGetItemAttribute<IsAssignableRoleAttribute>();
                if (null != iAssignableRole && iAssignableRole.IsAssignable)
                {
                    if (browsableOnly)
                    {
                        brAttrib = role.EnumGetItemAttribute<BrowsableAttribute>();
                        if (null == brAttrib || brAttrib.Browsable)
                        {
                            assignable = true;
                        }
                    }
                    else
                    {
                        assignable = true;
                    }

                    if (assignable)
                    {
                        assignableRoles.Add((RoleObject)role);
                    }
                }
            }
            return assignableRoles;
        }

        /// <summary>
        /// Works depth-first into the shared requiredRoles list, adding each role before recursing
        /// into it, so the Contains check stops any role being added or expanded twice and cycles
        /// end. Direct self-references are skipped. With A requires B and B requires C, the result
        /// is [B, C].
        /// </summary>
        private static void GetRequiredRoles(List<Role> requiredRoles, Role role)
        {
            List<Role> rolesToCheck = new List<Role>();

            RequiresRolesAttribute rr = role.EnumGetItemAttribute<RequiresRolesAttribute>();
            if (null != rr)
            {
                foreach (Role rrRole in rr._RequiresRoles)
                {
                    if (rrRole != role && !requiredRoles.Contains(rrRole))
                    {
                        rolesToCheck.Add(rrRole);
                        requiredRoles.Add(rrRole);
                    }
                }
            }

            foreach (Role roleToCheck in rolesToCheck)
            {
                GetRequiredRoles(requiredRoles, roleToCheck);
            }
        }
        /// <summary>
        /// Starts from an empty list, so the result holds no duplicates and is in discovery order.
        /// </summary>
        public static List<Role> GetRequiredRoles(Role role)
        {
            List<Role> requiredRoles = new List<Role>();
            GetRequiredRoles(requiredRoles, role);
            return requiredRoles;
        }
    }

    /// <summary>
    /// PSerialization writes the ID field under the name "ID" and rebuilds the struct through the
    /// private constructor tagged PSerializableCtor. Callers convert from int or Role explicitly
    /// and back to int implicitly.
    /// </summary>
    public struct RoleID
    {
        [PSerializable]
        [PSerializedAs("ID")]
        public readonly int ID;

        [PSerializableCtor("ID")]
        private RoleID(int id)
        {
            ID = id;
        }
        public override string ToString()
        {
            return ID.ToString();
        }
        /// <summary>
        /// On failure, id is set to the id of Role._undefined and false is returned; any integer is
        /// accepted, even one that matches no Role.
        /// </summary>
        public static bool TryParse(string s, out RoleID id)
        {
            id = (RoleID)Role._undefined;
            int i;
            if (!int.TryParse(s, out i))
            {
                return false;
            }
            id = (RoleID)i;
            return true;
        }
        public static implicit operator int(RoleID src)
        {
            return src.ID;
        }
        public static explicit operator RoleID(int src)
        {
            return new RoleID(src);
        }
        public static explicit operator RoleID(Role src)
        {
            return new RoleID((int)src);
        }
    }

    class RolePermissionSet : PermissionSet
    {
        /// <summary>
        /// The RoleObject is kept for runtime use, while _RoleID is the part that gets serialized;
        /// the _Role setter keeps the two in step.
        /// </summary>
        private RoleObject m_role;

        [PSerializedAs("RoleID")]
        [PSerializable]
        public RoleID _RoleID;

        public RoleObject _Role
        {
            get { return m_role; }
            set
            {
                m_role = value;
                // Clearing the role to null stores the id of Role._undefined instead of leaving
                // the previous id behind.
                _RoleID = (null != m_role) ? m_role.ID : (RoleID)Role._undefined;
            }
        }
        public IList<Permission> _DefaultPermissions { get { return _Role._DefaultPermissions; } }

        public RolePermissionSet(RoleObject role)
        {
            _Role = role;
        }
        private RolePermissionSet() { }

        /// <summary>
        /// Checks run in precedence order, so a permission that is a role default but explicitly
        /// denied returns false. A permission that is neither denied nor granted falls back to the
        /// role's default list.
        /// </summary>
        public bool HasPermission(Permission permission)
        {
            if (HasPermissionDeniedExplicitly(permission))
            {
                return false;
            }
            else if (HasPermissionGrantedExplicitly(permission))
            {
                return true;
            }
            return _DefaultPermissions.Contains(permission);
        }

    }
}
