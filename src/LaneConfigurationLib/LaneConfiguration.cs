/*
 * Holds the stored settings of one inspection lane. It defines part-tracker revision numbers named
 * after features, the XML tag strings that identify each stored setting, and private backing
 * fields for hardware, rejecter, statistics, display and correlation settings. Because the fields
 * are private, only members of this class can reach them, so a setting needs a tag constant and a
 * field kept in step when it is added or renamed. Instance() lazily creates one shared object in
 * s_instance. MaySetStaticGlobals compares this object's LaneID with the global lane ID, and
 * HasCorrelationForwarding reduces the CorrelationForwarding setting to a yes or no.
 */
using System;
using Misc;
using static RemoteClassLib.PartTrackerCommands;
using LightTree_t = RemoteClassLib.ColorIndication.ColorIndicatorTypes;

namespace LaneConfigurationLib
{
    public partial class LaneConfiguration
    {
        /// <summary>
        /// Firmware revision numbers named after the feature each concerns. They are public const,
        /// so any other assembly compiles the value in and must be rebuilt to see a change here.
        /// </summary>
        public const int NEW_PP_ENCODER_SIMULATION_FIRMWARE_VERSION = 355;
        public const int ADAPTIVE_REJECT_MAX_ENCODER_FREQ_FIRMWARE_VERSION = 360;
        /// <summary>
        /// Shares the value 360 with the two constants around it; each is a separate constant, so
        /// changing one leaves the others as they are.
        /// </summary>
        public const int SENSOR_REJECT_STROBE_MUX_FIRMWARE_VERSION = 360;
        public const int DO_NOT_TAKE_SYSTEM_OFFLINE_ON_TEMP_COMMUNICATION_LOSS_VERSION = 360;
        public const int REMOTE_PART_PROGRAM_SELECTION_VERSION = 372;
        public const int ENCODER_PULSE_COUNTER_VERSION = 384;
        public const int USE_LEADING_EDGE_PART_PRESENT_DISABLE_LOGIC = 385;
        /// <summary>
        /// Declared before the 401 constant below, so the list is not in numeric order; compare by
        /// value, never by position in the list.
        /// </summary>
        public const int TIME_BASED_REJECT_CONFIRM_MINIMUM_VERSION = 405;
        public const int INTERNAL_ASYNCHRONOUS_CORRELATION_FW_VERSION = 401;
        /// <summary>
        /// Values in this list run from 355 up to 50697 with no arithmetic relation between them;
        /// nothing here links one number to another.
        /// </summary>
        public const int MULTI_ZONE_ASYNCHRONOUS_CORRELATION_FW_VERSION = 1537;
        public const int ASYNCHRONOUS_CORRELATION_PDE1_DELAY_VERSION = 1542;
        public const int AGGREGATE_CORRELATION_FW_VERSION = 50697;
        /// <summary>
        /// The only revision constant typed uint rather than int, and named in a different casing
        /// style from its neighbours.
        /// </summary>
        public const uint UseExtendedIoWithAutoLearn_FW_VERSION = 372;
        public const int HIGH_SPEED_DIVERTER_INTERLOCKING_SIGNALS_FW_VERSION = 1621;
        public const int REJECTOR_AIR_PRESSURE_FAULT_SIGNAL_FW_VERSION = 1621;
        public const int HIGH_SPEED_DIVERTER_REJECT_ALL_ON_FAULT_FW_VERSION = 1622;
        public const int HIGH_SPEED_DIVERTER_WARNING_ALARM_FW_VERSION = 1622;
        /// <summary>
        /// Named for a part-tracker version rather than a firmware version, unlike the other
        /// numbers in this list.
        /// </summary>
        public const int Inspection_Based_Rejecting_PartTrackerVersion = 550;


