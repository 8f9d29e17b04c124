/*
 * Declares two internal enums of permission bits, each with a zero None and otherwise one distinct
 * bit per member: the first fills all 32 bits of an int and the second uses the low 15 bits. A set
 * of permissions is a bitwise OR of members within one enum.
 */
using System;

namespace PermissionsLib
{
    #region PermissionFlags0
    [Flags]
    internal enum PermissionFlags0
    {
        /// <summary>
        /// As the zero value, None tests true with HasFlag for any value, so checks should test a
        /// nonzero member.
        /// </summary>
        None = 0x00000000,
        Online = 0x00000001,
        Offline = 0x00000002,
        InspectionView = 0x00000004,
        InspectionEdit = 0x00000008,
        InspectionDesign = 0x00000010,
        AccessAdvancedInspectionParameters = 0x00000020,
        SwitchPartProgram = 0x00000040,
        ManagePartPrograms = 0x00000080,
        ForcedRejectSampling = 0x00000100,
        ClearStatistics = 0x00000200,
        CancelBackgroundTask = 0x00000400,
        ImageTools = 0x00000800,
        LogViewing = 0x00001000,
        ReportGeneration = 0x00002000,
        SystemDiagnostics = 0x00004000,
        ManageUsers = 0x00008000,
        SystemConfiguration = 0x00010000,
        EditLighting = 0x00020000,
        ChartConfiguration = 0x00040000,
        StatisticsConfiguration = 0x00080000,
        WalkByConfiguration = 0x00100000,
        SystemShutdown = 0x00200000,
        InspectionEnableItems = 0x00400000,
        EnableDefectDatabase = 0x00800000,
        AlarmConfiguration = 0x01000000,
        ClearAlarms = 0x02000000,
        HelpSessions = 0x04000000,
        ViewChangeLog = 0x08000000,
        RollbackPartProgram = 0x10000000,
        AdjustDateAndTime = 0x20000000,
        SetupPrinter = 0x40000000,
        /// <summary>
        /// The top bit exceeds int's maximum, so the unchecked cast stores it as the negative value
        /// int.MinValue.
        /// </summary>
        SwitchReportLanguage = unchecked((int)0x80000000),
    }
    #endregion PermissionFlags0

    #region PermissionFlags1
    /// <summary>
    /// Unlike the first enum, this lacks [Flags], so ToString on an OR of members, e.g. 0x3, prints
    /// the number 3 rather than member names.
    /// </summary>
    internal enum PermissionFlags1
    {
        None = 0x00000000,
        InstallLanguagePack = 0x00000001,
        RunMassRecorder = 0x00000002,
        RunMassManager = 0x00000004,
        ApplyXRayPower = 0x00000008,
        LaunchWindowsExplorer = 0x00000010,
        EditPartNotes = 0x00000020,
        AllowTaskManagerAccess = 0x00000040,
        AutoLearnConfiguration = 0x00000080,
        StartAutoLearn = 0x00000100,
        StopAutoLearn = 0x00000200,
        SelectFeatures = 0x00000400,
        ConfigureHangDump = 0x00000800,
        DisableTouchScreenForCleaning = 0x00001000,
        DeleteGeneratedData = 0x00002000,
        DownloadData = 0x00004000,
    }
    #endregion PermissionFlags1
}
