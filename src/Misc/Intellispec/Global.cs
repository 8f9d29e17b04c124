/*
 * Declares enums shared by the program's processes, several of which give extra names to one
 * value. An alias such as OnLine = Online is the same constant, so either spelling compares equal,
 * casts to the same int and parses back, but ToString on that value may return any of its names.
 * ProfRegion runs from 0 without gaps and ends in a count member, so its values can index arrays.
 * massSensorConfiguration is the one enum here that sets every number explicitly and names no
 * member zero.
 */
namespace Misc.Intellispec
{
    ///================================================================================
    public enum OnlineState
    {
        /// <summary>
        /// Zero is what a new field or default(OnlineState) holds, so a state never assigned reads
        /// as _undefined rather than Offline (1).
        /// </summary>
        _undefined = 0,
        Offline,
        Online,
        TransitionToOnline,
        TransitionToOffline,
        // Online, as the extended I/O's system state tells a lane in production from one being checked out.
        CheckingOutLaneAndConnected = Online, ProductionLaneAndConnected = Online,
        // The names Lane_GUI's files (028) give these states.
        OnLine = Online, OffLine = Offline, ONLINE = Online, OFFLINE = Offline,
        /// <summary>
        /// These aliases share 3 and 4 with the transition states, so a switch cannot list both
        /// GOING_ONLINE and TransitionToOnline as case labels: duplicate constant labels do not
        /// compile.
        /// </summary>
        GOING_ONLINE = TransitionToOnline, GOING_OFFLINE = TransitionToOffline, GoingOnline = TransitionToOnline, GoingOffline = TransitionToOffline,
        // OnlinePreferred: the state 028's designer starts the lane's traffic light in; the lane starts offline.
        Running = Online, OnlinePreferred = Offline,
        /// <summary>Online with inspection disabled (System_Overview counts it as online on its traffic light).</summary>
        ONLINE_DISABLED
    }

    ///================================================================================
    public enum PixelEncodingTypes
    {
        /// <summary>
        /// None at zero is the value an uninitialised encoding field holds.
        /// </summary>
        None = 0,
        Mono8,
        RGGB,
        BGGR,
        // The names the discovery library (006) gives them: 8-bit grayscale, 32-bit RGB, the GBRG tile.
        Standard8bit = Mono8,
        Mono = Mono8,
        Color,
        BayerGB,
        // Names the callers use.
        RedGreenBlue = Color,
    }

    ///================================================================================
    public enum ProcessType
    {
        /// <summary>
        /// RT is 0, so it is the default ProcessType when none is set.
        /// </summary>
        RT = 0,
        GUI,
        SystemOverview
    }