        // XML strings to identify configuration settings:
        const string m_cfg_XML_LaneConfiguration = "lane_configuration";
        /// <summary>
        /// Each constant's string, not the constant's name, is the stored tag. XML names are
        /// case-sensitive, and these mix lower_snake, Upper_Snake and PascalCase, so each must be
        /// reproduced exactly. Changing a value means settings stored under the old text no longer
        /// match.
        /// </summary>
        const string m_cfg_XML_Name = "name";
        const string m_cfg_XML_PartTrackerIPAddress = "Part_Tracker_IP_Address";
        const string m_cfg_XML_ColorIndicatorSelection = "ColorIndicatorSelection";   // v1.0 == textual R,G,B values.  v1.2 == integer selection (string cast)
        const string m_cfg_XML_PartTrackerFPGARevision = "Part_Tracker_FPGA_Revision";
        const string m_cfg_XML_PartTrackerFirmwareRevision = "Part_Tracker_Firmware_Revision";
        const string m_cfg_XML_PartTrackerHasExtendedIO = "Part_Tracker_Has_Extended_IO";   // 2010-11-04, contrary to spec, use different tag so applications not loading this don't croak!
        /// <summary>
        /// The Ultra IO board flag gets its own tag next to the extended-IO one, mirroring the two
        /// separate board flags among the fields below.
        /// </summary>
        const string m_cfg_XML_PartTrackerHasUltraIO = "Part_Tracker_Has_Ultra_IO";
        const string m_cfg_XML_LightTree = "Light_Tree";
        const string m_cfg_XML_PDNIOIPAddress = "PDN_IO_IP_Address";
        const string m_cfg_XML_GatewayIPAddress = "Gateway_IP_Address";
        const string m_cfg_XML_NumberOfSensors = "number_of_sensors";
        /// <summary>
        /// The tag is spelled "rejectors" although the constant name says Rejecters; the tag text
        /// is the spelling that has to stay.
        /// </summary>
        const string m_cfg_XML_NumberOfRejecters = "number_of_rejectors";
        const string m_cfg_XML_NumberOfServos = "number_of_servos";
        const string m_cfg_XML_ServoProfile = "servo_profile";
        const string m_cfg_XML_ConfiguredPartType = "configured_part_type";
        const string m_cfg_XML_RejectorAirPressureFaultSignalsFeatureEnabled = "rejector_air_pressure_fault_signals_feature_enabled";
        const string m_cfg_XML_UltraIORejecter = "ultra_io_rejecter";
        /// <summary>
        /// Per-rejecter tags come in sets of four numbered 1 to 4, one constant each, like the
        /// numbered rejecter fields further down.
        /// </summary>
        const string m_cfg_XML_RejecterDelay1 = "rejecter_delay_1";
        const string m_cfg_XML_RejecterDelay2 = "rejecter_delay_2";
        const string m_cfg_XML_RejecterDelay3 = "rejecter_delay_3";
        const string m_cfg_XML_RejecterDelay4 = "rejecter_delay_4";
        const string m_cfg_XML_RejectConfirmDelay1 = "reject_confirm_delay_1";
        const string m_cfg_XML_RejectConfirmDelay2 = "reject_confirm_delay_2";
        const string m_cfg_XML_RejectConfirmDelay3 = "reject_confirm_delay_3";
        const string m_cfg_XML_RejectConfirmDelay4 = "reject_confirm_delay_4";
        const string m_cfg_XML_RejectConfirmTimeBased1 = "reject_confirm_TimeBased_1";
        const string m_cfg_XML_RejectConfirmTimeBased2 = "reject_confirm_TimeBased_2";
        const string m_cfg_XML_RejectConfirmTimeBased3 = "reject_confirm_TimeBased_3";
        const string m_cfg_XML_RejectConfirmTimeBased4 = "reject_confirm_TimeBased_4";
        const string m_cfg_XML_RejectConfirmGateSize1 = "reject_confirm_GateSize_1";
        const string m_cfg_XML_RejectConfirmGateSize2 = "reject_confirm_GateSize_2";
        const string m_cfg_XML_RejectConfirmGateSize3 = "reject_confirm_GateSize_3";
        const string m_cfg_XML_RejectConfirmGateSize4 = "reject_confirm_GateSize_4";
        const string m_cfg_XML_RejectConfirmSensorFilter1 = "reject_confirm_SensorFilter_1";
        const string m_cfg_XML_RejectConfirmSensorFilter2 = "reject_confirm_SensorFilter_2";
        const string m_cfg_XML_RejectConfirmSensorFilter3 = "reject_confirm_SensorFilter_3";
        const string m_cfg_XML_RejectConfirmSensorFilter4 = "reject_confirm_SensorFilter_4";
        const string m_cfg_XML_RejectConfirmInputInvertArr = "reject_confirm_input_invertArr";
        const string m_cfg_XML_RejectConfirmSensorBlockedLimit = "reject_confirm_sensor_blocked_limit";
        const string m_cfg_XML_RejectConfirmSimulatedMode = "reject_confirm_simulated_mode";
        const string m_cfg_XML_RejecterDwell1 = "rejecter_dwell_1";
        const string m_cfg_XML_RejecterDwell2 = "rejecter_dwell_2";
        const string m_cfg_XML_RejecterDwell3 = "rejecter_dwell_3";
        const string m_cfg_XML_RejecterDwell4 = "rejecter_dwell_4";
        const string m_cfg_XML_GoodpartDwell1 = "goodpart_dwell_1";
        const string m_cfg_XML_GoodpartDwell2 = "goodpart_dwell_2";
        const string m_cfg_XML_GoodpartDwell3 = "goodpart_dwell_3";
        const string m_cfg_XML_GoodpartDwell4 = "goodpart_dwell_4";
        /// <summary>
        /// The tag text says "dwell_type", while the field with the closest name further down is
        /// m_AdaptiveRejectDelayType.
        /// </summary>
        const string m_cfg_XML_AdaptiveRejectDwellType = "adaptive_reject_dwell_type";
        const string m_cfg_XML_RejectDwellBase = "reject_dwell_base";
        const string m_cfg_XML_AdaptiveRejectMaxDevFromCalibSpeed = "adaptive_reject_max_dev";
        const string m_cfg_XML_AdaptiveRejectMaxEncoderFreguency = "adaptive_reject_max_enc_freq";
        /// <summary>
        /// Turn-on-time tags are numbered 0 to 3, unlike the 1-to-4 numbering used by the rejecter
        /// delay, confirm and dwell tags above.
        /// </summary>
        const string m_cfg_XML_AdaptiveRejectTurnOnTime0 = "adaptive_reject_turn_on_time_0";
        const string m_cfg_XML_AdaptiveRejectTurnOnTime1 = "adaptive_reject_turn_on_time_1";
        const string m_cfg_XML_AdaptiveRejectTurnOnTime2 = "adaptive_reject_turn_on_time_2";
        const string m_cfg_XML_AdaptiveRejectTurnOnTime3 = "adaptive_reject_turn_on_time_3";
        const string m_cfg_XML_CalibrationSpeed = "calibration_speed";
        const string m_cfg_XML_RejectMissedResults = "reject_missed_results";
        // Residual color indicator
        const string m_cfg_XML_ColorIndicatorActive = "ColorIndicatorActive";
        // skip settings
        const string m_cfg_XML_SkipNextParts = "Skip_Next_Parts";   // currently 1.2 for skip next parts with report filename, as prior versions can read -1.1 fine for no-filename version
        const string m_cfg_XML_SkipStatisticsProcessing = "SkipStatisticsProcessing";
        // file to write into for skipped parts
        const string m_cfg_XML_SkipNextPartsReportFilename = "SkipNextPartsReportFilename";
        const string m_cfg_XML_SkipConsecutiveDefectProcessing = "SkipConsecutiveDefectProcessing";
        const string m_cfg_XML_ForceRejectParts = "ForceRejectParts";
        const string m_cfg_XML_GenerateReport = "GenerateReport";
        const string m_cfg_XML_GeneratedReportKeepFilename = "GeneratedReportKeepFilename";
        const string m_cfg_XML_ReportTypeSelectedIndex = "ReportTypeSelectedIndex";
        const string m_cfg_XML_RejecterForForcedReject = "RejecterForForcedReject";
        const string m_cfg_XML_NumberOfPartsToSkip = "Number_Of_Parts_To_Skip";
        const string m_cfg_XML_SkipNextPartsEIO_Pin = "SkipNextPartsEIO_Pin";
        const string m_cfg_XML_RejectFirstParts = "Reject_First_Parts";
        const string m_cfg_XML_NumberOfFirstPartsToReject = "Number_Of_First_Parts_To_Reject";
        const string m_cfg_XML_RejectFirstPartsRejecter = "Reject_First_Parts_Rejecter";
        const string m_cfg_XML_GroupPriorityLevelEnable = "group_priority_level_enable";
        const string m_cfg_XML_RejecterUnitsMS = "rejecter_units_ms";
        const string m_cfg_XML_PartTrackerSimulatedPartRate = "part_tracker_simulated_part_rate";
        const string m_cfg_XML_PartTrackerSimulatedEncoderRate = "part_tracker_simulated_encoder_rate";
        const string m_cfg_XML_PartTrackerSimulatedEncoderResolution = "part_tracker_simulated_encoder_resolution";
        const string m_cfg_XML_PartTrackerSimulationType = "part_tracker_simulation_type";
        const string m_cfg_XML_PartTrackerSimulatedPartDetectEncoder = "part_tracker_simulated_pd_encoder";
        const string m_cfg_XML_BeltSpeed = "belt_speed";
        const string m_cfg_XML_NumberOfMachineParts = "number_of_machine_parts";
        const string m_cfg_XML_MachinePartName1 = "machine_part_name_1";
        const string m_cfg_XML_MachinePartName2 = "machine_part_name_2";
        const string m_cfg_XML_MachinePartName3 = "machine_part_name_3";
        const string m_cfg_XML_MachinePartName4 = "machine_part_name_4";
        /// <summary>
        /// Correlation number and offset tags are numbered 1 to 4, like the machine part name tags.
        /// The nearby-named fields further down are the arrays m_CorrelationNumber and
        /// m_CorrelationOffset, not numbered fields.
        /// </summary>
        const string m_cfg_XML_CorrelationNumber1 = "correlation_number_1";
        const string m_cfg_XML_CorrelationNumber2 = "correlation_number_2";
        const string m_cfg_XML_CorrelationNumber3 = "correlation_number_3";
        const string m_cfg_XML_CorrelationNumber4 = "correlation_number_4";
        const string m_cfg_XML_CorrelationOffset1 = "correlation_offset_1";
        const string m_cfg_XML_CorrelationOffset2 = "correlation_offset_2";
        const string m_cfg_XML_CorrelationOffset3 = "correlation_offset_3";
        const string m_cfg_XML_CorrelationOffset4 = "correlation_offset_4";

