/*
 * Keeps user account records in memory and stores each one as its own binary .logon file in a
 * folder. Each record holds an ID, a finger index, a password and an optional fingerprint template
 * kept in unmanaged memory. Load rebuilds the list from a folder and drops records whose user the
 * Users registry no longer knows. Save first deletes the files that DeleteUser queued, then
 * rewrites every remaining record. Template export, TemplateCount and the template-index lookups
 * all walk the records in the same order, so template n is the nth record that has a template. One
 * built-in account keeps its password in the registry, and SavedState snapshots support change
 * detection and per-user rollback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security;
using System.Runtime.InteropServices;

using Selmerix.Localization;

using Microsoft.Win32;

using PermissionsLib;

using Misc.Intellispec;
using Misc.Exceptions;

using Misc.Diagnostics;

using Misc.File;
using Misc.Text;
using static Misc.Text.Message;

namespace UserManagementLib
{
    public class UserDatabaseV2
    {
        #region Data
            /// <summary>
            /// File extension used both to name each saved record and as the wildcard filter when
            /// Load scans a folder.
            /// </summary>
            public const String STORAGE_EXT = ".logon";

            private const String TECH_SUBKEY_LOCATION = "SOFTWARE\\Selmerix Technology Inc.\\Intellispec\\Accounts\\SelmerixTech";
            private const String DEFAULT_TECH_PASSWORD = "<TECH_PASSWORD>";

            /// <summary>
            /// When set, LoadUserRecord skips stored templates, and Load then saves the cleared
            /// records and resets this flag, but only when loading the default accounts folder.
            /// </summary>
            private bool    m_erasePreviousBioData = false;

            /// <summary>
            /// List order matters: the position of a record among those with a template is its
            /// template index in GetTemplateList, GetTemplateArray and FindUserByTemplateIndex.
            /// </summary>
            readonly List<UserDatabaseRecord>   _UserRecords = new List<UserDatabaseRecord>();
            /// <summary>
            /// IDs removed from memory whose .logon files are still on disk; Save deletes those
            /// files and then empties this list.
            /// </summary>
            readonly List<UserID>               _DeletedUsers = new List<UserID>();
        #endregion

        #region Properties
            /// <summary>
            /// Default accounts folder, recomputed on each access; Load() and SetPassword use it.
            /// </summary>
            private String   
                STORAGE_PATH  { get { return GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(); } }
            public bool     
                ErasePreviousBioData { get { return m_erasePreviousBioData; }  set { m_erasePreviousBioData = value; } }
            public int      
                UserCount { get { return _UserRecords.Count; } }
            /// <summary>
            /// Number of records whose template size is above zero, recounted on every access, so
            /// callers that read it inside loops pay a full scan each time.
            /// </summary>
            public int      
                TemplateCount
                {
                    get
                    {
                        int ret = 0;
                        for ( int i=0; i<_UserRecords.Count; ++i )
                        {
                            if ( _UserRecords[i].FingerPrintTemplateSize > 0 )
                                ret += 1;
                        }
                        return ret;
                    }
                }
        #endregion

        #region Private methods
        /// <summary>
        /// A null user gives -1, the same result as an unknown ID, so callers only need to check
        /// for a negative index.
        /// </summary>
        private int FindIndex(User user)
        {
            if (user == null)
                return -1;
            return FindIndex(user.ID);
        }
        /// <summary>
        /// Linear search that compares IDs as ints; returns the first match or -1 when none is
        /// found.
        /// </summary>
        private int FindIndex(UserID userID)
        {
            for (int i = 0; i < _UserRecords.Count; ++i)
            {
                if ((int)_UserRecords[i].UserID == (int)userID)
                    return i;
            }
            return -1;
        }
        #endregion

        #region Public Methods
        #region Selmerix Technology password related
        /// <summary>
        /// CreateSubKey opens the HKEY_LOCAL_MACHINE key, or creates it when it is missing. If no
        /// "Password" value exists, the default is encoded and then decoded again, so the call
        /// returns DEFAULT_TECH_PASSWORD as it stands.
        /// </summary>
        public static String GetSelmerixTechPassword()
        {
            String pwd;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(TECH_SUBKEY_LOCATION))
            {
                pwd = DecodePassword((String)key.GetValue("Password", EncodePassword(DEFAULT_TECH_PASSWORD)));
            }
            return pwd;
        }
        /// <summary>
        /// A null or whitespace-only password falls back to the default. Registry failures go to
        /// DefaultExceptionHandler, which either rethrows or leads to a false return.
        /// </summary>
        public static bool SetSelmerixTechPassword(String s)
        {
            if (s == null || s.Trim() == "")
                s = DEFAULT_TECH_PASSWORD;

            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(TECH_SUBKEY_LOCATION))
                {
                    key.SetValue("Password", EncodePassword(s));
                }
            }
            catch (Exception excPtr)
            {
                if (DefaultExceptionHandler.Handle(excPtr))
                    throw;
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Records in the list take precedence. The registry is consulted only for the built-in
        /// account when it has no record, and any other unknown user yields null.
        /// </summary>
        public String GetPassword(User user)
        {
            int ptrUserData = FindIndex(user);
            if (ptrUserData >= 0)
                return _UserRecords[ptrUserData].Password;
            else if (user == User.SelmerixTech )
            {
                return GetSelmerixTechPassword();
            }
            return null;
        }
        
        /// <summary>
        /// The built-in account is handled before the record lookup, so its password always goes to
        /// the registry. For other users, only that user's file in the default folder is rewritten.
        /// The method returns true once the in-memory record is changed, even if writing the file
        /// failed; such failures are only logged and shown through the Recorder.
        /// </summary>
        public bool SetPassword(User user, String Password)
        {
            ArgumentCheck.FailOnNullR( 1, Password );

            if ( user == User.SelmerixTech )
            {
                return SetSelmerixTechPassword(Password);
            }

            int ptrUserData = FindIndex(user);
            if (ptrUserData < 0)
                return false;

            UserDatabaseRecord rec = _UserRecords[ptrUserData];
            rec.Password = Password;

            Recorder messages = new Recorder();
            SaveUserRecord(STORAGE_PATH, user, messages);
            if ( messages.Count > 0 )
            {
                messages.writeToLog();
                if ( messages.getHasErrorMessages(true,true) )
                    messages.showMessageBox();
            }

            return true;
        }

        /// <summary>
        /// Returns a deep copy, including its own template memory, so edits by the caller have no
        /// effect until they are passed back through UpdateUser.
        /// </summary>
        public UserDatabaseRecord GetUserData(User User)
        {
            int ptrUserData = FindIndex(User);
            if (ptrUserData < 0)
                return null;
            return new UserDatabaseRecord(_UserRecords[ptrUserData]);
        }

        /// <summary>
        /// Writes the raw template pointers owned by the records, not copies, into a
        /// caller-supplied native array. The array must hold TemplateCount pointers. For example,
        /// with template sizes 100, 0 and 50 on a 64-bit process, pointers are written at byte
        /// offsets 0 and 8. These pointers stay valid only until the owning record's template is
        /// reassigned, cleared or deleted.
        /// </summary>
        public void GetTemplateList(ref IntPtr tList)
        {
            try
            {
                int tIndex = 0;
                for (int i = 0; i < _UserRecords.Count; ++i)
                {
                    if (_UserRecords[i].FingerPrintTemplateSize > 0)
                    {
                        if (tIndex >= TemplateCount)
                            throw new IndexOutOfRangeException(String.Format("TemplateIndex ({0}) >= TemplateCount ({1})", tIndex, TemplateCount));

                        // The write width follows the process pointer size, so each slot is 4
                        // bytes in a 32-bit process and 8 bytes in a 64-bit one.
                        if ( IntPtr.Size == 4 )
                        {
                            Marshal.WriteInt32( tList, (tIndex * IntPtr.Size), (Int32)_UserRecords[i].FingerPrintTemplate );
                        }
                        else
                        {
                            Marshal.WriteInt64(tList, (tIndex * IntPtr.Size), (Int64)_UserRecords[i].FingerPrintTemplate);
                        }
                        tIndex++;
                    }
    
                }
                // After the walk, exactly TemplateCount slots must have been filled, or
                // PostConditionFailed is raised.
                if (tIndex != TemplateCount)
                    throw new PostConditionFailed();
            }
            catch (Exception excPtr)
            {
                if (DefaultExceptionHandler.Handle(excPtr))
                    throw;
            }
        }

        /// <summary>
        /// Unlike GetTemplateList, this fills tBuff with fresh AllocHGlobal copies that the caller
        /// owns. tBuff must have at least TemplateCount slots. The copies must be released with
        /// FreeTemplateArray while the set of records with templates is still the same.
        /// </summary>
        public void GetTemplateArray(ref IntPtr[] tBuff)
        {
            try
            {
                int tIndex = 0;
                for (int i = 0; i < _UserRecords.Count; ++i)
                {
                    if (_UserRecords[i].FingerPrintTemplateSize > 0)
                    {
                        if (tIndex >= TemplateCount)
                            throw new IndexOutOfRangeException(String.Format("TemplateIndex ({0}) >= TemplateCount ({1})", tIndex, TemplateCount));

                        // Bytes are copied through a managed buffer because Marshal offers no
                        // direct copy from one unmanaged block to another.
                        byte[] tmpBuff = new byte[_UserRecords[i].FingerPrintTemplateSize];

                        Marshal.Copy(_UserRecords[i].FingerPrintTemplate, tmpBuff, 0, _UserRecords[i].FingerPrintTemplateSize);

                        tBuff[tIndex] = Marshal.AllocHGlobal(_UserRecords[i].FingerPrintTemplateSize);

                        Marshal.Copy(tmpBuff, 0, tBuff[tIndex], tmpBuff.Length);

                        tIndex++;
                    }

                }
                if (tIndex != TemplateCount)
                    throw new PostConditionFailed();
            }
            catch (Exception excPtr)
            {
                if (DefaultExceptionHandler.Handle(excPtr))
                    throw;
            }
        }
        /// <summary>
        /// Frees one slot for each record that currently has a template, in the same order
        /// GetTemplateArray used. It does not use tBuff's length, so the records must not have
        /// changed since the array was filled.
        /// </summary>
        public void FreeTemplateArray(ref IntPtr[] tBuff)
        {
            try
            {
                int tIndex = 0;
                for (int i = 0; i < _UserRecords.Count; ++i)
                {
                    if (_UserRecords[i].FingerPrintTemplateSize > 0)
                    {
                        if (tIndex >= TemplateCount)
                            throw new IndexOutOfRangeException(String.Format("TemplateIndex ({0}) >= TemplateCount ({1})", tIndex, TemplateCount));

                        Marshal.FreeHGlobal(tBuff[tIndex]);

                        tIndex++;
                    }

                }
                if (tIndex != TemplateCount)
                    throw new PostConditionFailed();
            }
            catch (Exception excPtr)
            {
                if (DefaultExceptionHandler.Handle(excPtr))
                    throw;
            }
        }

        /// <summary>
        /// Copies the legacy database into a new instance and saves it to the default accounts
        /// folder. Each legacy user name is registered between BeginRegisterUsers and
        /// EndRegisterUsers, and built-in users are skipped. AssignTemplate copies the legacy
        /// template, so the legacy data keeps ownership of its own memory.
        /// </summary>
        internal static void ConvertFromLegacy( UserDatabase_legacy udb_legacy, Recorder msgs )
        {
            // Create a temp UserDatabaseV2
            UserDatabaseV2 tmpDB = new UserDatabaseV2();

            // fill it with the legacy data
            Users users = Users.Instance();
            
            users.BeginRegisterUsers();
            for (int i = 0; i < udb_legacy.UserCount; ++i)
            {
                UserDatabase_legacy.UserDatabaseRecord udb_rec = udb_legacy.GetUserData(i);
                User user = users.RegisterUser(udb_rec.UserName);
                if (Users.IsBuiltIn(user))
                    continue;

                UserDatabaseRecord tmpRec = new UserDatabaseRecord();
                tmpRec.UserID = user.ID;
                tmpRec.FingerIndex = (int)udb_rec.Finger;
                // A zero size or a null pointer alone is enough to store no template, because
                // AssignTemplate rejects a pointer and size that disagree.
                if (udb_rec.TemplateSize == 0 || udb_rec.Template == IntPtr.Zero)
                    tmpRec.ClearTemplate();
                else
                    tmpRec.AssignTemplate(udb_rec.Template, (int)udb_rec.TemplateSize);
                tmpRec.Password = udb_rec.Password;

                tmpDB._UserRecords.Add(tmpRec);
            }
            users.EndRegisterUsers(msgs);

            // then write it out.
            tmpDB.Save(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
        }
        
        /// <summary>
        /// Loads from the default accounts folder against the shared Users registry.
        /// </summary>
        public bool Load()
        {
            return Load(STORAGE_PATH, Users.Instance());
        }
        /// <summary>
        /// Returns false when the folder was missing and when DefaultExceptionHandler absorbs an
        /// error; otherwise it returns true, even if some files failed to load.
        /// </summary>
        public bool Load(String folder, Users users)
        {
            ArgumentCheck.FailOnNullR(0, folder);

            // Only the default accounts folder is ever rewritten by Load; loading any other folder
            // never changes files on disk.
            bool erase_bio_data = (folder == GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath());

            // Templates are cleared before the list is emptied so their unmanaged memory is freed
            // instead of abandoned.
            if ( _UserRecords.Count > 0 )
            {
                for (int i = 0; i < _UserRecords.Count; ++i)
                    _UserRecords[i].ClearTemplate();
            }
            _UserRecords.Clear();

            bool changes_made = false;
            try
            {
                String[] files = DirectoryHelper.GetDirectoryFiles(folder, "*" + STORAGE_EXT );

                foreach (String s in files)
                {
                    // Each file gets its own try block, so one unreadable file does not stop the
                    // rest from loading.
                    try
                    {
                        LoadUserRecord(s);
                    }
                    catch (Exception excPtr)
                    {
                        if (DefaultExceptionHandler.Handle(excPtr))
                            throw;
                    }
                }

                
                // delete bio data
                if ( ErasePreviousBioData)
                {
                    if ( erase_bio_data )
                    {
                        // Templates were not read while the flag was set, so the data saved below
                        // no longer contains them; the flag is then reset so later loads read
                        // templates again.
                        System_Overview.SystemConfiguration.Instance().Save();
                        changes_made = true;
                        ErasePreviousBioData = false;
                    }
                }


                // check that we still have all users.
                _DeletedUsers.Clear();
                // The loop iterates over a copy because DeleteUser removes entries from
                // _UserRecords.
                List<UserDatabaseRecord> records = new List<UserDatabaseRecord>(_UserRecords);
                foreach ( UserDatabaseRecord rec in records )
                {
                    if (users.FindUser(rec.UserID) == null)
                    {
                        // DeleteUser queues the ID in _DeletedUsers. If the folder is not the
                        // default one, no save happens here, and the file is only removed by a
                        // later Save to some folder.
                        DeleteUser(rec.UserID );

                        if ( erase_bio_data )
                            changes_made = true;
                    }
                }

                // Writes one info message per queued ID, then lets Save delete those files and
                // rewrite every remaining record in the loaded folder.
                if (changes_made)
                {
                    Recorder msgs = new Recorder();
                    foreach ( UserID userID in _DeletedUsers )
                        msgs.add(MsgType.Info, Msg.L("@A .logon file was found for user ID #{0} without a matching user. The .logon file will be removed.", (ArgBase)userID.ID));
                    
                    Save(folder, msgs);

                    msgs.writeToLog();
                }
            }
            catch (DirectoryNotFoundException)
            {
                // Creates the default accounts folder, whichever folder was requested, and reports
                // that nothing was loaded.
                Directory.CreateDirectory(STORAGE_PATH);
                return false;
            }
            catch (Exception excPtr)
            {
                if (DefaultExceptionHandler.Handle(excPtr))
                    throw;
                Console.WriteLine("SyncStorage => Directory.GetFiles err: {0}", excPtr.ToString());
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// These folder-less overloads all throw InvalidOperationException, so every write has to
        /// name its target folder explicitly.
        /// </summary>
        private void Save()
        {
            Save((Recorder)null);
        }
        private void Save(Recorder msgs)
        {
            throw new InvalidOperationException("Save without folder is not permitted - unsafe operation.");
        }
        private void SaveUserRecord(int UserIndex, Recorder msgs)
        {
            throw new InvalidOperationException("Save without folder is not permitted - unsafe operation.");
        }
        private void SaveUserRecord(User user, Recorder msgs)
        {
            throw new InvalidOperationException("Save without folder is not permitted - unsafe operation.");
        }

        /// <summary>
        /// Both arguments must be non-null. Queued deletions run first, so a user deleted and
        /// re-added with the same ID ends up with its file rewritten. Errors on individual records
        /// are added to msgs, and the loop carries on.
        /// </summary>
        public void Save( string folder, Recorder msgs )
        {
            
            ArgumentCheck.FailOnNullR( 0, folder );
            ArgumentCheck.FailOnNullR( 1, msgs );


            if ( _DeletedUsers.Count > 0 )
            {
                for ( int i=0; i<_DeletedUsers.Count; ++i )
                {
                    DeleteUserRecord( folder, _DeletedUsers[i] );
                }
                _DeletedUsers.Clear();
            }

            for ( int i=0; i<_UserRecords.Count; ++i )
            {
                SaveUserRecord( folder, i, msgs );
            }
        } 
        

        /// <summary>
        /// Returns false for an unknown user. Otherwise the stored record becomes a deep copy of
        /// UserData, and its ID is forced to user.ID so the record stays tied to that user whatever
        /// ID UserData carried.
        /// </summary>
        public bool UpdateUser(User user, UserDatabaseRecord UserData)
        {
            ArgumentCheck.FailOnNullR( 1, UserData );

            int ptrUserData = FindIndex(user);
            if (ptrUserData < 0)
                return false;

            // no need to look for locks here.

            _UserRecords[ptrUserData] = new UserDatabaseRecord(UserData);
            _UserRecords[ptrUserData].UserID = user.ID;

            return true;
        }
        /// <summary>
        /// Throws ArgumentException when the ID is already present. It stores a copy, so the caller
        /// keeps and still owns the template memory of its own record.
        /// </summary>
        public void AddNewUser(UserDatabaseRecord NewUser)
        {
            ArgumentCheck.FailOnNullR( 0, NewUser );

            int ptrUserData = FindIndex(NewUser.UserID);
            if (ptrUserData >= 0)
                throw new ArgumentException( String.Format("A user with the same id ({0}) has already been added.", NewUser.UserID ) );

            _UserRecords.Add(new UserDatabaseRecord(NewUser));
        }
        public bool DeleteUser(User user)
        {
            if (null == user)
                return false;

            return DeleteUser(user.ID);
        }
        /// <summary>
        /// Queues the ID for file deletion at the next Save and frees the template memory before
        /// removing the record.
        /// </summary>
        private bool DeleteUser(UserID userID)
        {
            int ptrUserData = FindIndex(userID);
            if (ptrUserData < 0)
                return false;

            _DeletedUsers.Add(_UserRecords[ptrUserData].UserID);

            if (_UserRecords[ptrUserData].FingerPrintTemplateSize > 0)
            {
                Marshal.FreeHGlobal(_UserRecords[ptrUserData].FingerPrintTemplate);
            }

            _UserRecords.RemoveAt(ptrUserData);

            return true;
        }
        /// <summary>
        /// IDs are collected first and deleted afterwards, because deleting inside the index loop
        /// would shift later records. usersToCheck is enumerated once per record, and the removed
        /// IDs are returned, each also queued for file deletion.
        /// </summary>
        public List<UserID> RemoveAllUsersNotIn( IEnumerable<User> usersToCheck )
        {
            List<UserID> userIDs = new List<UserID>();

            int currentCount = this.UserCount;
            for ( int i=0; i<currentCount; ++i )
            {
                UserID currID = this._UserRecords[i].UserID;
                bool found = false;
                foreach ( User u in usersToCheck )
                {
                    if ( (int)u.ID == (int)currID )
                    {
                        found = true;
                        break;
                    }
                }
                if ( ! found )
                {
                    userIDs.Add(currID);
                }
            }

            foreach ( UserID id in userIDs )
            {
                DeleteUser( id );
            }

            return userIDs;
        }
        /// <summary>
        /// Maps a zero-based template index to a record index. Example: with templates on records
        /// [yes, no, yes, yes] and TemplateIndex 1, the counter starts at 1, stays 1 at record 1,
        /// becomes 2 at record 2, and the method returns 2. It needs at least one record and
        /// TemplateIndex below TemplateCount.
        /// </summary>
        public int ConvertTemplateIndexToUserIndex(int TemplateIndex)
        {
            int userIndex = 0;
            int currTemplateIndex = _UserRecords[0].FingerPrintTemplateSize > 0 ? 1 : 0;
            while (currTemplateIndex < TemplateIndex + 1)
            {
                ++userIndex;
                if (_UserRecords[userIndex].FingerPrintTemplateSize > 0)
                    ++currTemplateIndex;
            }
            return userIndex;
        }
        /// <summary>
        /// Uses the same walk as ConvertTemplateIndexToUserIndex, then resolves the record's ID
        /// through the shared Users registry.
        /// </summary>
        public User FindUserByTemplateIndex(int TemplateIndex)
        {
            int userIndex = 0;
            int currTemplateIndex = _UserRecords[0].FingerPrintTemplateSize > 0 ? 1 : 0;
            while (currTemplateIndex < TemplateIndex + 1 && userIndex < _UserRecords.Count)
            {
                ++userIndex;
                if (_UserRecords[userIndex].FingerPrintTemplateSize > 0)
                    ++currTemplateIndex;
            }

            if (userIndex < _UserRecords.Count)
                return Users.Instance().FindUser(_UserRecords[userIndex].UserID);
            else
                return null;
        }
        #endregion

        #region Creation / registration of records
        /// <summary>
        /// A record owns its template block in unmanaged memory. Every change goes through
        /// AssignTemplate, which frees the old block and keeps a private copy. The lock guards the
        /// pointer and size together.
        /// </summary>
        public class UserDatabaseRecord
        {
            public int FingerIndex = 0;
            public UserID UserID;
            public String Password;

            #region Private helpers / sub class
            readonly private Object m_lockObject = new Object();
            int m_fingerPrintTemplateSize = 0;
            IntPtr m_fingerPrintTemplate = IntPtr.Zero;
            public int FingerPrintTemplateSize
            {
                get 
                {
                    int ret;
                    lock (m_lockObject)
                    {
                        ret = m_fingerPrintTemplateSize;
                    }
                    return ret;
                }
                private set { m_fingerPrintTemplateSize = value; }
            }
            public IntPtr FingerPrintTemplate
            { 
                get 
                { 
                    IntPtr ret;
                    lock (m_lockObject)
                    {
                        ret = m_fingerPrintTemplate;
                    }
                    return ret;
                }
                private set { m_fingerPrintTemplate = value; }
            }
            /// <summary>
            /// Exposed so the copy constructor can hold the source's lock while it reads all
            /// fields.
            /// </summary>
            public Object _LockObject { get { return m_lockObject; } }
            #endregion


            #region Presentation
            #region Operators Equals / GetHashCode
            /// <summary>
            /// Equality is based on ID, password and template bytes; FingerIndex is not compared.
            /// The hash uses only the ID, which stays consistent because equal records share an ID.
            /// </summary>
            public override bool Equals(object oRhs) { return this == oRhs as UserDatabaseRecord; }
            public override int GetHashCode() { return UserID.ID.GetHashCode(); }

            public static bool operator ==(UserDatabaseRecord lhs, UserDatabaseRecord rhs)
            {
                if (object.ReferenceEquals(lhs, rhs))
                    return true;

                if ( object.ReferenceEquals(lhs, null))
                    return false;

                if (object.ReferenceEquals(null, rhs))
                    return false;

                if (lhs.UserID.ID != rhs.UserID.ID)
                    return false;
                if (lhs.Password != rhs.Password)
                    return false;

                if (lhs.m_fingerPrintTemplateSize != rhs.m_fingerPrintTemplateSize)
                    return false;
                // Sizes were already checked to be equal, so both byte arrays have the same length
                // before the comparison.
                if (lhs.m_fingerPrintTemplateSize > 0)
                {
                    byte[] lb = new byte[lhs.m_fingerPrintTemplateSize];
                    Marshal.Copy(lhs.m_fingerPrintTemplate, lb, 0, lb.Length);
                    byte[] rb = new byte[rhs.m_fingerPrintTemplateSize];
                    Marshal.Copy(rhs.m_fingerPrintTemplate, rb, 0, rb.Length);

                    for (int i = 0; i < lb.Length; ++i)
                    {
                        if (lb[i] != rb[i])
                            return false;
                    }
                }

                return true;
            }
            public static bool operator !=(UserDatabaseRecord lhs, UserDatabaseRecord rhs) { return !(lhs == rhs); }
            #endregion
            #endregion

            #region Construction
            public UserDatabaseRecord()
            {
                FingerPrintTemplate = IntPtr.Zero;
                FingerPrintTemplateSize = 0;
            }
            /// <summary>
            /// Holding the source lock gives a consistent snapshot. AssignTemplate then allocates
            /// new memory, so the two records never share a template block.
            /// </summary>
            public UserDatabaseRecord( UserDatabaseRecord src )
            {
                lock (src._LockObject)
                {
                    FingerIndex = src.FingerIndex;
                    UserID = src.UserID;
                    Password = src.Password;
                    AssignTemplate(src.FingerPrintTemplate, src.FingerPrintTemplateSize);
                }
            }
            #region Template methods
            public void ClearTemplate()
            {
                AssignTemplate( IntPtr.Zero, 0 );
            }
            
            // Managed implementation only.
            public void AssignTemplate(byte[] template)
            {
                if ( template == null || template.Length == 0 )
                {
                    AssignTemplate( IntPtr.Zero, 0 );
                    return;
                }

                IntPtr pTemplate = Marshal.AllocHGlobal(template.Length);
                Marshal.Copy(template, 0, pTemplate, template.Length);

                AssignTemplate( pTemplate, template.Length );

                Marshal.FreeHGlobal(pTemplate);

            }

            // The only exposed method to change the template.  Everything else should be using that.
            // this method makes a copy of the pTemplate and frees the previously held template
            public void AssignTemplate(IntPtr pTemplate, int size)
            {
               // Enforces the invariant that the pointer is null exactly when the size is zero.
               // Example: (IntPtr.Zero, 0) clears the template, while (IntPtr.Zero, 10) throws.
               if ( size < 0 )
                    throw new ArgumentException("Size cannot be less than zero, value passed=" + size);

                if ( pTemplate == IntPtr.Zero && size != 0)
                    throw new ArgumentException("pTemplate==null requires size=0");
                if (size == 0 && pTemplate != IntPtr.Zero)
                    throw new ArgumentException("size=0 requires pTemplate=null");

                lock (m_lockObject)
                {
                    // The old block is freed before the new one is read, so passing in this
                    // record's own current pointer would read memory that was already released.
                    if (FingerPrintTemplate != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(FingerPrintTemplate);
                        FingerPrintTemplate = IntPtr.Zero;
                        FingerPrintTemplateSize = 0;
                    }
                    IntPtr currTemplate = IntPtr.Zero;
                    if (size > 0)
                    {
                        byte[] tmpBuff = new byte[size];

                        Marshal.Copy(pTemplate, tmpBuff, 0, size);

                        currTemplate = Marshal.AllocHGlobal(size);

                        Marshal.Copy(tmpBuff, 0, currTemplate, size);
                    }
                    FingerPrintTemplate = currTemplate;
                    FingerPrintTemplateSize = size;
                }
            }
            #endregion
            #endregion
        }

        #endregion

        #region Private Methods
        #region Password encoding
        /// <summary>
        /// Adds 50 to each character code to produce the form kept in files and the registry; for
        /// example "A" (65) becomes "s" (115). DecodePassword subtracts the same 50.
        /// </summary>
        private static String EncodePassword(String pwd)
        {
            StringBuilder buffStr = new StringBuilder();
            for (int i = 0; i < pwd.Length; i++)
            {
                buffStr.Append((char)(pwd[i] + 50));
            }
            return buffStr.ToString();
        }
        private static String DecodePassword(String pwd)
        {
           StringBuilder buffStr = new StringBuilder();
            for (int i = 0; i < pwd.Length; i++)
            {
                buffStr.Append((char)(pwd[i] - 50));
            }
            return buffStr.ToString();
        }
        #endregion

        #region File Read/Write
        /// <summary>
        /// Reads the layout SaveUserRecord writes: Int32 finger index, Int32 user ID,
        /// length-prefixed encoded password, Int32 template size, then the template bytes. The
        /// record is added without checking for an ID that is already in the list.
        /// </summary>
        private bool LoadUserRecord(String filePath)
        {
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                using (BinaryReader adfAdd = new BinaryReader(fs))
                {
                    UserDatabaseRecord tmp = new UserDatabaseRecord();

                    tmp.FingerIndex = adfAdd.ReadInt32();

                    tmp.UserID = (UserID)adfAdd.ReadInt32();

                    tmp.Password = DecodePassword(adfAdd.ReadString());

                    int tmpTemplateSize = adfAdd.ReadInt32();
                    // The template is the last field, so skipping its bytes while the erase flag
                    // is set leaves nothing else in the file unread.
                    if (!m_erasePreviousBioData && tmpTemplateSize > 0)
                    {
                        byte[] tmpTemplate = new byte[tmpTemplateSize];
                        tmpTemplate = adfAdd.ReadBytes(tmpTemplateSize);

                        tmp.AssignTemplate(tmpTemplate);
                    }
                    else
                    {
                        tmp.ClearTemplate();
                    }

                    _UserRecords.Add(tmp);

                }
            }
            catch (Exception excPtr)
            {
                if (DefaultExceptionHandler.Handle(excPtr))
                    throw;
                Console.WriteLine("LoadUserRecord => FileStream/BinaryWriter err: {0}", excPtr.ToString());
                return false;
            }

            return true;
        }
        /// <summary>
        /// The file name depends only on the ID, so saving a user always overwrites that user's
        /// previous file, and deleting by ID finds it.
        /// </summary>
        private static String MakeFileName(String folder, UserID userID)
        {
            return System.IO.Path.Combine(folder, "User#" + String.Format("{0:###}", userID) + STORAGE_EXT);
        }
        /// <summary>
        /// A missing file is not an error; other failures go to DefaultExceptionHandler.
        /// </summary>
        private void DeleteUserRecord(String folder, UserID userID)
        {
            try
            {
                String filename = MakeFileName(folder, userID);
                if (File.Exists(filename))
                    File.Delete(filename);
            }
            catch (Exception excPtr)
            {
                if (DefaultExceptionHandler.Handle(excPtr))
                    throw;
            }
        }
        /// <summary>
        /// Looks the user up by ID and writes only that record's file.
        /// </summary>
        private void SaveUserRecord(String folder, User user, Recorder msgs)
        {
            int userIndex = FindIndex(user);

            SaveUserRecord(folder, userIndex, msgs );
        }
        /// <summary>
        /// FileMode.Create truncates any existing file. The field order must match LoadUserRecord
        /// exactly, or older files will be misread.
        /// </summary>
        private void SaveUserRecord(String folder, int UserIndex, Recorder msgs)
        {
            try
            {
                String filename = MakeFileName(folder, _UserRecords[UserIndex].UserID);

                System.IO.FileStream fs = new System.IO.FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Write);
                using (BinaryWriter adfAdd = new BinaryWriter(fs))
                {
                    adfAdd.Write(_UserRecords[UserIndex].FingerIndex);
                    adfAdd.Write((Int32)_UserRecords[UserIndex].UserID);
                    adfAdd.Write(EncodePassword(_UserRecords[UserIndex].Password));

                    int templateSize = _UserRecords[UserIndex].FingerPrintTemplateSize;
                    adfAdd.Write(templateSize);

                    if (templateSize > 0)
                    {
                        byte[] tmpTemplate = new byte[templateSize];

                        Marshal.Copy(_UserRecords[UserIndex].FingerPrintTemplate, tmpTemplate, 0, templateSize);
                        adfAdd.Write(tmpTemplate);
                    }
                }
            }
            catch (Exception excPtr)
            {
                if (DefaultExceptionHandler.Handle(excPtr))
                    throw;
                Console.WriteLine("AddUser => FileStream/BinaryWriter err: {0}", excPtr.ToString());

                // Failures are reported through msgs instead of being thrown, so Save can go on
                // writing the other records.
                msgs.add( Msg.L("@Failed to save record for user ID#{0}, index {1}, message: {2}",
                                _UserRecords[UserIndex].UserID,
                                UserIndex,
                                excPtr.Message ) );
            }
        }
        #endregion
        #endregion
        #region Rollback support
        /// <summary>
        /// Takes a deep copy of every record so it can later be compared or partly restored.
        /// </summary>
        public SavedState SaveState()
        {
            return new SavedState( this );
        }
        /// <summary>
        /// Builds a fresh snapshot and compares its ID set and each record's ID, password and
        /// template bytes with the old one.
        /// </summary>
        public bool ChangedFrom( SavedState oldState )
        {
            SavedState curr = new SavedState( this );
            return curr != oldState;
        }

        public class SavedState
        {
            /// <summary>
            /// Keyed by user ID; Add throws if two current records share an ID.
            /// </summary>
            SortedDictionary<int,UserDatabaseV2.UserDatabaseRecord> m_recordsByID = new SortedDictionary<int,UserDatabaseRecord>();
            
            public SavedState( UserDatabaseV2 outer )
            {
                foreach ( UserDatabaseRecord rec in outer._UserRecords )
                {
                    m_recordsByID.Add( rec.UserID.ID, new UserDatabaseRecord(rec) );
                }
            }
            #region Equals / hash
            public override bool Equals( object oRhs) { return this == (oRhs as SavedState); }
            public override int GetHashCode() { return base.GetHashCode(); }

            public static bool operator==( SavedState lhs, SavedState rhs )
            {
                if ( object.ReferenceEquals(lhs, rhs) )
                    return true;
                if ( object.ReferenceEquals(lhs,null) )
                    return false;
                if ( object.ReferenceEquals(null, rhs) )
                    return false;

                // States differ when their ID sets differ. Otherwise the matching records are
                // compared pairwise.
                if ( lhs.m_recordsByID.Count != rhs.m_recordsByID.Count )
                    return false;

                foreach ( int k in lhs.m_recordsByID.Keys )
                {
                    if ( ! rhs.m_recordsByID.ContainsKey(k) )
                        return false;
                }
                foreach ( int k in rhs.m_recordsByID.Keys )
                {
                    if ( ! lhs.m_recordsByID.ContainsKey(k) )
                        return false;
                }
                foreach ( KeyValuePair<int,UserDatabaseRecord> kvp in lhs.m_recordsByID )
                {
                    UserDatabaseRecord rhsRec = rhs.m_recordsByID[kvp.Key];
                    if (kvp.Value != rhsRec)
                        return false;
                }

                return true;
            }
            public static bool operator!=( SavedState lhs, SavedState rhs )
            {
                return ! (lhs == rhs);
            }
            #endregion
            /// <summary>
            /// Returns false when the user was not in the snapshot or is no longer in the database.
            /// Otherwise UpdateUser takes another copy, so the snapshot can be used again.
            /// </summary>
            public bool RestoreUser(UserDatabaseV2 db, User user)
            {
                if ( ! m_recordsByID.ContainsKey( (int)user.ID ) )
                    return false;

                return db.UpdateUser( user, m_recordsByID[(int)user.ID] );
            }
        }
        #endregion

        /// <summary>
        /// Delegates the conversion to the legacy database class.
        /// </summary>
        public static void ConvertPermissionsFromLegacyFormat()
        {
            UserDatabase_legacy.ConvertPermissionsFromLegacyFormat();
        }
    }
}