    ///================================================================================
    public enum ProfRegion
    {
        /// <summary>
        /// _undefined takes slot 0 of any array indexed by region, so named regions start at index
        /// 1.
        /// </summary>
        _undefined = 0,
        DBConfigManager_InspectionAddOrUpdate,
        DBConfigManager_InspectionTypeAddOrUpdate,
        DBConfigManager_PartProgramAddOrUpdate,
        FormRetroSpec_New,
        FormRetroSpec_InitializeComponent,
        FormRetroSpec_LoadIcons,
        FormRetroSpec_SetIcons,
        FormRetroSpec_SerializeOptions,
        FormRetroSpec_DeserializeOptions,
        FormRetroSpec_OnLoad,
        FormRetroSpec_LaunchEditInspection,
        FormRetroSpec_LaunchEditInspectionTemplate,
        FormRetroSpec_LaunchEditorSet,
        FormRetroSpec_ShowInspectionEditor,
        FormRetroSpec_PopulateContextMenus,
        FormRetroSpec_InitializeRetroSpec,
        FormRetroSpec_Event_PropertyChanged,
        FormRetroSpec_Event_SelectPart,
        FormRetroSpec_SendDataToRealTime,
        FormRetroSpec_GetRetroSpecResults,
        FormRetroSpec_UpdateData,
        RetroSpecGraph_New,
        RetroSpecGraph_NewA,
        RetroSpecGraph_NewB,
        RetroSpecGraph_NewC,
        RetroSpecGraph_InitializeRetroSpec,
        RetroSpecGraph_RefreshGraphs,
        RetroSpecGraph_RefreshLimitMarkers,
        RetroSpecGraph_UpdateData,
        UcEditInspection_New,
        UcEditInspection_Create1,
        XPG_OnPropertyChanged,
        XPG_PropertyChanged_PG,
        XPG_PropertyChanged_ucEditInspection,
        XPG_RefreshModifiedAppearance,
        XPG_RefreshCachedCurrentDisplayed,
        XPG_WalkTree,
        XPG_WalkNodeSet,
        XPGSlaves_ApplySlavesPropertiesAppearances,
        ImageControl_DisplayImage,
        PartProgramWizard_OpenDialog,
        PartProgramWizard_New,
        PartProgramWizard_ShowDialog,
        PartProgramWizard_OnLoad,
        InspectionManager_SaveViaPSerialization,
        InspectionManager_MoveInspection,
        InspectionManager_UpdateTreeState,
        InspectionManager_SavePart,
        InspectionManager_AddPartProgramToDefectDatabase,
        InspectionPartProgram_MoveInspection,
        InspectionEditor_OpenDialog,
        InspectionEditor_New,
        InspectionEditor_ShowDialog,
        InspectionWizard_OpenDialog,
        InspectionWizard_New,
        InspectionWizard_ShowDialog,
        InspectionWizard_New_1,
        InspectionWizard_New_2,
        InspectionWizard_New_3,
        InspectionWizard_New_4,
        InspectionWizard_New_5,
        InspectionWizard_New_6,
        InspectionWizard_New_7,
        InspectionWizard_New_8,
        InspectionWizard_New_9,
        InspectionWizard_New_10,
        InspectionWizard_Load,
        InspectionWizard_OnShow,
        InspectionWizard_ShownEvent,
        InspectionWizard_UpdateRestrictionList,
        PartTreeView_Event_MoveAfter,
        PartTreeView_GetInspectionList,
        PartTreeView_UpdateTreeList,
        PopupDialogBase_New1,
        ResizableWizardBase_New_1,
        ResizableWizardBase_New_2,
        ResizableWizardBase_SetWizardName,
        ResizableWizardBase_Configure,
        PShadowForm_CreateBackgroundImage,
        PShadowForm_CreateBlendTransitions,
        PShadowForm_AssignBackgroundImage,
        InspectionBase_TransmitSetupEdit,
        InspectionEditCommands_LoadSingleDefectImageOnly,
        InspectionEditCommands_LoadSingleDefectIntoEditDataSet,
        InspectionEditCommands_LoadLockedImageEditDataSet,
        InspectionEditCommands_OpenEditSession,
        InspectionEditCommands_RunInspectionTiming,
        InspectionEditCommands_SelectPart,
        ImageCommands_PauseSensorFOD,
        ImageCommands_SetSensorsPausedFOD,
        PSerialization_Document_Declare_2,
        PSerialization_Document_DeclareSectionType,
        PSerialization_SectionType_DeclareSection,
        PSerialization_Section_Serialize,
        PSerialization_Document_Save_1,
        PSerialization_Document_Save_2,
        PSerialization_Document_SectionType_WriteXml_BodyPart,
        PSerialization_Document_Section_Write,
        PSerialization_TypeNameTree_RegisterType,
        PSerialization_VariableTree_FindCandidateMembers,
        PSerialization_VariableTree_CreateCreationInfo,
        PSerializationNode_WrTree_FormattedWriter_WriteAll,
        PSerializationNode_WrTree_Factory_CreateTree,
        PSerializationNode_WrTree_Factory_CreateChildren,
        ProgressBarManager_Report,
        RejectImages_ChangeSelectedInspection,
        RejectImages_ConfigureVisibilities,
        RejectImages_ReportResults,
        RejectImages_RunInspections,
        RejectImages_UpdateSensorDefectViewer,
        RejectImages_UpdateSensorDefectViewer_R1,
        RejectImages_UpdateSensorDefectViewer_R2,
        RejectImages_UpdateSensorSelection,
        LaneGUI_SensorButtonLeftClicked,
        LaneGUI_OnViewChanged,
        LaneGUI_SingleSensorView_SelectionChanged,
        LaneGUI_OpenSensorView,
        LaneGUI_ReturnFromSensorView,
        LaneGUI_ConfigureSensorView,
        LaneGUI_UpdateLaneDisplayData,
        LaneGUI_UpdateSensorDisplayData,
        LaneGUI_DoLayout,
        ConfigureSingleSensorView_RejectImages,
        /// <summary>
        /// Counting from _undefined at 0, GenericRegion_01 is 124 and GenericRegion_39 is 162.
        /// </summary>
        GenericRegion_01,
        GenericRegion_02,
        GenericRegion_03,
        GenericRegion_04,
        GenericRegion_05,
        GenericRegion_06,
        GenericRegion_07,
        GenericRegion_08,
        GenericRegion_09,
        GenericRegion_10,
        GenericRegion_11,
        GenericRegion_12,
        GenericRegion_13,
        GenericRegion_14,
        GenericRegion_15,
        GenericRegion_16,
        GenericRegion_17,
        GenericRegion_18,
        GenericRegion_19,
        GenericRegion_20,
        GenericRegion_21,
        GenericRegion_22,
        GenericRegion_23,
        GenericRegion_24,
        GenericRegion_25,
        GenericRegion_26,
        GenericRegion_27,
        GenericRegion_28,
        GenericRegion_29,
        GenericRegion_30,
        GenericRegion_31,
        GenericRegion_32,
        GenericRegion_33,
        GenericRegion_34,
        GenericRegion_35,
        GenericRegion_36,
        GenericRegion_37,
        GenericRegion_38,
        GenericRegion_39,
        Analysis_DoLayout,
        C_EVENT_PROC_NOTIFY_PROP_CHANGED,
        ConfigSingleSensorRejectImages,
        ConfigureSingleSensorView,
        Erc_SmpCloned,
        Event_SensorButtonMouseClick,
        Event_SingleSensorView_SelectionChanged,
        Lane_UpdateLaneDisplayData,
        Lane_UpdateSensorDisplayData,
        OPEN_SENSORVIEW,
        Op_ktg0,
        PG_Mod_Appearance,
        PG_Paint_Prop_Changed,
        PG_Prop_Chg_Hand,
        RRRFCCI,
        RRRFCM,
        SaveData,
        Timing_Frm_GUI_ReturnFromSensorView,
        UPDATING_VIEW,
        editInspectionTemplateCreationAndOpening,
        editInspectionTemplateNewInspectionEditorDialog,
        editInspectionTemplateShowDialog,
        op_nsw0,
        /// <summary>
        /// Appending a member here raises _count by one; inserting one further up also shifts the
        /// number of every later member, so numbers stored or exchanged elsewhere would then name
        /// different regions.
        /// </summary>
        op_tt0,
        /// <summary>
        /// _count must stay last: its value equals the number of members before it (here 187), so
        /// it can size per-region arrays indexed by the enum value, and any member added after it
        /// would fall outside such an array.
        /// </summary>
        _count
    }