        const string m_cfg_XML_OutfeedTransferSequential = "outfeed_transfer_sequential";
        const string m_cfg_XML_OutfeedLinkedToInfeed = "outfeed_linked_to_infeed";
        const string m_cfg_XML_DualCavitySystem = "dual_cavity_system";
        const string m_cfg_XML_MachinePartCorrelationMapping = "MachinePartCorrelationMapping";
        const string m_cfg_XML_NumberOfTrendPoints = "number_of_trend_points";
        const string m_cfg_XML_LastN = "last_n";
        const string m_cfg_XML_ShowTotalParts = "show_total_parts";
        const string m_cfg_XML_ShowDefectCount = "show_defect_count";
        const string m_cfg_XML_ShowDefectPercent = "show_defect_percent";
        const string m_cfg_XML_ShowLastNCount = "show_last_n_count";
        const string m_cfg_XML_ShowLastNPercent = "show_last_n_percent";
        const string m_cfg_XML_PartsPerUpdate = "parts_per_update";
        const string m_cfg_XML_TimePerUpdate = "time_per_update";
        /// <summary>
        /// Chart settings come in sets of four, graph type and series/show for charts 1 to 4,
        /// matching the m_SPCGraphType and m_SPCSeriesShow fields.
        /// </summary>
        const string m_cfg_XML_SPCGraphType1 = "SPC_graph_type_for_chart_1";
        const string m_cfg_XML_SPCGraphType2 = "SPC_graph_type_for_chart_2";
        const string m_cfg_XML_SPCGraphType3 = "SPC_graph_type_for_chart_3";
        const string m_cfg_XML_SPCGraphType4 = "SPC_graph_type_for_chart_4";
        const string m_cfg_XML_SPCSeriesShow1 = "SPC_series_or_show_for_chart_1";
        const string m_cfg_XML_SPCSeriesShow2 = "SPC_series_or_show_for_chart_2";
        const string m_cfg_XML_SPCSeriesShow3 = "SPC_series_or_show_for_chart_3";
        const string m_cfg_XML_SPCSeriesShow4 = "SPC_series_or_show_for_chart_4";
        const string m_cfg_XML_EnableRemotePartProgramSwitching = "EnableRemotePartProgramSwitching";
        const string m_cfg_XML_ProgramOnePartID = "ProgramOnePartID";
        const string m_cfg_XML_ProgramTwoPartID = "ProgramTwoPartID";
        const string m_cfg_XML_NumberOfChartPoints = "number_of_SPC_chart_points";
        const string m_cfg_XML_SamplesPerPoint = "number_of_part_samples_per_point";
        const string m_cfg_XML_SampleEveryNthPart = "number_of_part_samples_to_skip";   // 2013-04-18 - new samples_to_skip configurable option
        const string m_cfg_XML_UseInspectionMeanSamplesPerPoint = "use_inspection_mean_samples";
        const string m_cfg_XML_InspectionMeanSamplesPerPoint = "inspection_mean_samples";
        const string m_cfg_XML_ExpectedPartRate = "expected_part_rate";
        const string m_cfg_XML_SaveDefectsInDatabase = "save_defects_in_database";
        const string m_cfg_XML_SaveDefectiveImages = "save_defective_images";
        const string m_cfg_XML_LastPartProgram = "last_part_program";
        const string m_cfg_XML_LastImageFile = "last_image_file";
        const string m_cfg_XML_Sensor = "sensor";
        const string m_cfg_XML_AlarmConfiguration = "alarm_configuration";
        const string m_cfg_XML_ScheduleConfiguration = "schedule_configuration";
        const string m_cfg_XML_SPCReportConfiguration = "spc_report_configuration";
        const string m_cfg_XML_SnapshotSamplingConfiguration = "snapshot_sampling_configuration";
        const string m_cfg_XML_RetroSpecConfiguration = "retrospec_configuration";
        const string m_cfg_XML_FallenBottlesConfiguration = "fallen_bottles_configuration";
        const string m_cfg_XML_CostTrendLabel = "cost_trend_label";
        const string m_cfg_XML_WarningsEnabled = "warnings_enabled";
        // freeze-on-defect configuration
        const string m_cfg_XML_FreezeOnDefect_FreezeMode = "freezeondefect_freezemode";
        const string m_cfg_XML_FreezeOnDefect_TimedRelease = "freezeondefect_timedrelease";
        const string m_cfg_XML_FreezeOnDefect_GraphicsMode = "freezeondefect_graphicsmode";
        const string m_cfg_XML_FreezeOnDefect_PartOrSensorMode = "freezeondefect_partorsensormode";
        const string m_cfg_XML_FreezeOnDefect_AutoSwapImages = "freezeondefect_autoswapimages";
        const string m_cfg_XML_FreezeOnDefect_HideEmptyPockets = "freezeondefect_hideemptypockets";
        const string m_cfg_XML_FreezeOnDefect_LockOnEmptyPockets = "freezeondefect_lockonemptypockets";
        const string m_cfg_XML_SensorImageDefaultEraseColor = "sensor_image_default_erase_color";
        const string m_cfg_XML_HeartbeatInterval = "heartbeat_interval";
        const string m_cfg_XML_DefectRefreshRate = "defect_refresh_rate";
        const string m_cfg_XML_HideRegionsInGrids = "hide_regions_in_grids";
        const string m_cfg_XML_HideRegionsInTree = "hide_regions_in_tree";
        const string m_cfg_XML_HideEnhancementsInGrids = "hide_enhancements_in_grids";
        const string m_cfg_XML_HideEnhancementsInTree = "hide_enhancements_in_tree";
        const string m_cfg_XML_HideEmptyPocketsInStatistics = "hide_empty_pockets_in_statistics";
        const string m_cfg_XML_ShowStatisticsExcludedInspectionsInStatistics= "show_statistics_excluded_inspections_in_statistics";
        // force templates to activeness in the tree.
        const string m_cfg_XML_ForceTemplatesInTree = "force_templates_in_tree";
        const string m_cfg_XML_UseGridWarningLimit = "use_grid_warning_limit";
        const string m_cfg_XML_UseGridErrorLimit = "use_grid_error_limit";
        const string m_cfg_XML_GridWarningLimit = "grid_warning_limit";
        const string m_cfg_XML_GridErrorLimit = "grid_error_limit";
        const string m_cfg_XML_EnableCorrelation = "enable_correlation";
        const string m_cfg_XML_ShowCorrelationValuesInImages = "show_correlation_values_in_images";
        /// <summary>
        /// The correlation forwarding tags: the base setting plus master, auto-reset timeout,
        /// PDX-driven, mode, pocket count and machine part alignment.
        /// </summary>
        const string m_cfg_XML_CorrelationForwarding = "correlation_forwarding";
        const string m_cfg_XML_CorrelationForwardingMaster = "correlation_forwarding_master";
        const string m_cfg_XML_CorrelationForwardingAutoResetTimeout = "correlation_forwarding_auto_reset_timeout";
        const string m_cfg_XML_CorrelationForwardingPDXDriven = "correlation_forwarding_pdx_driven";
        const string m_cfg_XML_CorrelationForwardingMode = "correlation_forwarding_mode";
        const string m_cfg_XML_CorrelationForwardingPDXDrivenPocketCount = "correlation_forwarding_pdx_driven_pocket_count";
        const string m_cfg_XML_CorrelationForwardingMachinePartAlignment = "correlation_forwarding_machine_part_alignment";
        const string m_cfg_XML_GlobalRejectControlWord = "global_reject_control_word";
        const string m_cfg_XML_GlobalControlWord = "global_control_word";
        const string m_cfg_XML_OfflineTimeout = "offline_timeout";
        const string m_cfg_XML_PDXEncoderResolution = "pdx_encoder_resolution";
        const string m_cfg_XML_PDXGeneratedPocket = "pdx_generated_pocket";
        const string m_cfg_XML_PDXPartsPerRev = "pdx_parts_per_rev";
        const string m_cfg_XML_PDXPocketDelaySource = "pdx_pocket_delay_source";
        const string m_cfg_XML_PDXPocketDelayCorrections = "pdx_pocket_delay_corrections";
        const string m_cfg_XML_PDXPartWidthOverride = "pdx_part_width_override";
        const string m_cfg_XML_PDXPocketIndexDisplayOffset = "pdx_pocket_index_display_offset";
        const string m_cfg_XML_AsyncCorrelation = "async_correlation";
        const string m_cfg_XML_AsyncCorrelationMode = "async_correlation_mode";
        const string m_cfg_XML_AsyncCorrelationCalibratedAutoResetCount = "async_correlation_calibrated_auto_reset_count";
        const string m_cfg_XML_AsyncCorrelationPercentOffset = "async_correlation_percent_offset";   // new v1.32
        const string m_cfg_XML_AsyncCorrelationPDE1Delay_pockets = "async_correlation_pde1_delay_pockets";   // new v1.39
        const string m_cfg_XML_MultiZonePartTracking = "MultiZonePartTracking";
        const string m_cfg_XML_AggregateCorrelation = "aggregate_correlation";
        const string m_cfg_XML_MissedPacketsThreshold = "missed_packets_threshold";
        const string m_cfg_XML_MissedPacketsThresholdExplicit = "missed_packets_threshold_explicit";
        const string m_cfg_XML_ExcessiveEncoderRateThreshold = "excessive_encoder_rate_threshold";
        const string m_cfg_XML_ExcessiveEncoderRateConsecutiveTrigger = "excessive_encoder_rate_consecutive_trigger";

