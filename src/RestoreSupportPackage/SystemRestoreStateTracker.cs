/*
 * Records in the local-machine registry which support-package contents a restore started and which
 * it finished, then writes a one-time log entry about that restore when HandleSystemRestart runs.
 * BeginRestore stores the start state and clears the completed set, and EndRestore stores the
 * completed set. HandleSystemRestart compares the stored restore time with a stored system-start
 * time. Only in the overview app on lane 0, or the lane GUI in lane-only mode, does it log the
 * restore and save the current process start time, so the entry is not repeated.
 */
using System;
using System.Collections.Generic;
using Logging;
using LogEntryList = Logging.Log.LogEntryList;
using LogType = Logging.Log.LogType;
using Selmerix.Localization;
using Misc.Intellispec;
using Microsoft.Win32;
using Misc.Exceptions;
using System.Diagnostics;
using System.IO;
using Misc.Enumerations;
using Environment;

namespace RestoreSupportPackage
{
    /// <summary>
    /// In-memory copy of the registry values. The two ContentTypes fields are bit sets.
    /// </summary>
    class SystemRestoreState
    {
        public string RestoredFrom;
        public DateTime PackageCreatedWhen;
        public DateTime RestoredWhen;
        public DateTime SystemStartAfterLastRestore;
        public ContentTypes RestoredPartsStarted;
        public ContentTypes RestoredPartsCompleted;
    }

    public class SystemRestoreStateTracker
    {
        /// <summary>
        /// Every value below is stored in this single key under HKEY_LOCAL_MACHINE.
        /// </summary>
        const string KeyPath = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\RestoreFromSupportPackage\RestoreState";
        const string Key_RestoredPartsStarted = "RestoredPartsStarted";
        const string Key_RestoredPartsCompleted = "RestoredPartsCompleted";
        const string Key_PackageCreatedWhen = "PackageCreatedWhen";
        const string Key_RestoredWhen = "RestoredWhen";
        const string Key_RestoredFrom = "RestoredFrom";
        const string Key_SystemStartAfterLastRestore = "SystemStartAfterLastRestore";

        /// <summary>
        /// Call before EndRestore. Completed is reset to 0 here, so a restore that never reaches
        /// EndRestore later reports all started parts as incomplete.
        /// </summary>
        internal static void BeginRestore( ContentTypes restoredParts, string sMainZipPath, DateTime dtPackageCreated )
        {
            using( RegistryKey key = Registry.LocalMachine.CreateSubKey( KeyPath ) )
            {
                key.SetValue( Key_RestoredPartsStarted, restoredParts, RegistryValueKind.DWord );
                key.SetValue( Key_RestoredPartsCompleted, 0, RegistryValueKind.DWord );
                // A new, later RestoredWhen makes any stored SystemStartAfterLastRestore older
                // than it, and that is what makes HandleSystemRestart report this restore.
                key.SetValue( Key_RestoredWhen, DateTime.Now.ToBinary(), RegistryValueKind.QWord );
                key.SetValue( Key_RestoredFrom, sMainZipPath );
                key.SetValue( Key_PackageCreatedWhen, dtPackageCreated.ToBinary(), RegistryValueKind.QWord );
            }
        }

        /// <summary>
        /// Overwrites only the completed set; the values written by BeginRestore stay as they were.
        /// </summary>
        internal static void EndRestore( ContentTypes completedParts )
        {
            using( RegistryKey key = Registry.LocalMachine.CreateSubKey( KeyPath ) )
            {
                key.SetValue( Key_RestoredPartsCompleted, completedParts, RegistryValueKind.DWord );
            }
        }

        /// <summary>
        /// Builds a nested info entry with the restore time, the source path or an undefined
        /// marker, the package time only when known, and the completed content types. A warning
        /// sub-list is added for types that were started but not completed.
        /// </summary>
        static void LogLastRestore( SystemRestoreState restoreState )
        {
            LogEntryList logger = new LogEntryList( LogType.Info );
            logger.add( 0, Msg.S( Str.System_was_restored_from_support_package_.Dflt ) );
            logger.add( 1, Msg.F( Str.When_R0.Dflt, restoreState.RestoredWhen ) );
            logger.add( 1, Msg.F( Str.Restored_from_R0.System,
                restoreState.RestoredFrom != null ? Msg.F( Str.R0.Dflt, (Name) restoreState.RestoredFrom ) : Msg.F( Str.Undefined.FileName ) ) );

            if( restoreState.PackageCreatedWhen != DateTime.MinValue )
            {
                logger.add( 1, Msg.F( Str.Package_created_R0.SupportPackage, restoreState.PackageCreatedWhen ) );
            }

            LogEntryList logger_restoredParts = new LogEntryList( LogType.Info );
            logger_restoredParts.add( 0, Msg.F( Str.Restored_content_.ContentType ) );
            List<ContentType> restoredParts_contents = ContentTypeHelpers.ToList( restoreState.RestoredPartsCompleted );
            foreach( ContentType content in restoredParts_contents )
                logger_restoredParts.add( 1, EnumGUITools.GetDisplayName( content ) );

            logger.add( 1, logger_restoredParts );

            {
                // Started minus completed: started 0b0111 and completed 0b0011 leave 0b0100, so
                // one content type is listed as incomplete.
                ContentTypes statusContents = restoreState.RestoredPartsStarted & ~restoreState.RestoredPartsCompleted;
                if( statusContents != 0 )
                {
                    LogEntryList logger_notCompleted = new LogEntryList( LogType.Warning );
                    logger_notCompleted.add( 0, Msg.F( Str.Content_not_completely_restored_.ContentType ) );
                    List<ContentType> contents = ContentTypeHelpers.ToList( statusContents );
                    foreach( ContentType ct in contents )
                    {
                        logger_notCompleted.add( 1, EnumGUITools.GetDisplayName( ct ) );
                    }
                    logger.add( 1, logger_notCompleted );
                }
            }


            Log.BeginMarkup( LogMarkup.Spam );
            Log.write( logger );
            Log.EndMarkup( LogMarkup.Spam );
        }

