using System;
using System.Collections.Generic;
using System.IO;
using Misc.Intellispec;
using PSerialization.Attributes;
using PSerialization.FileElements;
using Selmerix.Localization;
using static Misc.Text.Message;

namespace PermissionsLib
{
    /// <summary>
    /// One user's roles and the permissions granted or denied to that user over what the roles
    /// hold.
    /// </summary>
    public class UserPermissionSet : PermissionSet
    {
        [PSerializedAs("UserID")]
        [PSerializable]
        public UserID _UserID;

        [PSerializedAs("Roles")]
        [PSerializable]
        private List<RoleID> m_roles = new List<RoleID>();

        public UserPermissionSet(UserID id)
        {
            _UserID = id;
        }
        private UserPermissionSet() { }

        /// <summary>The roles assigned to the user (without the roles they require).</summary>
        public List<Role> _Roles
        {
            get { return m_roles.ConvertAll(id_ => (Role)(int)id_); }
            set { m_roles = value.ConvertAll(role_ => (RoleID)role_); }
        }
    }

    /// <summary>
    /// The permissions of every registered user, of the roles and of nobody logged in, stored
    /// beside the user accounts (a PSerialization file in BuildUserAccountsPath()). The process
    /// holds one instance (Instance); editors work on a loaded copy and SetInstance it after saving.
    /// </summary>
    public class Permissions
    {
        private const string sPermissionsFile = "Permissions.permissions";

        [PSerializedAs("UserPermissions")]
        [PSerializable]
        private List<UserPermissionSet> m_userSets = new List<UserPermissionSet>();

        [PSerializedAs("RolePermissions")]
        [PSerializable]
        private List<RolePermissionSet> m_roleSets = new List<RolePermissionSet>();

        /// <summary>What everyone may do, logged in or not (the legacy "open permissions").</summary>
        [PSerializedAs("OpenPermissions")]
        [PSerializable]
        private PermissionSet m_openSet = new PermissionSet();

        private static Permissions s_instance;
        public static readonly object InstanceLock = new object();

        private Permissions() { }

        #region Instance
        public static Permissions Instance()
        {
            lock (InstanceLock)
            {
                if (s_instance == null)
                {
                    var msgs = new Recorder();
                    s_instance = Load(msgs);
                    if (msgs.Count > 0)
                    {
                        msgs.writeToLog();
                    }
                }
                return s_instance;
            }
        }

        public static void EnsureInstance()
        {
            Instance();
        }

        public static void SetInstance(Permissions permissions)
        {
            lock (InstanceLock)
            {
                s_instance = permissions;
            }
            PermissionsState.Instance().TriggerNotifyAll();
        }

        public static void ReloadInstance(Recorder msgs)
        {
            SetInstance(Load(msgs));
        }
        #endregion

        #region Queries
        private UserPermissionSet FindUserSet(UserID id)
        {
            return m_userSets.Find(set_ => (int)set_._UserID == (int)id);
        }

        private RolePermissionSet GetRoleSet(Role role)
        {
            RolePermissionSet set = m_roleSets.Find(set_ => (int)set_._RoleID == (int)role);
            return set ?? new RolePermissionSet((RoleObject)role);
        }

        /// <summary>
        /// The roles the user holds, with the roles they require. The built-in technician holds
        /// the technician's role; users without an entry hold none.
        /// </summary>
        public List<Role> GetRoles(User user)
        {
            var roles = new List<Role>();
            if (user == null)
            {
                return roles;
            }
            if ((int)user.ID == (int)User.SelmerixTech.ID)
            {
                roles.Add(Role.SelmerixTech);
            }
            else
            {
                UserPermissionSet set = FindUserSet(user.ID);
                if (set != null)
                {
                    roles.AddRange(set._Roles);
                }
            }
            foreach (Role role in roles.ToArray())
            {
                foreach (Role required in RoleHelper.GetRequiredRoles(role))
                {
                    if (!roles.Contains(required))
                    {
                        roles.Add(required);
                    }
                }
            }
            return roles;
        }