        /// <summary>
        /// Word and mask tags whose fields below (m_XIOConfigWord, m_PartPresentMask and the
        /// good/bad masks) are UInt16, so each value must fit in 0 to 65535.
        /// </summary>
        const string m_cfg_XML_XIOConfigWord = "xio_config_word";
        const string m_cfg_XML_PartPresentMask = "part_present_mask";
        const string m_cfg_XML_PartGoodMask = "part_good_mask";
        const string m_cfg_XML_PartBadMask = "part_bad_mask";
        const string m_cfg_XML_PartGoodBadAtRejectSetMaskA = "part_good_bad_at_reject_setmask_a";
        const string m_cfg_XML_PartGoodBadAtRejectSetMaskB = "part_good_bad_at_reject_setmask_b";
        /// <summary>
        /// Equinox and OPTISPEC each have enable and node tags; Equinox also has an installed tag,
        /// giving it three settings to OPTISPEC's two.
        /// </summary>
        const string m_cfg_XML_EquinoxInstalled = "equinox_installed";
        const string m_cfg_XML_EquinoxEnabled = "equinox_enabled";
        const string m_cfg_XML_EquinoxNode = "equinox_node";
        const string m_cfg_XML_OPTISPECEnabled = "optispec_enabled";
        const string m_cfg_XML_OPTISPECNode = "optispec_node";
        const string m_cfg_XML_PartTrackerType = "part_tracker_type";
        const string m_cfg_XML_OfflineSnapInterval = "offline_snap_interval";
        const string m_cfg_XML_LogicalOperationInspectionsEnabled = "logical_operation_inspections_enabled";
        const string m_cfg_XML_AutoLearnEnabled = "auto_learn_enabled";
        const string m_cfg_XML_AutoLearnXIOMask = "auto_learn_xio_mask";
        const string m_cfg_XML_AutoLearnXIODefaultValue = "auto_learn_xio_default_value";
        const string m_cfg_XML_AutoLearnDistributionMaxConsecutiveTramps = "auto_learn_distribution_max_consecutive_tramps";
        const string m_cfg_XML_InspectionSamplingEnabled = "InspectionSamplingEnabled";
        const string m_cfg_XML_ForcedReject = "forced_reject";
        const string m_cfg_XML_RejectTriggerMode = "reject_trigger_mode";