        /// <summary>
        /// Runs the real work and passes any exception to DefaultExceptionHandler. The exception is
        /// rethrown only when the handler returns true.
        /// </summary>
        public static void HandleSystemRestart()
        {
            try
            {
                HandleSystemRestart_();
            }
            catch( Exception e )
            {
                if( DefaultExceptionHandler.Handle( e ) )
                    throw;
            }
        }

        static void HandleSystemRestart_()
        {
            using( RegistryKey key = Registry.LocalMachine.OpenSubKey( KeyPath, true ) )
            {
                if( key != null )
                {
                    // A missing or zero RestoredWhen means no restore was recorded, so nothing is
                    // logged.
                    long restoredWhen_raw = (long) key.GetValue( Key_RestoredWhen, 0L );
                    if( restoredWhen_raw != 0 )
                    {
                        SystemRestoreState restore = new SystemRestoreState();
                        restore.RestoredWhen = DateTime.FromBinary( restoredWhen_raw );
                        
                        long systemStarted_raw = (long) key.GetValue( Key_SystemStartAfterLastRestore, 0L );
                        if( systemStarted_raw != 0 ) restore.SystemStartAfterLastRestore = DateTime.FromBinary( systemStarted_raw );
                        
                        // Reports once per restore: either no start was recorded yet, or the
                        // recorded start is older than the restore time.
                        if( systemStarted_raw == 0 || restore.SystemStartAfterLastRestore < restore.RestoredWhen )
                        {
                            using( Process currentProcess = Process.GetCurrentProcess() )
                            {
                                // Only two kinds of process may log: the system overview app when
                                // LaneID is 0, and the lane GUI in lane-only mode. A process
                                // matches when its trimmed, lowercased name contains the app's
                                // file name without extension.
                                if( GlobalSettings.LaneID == 0 || GlobalSettings.IsLaneOnly )
                                {
                                    string processName = Misc.UtilityClasses.ProcessUtility.GetProcessName(Process.GetCurrentProcess()).Trim().ToLowerInvariant();

                                    bool doLog = false;
                                    if( GlobalSettings.LaneID == 0 )
                                    {
                                        string appIDName = Path.GetFileNameWithoutExtension( GUIElementsLib.ProjectFileLocations.SystemOverviewApp ).ToLowerInvariant();
                                        if( processName.Contains( appIDName ) )
                                            doLog = true;
                                    }
                                    else if( GlobalSettings.IsLaneOnly )
                                    {
                                        string appIDName = Path.GetFileNameWithoutExtension( GUIElementsLib.ProjectFileLocations.LaneGUIApp ).ToLowerInvariant();
                                        if( processName.Contains( appIDName ) )
                                            doLog = true;
                                    }

                                    if( doLog )
                                    {
                                        // Missing values fall back to ContentTypes.None, a null
                                        // path and DateTime.MinValue. LogLastRestore then omits
                                        // the package time and shows an undefined source.
                                        restore.RestoredPartsStarted = (ContentTypes) key.GetValue( Key_RestoredPartsStarted, ContentTypes.None );
                                        restore.RestoredPartsCompleted = (ContentTypes) key.GetValue( Key_RestoredPartsCompleted, ContentTypes.None );
                                        restore.RestoredFrom = (string) key.GetValue( Key_RestoredFrom, null );
                                        long packageCreatedWhen = (long) key.GetValue( Key_PackageCreatedWhen, 0L );
                                        if( packageCreatedWhen != 0 )
                                            restore.PackageCreatedWhen = DateTime.FromBinary( packageCreatedWhen );
                                        else
                                            restore.PackageCreatedWhen = DateTime.MinValue;
                                        LogLastRestore( restore );
                                        // Saving this process's start time marks the restore as
                                        // reported. While that start is later than RestoredWhen,
                                        // the check above skips logging until the next
                                        // BeginRestore.
                                        DateTime startTime = Process.GetCurrentProcess().StartTime;
                                        key.SetValue( Key_SystemStartAfterLastRestore, startTime.ToBinary(), RegistryValueKind.QWord );
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