        /// <summary>
        /// A user's explicit denial beats a grant, a grant beats the roles, and what everyone may
        /// do (the open permissions) holds last.
        /// </summary>
        public bool HasPermission(User user, Permission permission)
        {
            UserPermissionSet set = (user != null) ? FindUserSet(user.ID) : null;
            if (set != null)
            {
                if (set.HasPermissionDeniedExplicitly(permission))
                {
                    return false;
                }
                if (set.HasPermissionGrantedExplicitly(permission))
                {
                    return true;
                }
            }
            foreach (Role role in GetRoles(user))
            {
                if (GetRoleSet(role).HasPermission(permission))
                {
                    return true;
                }
            }
            return m_openSet.HasPermissionGrantedExplicitly(permission);
        }

        public bool HasSelmerixTechRole(User user)
        {
            return GetRoles(user).Contains(Role.SelmerixTech);
        }

        /// <summary>Whether the roles alone (without the user's own grants and denials) give it.</summary>
        public bool HasPermissionByRoles(User user, Permission permission)
        {
            foreach (Role role in GetRoles(user))
            {
                if (GetRoleSet(role).HasPermission(permission))
                {
                    return true;
                }
            }
            return m_openSet.HasPermissionGrantedExplicitly(permission);
        }

        /// <summary>True when the user's entry differs between the two (roles, grants or denials).</summary>
        public static bool PermssionsChangedForUser(Permissions oldPermissions, Permissions newPermissions, User user)
        {
            if (object.ReferenceEquals(oldPermissions, newPermissions))
            {
                return false;
            }
            if (oldPermissions == null || newPermissions == null || user == null)
            {
                return true;
            }
            if (!SameRoles(oldPermissions.GetRoles(user), newPermissions.GetRoles(user)))
            {
                return true;
            }
            foreach (Permission permission in Enum.GetValues(typeof(Permission)))
            {
                if (oldPermissions.HasPermission(user, permission) != newPermissions.HasPermission(user, permission))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool SameRoles(List<Role> a, List<Role> b)
        {
            return a.Count == b.Count && a.TrueForAll(b.Contains);
        }
        #endregion

        #region Editing
        /// <summary>Assigns the user's roles; registers the user when needed.</summary>
        public void SetRoles(User user, IEnumerable<Role> roles)
        {
            EnsureUserSet(user)._Roles = new List<Role>(roles);
        }

        /// <summary>
        /// Gives or takes the permission from the user: explicitly where the roles say otherwise,
        /// back to the roles' default where they agree.
        /// </summary>
        public void SetPermission(User user, Permission permission, bool granted)
        {
            UserPermissionSet set = EnsureUserSet(user);
            set.ResetToDefault(permission);
            if (HasPermission(user, permission) != granted)
            {
                if (granted)
                {
                    set.GrantExplicitly(permission);
                }
                else
                {
                    set.DenyExplicitly(permission);
                }
            }
        }

        private UserPermissionSet EnsureUserSet(User user)
        {
            UserPermissionSet set = FindUserSet(user.ID);
            if (set == null)
            {
                set = new UserPermissionSet(user.ID);
                m_userSets.Add(set);
            }
            return set;
        }

        /// <summary>
        /// Copies the entry of sourceUser in source to user here (the entry is removed when the
        /// source has none).
        /// </summary>
        public void UpdatePermissions(User user, Permissions source, User sourceUser)
        {
            m_userSets.RemoveAll(set_ => (int)set_._UserID == (int)user.ID);
            UserPermissionSet sourceSet = source.FindUserSet(sourceUser.ID);
            if (sourceSet != null)
            {
                var copy = new UserPermissionSet(user.ID);
                copy._Roles = sourceSet._Roles;
                foreach (Permission permission in Enum.GetValues(typeof(Permission)))
                {
                    if (sourceSet.HasPermissionGrantedExplicitly(permission))
                    {
                        copy.GrantExplicitly(permission);
                    }
                    else if (sourceSet.HasPermissionDeniedExplicitly(permission))
                    {
                        copy.DenyExplicitly(permission);
                    }
                }
                m_userSets.Add(copy);
            }
        }

        /// <summary>Built-in users get no entry. Returns false when the user had one already.</summary>
        public bool RegisterUser(User user)
        {
            if (Users.IsBuiltIn(user) || FindUserSet(user.ID) != null)
            {
                return false;
            }
            m_userSets.Add(new UserPermissionSet(user.ID));
            return true;
        }

        public void RemoveUser(User user)
        {
            m_userSets.RemoveAll(set_ => (int)set_._UserID == (int)user.ID);
        }

        /// <summary>Entries are kept by ID, so a renamed user keeps its permissions.</summary>
        public void UpdateUser(User user)
        {
            RegisterUser(user);
        }

        public List<User> AddAllNonRegisteredUsers(IEnumerable<User> users)
        {
            var added = new List<User>();
            foreach (User user in users)
            {
                if (RegisterUser(user))
                {
                    added.Add(user);
                }
            }
            return added;
        }

        /// <summary>Returns the IDs of the entries removed.</summary>
        public List<UserID> RemoveAllUsersNotIn(IEnumerable<User> users)
        {
            var keep = new List<User>(users);
            var removed = new List<UserID>();
            foreach (UserPermissionSet set in m_userSets)
            {
                if (!keep.Exists(user_ => (int)user_.ID == (int)set._UserID))
                {
                    removed.Add(set._UserID);
                }
            }
            m_userSets.RemoveAll(set_ => removed.Exists(id_ => (int)id_ == (int)set_._UserID));
            return removed;
        }
        #endregion

        #region I/O
        private static string MakePermissionsPath(string folder)
        {
            return Path.Combine(folder, sPermissionsFile);
        }

        /// <summary>Reads the permissions of BuildUserAccountsPath(); a missing file gives empty ones.</summary>
        public static Permissions Load(Recorder msgs)
        {
            return Load(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
        }

        public static Permissions Load(string folder, Recorder msgs)
        {
            var result = new Permissions();
            string path = MakePermissionsPath(folder);
            if (File.Exists(path))
            {
                var dummy = (object)result;
                Document.SimpleReadOrWriteDefault(obj: ref dummy, path: path, msgs: msgs);
                result = (Permissions)dummy;
            }
            // The role objects are not stored, only their IDs.
            foreach (RolePermissionSet set in result.m_roleSets)
            {
                set._Role = (RoleObject)(Role)(int)set._RoleID;
            }
            return result;
        }

        public void Save(string folder, Recorder msgs)
        {
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (Exception ex)
                {
                    msgs.add(Msg.L(ex.Message));
                    return;
                }
            }
            Document.SimpleWrite(serializableObject: this, path: MakePermissionsPath(folder), msgs: msgs);
        }

        /// <summary>
        /// Writes the permissions of the old user files (by user name) and the old open
        /// permissions as explicit grants, beside the user accounts.
        /// </summary>
        public static void ConvertFromLegacy(Dictionary<string, List<Permission>> userPermissions, List<Permission> openPermissions, Recorder msgs)
        {
            Permissions result = Load(msgs);
            foreach (Permission permission in openPermissions)
            {
                result.m_openSet.GrantExplicitly(permission);
            }
            foreach (KeyValuePair<string, List<Permission>> entry in userPermissions)
            {
                User user = Users.Instance().FindUser(entry.Key);
                if (user == null)
                {
                    Users.Instance().BeginRegisterUsers();
                    user = Users.Instance().RegisterUser(entry.Key);
                    Users.Instance().EndRegisterUsers(msgs);
                }
                foreach (Permission permission in entry.Value)
                {
                    result.SetPermission(user, permission, true);
                }
            }
            result.Save(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
            SetInstance(result);
        }
        #endregion
    }

    /// <summary>One user's view of the permissions.</summary>
    public class UserPermissions
    {
        private readonly User m_user;
        private readonly Permissions m_permissions;

        public UserPermissions(User user, Permissions permissions)
        {
            m_user = user;
            m_permissions = permissions;
        }

        public bool HasPermission(Permission permission)
        {
            return m_permissions.HasPermission(m_user, permission);
        }

        /// <summary>Those of the given permissions that the user holds.</summary>
        public List<Permission> GetGrantedPermissions(params Permission[] permissions)
        {
            return new List<Permission>(Array.FindAll(permissions, HasPermission));
        }
    }
}
