/*
 * Builds the multi-zone part tracking setup for the real-time side and sends it there, using the
 * lane configuration and the current part program's per-zone data. SendToRT reads both sources and
 * passes them to ToRTConfig, which turns each configured zone into a ZoneElement. SendToRT then
 * sets the alarm state and, only when the feature is enabled, sends the zones and the async
 * correlation parameters. Messages gathered in a Recorder along the way are written to the log,
 * and their combined types are returned. One lazily created instance is shared by all callers.
 */
using Misc.Intellispec;
using System.Windows.Forms;

using Misc;
using static Misc.Text.Message;
using LaneConfigurationLib;
using RemoteClassLib;
using InspectionManagerLib;
using static LaneConfigurationLib.MultiZonePartTrackingConfiguration;
using Misc.Text;

namespace Lane_GUI
{
    class Lane_GUI_MultiZonePartTracking
    {
        private static Lane_GUI_MultiZonePartTracking s_instance;

        private Lane_GUI_MultiZonePartTracking()
        {
        }

        /// <summary>
        /// The instance is created on the first call and returned unchanged on every later call.
        /// </summary>
        public static Lane_GUI_MultiZonePartTracking Instance()
        {
            if (s_instance == null)
            {
                s_instance = new Lane_GUI_MultiZonePartTracking();
            }
            return s_instance;
        }


        public bool UsingMultiZone
        {
            get
            {
                return MultiZonePartTrackingConfiguration.IsLaneUsingMultiZone(LaneConfiguration.Instance());
            }
        }

        public bool SetupRT()
        {
            bool result = false;
            if (LaneConfigurationLib.MultiZonePartTrackingConfiguration.IsThisFeatureAvailable)
            {
                InspectionPartProgram pp = InspectionManager.Instance()._CurrentPartProgram;
                MultiZonePartTrackingPP mzptPP = pp?._MultiZonePartTracking;
                MsgTypes msgTypes = SendToRT(LaneConfiguration.Instance().MultiZonePartTracking, mzptPP);
                // True means errors or warnings were recorded, not that setup succeeded; it stays
                // false when the feature is unavailable.
                result = (msgTypes & (MsgTypes.ERROR | MsgTypes.WARNING)) != 0;
            }
            return result;
        }

        public MsgTypes SendToRT()
        {
            InspectionPartProgram pp = InspectionManager.Instance()._CurrentPartProgram;
            MultiZonePartTrackingPP mzptPP = pp?._MultiZonePartTracking;
            return SendToRT(LaneConfiguration.Instance().MultiZonePartTracking, mzptPP);
        }

        public MsgTypes SendToRT(MultiZonePartTrackingConfiguration mzptConfig, MultiZonePartTrackingPP mzptPP)
        {
            Recorder msgs = new Recorder();
            ZonesConfig zonesConfig = ToRTConfig(mzptConfig, mzptPP, msgs);
            // This runs before the Enabled check, so a disabled configuration still switches the
            // multi-zone alarms off.
            MultiZoneAlarmTypeHelpers.SetMultiZoneAlarmsEnabled(mzptConfig.Enabled);
            if (mzptConfig.Enabled)
            {
                PartTrackerCommands.Instance().SetMultiZoneConfig(ref zonesConfig);
                // An enabled configuration with zero zones turns async correlation Off instead of
                // using automatic zone boundaries.
                LaneConfiguration.AsyncCorrelationMode_t mode = (zonesConfig._NumberOfZones > 0)
                    ? LaneConfiguration.AsyncCorrelationMode_t.MultiZoneAutoBoundaries
                    : LaneConfiguration.AsyncCorrelationMode_t.Off;
                LaneConfiguration lc = LaneConfiguration.Instance();
                PartTrackerCommands.AsyncCorrelationParameters ac = new PartTrackerCommands.AsyncCorrelationParameters();
                ac.Mode = lc.GetAsyncCorrelationModeBits(mode);
                ac.calibratedAutoResetCount = 0;
                ac.PDE1Delay_pockets = mzptConfig.PDE1Delay_pockets;
                PartTrackerCommands.Instance().AsyncCorrelationSetup(ac);
            }
            msgs.writeToLog();
            return msgs.GetMessageTypesAdded();
        }