        // new 2.6.1
        const string m_cfg_XML_PartTrackerClosedCommunicationPortTime = "part_tracker_closed_communication_port_time";

        /// <summary>
        /// No access modifier, so these are private by default in C#, like m_ColorIndicatorActive
        /// and m_ColorIndicatorSelection further down.
        /// </summary>
        bool m_warningsEnabled;
        bool m_logicalOperationInspectionsEnabled;

        private string m_Name;
        /// <summary>
        /// The address is held as a 32-bit number rather than text, as are the PDN IO and gateway
        /// addresses below.
        /// </summary>
        private UInt32 m_PartTracker_IPAddress;
        /// <summary>
        /// Revisions are unsigned 32-bit here, while all but one of the revision constants at the
        /// top are signed int.
        /// </summary>
        private UInt32 m_PartTrackerFirmwareRev;
        private UInt32 m_PartTrackerFPGARev;
        private bool m_PartTracker_HasExtendedIOBoard;
        private bool m_PartTracker_HasUltraIOBoard;
        /// <summary>
        /// LightTree_t is the using-alias for RemoteClassLib.ColorIndication.ColorIndicatorTypes,
        /// so this holds one of that enum's values.
        /// </summary>
        private LightTree_t m_lightTree;
        private UInt32 m_PDNIO_IPAddress;
        private UInt32 m_Gateway_IPAddress;
        private int m_NumberOfSensors;
        private int m_NumberOfRejecters;
        private int m_NumberOfServos;
        private ServoProfiles m_ServoProfile;
        private Misc.Intellispec.GroupPartTypeID m_ConfiguredPartType;

