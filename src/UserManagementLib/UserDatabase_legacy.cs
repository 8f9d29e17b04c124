/*
 * Reads user accounts and permission bit masks from the binary files of the older user store under
 * a fixed storage folder, and hands them to the new permission and user database converters.
 * ConvertPermissionsFromLegacyFormat is the only entry point that drives the whole flow. It first
 * checks which file kinds exist, then loads every .put user file and the open permission mask into
 * a private instance. Next it renames the old files to .bak names and maps each user's mask to a
 * list of Permission values. Finally it passes the results to Permissions and UserDatabaseV2 and
 * fails if the shared Recorder logged an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using PermissionsLib;
using static Misc.Text.Message;

using WelsaRia;
using MiscLib;
using Selmerix.Localization;
using Misc.File;

namespace UserManagementLib
{
    /// <summary>
    /// This entire source file only exists to support conversion from legacy user and
    /// permission files to the new permissions and the new user database.
    /// </summary>
    internal class UserDatabase_legacy
    {
        private const int MAX_USERS = 40;
        private const string STORAGE_PATH = "C:\\Selmerix\\Users";

        /// <summary>
        /// Each legacy permission is a single bit of a 32-bit mask; the 24 flags below cover bits
        /// 0x00000001 through 0x00800000, one per Permission value.
        /// </summary>
        private const uint Permission_Online = 0x00000001;
        private const uint Permission_Offline = 0x00000002;
        private const uint Permission_InspectionEdit = 0x00000004;
        private const uint Permission_InspectionDesign = 0x00000008;
        private const uint Permission_PartProgramChange = 0x00000010;
        private const uint Permission_ForcedRejectSampling = 0x00000020;
        private const uint Permission_ClearStatistics = 0x00000040;
        private const uint Permission_ImageTools = 0x00000080;
        private const uint Permission_LogViewing = 0x00000100;
        private const uint Permission_ReportGeneration = 0x00000200;
        private const uint Permission_SystemDiagnostics = 0x00000400;
        private const uint Permission_ManageUsers = 0x00000800;
        private const uint Permission_SystemConfiguration = 0x00001000;
        private const uint Permission_EditLighting = 0x00002000;
        private const uint Permission_ChartConfiguration = 0x00004000;
        private const uint Permission_StatisticsConfiguration = 0x00008000;
        private const uint Permission_WalkByConfiguration = 0x00010000;
        private const uint Permission_SystemShutdown = 0x00020000;
        private const uint Permission_InspectionEnableItems = 0x00040000;
        private const uint Permission_EnableDefectDatabase = 0x00080000;
        private const uint Permission_AlarmConfiguration = 0x00100000;
        private const uint Permission_HelpSessions = 0x00200000;
        private const uint Permission_ViewChangeLog = 0x00400000;
        private const uint Permission_RollbackPartProgram = 0x00800000;

        /// <summary>
        /// Fixed width, in characters, of the user name and password fields in a .put file.
        /// </summary>
        private const int StringLength = 32;

        /// <summary>
        /// Tests each known bit separately, so any combination maps to several permissions and bits
        /// above 0x00800000 are dropped. For example, mask 0x805 (0x800 + 0x4 + 0x1) gives Online,
        /// InspectionEdit and ManageUsers in that order, and mask 0 gives an empty list.
        /// </summary>
        private static List<Permission> ConvertFromLegacy(uint permissionMask)
        {
            List<Permission> p = new List<Permission>();

            if ((permissionMask & Permission_Online) == Permission_Online)
                p.Add(Permission.Online);
            if ((permissionMask & Permission_Offline) == Permission_Offline)
                p.Add(Permission.Offline);
            if ((permissionMask & Permission_InspectionEdit) == Permission_InspectionEdit)
                p.Add(Permission.InspectionEdit);
            if ((permissionMask & Permission_InspectionDesign) == Permission_InspectionDesign)
                p.Add(Permission.InspectionDesign);
            if ((permissionMask & Permission_PartProgramChange) == Permission_PartProgramChange)
                p.Add(Permission.PartProgramChange);
            if ((permissionMask & Permission_ForcedRejectSampling) == Permission_ForcedRejectSampling)
                p.Add(Permission.ForcedRejectSampling);
            if ((permissionMask & Permission_ClearStatistics) == Permission_ClearStatistics)
                p.Add(Permission.ClearStatistics);
            if ((permissionMask & Permission_ImageTools) == Permission_ImageTools)
                p.Add(Permission.ImageTools);
            if ((permissionMask & Permission_LogViewing) == Permission_LogViewing)
                p.Add(Permission.LogViewing);
            if ((permissionMask & Permission_ReportGeneration) == Permission_ReportGeneration)
                p.Add(Permission.ReportGeneration);
            if ((permissionMask & Permission_SystemDiagnostics) == Permission_SystemDiagnostics)
                p.Add(Permission.SystemDiagnostics);
            if ((permissionMask & Permission_ManageUsers) == Permission_ManageUsers)
                p.Add(Permission.ManageUsers);
            if ((permissionMask & Permission_SystemConfiguration) == Permission_SystemConfiguration)
                p.Add(Permission.SystemConfiguration);
            if ((permissionMask & Permission_EditLighting) == Permission_EditLighting)
                p.Add(Permission.EditLighting);
            if ((permissionMask & Permission_ChartConfiguration) == Permission_ChartConfiguration)
                p.Add(Permission.ChartConfiguration);
            if ((permissionMask & Permission_StatisticsConfiguration) == Permission_StatisticsConfiguration)
                p.Add(Permission.StatisticsConfiguration);
            if ((permissionMask & Permission_WalkByConfiguration) == Permission_WalkByConfiguration)
                p.Add(Permission.WalkByConfiguration);
            if ((permissionMask & Permission_SystemShutdown) == Permission_SystemShutdown)
                p.Add(Permission.SystemShutdown);
            if ((permissionMask & Permission_InspectionEnableItems) == Permission_InspectionEnableItems)
                p.Add(Permission.InspectionEnableItems);
            if ((permissionMask & Permission_EnableDefectDatabase) == Permission_EnableDefectDatabase)
                p.Add(Permission.EnableDefectDatabase);
            if ((permissionMask & Permission_AlarmConfiguration) == Permission_AlarmConfiguration)
                p.Add(Permission.AlarmConfiguration);
            if ((permissionMask & Permission_HelpSessions) == Permission_HelpSessions)
                p.Add(Permission.HelpSessions);
            if ((permissionMask & Permission_ViewChangeLog) == Permission_ViewChangeLog)
                p.Add(Permission.ViewChangeLog);
            if ((permissionMask & Permission_RollbackPartProgram) == Permission_RollbackPartProgram)
                p.Add(Permission.RollbackPartProgram);

            return p;
        }

        /// <summary>
        /// In-memory form of one .put file. Template points to unmanaged memory allocated by
        /// LoadUserRecord, and Load frees it before reloading when TemplateSize is above zero.
        /// </summary>
        internal struct UserDatabaseRecord
        {
            public uint FileSize;
            public uint Finger;
            public string UserName;
            public string Password;
            public uint Permissions;
            public uint TemplateSize;
            public IntPtr Template;
        }

        internal int UserCount
        {
            get { return _UserRecords.Count; }
        }

        private string GetName(int index)
        {
            return _UserRecords[index].UserName;
        }

        /// <summary>
        /// Returns a copy of the struct, but Template in the copy still points to the same
        /// unmanaged block owned by _UserRecords.
        /// </summary>
        internal UserDatabase_legacy.UserDatabaseRecord GetUserData(int UserIndex)
        {
            return _UserRecords[UserIndex];
        }

        /// <summary>
        /// Rebuilds _UserRecords from disk. Template memory from an earlier load is freed first so
        /// that reloading does not keep stale blocks. A bad single file is passed to the default
        /// exception handler and skipped unless the handler asks for a rethrow, so one broken file
        /// does not stop the others from loading.
        /// </summary>
        private bool Load()
        {
            int count;

            if (_UserRecords.Count > 0)
            {
                for (count = 0; count < _UserRecords.Count; count++)
                {
                    if (_UserRecords[count].TemplateSize > 0)
                        Marshal.FreeHGlobal(_UserRecords[count].Template);
                }
            }
            _UserRecords.Clear();

            try
            {
                // The open permissions are read before the user files, so _OpenPermissions is set
                // even when no .put file loads.
                LoadOpenPermissions();

                string[] files = DirectoryHelper.GetDirectoryFiles(STORAGE_PATH, "*.put");

                foreach (string fileName in files)
                {
                    try
                    {
                        this.LoadUserRecord(fileName);
                    }
                    catch (Exception ex)
                    {
                        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                // A missing storage folder is created so later runs find it, and the load counts
                // as failed with no users.
                System.IO.Directory.CreateDirectory(STORAGE_PATH);
                return false;
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;

                Console.WriteLine("SyncStorage => Directory.GetFiles err: {0}", ex.ToString());
                return false;
            }
          
            return true;
        }

        private UserDatabase_legacy(ATDotNet ATDotNetper)
        {
            _UserRecords = new List<UserDatabaseRecord>();
            _DeletedUsers = new List<string>();
        }

        //******************************************************************************
        //* =FUNCSTART============================================ LoadUserRecord ===
        //*
        //* ==FUNCDESC===========================================================
        //*
        //*  Loads the user specify by the filename.
        //*
        //******************************************************************************
        private bool LoadUserRecord(string filePath)
        {
            try
            {
                System.IO.FileStream userFile = new System.IO.FileStream(
                    filePath, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read);

                System.IO.BinaryReader userFileReader = new System.IO.BinaryReader(userFile);

                UserDatabase_legacy.UserDatabaseRecord userRecord = new UserDatabase_legacy.UserDatabaseRecord();

                userRecord.FileSize = userFileReader.ReadUInt32();
                userRecord.Finger = userFileReader.ReadUInt32();

                // Names and passwords are stored zero-padded to StringLength, so trailing NUL
                // characters are cut off.
                char[] cTrimEnd = new char[1] { '\0' };

                char[] bufferUserName = new char[StringLength];
                userFileReader.Read(bufferUserName, 0, StringLength);
                string userName = new string(bufferUserName);
                userRecord.UserName = userName.TrimEnd(cTrimEnd);

                char[] bufferUserPw = new char[StringLength];
                userFileReader.Read(bufferUserPw, 0, StringLength);
                // Stored password characters are shifted up by 50, so each of the 32 characters is
                // shifted back down before the padding is trimmed.
                for (int counter = 0; counter < StringLength; counter++) { bufferUserPw[counter] -= (char)(2 * 25); }
                string sUserPw = new string(bufferUserPw);
                userRecord.Password = sUserPw.TrimEnd(cTrimEnd);

                // The mask is stored signed and reinterpreted as unsigned, so bit 31 keeps its
                // value.
                userRecord.Permissions = (uint)userFileReader.ReadInt32();

                int iTSize = userFileReader.ReadInt32();
                userRecord.TemplateSize = (uint)iTSize;

                userRecord.Template = Marshal.AllocHGlobal(iTSize);

                if (userRecord.TemplateSize > 0)
                {
                    byte[] templateBytes = new byte[iTSize];
                    templateBytes = userFileReader.ReadBytes(iTSize);
                    Marshal.Copy(templateBytes, 0, userRecord.Template, iTSize);
                }

                _UserRecords.Add(userRecord);

                userFileReader.Close();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;

                Console.WriteLine("LoadUserRecord => FileStream/BinaryWriter err: {0}", ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the permission mask that applies without a logged-in user from
        /// OpenPermissions.per. The mask stays 0 when the file is missing or unreadable.
        /// </summary>
        private void LoadOpenPermissions()
        {
            _OpenPermissions = 0;

            try
            {
                string filePath = STORAGE_PATH + @"\OpenPermissions.per";

                if (File.Exists(filePath))
                {
                    System.IO.FileStream f = new System.IO.FileStream(
                        filePath, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read);
                    BinaryReader fReader = new System.IO.BinaryReader(f);

                    // Only the first four bytes of the file are used, as an unsigned mask.
                    _OpenPermissions = fReader.ReadUInt32();

                    fReader.Close();
                }
            }
            catch (Exception ex)
            {
                _OpenPermissions = 0;
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Decides whether a conversion is needed: it returns true only when .put files exist and
        /// no .users or .per files do. When .put files sit beside .users or .per files, the latter
        /// count as already converted, so the .put files and OpenPermissions.per are backed up and
        /// the method returns false.
        /// </summary>
        private static bool HasLegacyFiles()
        {
            bool found = false;

            string[] users = DirectoryHelper.GetDirectoryFiles(STORAGE_PATH, "*.users");
            if (users.Length > 0)
                found = true;

            bool foundPut = false;
            string[] putFiles = DirectoryHelper.GetDirectoryFiles(STORAGE_PATH, "*.put");
            if (putFiles.Length > 0)
            {
                foundPut = true;
            }

            string[] perFiles = DirectoryHelper.GetDirectoryFiles(STORAGE_PATH, "*.per");
            if (perFiles.Length > 0)
                found = true;

            if (foundPut && found)
            {
                Logging.Log.writeIntWrn((NonLocalizableMsg)Msg.L(
                    "@Found both converted an legacy user account files; assuming converted files are valid."));

                Backup_legacy();
                foundPut = false;
            }

            return foundPut;
        }

        /// <summary>
        /// Appends the first free numeric suffix. For "a.put.bak", it returns that name when no
        /// such file exists; if it does, it tries "a.put.bak0", then "a.put.bak1", and so on.
        /// </summary>
        private static string NextAvailableFileName(string sFileName)
        {
            int i = 0;
            string append = "";

            while (System.IO.File.Exists(sFileName + append))
            {
                append = i.ToString();
                i++;
            }

            return sFileName + append;
        }

        /// <summary>
        /// Renames OpenPermissions.per and every .put file to a free .bak name so they are not
        /// found again by the *.put and *.per searches. Other .per files and .users files are left
        /// in place.
        /// </summary>
        internal static void Backup_legacy()
        {
            string fp = STORAGE_PATH + @"\OpenPermissions.per";
            string fpb;

            if (File.Exists(fp))
            {
                fpb = NextAvailableFileName(fp + ".bak");
                if (!File.Exists(fpb))
                {
                    File.Move(fp, fpb);
                }
            }

            string[] perFiles = DirectoryHelper.GetDirectoryFiles(STORAGE_PATH, "*.put");

            foreach (string pf in perFiles)
            {
                fpb = NextAvailableFileName(pf + ".bak");
                if (!File.Exists(fpb))
                {
                    File.Move(pf, fpb);
                }
            }
        }

        /// <summary>
        /// Order matters here: the user data must be loaded into memory before Backup_legacy
        /// renames the files it reads from. Both converters share one Recorder, so their messages
        /// are checked together at the end.
        /// </summary>
        internal static void ConvertPermissionsFromLegacyFormat()
        {
            if (!HasLegacyFiles())
                return;

            string sName;
            uint uinPermissions;
            UserDatabase_legacy db = new UserDatabase_legacy(new ATDotNet());
            db.Load();

            Backup_legacy();
            Dictionary<string, List<Permission>> dUserMap = new Dictionary<string,List<Permission>>();

            int iCount = db.UserCount;
            for (int i = 0; i < iCount; i++)
            {
                sName = db.GetName(i);
                uinPermissions = db.GetUserData(i).Permissions;

                List<Permission> l = ConvertFromLegacy(uinPermissions);

                // Dictionary.Add throws if two .put files hold the same user name, which ends the
                // conversion after the files are already backed up.
                dUserMap.Add(sName, l);
            }

            // The open permission mask goes through the same bit mapping as the user masks.
            List<Permission> lOpenPermissions = ConvertFromLegacy(db._OpenPermissions);

            Recorder r = new Recorder();

            Permissions.ConvertFromLegacy(dUserMap, lOpenPermissions, r);

            // Receives the loaded instance itself, so it has access to the full records, templates
            // included, through UserCount and GetUserData.
            UserDatabaseV2.ConvertFromLegacy(db, r);

            // A non-empty Recorder is always written to the log, but only an added error message
            // makes the conversion throw.
            if (r.Count > 0)
            {
                r.writeToLog();
                if (r.getErrorMessageAdded())
                    throw new Misc.Exceptions.PostConditionFailed("Conversion of permission from legacy format failed.");
            }
        }

        /// <summary>
        /// Owns the unmanaged Template blocks of all loaded records; the index used by GetName and
        /// GetUserData follows the order in which the files were listed.
        /// </summary>
        private List<UserDatabaseRecord> _UserRecords;
        private List<string> _DeletedUsers;
        /// <summary>
        /// Mask loaded by LoadOpenPermissions, or 0 when the file is absent or fails to read.
        /// </summary>
        private uint _OpenPermissions;        
    }
}
