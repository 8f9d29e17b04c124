using System;
using System.ComponentModel;

namespace PermissionsLib
{
    /// <summary>
    /// The roles a user can hold. A role brings the permissions whose DefaultRoles name it; a
    /// role's RequiresRoles are held along with it.
    /// </summary>
    public enum Role
    {
        _undefined = 0,

        [IsProperRole, IsAssignableRole(true), RolePriority(1), CanEditPermissions(false)]
        Operator = 1,

        [IsProperRole, IsAssignableRole(true), RolePriority(2), CanEditPermissions(false)]
        [RequiresRoles(Role.Operator)]
        Mechanic = 2,

        [IsProperRole, IsAssignableRole(true), RolePriority(3), CanEditPermissions(false)]
        [RequiresRoles(Role.Mechanic)]
        Designer = 3,

        [IsProperRole, IsAssignableRole(true), RolePriority(4), CanEditPermissions(true)]
        [RequiresRoles(Role.Designer)]
        Administrator = 4,

        /// <summary>The service technician's role; held by the built-in account only.</summary>
        [IsProperRole, IsAssignableRole(false), RolePriority(5), CanEditPermissions(true), Browsable(false)]
        [RequiresRoles(Role.Administrator)]
        SelmerixTech = 5,
    }
}