    ///================================================================================
    public enum RejectTriggerMode
    {
        /// <summary>
        /// SensorBased at 0 is the mode a default value carries; the others follow as 1 to 3 and
        /// NoUsed is 4.
        /// </summary>
        SensorBased = 0,
        RejectOnFirstTrigger,
        RejectOnLastTrigger,
        RejectOnAllTriggers,
        /// <summary>No reject system is used.</summary>
        NoUsed
    }

    ///================================================================================
    public enum RetroLimitsMode2
    {
        /// <summary>
        /// Inclusive is 0 and the default; AboveLimitGood and BelowLimitGood are 2 and 3, and the
        /// two modes below are 4 and 5.
        /// </summary>
        Inclusive = 0,
        Exclusive,
        AboveLimitGood,
        BelowLimitGood,
        // The modes the result interpreter checks for, where a failure enters the detection zone.
        IgnoreLimits_IgnoreLocation,
        MinMaxOnly_IgnoreLocation
    }

    ///================================================================================
    public enum RetroSpecSetIndex
    {
        /// <summary>
        /// RetroSetA is 0 and RetroSetB is 1, so a cast to int gives a position in a two-entry
        /// collection.
        /// </summary>
        RetroSetA = 0,
        RetroSetB
    }

    ///================================================================================
    public enum SensorTypeNode
    {
        /// <summary>
        /// _undefined at 0 marks a sensor type never set; Camera is 1 and Scalar 2.
        /// </summary>
        _undefined = 0,
        Camera,
        Scalar
    }

    ///================================================================================
    public enum UnitsDisplay
    {
        /// <summary>
        /// Terse (0) is the default, and most alias names below map to it, so all of them display
        /// alike.
        /// </summary>
        Terse = 0,
        Verbose,
        Symbol,
        // The names the callers use for the same styles
        Abbreviated = Terse, AbrEng = Terse, Abbrev = Terse, Abbreviation = Terse, Short = Terse, ShortName = Terse,
        Plot = Terse, Working = Terse, Original = Terse, CoordinateSuffix = Terse,
        /// <summary>
        /// LongName, Long and Length all equal Verbose (1); Symbol (2) has no alias.
        /// </summary>
        LongName = Verbose, Long = Verbose, Length = Verbose,
    }

    ///================================================================================
    public enum massSensorConfiguration
    {
        /// <summary>
        /// No member is 0, so default(massSensorConfiguration) holds an unnamed value, and casting
        /// an int other than 10, 11 or 42 gives a value Enum.IsDefined rejects.
        /// </summary>
        Base = 10,
        Sidewall = 11,
        Nylon = 42
    }

    ///================================================================================
    public enum sensorSampleRate
    {
        /// <summary>
        /// R2500 is 0 and the default; the aliases below share 0 and 1 with R2500 and R5000.
        /// </summary>
        R2500 = 0,
        R5000,
        /// <summary>
        /// SampleRate_5_Hz is 2 and has no alias.
        /// </summary>
        SampleRate_5_Hz,
        // Names the callers use.
        sensorSampleRate_2500Hz = R2500, sensorSampleRate_5000Hz = R5000,
    }
}
