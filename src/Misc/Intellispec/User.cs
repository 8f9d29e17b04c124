using System;
using Misc.Enumerations;
using PSerialization.Attributes;
using Selmerix.Localization;

namespace Misc.Intellispec
{
    /// <summary>
    /// The users that no one registers: the service technician and the pseudo users that stand
    /// for the program itself in the logs (ids at or below zero).
    /// </summary>
    public enum BuiltInUsers
    {
        undefined_ = 0,
        SelmerixTech = -1,
        NoUser = -2,
        AutoLearn = -3,
        ExtendedIO = -4,
        ScheduledReport = -5,
        AlarmStatisticsCleared = -6,
        AlarmPPDCalibration = -7,
        AlarmExtendedIO = -8,
    }

    /// <summary>The id of a user (registered users count up from 1).</summary>
    [Serializable]
    public struct UserID
    {
        [PSerializable]
        private int m_id;

        public UserID(int id) { m_id = id; }

        public int ID { get { return m_id; } }

        public static explicit operator UserID(int id) { return new UserID(id); }
        public static explicit operator int(UserID id) { return id.m_id; }
        public static explicit operator UserID(BuiltInUsers id) { return new UserID((int)id); }

        public static bool TryParse(string s, out UserID id)
        {
            int n;
            bool ok = int.TryParse(s, out n);
            id = new UserID(ok ? n : 0);
            return ok;
        }

        public override string ToString() { return m_id.ToString(); }

        public static bool operator ==(UserID a, UserID b) { return a.m_id == b.m_id; }
        public static bool operator !=(UserID a, UserID b) { return a.m_id != b.m_id; }
        /// <summary>Against the alarms' pseudo-user ids (AlarmCommands.AlarmUser*), which are plain ints.</summary>
        public static bool operator ==(UserID a, int b) { return a.m_id == b; }
        public static bool operator !=(UserID a, int b) { return a.m_id != b; }
        public override bool Equals(object o) { return o is UserID && ((UserID)o).m_id == m_id; }
        public override int GetHashCode() { return m_id; }
    }

    /// <summary>
    /// A user of the station: a name and an id (stored by PermissionsLib.Users).
    /// </summary>
    public class User
    {
        [PSerializable]
        private string m_name;
        [PSerializable]
        private UserID m_id;

        public User(string name, UserID id)
        {
            m_name = name;
            m_id = id;
        }

        public User(User src)
        {
            m_name = src.m_name;
            m_id = src.m_id;
        }

        /// <summary>Used when read from a file.</summary>
        protected User() { }

        public string Name { get { return m_name; } }
        public UserID ID { get { return m_id; } }

        public static readonly User SelmerixTech = new User("Selmerix Tech", (UserID)BuiltInUsers.SelmerixTech);   // (the name Users.FindUser knows it by)
        public static readonly User NoUser = new User("", (UserID)BuiltInUsers.NoUser); // (nameless: the login control offers "Log In")
        public static readonly User AutoLearn = BuiltIn(BuiltInUsers.AutoLearn);
        public static readonly User ExtendedIO = BuiltIn(BuiltInUsers.ExtendedIO);
        public static readonly User ScheduledReport = BuiltIn(BuiltInUsers.ScheduledReport);
        public static readonly User AlarmStatisticsCleared = BuiltIn(BuiltInUsers.AlarmStatisticsCleared);
        public static readonly User AlarmPPDCalibration = BuiltIn(BuiltInUsers.AlarmPPDCalibration);
        public static readonly User AlarmExtendedIO = BuiltIn(BuiltInUsers.AlarmExtendedIO);

        static User BuiltIn(BuiltInUsers id)
        {
            return new User(id.ToString(), (UserID)id);
        }

        /// <summary>True for the ids of the pseudo users (built in, below zero).</summary>
        public static bool IsPseudoUser(UserID id)
        {
            return id.ID < 0 && Enum.IsDefined(typeof(BuiltInUsers), id.ID);
        }

        /// <summary>The display name of a pseudo user.</summary>
        public static MsgF GetPseudoUserMsg(UserID id)
        {
            return EnumGUITools.GetDisplayName((BuiltInUsers)id.ID);
        }

        /// <summary>
        /// The name of a user for a message: a pseudo user's display name, a registered user's
        /// name, "no user" for none.
        /// </summary>
        public static MsgF GetNameMsg(User user)
        {
            if (user == null) return GetPseudoUserMsg(NoUser.ID);
            if (IsPseudoUser(user.ID)) return GetPseudoUserMsg(user.ID);
            return Msg.F((Name)user.Name);
        }

        /// <summary>True for the built-in accounts (negative ids), which can't be removed.</summary>
        public bool IsBuiltIn() { return m_id.ID < 0; }

        public override string ToString() { return m_name; }   // (the users' lists show it: 051 FormManageUsersWizard, 038 ucUserPermissions)
    }
}