        private UInt16 m_UltraIORejecter;

        /// <summary>
        /// Rejecter settings are kept as four numbered fields per kind. The set is fixed at four,
        /// while m_NumberOfRejecters is a plain int with no bound in these declarations.
        /// </summary>
        private int m_RejecterDelay1;
        private int m_RejecterDelay2;
        private int m_RejecterDelay3;
        private int m_RejecterDelay4;
        private int m_RejectConfirmDelay1;
        private int m_RejectConfirmDelay2;
        private int m_RejectConfirmDelay3;
        private int m_RejectConfirmDelay4;

        /// <summary>
        /// Explicit false initializers equal C#'s default for bool, so they do not change the
        /// starting value.
        /// </summary>
        private bool m_RejectConfirmTimeBased1 = false;
        private bool m_RejectConfirmTimeBased2 = false;
        private bool m_RejectConfirmTimeBased3 = false;
        private bool m_RejectConfirmTimeBased4 = false;
        private int m_RejectConfirmGateSize1;
        private int m_RejectConfirmGateSize2;
        private int m_RejectConfirmGateSize3;
        private int m_RejectConfirmGateSize4;
        private int m_RejectConfirmSensorFilter1;
        private int m_RejectConfirmSensorFilter2;
        private int m_RejectConfirmSensorFilter3;
        private int m_RejectConfirmSensorFilter4;
        /// <summary>
        /// A single int is kept for reject-confirm input inversion, under the tag whose text ends
        /// in "invertArr".
        /// </summary>
        private int m_RejectConfirmInputInvert;
        /// <summary>
        /// Starts at 1 instead of the int default of 0, so an object nothing else assigns reports a
        /// limit of 1.
        /// </summary>
        private int m_RejectConfirmSensorBlockedLimit = 1;
        private bool m_RejectConfirmSimulatedMode = false;
        /// <summary>
        /// Dwell times are UInt16 while the delays above are int, so a dwell can be neither
        /// negative nor above 65535.
        /// </summary>
        private UInt16 m_RejecterDwell1;
        private UInt16 m_RejecterDwell2;
        private UInt16 m_RejecterDwell3;
        private UInt16 m_RejecterDwell4;
        private UInt16 m_GoodPartDwell1;
        private UInt16 m_GoodPartDwell2;
        private UInt16 m_GoodPartDwell3;
        private UInt16 m_GoodPartDwell4;

        /// <summary>
        /// Every adaptive reject setting is UInt16, and the four turn-on times are numbered 0 to 3
        /// like their tags.
        /// </summary>
        private UInt16 m_AdaptiveRejectDelayType;
        private UInt16 m_RejectDwellBase;
        private UInt16 m_AdaptiveRejectMaxDevFromCalibSpeed;
        private UInt16 m_AdaptiveRejectMaxEncoderFrequency;
        private UInt16 m_AdaptiveRejectTurnOnTime0;
        private UInt16 m_AdaptiveRejectTurnOnTime1;
        private UInt16 m_AdaptiveRejectTurnOnTime2;
        private UInt16 m_AdaptiveRejectTurnOnTime3;
        private UInt16 m_CalibrationSpeed;

        /// <summary>
        /// m_RejectFirstParts goes with m_NumberOfFirstPartsToReject and m_RejectFirstPartsRejecter
        /// further down; the count and rejecter are separate fields, so they hold values even while
        /// the flag is false.
        /// </summary>
        private bool m_rejectMissedResults;
        private bool m_RejectFirstParts;

        bool m_ColorIndicatorActive;
        /// <summary>
        /// Holds the integer form of the selection described at the ColorIndicatorSelection tag, as
        /// a 32-bit unsigned value.
        /// </summary>
        UInt32 m_ColorIndicatorSelection;

