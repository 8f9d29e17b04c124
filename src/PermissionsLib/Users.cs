/*
 * Keeps the list of registered user accounts, persists it through attribute-driven serialization
 * to a fixed file name inside a folder, and exposes one lazily loaded shared instance. Lookups by
 * ID or by whitespace-normalized name check the built-in account first, then search the stored
 * list. Any change to the list (renaming, adding, pruning, registering) throws unless
 * BeginRegisterUsers was called first. EndRegisterUsers then clears that flag and writes the list
 * back to disk. Setting LastLoginUserName also saves at once. Import and Export move the same file
 * to and from any other folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Misc.Intellispec;
using Misc.Text;
using PSerialization.Attributes;
using PSerialization.FileElements;

namespace PermissionsLib {
    /// <summary>
    /// The constructor is private, so instances come only from Instance, ReloadInstance, Load,
    /// Import or ImportSystem.
    /// </summary>
    public class Users {
        private const string sUsersFile = "Users.users";

        /// <summary>
        /// These three fields carry serialization attributes and are what gets saved. The
        /// registration flag and the shared instance carry none.
        /// </summary>
        [PSerializedAs(itsName: "RegisteredUsers")]
        [PSerializable]
        private List<User> m_users = new List<User>();

        /// <summary>
        /// Highest ID handed out or seen so far. New IDs are derived from it by adding one.
        /// </summary>
        [PSerializedAs(itsName: "LastRegisteredID")]
        [PSerializable]
        private UserID m_lastRegisteredUserID;

        [PSerializable]
        [PSerializedAs(itsName: "LastLoginUserName")]
        private string m_LastLoginUserName;

        private static Users s_users;
        /// <summary>
        /// Gate checked by every mutating method. It has no serialization attribute, so it is not
        /// part of what gets saved.
        /// </summary>
        private bool m_registeringUsers;

        public string LastLoginUserName
        {
            get { return m_LastLoginUserName; }
            set
            {
                // The value is stored first so that the save below writes the new name. Any
                // messages from the save go to the log and are not thrown.
                m_LastLoginUserName = value;
                var msgs = new Misc.Text.Message.Recorder();
                Save(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
                if (msgs.Count > 0) {
                    msgs.writeToLog();
                }
            }
        }

        public UserID GetNextAvailableID() {
            // Only computes the next ID and does not reserve it. With a last ID of 7 it returns 8
            // on every call until something registers.
            return (UserID)((Int32)m_lastRegisteredUserID + 1);
        }

        public IEnumerable<User> GetAllUsers() {
            // Returns a copy with the built-in account appended, so callers can't change m_users
            // through the result.
            var result = new List<User>(m_users) {
                User.SelmerixTech
            };
            return result;
        }

        public static Users Instance() {
            // Loaded once and reused. The error check happens only on this first load.
            if (s_users == null) {
                var msgs = new Misc.Text.Message.Recorder();
                s_users = Load(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
                if (msgs.Count > 0) {
                    msgs.writeToLog();
                }
                // The messages are logged before the error check, so they stay in the log even
                // when construction fails.
                if (msgs.getErrorMessageAdded()) {
                    throw new Misc.Exceptions.PostConditionFailed("Failed to create Users");
                }
            }
            return s_users;
        }

        public static void ReloadInstance(Misc.Text.Message.Recorder msgs) {
            // Replaces the shared instance outright. Unlike Instance, it leaves logging and error
            // handling to the caller's recorder.
            s_users = Load(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
        }

        private Users() : base() {
        }

        #region Operations on registering users

        public void BeginRegisterUsers() {
            m_registeringUsers = true;
        }

        public void EndRegisterUsers(Misc.Text.Message.Recorder msgs) {
            m_registeringUsers = false;
            // Saves to the standard user accounts folder by delegating to the folder overload.
            EndRegisterUsers(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
        }

        public void EndRegisterUsers(string folder, Misc.Text.Message.Recorder msgs) {
            m_registeringUsers = false;
            Save(folder, msgs);
        }

        #endregion

        #region Lookup
        /// <summary>
        /// This is a case-insensitive prefix match, so "Selmerix Tech 2" also counts as the built-in
        /// account.
        /// </summary>
        private static Boolean IsSelmerixTech(String name_normalized) {
            // A null name never matches the built-in account.
            if (name_normalized == null) {
                return false;
            }
            name_normalized = name_normalized.ToLowerInvariant();
            return name_normalized.StartsWith("selmerix tech");
        }

        public static Boolean IsBuiltIn(User user) {
            if (user == null) {
                return false;
            }
            // The built-in account is recognised purely by a negative ID.
            return (Int32)user.ID < 0;
        }

        public User FindUser(UserID id) {
            // The built-in account is not stored in m_users, so it has to be matched before the
            // list search.
            if ((Int32)id == (Int32)User.SelmerixTech.ID) {
                return User.SelmerixTech;
            }
            // Returns null when no stored user has that ID.
            return m_users.Find(user_ => ((Int32)user_.ID) == ((Int32)id));
        }

        public User FindUser(String name) {
            if (name == null) {
                return null;
            }
            // Whitespace is normalized on both sides. The built-in check ignores case, but
            // matching against stored users is case-sensitive.
            var name_normalized = name.NormalizeWS();
            if (IsSelmerixTech(name_normalized)) {
                return User.SelmerixTech;
            }
            return m_users.Find(user_ => {
                var statementXlator_dummy = (null != user_) ? user_.Name.NormalizeWS() : null;
                return statementXlator_dummy == name_normalized;
            });
        }
        #endregion

        #region Updates
        public List<User> UpdateAllNames(IEnumerable<User> usersToCheck) {
            if (!m_registeringUsers) {
                throw new InvalidOperationException(message: "You must call BeginRegisterUsers before calling this method.");
            }
            var userList = new List<User>();
            Int32 ff;
            User txtUser;
            foreach (var user in usersToCheck) {
                // Users are matched by ID, so a renamed user is still found. Users not already
                // registered are ignored here.
                ff = m_users.FindIndex(user_ => ((Int32)user.ID) == ((Int32)user_.ID));
                if (ff >= 0) {
                    txtUser = m_users[ff];
                    if (txtUser.Name != user.Name) {
                        // The stored entry is replaced with a new User built from the incoming
                        // one, not with the incoming instance itself.
                        m_users[ff] = new User(user);
                        userList.Add(m_users[ff]);
                    }
                }
            }

            return userList;
        }

        public List<User> AddAllNonRegisteredUsers(IEnumerable<User> usersToCheck) {
            if (!m_registeringUsers) {
                throw new InvalidOperationException(message: "You must call BeginRegisterUsers before calling this method.");
            }
            var userList = new List<User>();
            Boolean success;
            foreach (var item in usersToCheck) {
                // Each candidate goes through RegisterUser(User), so built-in accounts and IDs
                // already present are skipped and don't appear in the result.
                success = RegisterUser(item);
                if (success) {
                    userList.Add(item);
                }
            }
            return userList;
        }

        public List<User> RemoveAllUsersNotIn(IEnumerable<User> usersToCheck) {
            if (!m_registeringUsers) {
                throw new InvalidOperationException(message: "You must call BeginRegisterUsers before calling this method.");
            }
            var toRemove = new List<User>();
            Boolean found;
            foreach (var item in m_users) {
                // Built-in accounts are never removed, even when they are absent from
                // usersToCheck.
                if (!IsBuiltIn(item)) {
                    found = false;
                    // usersToCheck is enumerated once per stored user, so it must be
                    // re-enumerable.
                    foreach (var user in usersToCheck) {
                        if ((Int32)user.ID == (Int32)item.ID) {
                            found = true;
                            break;
                        }
                    }
                    if (!found) {
                        toRemove.Add(item);
                    }
                }
            }
            // Removal is deferred until after the loop because changing m_users while it is being
            // enumerated would throw.
            m_users.RemoveAll(user_ => toRemove.FindIndex(user2_ => ((Int32)user2_.ID) == ((Int32)user_.ID)) >= 0);

            return toRemove;
        }

        public Boolean RegisterUser(User user) {
            if (!m_registeringUsers) {
                throw new InvalidOperationException(message: "You must call BeginRegisterUsers before calling this method.");
            }
            if (IsBuiltIn(user)) {
                return false;
            }
            // Duplicates are decided by ID only. A different user with an existing ID is rejected.
            var found = m_users.Find(user_ => ((Int32)user_.ID) == ((Int32)user.ID));
            if (null == found) {
                m_users.Add(user);
                // Keeps the counter at the highest ID seen. With a last ID of 5, registering ID 9
                // sets it to 9, while registering ID 3 leaves it at 5.
                if ((Int32)m_lastRegisteredUserID <= (Int32)user.ID) {
                    m_lastRegisteredUserID = user.ID;
                }
                return true;
            }
            return false;
        }

        public User RegisterUser(String name) {
            if (!m_registeringUsers) {
                throw new InvalidOperationException(message: "You must call BeginRegisterUsers before calling this method.");
            }
            if (name == null) {
                throw new ArgumentNullException();
            }
            var name_normalized = name.NormalizeWS();
            // Any name matching the built-in account returns that account instead of creating a
            // new one.
            if (IsSelmerixTech(name_normalized)) {
                return User.SelmerixTech;
            }
            // Compares the normalized input with the stored Name exactly as stored, without
            // normalizing the stored side as FindUser does.
            User newUser = m_users.Find(user_ => user_.Name == name_normalized);
            if (null == newUser) {
                // The counter is advanced before construction. With a last ID of 9, the new user
                // gets ID 10 and the counter becomes 10.
                m_lastRegisteredUserID = (UserID)(m_lastRegisteredUserID.ID + 1);
                newUser = new User(name_normalized, m_lastRegisteredUserID);
                m_users.Add(newUser);
            }
            return newUser;
        }
        #endregion

        #region I/O

        private static String MakeUsersPath(String folder) {
            return Path.Combine(folder, sUsersFile);
        }

        public static Users Import(String folderPath, Misc.Text.Message.Recorder msgs) {
            if (folderPath == null) {
                // A null folder or a missing file yields an empty list rather than an error.
                return new Users();
            }
            if (!ImportExists(folderPath)) {
                return new Users();
            }

            var path = Path.Combine(folderPath, sUsersFile);
            // The instance is boxed to object because the read call takes its target by reference
            // as object. The result is cast back afterwards.
            var dummy = (object)new Users();
            Document.SimpleReadOrWriteDefault(obj: ref dummy, path: path, msgs: msgs);
            return (Users)dummy;
        }

        public static Users ImportSystem(Misc.Text.Message.Recorder msgs) {
            return Load(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
        }

        public static Boolean ImportExists(string folderPath) {
            if (folderPath == null) {
                return false;
            }
            var path = Path.Combine(folderPath, sUsersFile);
            return File.Exists(path);
        }

        public void Export(string folderPath, Misc.Text.Message.Recorder msgs) {
            var path = Path.Combine(folderPath, sUsersFile);
            Document.SimpleWrite(serializableObject: this, path: path, msgs: msgs);
        }

        private static Users Load(String folder, Misc.Text.Message.Recorder msgs) {
            var path = MakeUsersPath(folder);

            // Creates a missing folder so the file can be read or written there. If creation
            // fails, the message is recorded and null is returned.
            if (!Directory.Exists(folder)) {
                try {
                    Directory.CreateDirectory(folder);
                } catch (Exception ex) {
                    msgs.add(Selmerix.Localization.Msg.L(ex.Message));
                    return null;
                }
            }
            var dummy = (object)new Users();
            Document.SimpleReadOrWriteDefault(obj: ref dummy, path: path, msgs: msgs);
            return (Users)dummy;
        }

        private void Save(String folder, Misc.Text.Message.Recorder msgs) {
            var path = MakeUsersPath(folder);
            // Writes the current instance, including LastLoginUserName, to the fixed file name in
            // the folder.
            Document.SimpleWrite(serializableObject: this, path: path, msgs: msgs);
        }
        #endregion
    }
}
