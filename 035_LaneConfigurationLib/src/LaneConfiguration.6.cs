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
        /// <summary>The most servos a lane has.</summary>
        public const int MaxServos = 4;

        private static LaneConfiguration s_instance;

        /// <summary>The field values of a configuration before anything is set (see Reset).</summary>
        private static readonly LaneConfiguration s_defaults = new LaneConfiguration(false);

        /// <summary>Builds the defaults: each field at its initializer's value, or the language default.</summary>
        private LaneConfiguration(bool reset)
        {
            if (reset) Reset();
        }

        /// <summary>
        /// Puts every setting back to its default (the lane id stays): the sensors, servos,
        /// machine parts, alarms and the other sections start anew.
        /// </summary>
        public void Reset()
        {
            foreach (FieldInfo field in typeof(LaneConfiguration).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (!field.IsInitOnly && (field.Name != "<LaneID>k__BackingField"))
                    field.SetValue(this, field.GetValue(s_defaults));
            }
            m_warningsEnabled = WarningsOption._Enabled;

            m_SensorConfiguration = new SensorConfiguration[GUIRTConsts.MAX_SENSORS];
            for (int i = 0; i < m_SensorConfiguration.Length; i++)
                m_SensorConfiguration[i] = new SensorConfiguration();
            m_ServoConfiguration = new ServoConfiguration[MaxServos];
            for (int i = 0; i < m_ServoConfiguration.Length; i++)
                m_ServoConfiguration[i] = new ServoConfiguration(i + 1);
            m_MachinePartName = new string[MPIndex.MaxCount];
            m_CorrelationNumber = new int[MPIndex.MaxCount];
            m_CorrelationOffset = new int[MPIndex.MaxCount];
            for (int i = 0; i < m_machinePartCorrelationMapping.Length; i++)
                m_machinePartCorrelationMapping[i] = new MachinePartCorrelationMapping();
            m_pdx_pocketDelayCorrections = new int[s_defaults.m_pdx_pocketDelayCorrections.Length];

            m_AlarmConfiguration = new AlarmConfiguration();
            m_ScheduleConfiguration = new ScheduleConfiguration();
            m_DiverterConfiguration = new DiverterConfiguration();
            m_ForcedRejectConfiguration = new ForcedRejectConfiguration();
            m_fallenBottlesConfiguration.Reset();
        }

        /// <summary>Applies what was loaded to the lane's machine part count and to the sections that depend on the rest.</summary>
        private void PostLoad()
        {
            NumberOfMachineParts = m_NumberOfMachineParts;
            m_fallenBottlesConfiguration.PostLoadLaneConfig(this);
        }

        /// <summary>Saves the configuration of the lane loaded (see Save(int, bool)).</summary>
        public bool Save()
        {
            return Save(LaneID, false);
        }

        /// <summary>Firmware features: the part tracker's revision (its low 12 bits) reaches the feature's version.</summary>
        private bool FirmwareReaches(int version)
        {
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

        public MPIndex.Generator MPLocalIndex { get { return new MPIndex.Generator(NumberOfMachineParts); } }

        public MPJoseIndex MPJoseIndex(MPNormalIndex normalIndex)
        {
            return normalIndex.JoseIndex;
        }

        public SensorConfiguration[] SensorConfiguration { get { return m_SensorConfiguration; } }
        public ServoConfiguration[] ServoConfiguration { get { return m_ServoConfiguration; } }
        public AlarmConfiguration AlarmConfiguration { get { return m_AlarmConfiguration; } }
        public ForcedRejectConfiguration ForcedRejectConfiguration { get { return m_ForcedRejectConfiguration; } }
        public FallenBottlesConfiguration FallenBottlesConfiguration { get { return m_fallenBottlesConfiguration; } }
        public MachinePartCorrelationMapping[] _MPCorrelationMapping { get { return m_machinePartCorrelationMapping; } }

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
                if (MaySetStaticGlobals)
                    WarningsOption.Enable_CalledByLaneConfigOnly(value);
            }
        }
    }
}