        private static ushort GetCalibratedPartWidth(int ndxZone0, Zone zone, MultiZonePartTrackingPP mzptPP, double scale)
        { 
            // A zone with no calibrated width in the part program gets 0. The stored width is
            // truncated to ushort before scaling, and the scaled value is truncated again. For
            // example, width 40 with multiplier 1.5 gives 60, and width 40 with multiplier 0.01
            // gives 0, which is raised to 1.
            if (mzptPP != null && mzptPP.CalibratedPartWidths != null && ndxZone0 < mzptPP.CalibratedPartWidths.Length)
            { 
                ushort result = (ushort)mzptPP.CalibratedPartWidths[ndxZone0];
                result = (ushort)(result * scale);
                if (result < 1)
                {
                    result = 1;
                }
                return result;
            }
            return 0;
        }

        private static ushort GetPartPresentDisableLength(int ndxZone0, MultiZonePartTrackingPP mzptPP)
        {
            // Zones beyond the array, or with no part program, get 0.
            if (mzptPP != null && mzptPP.PartPresentDisableLengths != null && ndxZone0 < mzptPP.PartPresentDisableLengths.Length)
            {
                return (ushort)mzptPP.PartPresentDisableLengths[ndxZone0];
            }
            return 0;
        }

        public ZonesConfig ToRTConfig(MultiZonePartTrackingConfiguration mzpt, MultiZonePartTrackingPP mzptPP, Recorder msgs)
        {
            ZonesConfig zonesConfig = new ZonesConfig();
            // A null configuration yields an empty ZonesConfig without touching msgs.
            if (mzpt == null)
            {
                return zonesConfig;
            }
            // Consistency is enforced before ZoneCount and the zones are read, and any problems it
            // finds land in msgs.
            mzpt.EnsureConsistency(msgs);
            // A disabled configuration reports zero zones to the real-time side.
            int zoneCount = mzpt.Enabled ? mzpt.ZoneCount : 0;
            zonesConfig._NumberOfZones = zoneCount;
            if (mzpt.Enabled)
            {
                Zone[] zones = new Zone[zoneCount];
                for (int i = 0; i < zones.Length; i++)
                {
                    zones[i] = mzpt.GetZone(i);
                }
                for (int ndxZone0 = 0; ndxZone0 < zoneCount; ndxZone0++)
                {
                    ZoneElement ze = new ZoneElement();
                    ze.ZoneLength = (uint)zones[ndxZone0].ZoneLength_ticks;
                    ze.ZoneAutoResetLimit = (uint)zones[ndxZone0].ZoneAutoResetLimit_ticks;
                    ze.Config = new ZoneElement.ConfigT();
                    // Negative encoder and part detect indices are sent as 0.
                    ze.Config._EncoderIndex = (zones[ndxZone0].EncoderIndex < 0) ? 0 : zones[ndxZone0].EncoderIndex;

                    ze.Config._PartDetectForZoneEntrance = (zones[ndxZone0].PartDetectIndexForZoneEntrance < 0)
                        ? 0
                        : zones[ndxZone0].PartDetectIndexForZoneEntrance;

                    // A zone's exit sensor is the next zone's entrance sensor. For example,
                    // entrance indices 1, 2 and 3 give exit indices 2, 3 and 0, so the last zone
                    // has exit 0.
                    ze.Config._PartDetectForZoneExit = (ndxZone0 + 1 < zones.Length)
                        ? ((zones[ndxZone0 + 1].PartDetectIndexForZoneEntrance < 0) ? 0 : zones[ndxZone0 + 1].PartDetectIndexForZoneEntrance)
                        : 0;

                    ze.PartWidth = GetCalibratedPartWidth(ndxZone0, zones[ndxZone0], mzptPP, mzpt.PartWidthMultiplier);
                    ze.PartPresentDisable = GetPartPresentDisableLength(ndxZone0, mzptPP);
                    zonesConfig.SetZone(ndxZone0, ze);
                    // The zone type is set separately from the element, using the same zero-based
                    // index.
                    zonesConfig.SetZoneType(ndxZone0, zones[ndxZone0].ZoneType);
                }
            }
            return zonesConfig;
        }
    }
}
