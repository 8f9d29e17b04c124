/*
 * Finds the per-lane defect database files and the viewer executables, reads and writes the Defect
 * Recording registry keys that mark defect data as prepared, and opens tuned SQLite connections.
 * The path lookups build on each other. FindDefectDBDrive scans drives by volume label, and
 * FindDefectDBRoot lets an environment variable override that scan. GetDefectDBPath adds the lane
 * folder, and the viewer-copy and copy-log paths are derived from its result, so a null root stays
 * null down the whole chain. SetPreparedForVersion2 writes HKLM keys that IsPreparedForVersion2
 * and GetPreparedPath later read, and no state is kept between calls.
 */
using Microsoft.Win32;
using Misc.Attributes;
using Misc.Exceptions;
using Misc.GUI;
using Misc.KeyLok;
using Selmerix.Localization;
using System;
using System.Diagnostics;
using System.Data.SQLite;
using System.IO;
using System.Security;
using System.Data.Common;

namespace DefectDB
{
    //.........................................................................
    public static class DefectDBAccess
    {
        //.......................................................................
        private const string m_DEFECT_DRIVE_VOLUME_NAME = "Defect DB";

        //.......................................................................
        ///<Summary>Gets the volume name of the defect database drive. On the
        /// development machine this is always uppercase, for all others it is
        /// as written.
        ///</Summary>
        public static string DEFECT_DRIVE_VOLUME_NAME
        {
            get
            {
                if (ThemesHelper.DonsPC)
                {
                    return m_DEFECT_DRIVE_VOLUME_NAME.ToUpper();
                }

                return m_DEFECT_DRIVE_VOLUME_NAME;
            }
        }

        //.......................................................................
        internal static DriveInfo FindDefectDBDrive()
        {
            DriveInfo driveInfo = null;

            var drives = DriveInfo.GetDrives();
            foreach (var drive in drives)
            {
                bool fixedOrRemovableDrive = false;
                // Reading DriveType can throw for some drives; the empty catch leaves
                // fixedOrRemovableDrive false, so that drive is skipped and the scan continues.
                try
                {
                    if (ThemesHelper.DonsPC)
                    {
                        fixedOrRemovableDrive =
                            drive.DriveType == DriveType.Fixed ||
                            drive.DriveType == DriveType.Removable
                            ;
                    }
                    else
                    {
                        // When ThemesHelper.DonsPC is false, only fixed drives qualify, so a
                        // removable drive carrying the right label is ignored.
                        fixedOrRemovableDrive = drive.DriveType == DriveType.Fixed;
                    }
                }
                catch (Exception)
                { }

                // IsReady is checked before VolumeLabel is read, because reading the label of a
                // drive that is not ready throws IOException.
                if (fixedOrRemovableDrive && drive.IsReady)
                {
                    // When ThemesHelper.DonsPC is true, both sides are uppercased, so a label
                    // "defect db" matches; otherwise the label must equal "Defect DB" exactly,
                    // case included.
                    bool isDefectDBDrive = (
                        ThemesHelper.DonsPC ?
                            drive.VolumeLabel.ToUpper() ==
                            DEFECT_DRIVE_VOLUME_NAME:
                            drive.VolumeLabel == DEFECT_DRIVE_VOLUME_NAME
                        )
                        ;

                    if (isDefectDBDrive)
                    {
                        driveInfo = drive;
                        // The first matching drive in GetDrives order wins; a second drive with
                        // the same label is never looked at.
                        break;
                    }
                }
            }

            return driveInfo;
        }

        //.......................................................................
        ///<Summary>The root of the defect database drive: the folder that the setting
        /// SELMERIX_DEFECTDB_ROOT names, where this machine has no drive labelled "Defect DB",
        /// else that drive's root; null when there is neither.
        ///</Summary>
        internal static string FindDefectDBRoot()
        {
            // A non-empty environment variable takes precedence even when a labelled drive exists.
            // If the folder it names is missing, the result is null and the drive scan is not
            // tried.
            string root = System.Environment.GetEnvironmentVariable("SELMERIX_DEFECTDB_ROOT");
            if (!String.IsNullOrEmpty(root))
                return Directory.Exists(root) ? root : null;
            var driveInfo = FindDefectDBDrive();
            return (driveInfo != null) ? driveInfo.RootDirectory.FullName : null;
        }

        //.......................................................................
        public static string GetDefectDBPath( int laneID )
        {
            var root = FindDefectDBRoot();
            // Example: lane 2 on drive E: gives "E:\Selmerix\Lane 2\DefectDB.db". With no defect
            // drive the result is null.
            string laneDefectDBPath = @"Selmerix\Lane " + laneID + @"\DefectDB.db";
            return (root != null ) ? Path.Combine(root, laneDefectDBPath) : null;
        }

