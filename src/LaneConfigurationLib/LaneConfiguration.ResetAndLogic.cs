/*
 * Resets, post-processes and queries a lane configuration. Reset rebuilds a configuration in
 * place: it copies every writable instance field from a private defaults instance that holds only
 * field-initializer values, then gives the arrays and sections new objects. PostLoad then runs the
 * loaded machine part count back through its setter and lets the fallen bottles section read the
 * finished configuration. Most feature tests compare the low 12 bits of PartTrackerFirmwareRev
 * with a version constant, so that one field switches many code paths. The rest are accessors over
 * the m_ fields, plus builders that copy the current values into correlation and extended I/O
 * messages.
 */
using System;
using System.Reflection;
using ConstantsLib;
using Misc.Intellispec;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The rest of the lane configuration: the shared instance, Reset and PostLoad around Load,
    /// Save for the lane loaded, the firmware feature tests and the properties of the remaining
    /// settings.
    /// </summary>
    public partial class LaneConfiguration
    {
        /// <summary>Whether this lane forwards correlation to (master) or takes it from (slave) the next lane.</summary>
        public enum CorrelationForwarding_t
        {
            /// <summary>
            /// Off and Disabled are one value, 0, and the other members count up from it, so
            /// SlaveNormal is 1 and MasterHybridDriven is 7. Inserting a member shifts every later
            /// value, and Enum.ToString may give either name for 0.
            /// </summary>
            Off = 0,
            Disabled = Off,
            SlaveNormal,
            MasterNormal,
            SlavePDXDriven,
            MasterPDXDriven,
            SlaveHybridDriven,
            MasterHybridDriven
        }

        /// <summary>Where asynchronous correlation comes from.</summary>
        public enum AsyncCorrelationMode_t
        {
            /// <summary>
            /// Disabled and Off share 0 and the rest count up, External 1 to Aggregate 6, so the
            /// order of members fixes their values.
            /// </summary>
            Disabled = 0,
            Off = Disabled,
            External,
            Internal,
            ExtendedIO,
            MultiZoneAutoBoundaries,
            Aggregate
        }

        /// <summary>The kind of part tracker the lane has.</summary>
        public enum PartTracker_t
        {
            /// <summary>
            /// Each member's value is its position, from TwoChannelPartTracker at 0 to
            /// PartTracker_NullDevice at 16. The two aliases add names, not values: kNoTracker
            /// equals PartTracker_NullDevice and TWO_MINUS_CHANNEL_PART_TRACKER equals
            /// TwoChannelPartTracker, so ToString may return either name for those values.
            /// </summary>
            TwoChannelPartTracker,
            EightChannelPartTracker,
            Intelli,
            Gem5,
            GateLeakDetector,
            AutomaticClosureInspect,
            ClosurePinhole,
            HighSpeedInductive,
            MachineEncoder,
            Legacy3601,
            PanasonicAtomProNPM,
            STI,
            Small,
            Large,
            Master,
            Type2,
            PartTracker_NullDevice,
            // the names Lane_GUI's main window and go online give two of them
            kNoTracker = PartTracker_NullDevice,
            TWO_MINUS_CHANNEL_PART_TRACKER = TwoChannelPartTracker
        }

        /// <summary>The most servos a lane has.</summary>
        public const int MaxServos = 4;

        private static LaneConfiguration s_instance;

        /// <summary>The field values of a configuration before anything is set (see Reset).</summary>
        private static readonly LaneConfiguration s_defaults = new LaneConfiguration(false);

        /// <summary>Builds the defaults: each field at its initializer's value, or the language default.</summary>
        private LaneConfiguration(bool reset)
        {
            // Only a true argument runs Reset; s_defaults is built with false, so it keeps just
            // the initializer values that Reset later copies from.
            if (reset) Reset();
        }

        /// <summary>
        /// Puts every setting back to its default (the lane id stays): the sensors, servos,
        /// machine parts, alarms and the other sections start anew.
        /// </summary>
        public void Reset()
        {
            // Copies every public and private instance field from s_defaults. For a reference
            // field this copies the reference, so both configurations point at one object until
            // the steps below give this one a new object.
            foreach (FieldInfo field in typeof(LaneConfiguration).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                // Readonly fields keep their values. The backing field of the LaneID auto-property
                // is skipped by its name so the lane id survives; renaming LaneID or giving it a
                // field of its own would change that match.
                if (!field.IsInitOnly && (field.Name != "<LaneID>k__BackingField"))
                    field.SetValue(this, field.GetValue(s_defaults));
            }
            // Takes the current global warnings option instead of the default. It writes the field
            // directly, not through WarningsEnabled, so nothing is written back to WarningsOption.
            m_warningsEnabled = WarningsOption._Enabled;

            // From here the sensor, servo and machine part arrays and the sections get new
            // objects, so edits to this configuration do not reach the objects s_defaults holds;
            // there is one SensorConfiguration for each of the GUIRTConsts.MAX_SENSORS slots.
            m_SensorConfiguration = new SensorConfiguration[GUIRTConsts.MAX_SENSORS];
            for (int i = 0; i < m_SensorConfiguration.Length; i++)
                m_SensorConfiguration[i] = new SensorConfiguration();
            // Servos are numbered from 1: slot 0 gets ServoConfiguration(1) and slot 3 gets
            // ServoConfiguration(4).
            m_ServoConfiguration = new ServoConfiguration[MaxServos];
            for (int i = 0; i < m_ServoConfiguration.Length; i++)
                m_ServoConfiguration[i] = new ServoConfiguration(i + 1);
            // The machine part arrays have MPIndex.MaxCount slots and start empty: null names and
            // zero correlation numbers and offsets.
            m_MachinePartName = new string[MPIndex.MaxCount];
            m_CorrelationNumber = new int[MPIndex.MaxCount];
            m_CorrelationOffset = new int[MPIndex.MaxCount];
            // This array is refilled, not reallocated, so it keeps the length the field copy left;
            // each slot gets a new mapping with default values.
            for (int i = 0; i < m_machinePartCorrelationMapping.Length; i++)
                m_machinePartCorrelationMapping[i] = new MachinePartCorrelationMapping();
            // Same length as the defaults' array, with every element zero.
            m_pdx_pocketDelayCorrections = new int[s_defaults.m_pdx_pocketDelayCorrections.Length];

            m_AlarmConfiguration = new AlarmConfiguration();
            m_ScheduleConfiguration = new ScheduleConfiguration();
            m_DiverterConfiguration = new DiverterConfiguration();
            m_ForcedRejectConfiguration = new ForcedRejectConfiguration();
            // The fallen bottles section is reset in place rather than replaced by a new object.
            m_fallenBottlesConfiguration.Reset();
        }

        /// <summary>Applies what was loaded to the lane's machine part count and to the sections that depend on the rest.</summary>
        private void PostLoad()
        {
            // Sends the loaded count back through the NumberOfMachineParts setter, so whatever
            // that setter applies also happens to a loaded value. The fallen bottles section runs
            // afterwards, so it reads the configuration with the count already applied.
            NumberOfMachineParts = m_NumberOfMachineParts;
            m_fallenBottlesConfiguration.PostLoadLaneConfig(this);
        }

        /// <summary>Saves the configuration of the lane loaded (see Save(int, bool)).</summary>
        public bool Save()
        {
            // Saves under this configuration's own LaneID and passes false as the second argument.
            return Save(LaneID, false);
        }

        /// <summary>Firmware features: the part tracker's revision (its low 12 bits) reaches the feature's version.</summary>
        private bool FirmwareReaches(int version)
        {
            // Only the low 12 bits count. A revision of 0x3105 is taken as 0x105, which is 261, so
            // it reaches any version of 261 or less; higher bits never affect a feature test.
            return (PartTrackerFirmwareRev & 0xFFF) >= version;
        }

        public bool IsNewSimulatedPartTracking()
        {
            return FirmwareReaches(NEW_PP_ENCODER_SIMULATION_FIRMWARE_VERSION);
        }

        public bool IsMaxEncoderFrequencyLogic()
        {
            return FirmwareReaches(ADAPTIVE_REJECT_MAX_ENCODER_FREQ_FIRMWARE_VERSION);
        }

        public bool IsInternalAsynchronousCorrelationLogic()
        {
            return FirmwareReaches(INTERNAL_ASYNCHRONOUS_CORRELATION_FW_VERSION);
        }

        /// <summary>
        /// Builds a new generator from the current machine part count on every read, so it follows
        /// later changes to NumberOfMachineParts.
        /// </summary>
        public MPIndex.Generator MPLocalIndex { get { return new MPIndex.Generator(NumberOfMachineParts); } }

        public MPJoseIndex MPJoseIndex(MPNormalIndex normalIndex)
        {
            // Returns the index's own JoseIndex and reads nothing from this configuration.
            return normalIndex.JoseIndex;
        }

        /// <summary>
        /// Treats the int as a normal index and converts it through the MPNormalIndex overload.
        /// </summary>
        public MPJoseIndex MPJoseIndex(int normalIndex) { return MPJoseIndex((MPNormalIndex)normalIndex); }

        /// <summary>The lane's machine part correlation as the real-time process takes it (RemoteCommands.SetCorrelation).</summary>
        public unsafe RemoteClassLib.RemoteCommands.CorrelationSetup GetBaseCorrelationSetup()
        {
            // Fills every slot up to MPIndex.MaxCount, not only the NumberOfMachineParts in use,
            // so slots past the count carry whatever the arrays hold there.
            var setup = new RemoteClassLib.RemoteCommands.CorrelationSetup();
            setup.EnableCorrelation = EnableCorrelation;
            setup.NumberOfMachineParts = NumberOfMachineParts;
            for (int i = 0; i < MPIndex.MaxCount; i++)
            {
                // A null correlation number array, or one too short, gives 0 for each slot it
                // lacks.
                setup.CorrelationNumber[i] = (CorrelationNumber != null && i < CorrelationNumber.Length) ? CorrelationNumber[i] : 0;
                MachinePartCorrelationMapping mapping = (_MPCorrelationMapping != null && i < _MPCorrelationMapping.Length) ? _MPCorrelationMapping[i] : null;
                // A slot with no mapping sends -1 as its fixed index for unknown and 0 for last
                // index means unknown; that flag goes as a byte, 1 or 0.
                setup.FixedIndexForUnknown[i] = (mapping != null) ? mapping._FixedIndexForUnknown : -1;
                setup.LastIndexMeansUnknown[i] = (byte)((mapping != null && mapping._LastIndexMeansUnknown) ? 1 : 0);
            }
            return setup;
        }

        /// <summary>
        /// These return the live arrays and sections, not copies, so callers edit the configuration
        /// through them. Reset replaces most of these objects, so a reference kept across Reset
        /// still points at the old one.
        /// </summary>
        public SensorConfiguration[] SensorConfiguration { get { return m_SensorConfiguration; } }
        public ServoConfiguration[] ServoConfiguration { get { return m_ServoConfiguration; } }
        public AlarmConfiguration AlarmConfiguration { get { return m_AlarmConfiguration; } }
        public ForcedRejectConfiguration ForcedRejectConfiguration { get { return m_ForcedRejectConfiguration; } }
        public FallenBottlesConfiguration FallenBottlesConfiguration { get { return m_fallenBottlesConfiguration; } }
        public MachinePartCorrelationMapping[] _MPCorrelationMapping { get { return m_machinePartCorrelationMapping; } }

        /// <summary>
        /// Plain get and set pairs over the m_ fields; none of them checks or converts the value it
        /// stores.
        /// </summary>
        public int NumberOfChartPoints { get { return m_NumberOfChartPoints; } set { m_NumberOfChartPoints = value; } }
        public int SamplesPerPoint { get { return m_SamplesPerPoint; } set { m_SamplesPerPoint = value; } }
        public int SampleEveryNthPart { get { return m_SampleEveryNthPart; } set { m_SampleEveryNthPart = value; } }
        public bool UseInspectionMeanSamplesPerPoint { get { return m_UseInspectionMeanSamplesPerPoint; } set { m_UseInspectionMeanSamplesPerPoint = value; } }
        public int InspectionMeanSamplesPerPoint { get { return m_InspectionMeanSamplesPerPoint; } set { m_InspectionMeanSamplesPerPoint = value; } }
        public int SPCGraphType4 { get { return m_SPCGraphType4; } set { m_SPCGraphType4 = value; } }
        public int SPCSeriesShow1 { get { return m_SPCSeriesShow1; } set { m_SPCSeriesShow1 = value; } }
        public int SPCSeriesShow2 { get { return m_SPCSeriesShow2; } set { m_SPCSeriesShow2 = value; } }
        public int SPCSeriesShow3 { get { return m_SPCSeriesShow3; } set { m_SPCSeriesShow3 = value; } }
        public int SPCSeriesShow4 { get { return m_SPCSeriesShow4; } set { m_SPCSeriesShow4 = value; } }
        public int ProgramOnePartID { get { return m_ProgramOnePartID; } set { m_ProgramOnePartID = value; } }
        public int ProgramTwoPartID { get { return m_ProgramTwoPartID; } set { m_ProgramTwoPartID = value; } }
        public bool SaveDefectsInDatabase { get { return m_SaveDefectsInDatabase; } set { m_SaveDefectsInDatabase = value; } }
        public bool SaveDefectiveImages { get { return m_SaveDefectiveImages; } set { m_SaveDefectiveImages = value; } }
        public string LastImageFile { get { return m_LastImageFile; } set { m_LastImageFile = value; } }
        public bool UseGridWarningLimit { get { return m_UseGridWarningLimit; } set { m_UseGridWarningLimit = value; } }
        public bool UseGridErrorLimit { get { return m_UseGridErrorLimit; } set { m_UseGridErrorLimit = value; } }
        public float GridWarningLimit { get { return m_GridWarningLimit; } set { m_GridWarningLimit = value; } }
        public float GridErrorLimit { get { return m_GridErrorLimit; } set { m_GridErrorLimit = value; } }
        public bool EnableCorrelation { get { return m_EnableCorrelation; } set { m_EnableCorrelation = value; } }
        public bool ShowCorrelationValuesInImages { get { return m_ShowCorrelationValuesInImages; } set { m_ShowCorrelationValuesInImages = value; } }
        public System.Drawing.Color SensorImageDefaultEraseColor { get { return m_SensorImageDefaultEraseColor; } set { m_SensorImageDefaultEraseColor = value; } }
        public bool HideRegionsInGrids { get { return m_HideRegionsInGrids; } set { m_HideRegionsInGrids = value; } }
        public bool HideEnhancementsInGrids { get { return m_HideEnhancementsInGrids; } set { m_HideEnhancementsInGrids = value; } }
        public bool HideEmptyPocketsInStatistics { get { return m_HideEmptyPocketsInStatistics; } set { m_HideEmptyPocketsInStatistics = value; } }
        public bool ShowStatisticsExcludedInspectionsInStatistics { get { return m_ShowStatisticsExcludedInspectionsInStatistics; } set { m_ShowStatisticsExcludedInspectionsInStatistics = value; } }
        public bool FreezeOnDefect_AutoSwapImages { get { return m_FreezeOnDefect_AutoSwapImages; } set { m_FreezeOnDefect_AutoSwapImages = value; } }
        public RemoteClassLib.ImageCommands.FOD_FreezeMode FreezeOnDefect_FreezeMode { get { return m_FreezeOnDefect_FreezeMode; } set { m_FreezeOnDefect_FreezeMode = value; } }
        public int FreezeOnDefect_TimedRelease { get { return m_FreezeOnDefect_TimedRelease; } set { m_FreezeOnDefect_TimedRelease = value; } }
        public RemoteClassLib.ImageCommands.FOD_GraphicsMode FreezeOnDefect_GraphicsMode { get { return m_FreezeOnDefect_GraphicsMode; } set { m_FreezeOnDefect_GraphicsMode = value; } }
        public RemoteClassLib.ImageCommands.FOD_PartOrSensorMode FreezeOnDefect_PartOrSensorMode { get { return m_FreezeOnDefect_PartOrSensorMode; } set { m_FreezeOnDefect_PartOrSensorMode = value; } }
        public bool FreezeOnDefect_HideEmptyPockets { get { return m_FreezeOnDefect_HideEmptyPockets; } set { m_FreezeOnDefect_HideEmptyPockets = value; } }
        public bool FreezeOnDefect_LockOnEmptyPockets { get { return m_FreezeOnDefect_LockOnEmptyPockets; } set { m_FreezeOnDefect_LockOnEmptyPockets = value; } }
        public int HeartbeatInterval { get { return m_HeartbeatInterval; } set { m_HeartbeatInterval = value; } }
        public int DefectRefreshRate { get { return m_DefectRefreshRate; } set { m_DefectRefreshRate = value; } }
        public ushort GlobalRejectControlWord { get { return m_GlobalRejectControlWord; } set { m_GlobalRejectControlWord = value; } }
        public ushort OfflineTimeout { get { return m_OfflineTimeout; } set { m_OfflineTimeout = value; } }
        public bool OutfeedTransferSequential { get { return m_OutfeedTransferSequential; } set { m_OutfeedTransferSequential = value; } }
        public ushort PartPresentMask { get { return m_PartPresentMask; } set { m_PartPresentMask = value; } }
        public ushort PartGoodBadAtRejectSetMaskA { get { return m_PartGoodBadAtRejectSetMaskA; } set { m_PartGoodBadAtRejectSetMaskA = value; } }
        public ushort PartGoodBadAtRejectSetMaskB { get { return m_PartGoodBadAtRejectSetMaskB; } set { m_PartGoodBadAtRejectSetMaskB = value; } }
        public ushort MissedPacketsThreshold { get { return m_MissedPacketsThreshold; } set { m_MissedPacketsThreshold = value; } }
        public bool MissedPacketsThresholdExplicit { get { return m_MissedPacketsThresholdExplicit; } set { m_MissedPacketsThresholdExplicit = value; } }
        public bool EquinoxInstalled { get { return m_EquinoxInstalled; } set { m_EquinoxInstalled = value; } }
        public bool AutoLearnEnabled { get { return m_AutoLearnEnabled; } set { m_AutoLearnEnabled = value; } }
        public int AutoLearnXIOMask { get { return m_AutoLearnXIOMask; } set { m_AutoLearnXIOMask = value; } }
        public int AutoLearnXIODefaultValue { get { return m_AutoLearnXIODefaultValue; } set { m_AutoLearnXIODefaultValue = value; } }
        public bool InspectionSamplingEnabled { get { return m_InspectionSamplingEnabled; } set { m_InspectionSamplingEnabled = value; } }
        public RejectTriggerMode RejectTriggerMode { get { return m_rejectTriggerMode; } set { m_rejectTriggerMode = value; } }
        public AsyncCorrelationMode_t AsyncCorrelationMode { get { return m_AsyncCorrelationMode; } set { m_AsyncCorrelationMode = value; } }

        /// <summary>
        /// Read-only here, but CorrelationNumber hands out the live array, so its elements can
        /// still be written.
        /// </summary>
        public string LastPartProgram { get { return m_LastPartProgram; } }
        public int[] CorrelationNumber { get { return m_CorrelationNumber; } }
        public DiverterConfiguration Diverter { get { return m_DiverterConfiguration; } }
        /// <summary>
        /// Returns the same array as ServoConfiguration.
        /// </summary>
        public ServoConfiguration[] Servo { get { return m_ServoConfiguration; } }
        public ScheduleConfiguration ScheduleConfiguration { get { return m_ScheduleConfiguration; } }
        public SPCReportConfiguration SPCReportConfiguration { get { return m_SPCReportConfiguration; } }
        public SnapshotSamplingConfiguration SnapshotSamplingConfiguration { get { return m_SnapshotSamplingConfiguration; } }
        public RetroSpecConfiguration RetroSpecConfiguration { get { return m_RetroSpecConfiguration; } }
        public MultiZonePartTrackingConfiguration MultiZonePartTracking { get { return m_multiZonePartTrackingConfiguration; } }
        public AggregateCorrelationConfiguration AggregateCorrelationConfiguration { get { return m_aggregateCorrelationConfiguration; } }
        public RemoteClassLib.StatisticsCommands.ConfigExtendedIOMSG CreateExtendedIOConfigMsg()
        {
            // Copies the current word and masks into a new message, so later configuration changes
            // do not reach a message already built.
            return new RemoteClassLib.StatisticsCommands.ConfigExtendedIOMSG { XIOConfigWord = XIOConfigWord, PartPresentMask = PartPresentMask,
                PartGoodBadAtRejectSetMaskA = PartGoodBadAtRejectSetMaskA, PartGoodBadAtRejectSetMaskB = PartGoodBadAtRejectSetMaskB };
        }
        /// <summary>
        /// Has no field of its own: the setter reads the whole XIOConfigWord and stores what
        /// ApplyStaticBits returns, so only the bits that helper changes are replaced.
        /// </summary>
        public ushort XIOConfigWord_StaticBits { get { return ExtendedIOConfigWordHelpers.GetStaticBits(XIOConfigWord); } set { XIOConfigWord = ExtendedIOConfigWordHelpers.ApplyStaticBits(XIOConfigWord, value); } }

        /// <summary>When the part tracker closed its communication port (DateTime.MinValue: it has not).</summary>
        public DateTime PartTrackerClosedCommunicationPortTime
        {
            get { return m_PartTrackerClosedCommunicationPortTime; }
            set { m_PartTrackerClosedCommunicationPortTime = value; }
        }

        /// <summary>
        /// DateTime.MinValue means no closing was recorded; any other time set through
        /// PartTrackerClosedCommunicationPortTime makes this true.
        /// </summary>
        public bool IsInPartTrackerClosedCommunicationPortState { get { return m_PartTrackerClosedCommunicationPortTime != DateTime.MinValue; } }

        /// <summary>Whether the lane's tracing of flag is on.</summary>
        public static bool IsTracingFlagSet(TracingFlags flag)
        {
            // Static: it asks the Tracing flags directly and reads nothing from a configuration.
            return Tracing.FlagsSet(flag);
        }

        public MachinePartCorrelationMapping GetMPCorrelationMappingForIndex(int ndxMP)
        {
            // Has no range check, so an index outside the mapping array throws
            // IndexOutOfRangeException.
            return m_machinePartCorrelationMapping[ndxMP];
        }

        /// <summary>Takes each machine part's correlation labels (the names of its indices) from the mapping.</summary>
        public void ApplyBareCorrelationLabelUseMapping(CorrelationLabelUseMapping mapping)
        {
            for (int ndxMP = 0; ndxMP < m_machinePartCorrelationMapping.Length; ndxMP++)
            {
                // Each machine part gets a new mapping that holds only the names, so its other
                // settings go back to a new mapping's defaults. A machine part with no single
                // mapping ends up with no names.
                var names = new MachinePartCorrelationMapping();
                // The loop counter is used as the MPJoseIndex, so the array's length decides which
                // machine parts are asked for.
                CorrelationLabelUseMapping.SingleMapping sm = mapping.GetMapping(new MPJoseIndex(ndxMP));
                if (sm != null)
                    foreach (var label in sm.LabelByIndex) names.SetNameForIndex(label.Key, label.Value);
                m_machinePartCorrelationMapping[ndxMP] = names;
            }
        }

        /// <summary>The legacy switch (as the file's correlation_forwarding_master): on makes this lane the forwarding master; off leaves the mode.</summary>
        public bool CorrelationForwardingMaster
        {
            get { return IsCorrelationForwardingMaster; }
            // Setting false changes nothing. Setting true always writes MasterNormal, so a lane in
            // a PDX or hybrid master mode is moved to MasterNormal.
            set { if (value) m_CorrelationForwarding = CorrelationForwarding_t.MasterNormal; }
        }

        /// <summary>The rejecter (0-based) a sensor's defects fire; defaultRejector0 when its rejecter is disabled.</summary>
        public int GetSensorRejector0(int sensorIndex0, int defaultRejector0)
        {
            SensorConfiguration sensor = m_SensorConfiguration[sensorIndex0];
            // sensorIndex0 is 0-based and is not checked. When the rejecter is enabled,
            // RejecterSelection is returned as it stands.
            return sensor.DisableRejecter ? defaultRejector0 : sensor.RejecterSelection;
        }

        /// <summary>Rejecting by inspection (rather than by sensor) needs part tracker version Inspection_Based_Rejecting_PartTrackerVersion.</summary>
        public bool InspectionBasedRejectEnabled { get { return FirmwareReaches(Inspection_Based_Rejecting_PartTrackerVersion); } }
        /// <summary>
        /// Each of these tests is one threshold checked through FirmwareReaches.
        /// </summary>
        public bool IsSensorRejectStrobeMuxLogic() { return FirmwareReaches(SENSOR_REJECT_STROBE_MUX_FIRMWARE_VERSION); }
        /// <summary>
        /// Inverted: this is true only while the firmware is below the version, the opposite of the
        /// other tests.
        /// </summary>
        public bool IsTakeLaneOfflineOnTempCommLossLogic() { return !FirmwareReaches(DO_NOT_TAKE_SYSTEM_OFFLINE_ON_TEMP_COMMUNICATION_LOSS_VERSION); }
        public bool IsEncoderCounterLogic() { return FirmwareReaches(ENCODER_PULSE_COUNTER_VERSION); }
        public bool IsLeadingEdgePPDLogic() { return FirmwareReaches(USE_LEADING_EDGE_PART_PRESENT_DISABLE_LOGIC); }
        /// <summary>
        /// Looks only at the configured tracker type, not at the firmware.
        /// </summary>
        public bool IsEightChannelTracker() { return m_PartTrackerType == PartTracker_t.EightChannelPartTracker; }

        public UInt32 AsyncCorrelationCalibratedAutoResetCount { get { return m_AsyncCorrelationCalibratedAutoResetCount; } set { m_AsyncCorrelationCalibratedAutoResetCount = value; } }
        public UInt16 AsyncCorrelationPDE1Delay_pockets { get { return m_AsyncCorrelationPDE1Delay_pockets; } set { m_AsyncCorrelationPDE1Delay_pockets = value; } }
        /// <summary>The percent added to the calibrated length before the tracker resets on an empty path.</summary>
        public UInt32 AsyncCorrelationPercentOffset { get { return m_AsyncCorrelationPercentOffset; } set { m_AsyncCorrelationPercentOffset = value; } }
        /// <summary>The entrance delay of part detect 1 applies to the multi-zone correlation only.</summary>
        public bool AsyncCorrelation_IsPDE1DelayAvailable { get { return m_AsyncCorrelationMode == AsyncCorrelationMode_t.MultiZoneAutoBoundaries; } }

        /// <summary>The calibrated length with the percent offset added: 1000 ticks at 5 % gives 1050.</summary>
        public UInt32 AsyncCorrelation_GetPercentOffsetAdjustedAutoResetCount()
        {
            // The product is taken in 64 bits, so a count near UInt32.MaxValue multiplied by 100
            // plus the percent does not overflow before the division. The division truncates: 999
            // at 5 % gives 104895 / 100 = 1048. In an unchecked context, the cast keeps only the
            // low 32 bits of a result above UInt32.MaxValue.
            return (UInt32)(m_AsyncCorrelationCalibratedAutoResetCount * (100UL + m_AsyncCorrelationPercentOffset) / 100UL);
        }

        /// <summary>The correlation offset of a machine part (m_CorrelationOffset, one a machine part).</summary>
        public int GetCorrelationOffset(Misc.Intellispec.MPJoseIndex ndxMP)
        {
            // Indexes by the MPJoseIndex's Index with no range check; after Reset the array has
            // MPIndex.MaxCount slots, all zero.
            return m_CorrelationOffset[ndxMP.Index];
        }

        public void SetCorrelationOffset(Misc.Intellispec.MPJoseIndex ndxMP, int offset)
        {
            // Writes into the live array, so the new offset is seen by GetCorrelationOffset at
            // once.
            m_CorrelationOffset[ndxMP.Index] = offset;
        }

        /// <summary>The encoder rate (Hz) above which the excessive encoder rate alarm is raised.</summary>
        public int ExcessiveEncoderRateThreshold_Hz
        {
            get { return m_ExcessiveEncoderRateThreshold_Hz; }
            set { m_ExcessiveEncoderRateThreshold_Hz = value; }
        }

        /// <summary>Whether the part program may be switched by the extended I/O (remote part program switching).</summary>
        public bool EnableRemotePartProgramSwitching
        {
            get { return m_EnableRemotePartProgramSwitching; }
            set { m_EnableRemotePartProgramSwitching = value; }
        }

        /// <summary>The computer (node) that runs OPTISPEC for this lane.</summary>
        public string OPTISPECNode
        {
            get { return m_OPTISPECNode; }
            set { m_OPTISPECNode = value; }
        }

        public PartTracker_t PartTrackerType
        {
            get { return m_PartTrackerType; }
            set { m_PartTrackerType = value; }
        }

        public ushort PDXEncoderResolution
        {
            get { return m_PDXEncoderResolution; }
            set { m_PDXEncoderResolution = value; }
        }

        public ushort PDXPartsPerRev
        {
            get { return m_PDXPartsPerRev; }
            set { m_PDXPartsPerRev = value; }
        }

        public bool PDXGeneratedPocketEnabled
        {
            get { return m_PDXGeneratedPocket; }
            set { m_PDXGeneratedPocket = value; }
        }

        public ushort XIOConfigWord
        {
            get { return m_XIOConfigWord; }
            set { m_XIOConfigWord = value; }
        }

        public string CostTrendLabel
        {
            get { return m_CostTrendLabel; }
            set { m_CostTrendLabel = value; }
        }

        /// <summary>Whether warnings are on for the lane; the lane's own configuration also sets WarningsOption.</summary>
        public bool WarningsEnabled
        {
            get { return m_warningsEnabled; }
            set
            {
                m_warningsEnabled = value;
                // The field is always stored. WarningsOption changes too only when
                // MaySetStaticGlobals is true; otherwise this configuration keeps its own value
                // and leaves the shared option as it is.
                if (MaySetStaticGlobals)
                    WarningsOption.Enable_CalledByLaneConfigOnly(value);
            }
        }
    }
}