        private bool m_SkipNextParts;
        // Added 03/09/15
        private bool m_SkipStatisticsProcessing;
        /// <summary>
        /// No initializer, so it is null until assigned; readers must handle null as well as an
        /// empty name.
        /// </summary>
        private string m_SkipNextPartsReportFilename;
        /// <summary>
        /// Starts true, unlike the neighbouring skip flags, which start false by the bool default.
        /// </summary>
        private bool m_SkipConsecutiveDefectProcessing = true;

        private bool m_ForceRejectParts;

        private bool m_GenerateReport;
        private bool m_GeneratedReportKeepFilename;
        private int m_ReportTypeSelectedIndex;

        private int m_RejecterForForcedReject;
        private int m_NumberOfPartsToSkip;
        private int m_SkipNextPartsEIO_Pin;

        private int m_NumberOfFirstPartsToReject;
        private int m_RejectFirstPartsRejecter;

        private bool m_groupPriorityLevelEnable;
        private bool m_RejecterUnitsMS;

        // 2.3.5 PT Simulation parms
        private int m_PartTrackerSimulatedPartRate;
        private int m_PartTrackerSimulatedEncoderRate;
        private int m_PartTrackerSimulatedEncoderResolution;
        /// <summary>
        /// With no initializer this holds the enum's zero value until something assigns it.
        /// </summary>
        private PartTrackerHWSimulationTypes m_PartTrackerSimulationType;

        private float m_BeltSpeed;

        private CorrelationForwarding_t m_CorrelationForwarding;
        private int m_CorrelationForwardingAutoResetTimeout;
        private int m_CorrelationForwardingMachinePartAlignment;
        private int m_CorrelationForwardingPDXDrivenPocketCount;

        private int m_NumberOfMachineParts;
        /// <summary>
        /// No initializer, so null until assigned; its length is not tied to m_NumberOfMachineParts
        /// in these declarations.
        /// </summary>
        private string[] m_MachinePartName;
        private static Misc.Delegates.Initializer<MachinePartCorrelationMapping[]> i;
        private static Misc.Delegates.Initializer<MachinePartCorrelationMapping[]> j;

        private int m_NumberOfTrendPoints;
        private int m_LastN = 100;   // (the window of the statistics grids, 046's StatisticsDataGrid)

        private bool m_ShowTotalParts;
        private bool m_ShowDefectCount;
        private bool m_ShowDefectPercent;
        private bool m_ShowLastNCount;
        private bool m_ShowLastNPercent;

        private int m_PartsPerUpdate;
        /// <summary>
        /// The stored tag "time_per_update" carries no unit; the field name says seconds.
        /// </summary>
        private int m_TimePerUpdate_seconds;


        /// <summary>
        /// Four graph types and four series/show values, one per chart numbered 1 to 4.
        /// </summary>
        private int m_SPCGraphType1;
        private int m_SPCGraphType2;
        private int m_SPCGraphType3;
        private int m_SPCGraphType4;
        private int m_SPCSeriesShow1;
        private int m_SPCSeriesShow2;
        private int m_SPCSeriesShow3;
        private int m_SPCSeriesShow4;




        private int m_NumberOfChartPoints;
        private int m_SamplesPerPoint;
        /// <summary>
        /// Stored under the tag text number_of_part_samples_to_skip, which differs from this
        /// field's name.
        /// </summary>
        private int m_SampleEveryNthPart;   // 2013-03-06 - sampling
        private bool m_UseInspectionMeanSamplesPerPoint;
        private int m_InspectionMeanSamplesPerPoint;
        private int m_ExpectedPartRate;

        private bool m_SaveDefectsInDatabase;
        private bool m_SaveDefectiveImages;

        // 2011-06-21 - config variables incorporating REMOTE_PART_PROGRAM_SELECTION_VERSION (372) firmware changes:
        private bool m_EnableRemotePartProgramSwitching;
        /// <summary>
        /// The two part IDs are plain ints with no range check in these declarations.
        /// </summary>
        private int m_ProgramOnePartID;
        private int m_ProgramTwoPartID;

        // stash the name of the last part program written to the PT
        // and the last image file pointed to, so that on software restart or similar we can 
        // force a reload of these by resetting the filename string in the remote PTImage class
        // so that next grab or program transfer action will cause the network IO
        private string m_LastPartProgram;
        private string m_LastImageFile;

        /// <summary>
        /// Arrays with no initializer are null until assigned, so they must be created before any
        /// element is read.
        /// </summary>
        private SensorConfiguration[] m_SensorConfiguration;
        private ServoConfiguration[] m_ServoConfiguration;
        private AlarmConfiguration m_AlarmConfiguration;
        private ScheduleConfiguration m_ScheduleConfiguration;
        private DiverterConfiguration m_DiverterConfiguration;
        private ForcedRejectConfiguration m_ForcedRejectConfiguration;

        // sleazy, slow temp variables for customer acceptance.  used for machine part to correlation number mapping.
        private int m_MP1Index;
        private int m_MP2Index;
        private int m_MP3Index;
        private int m_MP4Index;
        /// <summary>
        /// Arrays rather than numbered fields, unlike the rejecter settings; both are null until
        /// assigned.
        /// </summary>
        private int[] m_CorrelationNumber;
        private int[] m_CorrelationOffset;
        private bool m_OutfeedTransferSequential;
        private bool m_OutfeedLinkedToInfeed;
        private bool m_DualCavitySystem;
        // end temp sleaze