        //.......................................................................
        public static string GetDefectDBViewerCopyPath( int laneID )
        {
            string path = GetDefectDBPath(laneID);
            if ( path != null )
            {
                // The folder, name and extension are split so the suffix lands before the
                // extension; Path.ChangeExtension then puts the original ".db" back.
                var pathFolder = Path.GetDirectoryName(path);
                var pathFile = Path.GetFileNameWithoutExtension(path);
                var pathExt = Path.GetExtension(path);
                // Example: "E:\Selmerix\Lane 2\DefectDB.db" becomes "E:\Selmerix\Lane
                // 2\DefectDB-Viewer.db".
                return Path.Combine(pathFolder, Path.ChangeExtension(pathFile + "-Viewer", pathExt));
            }

            return null;
        }

        //.......................................................................
        public static string GetDefectDBViewerCopyLogPath(int laneID)
        {
            var viewerCopyPath = GetDefectDBViewerCopyPath( laneID );
            if ( viewerCopyPath != null )
            {
                // Example: "E:\Selmerix\Lane 2\DefectDB-Viewer.copy-log".
                return Path.ChangeExtension(viewerCopyPath, ".copy-log" );
            }

            return null;
        }

        //.......................................................................
        public static bool DefectDBDriveExists()
        {
            // True when the environment-variable folder exists or a labelled drive is found;
            // neither the lane folder nor the file is checked.
            return FindDefectDBRoot() != null;
        }

        //.......................................................................
        public static bool DefectDBExists(int laneID)
        {
            // With no defect root, GetDefectDBPath returns null and File.Exists(null) returns
            // false, so this yields false rather than throwing.
            return File.Exists(GetDefectDBPath(laneID));
        }

        //.......................................................................
        public static bool IsDefectDBAccessAllowed()
        {
            // The enablement check runs first, so the drive scan is skipped when
            // keylok.IsDefectDBEnabled() returns false.
            if (!keylok.IsDefectDBEnabled())
                return false;

            return DefectDBDriveExists();
        }

        //.......................................................................
        public static bool IsDefectDataFileAccessAllowed()
        {
            return IsDefectDBAccessAllowed();
        }

        //.......................................................................
        public static void GetAccess( int laneID, out bool defectDBDriveExists, out bool defectDBFileExists, out bool isDefectDBAccessAllowed )
        {
            defectDBDriveExists = false;
            defectDBFileExists = false;
            // The result begins as the enablement check and is narrowed at the end by the lane's
            // file existing. Unlike IsDefectDBAccessAllowed, it therefore needs DefectDB.db for
            // laneID to be present.
            isDefectDBAccessAllowed = keylok.IsDefectDBEnabled();

            var root = FindDefectDBRoot();
            defectDBDriveExists = root != null;

            if ( defectDBDriveExists )
            {
                // This rebuilds the same relative path as GetDefectDBPath instead of calling it,
                // so any change to the folder layout must be made in both places.
                string laneDefectDBPath = @"Selmerix\Lane " + laneID + @"\DefectDB.db";

                var path = Path.Combine(root, laneDefectDBPath);
                defectDBFileExists = File.Exists(path);
            }

            // For example, enabled with the root present but no file for lane 3 gives drive true,
            // file false, allowed false.
            isDefectDBAccessAllowed = isDefectDBAccessAllowed && defectDBFileExists;
        }

        /// <summary>
        /// Undefined is the zero value, which GetPreparedPath assigns before its registry reads.
        /// </summary>
        public enum AccessStatus
        {
            Undefined = 0,

            [EnumItemDisplayName(1122, EnumSortField.ID, "@OK")]
            OK = 1,

            [EnumItemDisplayName(1161, EnumSortField.ID, "@Error")]
            Error = 2,

            [EnumItemDisplayName(4394, EnumSortField.ID, "@Registry Key not Found")]
            KeyNotFound = 3,

            [EnumItemDisplayName(4393, EnumSortField.Name, "@Permission Denied")]
            PermissionDenied = 4,

            /// <summary>The defect data library is not installed (Lane_GUI's defect recording configuration).</summary>
            [EnumItemDisplayName("@Library Missing")]
            LibraryMissing = 5
        }

