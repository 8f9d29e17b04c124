/*
 * Names each permission together with the roles that hold it by default, given by the DefaultRoles
 * attribute on the member. The role lists shrink group by group, and each list contains every role
 * of the lists after it, so the defaults nest. A role that holds any permission of a narrow group
 * therefore holds every permission of the wider groups too. By default an Operator holds 16
 * permissions, a Mechanic 38, a Designer 57, an Administrator 66, and the technician role all 69.
 */
using System;

namespace PermissionsLib
{
    /// <summary>
    /// What a user may do. DefaultRoles names the roles that hold a permission unless it is
    /// granted or denied explicitly (RolePermissionSet, UserPermissions).
    /// </summary>
    public enum Permission
    {
        // Every role.
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        Online,
        /// <summary>
        /// No member has an explicit value, so each takes its position counting from 0. Online is 0
        /// and Offline is 1, and a member inserted anywhere shifts the number of every member after
        /// it.
        /// </summary>
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        Offline,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        GoOffline,
        /// <summary>
        /// LANE_GO_ONLINE and LANE_GO_OFFLINE are separate values from Online, Offline and
        /// GoOffline. The enum itself ties none of them together, so each holds its default roles
        /// on its own.
        /// </summary>
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        LANE_GO_ONLINE,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        LANE_GO_OFFLINE,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        PartProgramChange,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        PART_PROGRAM_SELECTION,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        LogViewing,
        /// <summary>
        /// LOG_EVENTS_ACCESS is a separate value from LogViewing, though both carry the same five
        /// roles.
        /// </summary>
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        LOG_EVENTS_ACCESS,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ReportGeneration,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        STATISTICS_REPORTS,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ViewChangeLog,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ViewPartProgramChangeHistory,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        OpenEditorReadOnly,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        AccessMonitoringInformation,
        [DefaultRoles(Role.Operator, Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        CLEAN_TOUCH_SCREEN,

        // Mechanic and up.
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        InspectionEdit,
        /// <summary>
        /// From this group on, Operator appears in no list. The group spans positions 16,
        /// InspectionEdit, to 37, ShowStopAutoLearnMenu, so OpenEditorEditMode is 17.
        /// </summary>
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        OpenEditorEditMode,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        InspectionEnableItems,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        DisableInspection,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        FollowOnInspections,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ForcedRejectSampling,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        Disable_Rejecting_on_System,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ClearStatistics,
        /// <summary>
        /// This is a separate member from ClearStatistics that happens to carry the same roles.
        /// </summary>
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ClearMissedPartMissedResultStatistics,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        Clear_Process_Alarms_at_Lane,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ImageTools,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        CameraSystem_LiveSensorImage,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        EditLighting,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        SystemDiagnostics,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        MAINTENANCE,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        SETUP_PRINTER,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        SET_DATE_AND_TIME,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        SystemShutdown,
        /// <summary>
        /// SYSTEM_SHUT_DOWN and SystemShutdown are two members with the same roles, so changing the
        /// roles of one leaves the other as it is.
        /// </summary>
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        SYSTEM_SHUT_DOWN,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ppnotes_edit,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        AbortManualAutoLearn,
        [DefaultRoles(Role.Mechanic, Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ShowStopAutoLearnMenu,

        // Designer and up.
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        InspectionDesign,
        /// <summary>
        /// Mechanic drops out here. This group covers positions 38 to 56, so OpenEditorDesignMode
        /// is 39.
        /// </summary>
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        OpenEditorDesignMode,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        PART_PROGRAM_maintain,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        RollbackPartProgram,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        Optimize_Inspections,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        manual_pixel_operations,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        Change_settings,
        /// <summary>
        /// Renaming a member such as AsyncCorr_IwConfigure changes the text that ToString returns
        /// and that Enum.Parse accepts, but not its position value.
        /// </summary>
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        AsyncCorr_IwConfigure,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        Auto_Learn_Configuration_Canbe_changed,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        setup_defect_recording,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        EnableDefectDatabase,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        ChartConfiguration,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        SystemSetup_ChartConfiguration,
        /// <summary>
        /// ChartConfiguration, SystemSetup_ChartConfiguration and
        /// MANUFACTURING_SPEC_CONFIGURE_CHARTS are three distinct values with identical role lists.
        /// </summary>
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        MANUFACTURING_SPEC_CONFIGURE_CHARTS,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        Moving_Control_Limits,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        StatisticsConfiguration,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        STATISTICS_MANAGEMENT_MAINTENANCE,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        WalkByConfiguration,
        [DefaultRoles(Role.Designer, Role.Administrator, Role.SelmerixTech)]
        AlarmConfiguration,

        // Administrator and up.
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        ManageUsers,
        /// <summary>
        /// Designer drops out here. This group holds positions 57 to 65, with AutoLogoutSetup at
        /// 58.
        /// </summary>
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        AutoLogoutSetup,
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        LOGIN_whenLocked,
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        SystemConfiguration,
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        SYSTEM_HARDWARE,
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        UPS_CONFIGURATION,
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        HANG_DUMP_CONFIGURATION,
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        HelpSessions,
        [DefaultRoles(Role.Administrator, Role.SelmerixTech)]
        TEAM_VIEWER,

        // The service technician only.
        [DefaultRoles(Role.SelmerixTech)]
        TimingInformation,
        /// <summary>
        /// Only the technician role remains. These last three members take positions 66 to 68, with
        /// ChangeLicensing at 67.
        /// </summary>
        [DefaultRoles(Role.SelmerixTech)]
        ChangeLicensing,
        /// <summary>
        /// The comma after this last member is allowed in C# and adds no value, so a member
        /// appended after it simply takes position 69.
        /// </summary>
        [DefaultRoles(Role.SelmerixTech)]
        eP_edit_hardware_bits,
    }
}