        // frozen on defect.  2/16/2018
        private string m_CostTrendLabel;
        /// <summary>
        /// Written with full RemoteClassLib names because the file has no using directive for
        /// RemoteClassLib, only the static import of PartTrackerCommands.
        /// </summary>
        private RemoteClassLib.ImageCommands.FOD_FreezeMode m_FreezeOnDefect_FreezeMode;
        private int m_FreezeOnDefect_TimedRelease;
        private RemoteClassLib.ImageCommands.FOD_GraphicsMode m_FreezeOnDefect_GraphicsMode;
        private RemoteClassLib.ImageCommands.FOD_PartOrSensorMode m_FreezeOnDefect_PartOrSensorMode;
        private bool m_FreezeOnDefect_AutoSwapImages;
        private bool m_FreezeOnDefect_LockOnEmptyPockets;

        // heartbeat to board on part tracker version 1.70.  2/18/2019
        private int m_HeartbeatInterval;

        // auto defect refresh on lane configuration.  2/26/2019
        private int m_DefectRefreshRate = 1;   // (its setting's least value: the display timer refreshes the defect images every n-th tick)

        // make these viewing defaults lane-configurable.
        private bool m_HideRegionsInGrids;
        private bool m_HideRegionsInTree;
        private bool m_HideEnhancementsInGrids;
        private bool m_HideEnhancementsInTree;
        private bool m_ShowStatisticsExcludedInspectionsInStatistics;
        // force templates to activeness in the tree.
        private bool m_ForceTemplatesInTree;

        // product warning limit
        private bool m_UseGridWarningLimit;
        private bool m_UseGridErrorLimit;
        /// <summary>
        /// Limit values are kept apart from their Use flags, so turning a flag off leaves its
        /// number in place.
        /// </summary>
        private float m_GridWarningLimit;
        private float m_GridErrorLimit;


        private bool m_EnableCorrelation;
        private bool m_ShowCorrelationValuesInImages;
        /// <summary>
        /// Control, timeout and width values are UInt16, so each is limited to 0 to 65535.
        /// </summary>
        private UInt16 m_GlobalRejectControlWord;
        private UInt16 m_GlobalControlWord;
        private UInt16 m_OfflineTimeout;
        private bool m_PDXGeneratedPocket;
        private RemoteClassLib.PDX_PocketDelaySource m_PDXPocketDelaySource;
        private UInt16 m_PDXPartWidthOverride;
        /// <summary>
        /// Signed int, so the display offset may be negative, unlike the UInt16 PDX width override
        /// above it.
        /// </summary>
        private int m_PDXPocketIndexDisplayOffset;
        private AsyncCorrelationMode_t m_AsyncCorrelationMode;
        /// <summary>
        /// Unsigned 32-bit count, so it cannot go below zero.
        /// </summary>
        private UInt32 m_AsyncCorrelationCalibratedAutoResetCount;
        private UInt16 m_AsyncCorrelationPDE1Delay_pockets;
        private bool m_MissedPacketsThresholdExplicit;
        private UInt16 m_XIOConfigWord;
        private UInt16 m_PartPresentMask;
        private UInt16 m_PartGoodMask;
        private UInt16 m_PartBadMask;
        private UInt16 m_PartGoodBadAtRejectSetMaskA;
        private UInt16 m_PartGoodBadAtRejectSetMaskB;
        private bool m_EquinoxInstalled;
        private bool m_EquinoxEnabled;
        /// <summary>
        /// Node names are strings with no initializer, null until assigned.
        /// </summary>
        private string m_EquinoxNode;
        private bool m_OPTISPECEnabled;
        private string m_OPTISPECNode;
        private PartTracker_t m_PartTrackerType;
        private int m_OfflineSnapInterval;
        private bool m_AutoLearnEnabled;
        private int m_AutoLearnXIOMask;
        private int m_AutoLearnXIODefaultValue;
        private int m_AutoLearnDistributionMaxConsecutiveTramps;
        private bool m_InspectionSamplingEnabled;
        // Describes whether the reject should trigger on a pocket (legacy) or a time tick.
        private Misc.Intellispec.RejectTriggerMode m_rejectTriggerMode;
        private bool m_isRejectorAirPressureFaultSignalsFeatureEnabled;


        /// <summary>
        /// Creates the shared object on the first call and returns that same object on every later
        /// call. s_instance is static, so the object lasts as long as the process unless something
        /// reassigns the field.
        /// </summary>
        public static LaneConfiguration Instance()
        {
            // The null test makes creation lazy: nothing is built until the first request.
            if (s_instance == null)
            {
                s_instance = new LaneConfiguration();
            }

            return s_instance;
        }

        /// <summary>
        /// Private; true exactly when this object's LaneID equals
        /// Misc.Intellispec.GlobalSettings.LaneID. Example: with a global LaneID of 2, an object
        /// for lane 2 gives true and one for lane 1 gives false.
        /// </summary>
        private bool MaySetStaticGlobals
        {
            get
            {
                return this.LaneID == Misc.Intellispec.GlobalSettings.LaneID;
            }
        }

        /// <summary>
        /// Any CorrelationForwarding value other than Disabled counts as forwarding, so every mode,
        /// including one added to the enum later, makes this return true.
        /// </summary>
        public bool HasCorrelationForwarding
        {
            get
            {
                return CorrelationForwarding != CorrelationForwarding_t.Disabled;
            }
        }
    }
}