        //.......................................................................
        public static AccessStatus SetPreparedForVersion2(string sPreparedPath)
        {
            // A null path removes the Prepared marker. Otherwise the marker is created first and
            // the Path value is written second, and IsPreparedForVersion2 needs both.
            string keyName = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\Defect Recording\";
            string prepFileKeyName = Path.Combine(keyName, "Prepared" );
            bool openedKey;
            try
            {
                if ( sPreparedPath == null )
                {
                    // The parent is opened writable because DeleteSubKey needs write access; if
                    // the parent key is absent, nothing is deleted and OK is still returned.
                    using ( var key = Registry.LocalMachine.OpenSubKey(keyName, true) )
                    {
                        openedKey = key != null;
                        if ( openedKey )
                        {
                            // DeleteSubKey throws ArgumentException when Prepared does not exist.
                            // Only security and access exceptions are caught below, so that one
                            // reaches the caller.
                            key.DeleteSubKey( "Prepared" );
                        }
                    }

                    return AccessStatus.OK;
                }
                else
                {
                    // This creates the Prepared marker or opens it if present; the handle is
                    // closed at once because only the key's existence matters.
                    using (var key = Registry.LocalMachine.CreateSubKey(prepFileKeyName))
                    {
                        openedKey = key != null;
                    }

                    if (openedKey)
                    {
                        string defectFileKeyName = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\Defect Recording\Defect Data File";
                        using (var key = Registry.LocalMachine.CreateSubKey(defectFileKeyName))
                        {
                            openedKey = key != null;
                            if (openedKey)
                            {
                                // IsPreparedForVersion2 tests this Path value with File.Exists,
                                // and GetPreparedPath returns it.
                                key.SetValue("Path", sPreparedPath, RegistryValueKind.String);
                                return AccessStatus.OK;
                            }

                            return AccessStatus.Error;
                        }
                    }

                    return AccessStatus.Error;
                }
            }
            catch (SecurityException ex)
            {
                // DefaultExceptionHandler.Handle decides the outcome: true rethrows the original
                // exception, false turns it into PermissionDenied.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                return AccessStatus.PermissionDenied;
            }
            catch (UnauthorizedAccessException ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                return AccessStatus.PermissionDenied;
            }
        }

        //.......................................................................
        public static bool? IsPreparedForVersion2(int laneID_ignored)
        {
            // laneID_ignored is unused because the prepared state lives in a single machine-wide
            // registry key shared by every lane.
            return IsPreparedForVersion2();
        }

        //.......................................................................
        public static bool? IsPreparedForVersion2()
        {
            string keyName = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\Defect Recording\Prepared";

            bool bPreparedKeyExists = false;
            bool bPathExists = false;

            string defectFilePath;

            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    bPreparedKeyExists = key != null;
                }

                if (bPreparedKeyExists)
                {
                    string pathKeyName = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\Defect Recording\Defect Data File";
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(pathKeyName))
                    {
                        // bPreparedKeyExists is reused here to mean both keys exist; if the Defect
                        // Data File key is missing, the result is false.
                        bPreparedKeyExists = key != null;
                        if ( bPreparedKeyExists )
                        {
                            defectFilePath = (string)key.GetValue("Path", null);
                            // A missing Path value makes GetValue return null, and
                            // File.Exists(null) is false, so a marker without a usable path counts
                            // as not prepared.
                            bPathExists = File.Exists(defectFilePath);
                        }
                    }
                }

