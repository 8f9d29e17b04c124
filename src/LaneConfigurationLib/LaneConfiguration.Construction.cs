/*
 * Holds a lane configuration's default settings and the helpers that load it from, and save it to,
 * a per-lane file. Loading starts from a lane ID, which is checked and turned into a file path
 * before the two-argument Load overload is called. A separate helper restores the file when the
 * previous atomic write failed. Other helpers convert settings to and from text: enum values fall
 * back to a given default and log a warning, and the PDX pocket delay corrections are stored as a
 * trimmed integer list. Changing the warnings option updates the stored flag, may refresh a global
 * command set, and saves the configuration.
 */
using System;
using Misc.File;
using System.Drawing;
using Misc.Xml;
using RemoteClassLib;
using Misc;
using Logging;
using Misc.Text;
using static Misc.Text.Message;
using static Misc.Array;
using Misc.Arrays;
using Misc.Delegates;
using Selmerix.Localization;

using Misc.Intellispec;

namespace LaneConfigurationLib
{
    public partial class LaneConfiguration
    {

        #region Private Members

        private readonly object m_oFileAccessLock = new object();
        
        /// <summary>
        /// Four mappings, each slot filled with its own instance, so no element starts as null.
        /// </summary>
        private readonly MachinePartCorrelationMapping[] m_machinePartCorrelationMapping =
            Init.Type<MachinePartCorrelationMapping[]>(() =>
            {
                var mappings = new MachinePartCorrelationMapping[4];
                for (int i = 0; i < mappings.Length; i++)
                    mappings[i] = new MachinePartCorrelationMapping();
                return mappings;
            });

        private DateTime m_PartTrackerClosedCommunicationPortTime = DateTime.MinValue;

        private readonly SPCReportConfiguration m_SPCReportConfiguration = new SPCReportConfiguration(initDefaults: false);
        
        private readonly SnapshotSamplingConfiguration m_SnapshotSamplingConfiguration = new SnapshotSamplingConfiguration(initDefaults: false);
        private readonly RetroSpecConfiguration m_RetroSpecConfiguration = new RetroSpecConfiguration(initDefaults: false);
        private readonly FallenBottlesConfiguration m_fallenBottlesConfiguration = new FallenBottlesConfiguration();

        private bool m_FreezeOnDefect_HideEmptyPockets = true;

        private Color m_SensorImageDefaultEraseColor = Color.FromArgb(187, 207, 233);
        private bool m_HideEmptyPocketsInStatistics = true;

        private ushort m_PDXEncoderResolution = 8192;
        private ushort m_PDXPartsPerRev = 1;
        /// <summary>
        /// Formatting writes out only the first m_PDXPartsPerRev entries, capped at this array's 72
        /// slots.
        /// </summary>
        private int[] m_pdx_pocketDelayCorrections = new int[72];

        private UInt32 m_AsyncCorrelationPercentOffset = 5;
        private readonly MultiZonePartTrackingConfiguration m_multiZonePartTrackingConfiguration = new MultiZonePartTrackingConfiguration();

        private readonly AggregateCorrelationConfiguration m_aggregateCorrelationConfiguration = new AggregateCorrelationConfiguration();

        private UInt16 m_MissedPacketsThreshold = 20;

        private int m_ExcessiveEncoderRateThreshold_Hz = 10000;
        private int m_ExcessiveEncoderRateConsecutiveTrigger = 3;

        #endregion Private Members

        #region Constructors


        private LaneConfiguration()
        {
            Reset();
        }

        /// <summary>
        /// Load throws ArgumentException for an ID below 1, so this constructor throws too. Load's
        /// bool result is discarded.
        /// </summary>
        public LaneConfiguration( Int32 LaneID )
        {
            Load( LaneID );
        }

        #endregion Constructors

        private void Event_WarningsOption_EnabledChanged()
        {
            m_warningsEnabled = WarningsOption._Enabled;

            // The shared command instance is updated only when this object may change static
            // globals. The flag is still stored and saved either way.
            if (MaySetStaticGlobals)
                InspectionEditCommands.Instance().UpdateWarningsEnabled();

            Save();
        }

        private void RecoverIfLastWriteFailed(string path)
        {
            if (AtomicStreamWriter.LastWriteFailed(path))
            {
                // The failure time is read before Recover is called, so the warning can report
                // when the failed write happened.
                DateTime failTime = AtomicStreamWriter.LastWriteFailedAtTime(path);
                AtomicStreamWriter.Recover(path);
                Log.writeWarning(Msg.S(Str.Previous_attempt_to_save_the_lane_configuration_file_had_failed_at_time_R0_the_file_was_recovered_.Dflt, failTime));
            }
        }

        private bool TryParseEnum<T>(string sElement, string sValue, T valueOnError, out T value) where T : struct
        {
            // On failure this returns false and logs a warning. The out value is whatever the
            // helper assigned.
            if (!Misc.Enumerations.EnumHelper.TryParse(sValue, valueOnError, out value))
            {
                Log.writeIntWrn(Msg.L("@Failed to parse element '{0}' from value '{1}'. Using default value: '{2}'.", sElement, sValue, valueOnError));
                return false;
            }
            return true;
        }

        private void ParseAndAssign_PDXPocketDelayCorrections(String s, Message.Recorder msgs)
        {
            var mode = ArrayDimensionCompare.InBoundsOnly_ElseNoTest;

            ArrayIO.TryParseAndAssign(s, m_pdx_pocketDelayCorrections, mode, msgs);

            // When the recorder reports an added message, a second one naming the element and the
            // raw string is added for context.
            if (msgs.MessageAdded)
                msgs.add(Msg.L("@Parsing of element {0} failed; string was '{1}'.", m_cfg_XML_PDXPocketDelayCorrections, s));
        }

        private String Format_PDXPocketDelayCorrections()
        {
            // The output length starts at the parts-per-revolution count, clamped to the range
            // from zero to the array length.
            int len = m_PDXPartsPerRev;
            if (len > m_pdx_pocketDelayCorrections.Length)
                len = m_pdx_pocketDelayCorrections.Length;
            if (len < 0)
                len = 0;

            // remove all trailing zeroes
            for (int i = len - 1; i >= 0; i--)
            {
                if (m_pdx_pocketDelayCorrections[i] != 0)
                    break; // don't remove this element
                len--;
            }

            int[] a = new int[len];

            System.Array.Copy(m_pdx_pocketDelayCorrections, a, a.Length);

            return ArrayIO.format("", a);
        }

        public bool Load()
        {
            return Load(GlobalSettings.LaneID);
        }

        public bool Load(Int32 laneID)
        {
            // Zero and negative IDs are rejected before any path is built.
            if (laneID < 1)
                throw new ArgumentException("Not a valid lane id: " + laneID);

            String path = GUIElementsLib.ProjectFileLocations.BuildLaneConfigurationFilePath(laneID);

            return Load(laneID, path);
        }
    }
}