                // This equals bPreparedKeyExists && bPathExists: true only when the marker, the
                // Defect Data File key and the file all exist.
                return bPreparedKeyExists ? bPathExists : false;
            }
            catch (SecurityException ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                // Null means the state could not be read; false means it was read and is not
                // prepared.
                return null;
            }
            catch (UnauthorizedAccessException ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                return null;
            }
        }

        //.......................................................................
        public static string GetDefectDataFilePath()
        {
            AccessStatus status;
            // The status is discarded, so a null result can mean a missing key, a missing Path
            // value or denied access.
            return GetPreparedPath(out status);
        }

        //.......................................................................
        public static string GetPreparedPath( out AccessStatus status )
        {
            string keyName = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\Defect Recording";
            // path records the key currently being opened, so the log message below names the one
            // that failed.
            string path = "";

            string defectPath = null;
            status = AccessStatus.Undefined;

            try
            {
                path = keyName;

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (key != null)
                    {
                        path = Path.Combine(keyName, "Defect Data File");
                        using (RegistryKey pathKey = key.OpenSubKey("Defect Data File"))
                        {
                            if (pathKey != null)
                            {
                                defectPath = (string)pathKey.GetValue("Path", null);
                                // OK only means the key exists; defectPath can still be null when
                                // the Path value is absent.
                                status = AccessStatus.OK;
                            }
                            else
                            {
                                status = AccessStatus.KeyNotFound;
                            }
                        }
                    }
                    else
                    {
                        status = AccessStatus.KeyNotFound;
                    }
                }
            }
            catch (SecurityException ex)
            {
                // Only SecurityException is caught here; it is logged and reported as
                // PermissionDenied, and the returned path stays null.
                Logging.Log.writeIntErr(Msg.L("@Security exception attempting to open registry key '{0}'. Message: {1}", path, ex.Message));
                status = AccessStatus.PermissionDenied;
            }

            return defectPath;
        }

        //.......................................................................
        public static bool IsDefectDBViewerRunning()
        {
            var instances = Misc.UtilityClasses.ProcessUtility.GetProcessesByName("DefectDBViewerV2");
            // True when ProcessUtility finds at least one process with that name.
            return instances.Length > 0;
        }

        //.......................................................................
        public static string GetDefectDBViewerPath()
        {
            var solutionDir = GUIElementsLib.ProjectFileLocations.TryBuildIDESolutionDir();

            var appPath = Path.Combine(
                GUIElementsLib.ProjectFileLocations.BuildBinPath(),
                "DefectDB\\DefectDBViewerV2.exe"
                );

            // The IDE debug build under the solution folder is preferred, then the installed copy
            // under the build bin folder. The result is null when neither file exists.
            var ideOutputPath = solutionDir == null ?
                null :
                Path.Combine(solutionDir, "Defect Database\\DefectDBViewerV2\\bin\\Debug\\DefectDBViewerV2.exe")
                ;

            if (ideOutputPath != null && File.Exists(ideOutputPath))
            {
                return ideOutputPath;
            }

            if (File.Exists(appPath))
            {
                return appPath;
            }

            return null;
        }

        //.......................................................................
        public static string GetDDFViewerPath()
        {
            var solutionDir = GUIElementsLib.ProjectFileLocations.TryBuildIDESolutionDir();

            var appPath = Path.Combine(
                GUIElementsLib.ProjectFileLocations.BuildBinPath(),
                "DefectDB\\DefectDataViewer.exe"
                );

            // Uses the same lookup order as GetDefectDBViewerPath, applied to
            // DefectDataViewer.exe.
            var ideOutputPath = solutionDir == null ?
                null :
                Path.Combine(solutionDir, "Defect Database\\DefectDataViewer\\bin\\Debug\\DefectDataViewer.exe")
                ;

            if (ideOutputPath != null && File.Exists(ideOutputPath))
            {
                return ideOutputPath;
            }

            if (File.Exists(appPath))
            {
                return appPath;
            }

            return null;
        }

        //.......................................................................
        public static string GetViewerPath(DataViewer viewer)
        {
            switch (viewer)
            {
                case DataViewer.DB:
                    return GetDefectDBViewerPath();

                case DataViewer.DDF:
                    return GetDDFViewerPath();

                default:
                    // A DataViewer value other than DB or DDF throws IllegalDefaultCase instead of
                    // returning null.
                    throw new IllegalDefaultCase(viewer);
            }
        }

        //.......................................................................
        public static SQLiteConnection ConnectSQLiteDB(string dbFile)
        {
            try
            {
                SQLiteConnection conn = new SQLiteConnection();
                conn.ConnectionString = "Data Source=" + dbFile;
                conn.Open();

                //Optimize SQLite Performance
                using (var sqlCommand = conn.CreateCommand())
                {
                    // Set cache size to 90k pages (360 MB)
                    sqlCommand.CommandText = "PRAGMA cache_size=90000;";
                    sqlCommand.ExecuteNonQuery();
                    // Turn off synchronize on disk write
                    sqlCommand.CommandText = "PRAGMA synchronous=0;";
                    sqlCommand.ExecuteNonQuery();
                    // Use memory instead of files for temporary tables
                    sqlCommand.CommandText = "PRAGMA temp_store=2;";
                    sqlCommand.ExecuteNonQuery();
                    // Turn off journaling
                    sqlCommand.CommandText = "PRAGMA journal_mode=OFF;";
                    // Together with synchronous=0, this means writes are neither flushed nor
                    // journaled. A crash or power loss during a write can leave the file corrupt,
                    // and a failed transaction cannot be rolled back.
                    sqlCommand.ExecuteNonQuery();
                    // NORMAL releases the file lock when each transaction ends, so other processes
                    // can open the same file between transactions.
                    sqlCommand.CommandText = "PRAGMA locking_mode=NORMAL;";
                    sqlCommand.ExecuteNonQuery();
                }

                // Raise the default command time-out to 60 seconds.
                conn.DefaultTimeout = 60;
                return conn;
            }
            catch (Exception ex)
            {
                // Any failure while opening or tuning the connection goes to
                // DefaultExceptionHandler.Handle; if it does not rethrow, null is returned.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                return null;
            }
        }
    }
}
