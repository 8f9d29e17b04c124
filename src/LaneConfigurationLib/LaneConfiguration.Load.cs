/*
 * Reads one lane's configuration XML into the LaneConfiguration fields, starting from Reset
 * defaults so that anything absent from the file keeps its default. Reading happens under an
 * in-process lock and a per-lane named mutex, after a possible recovery from an interrupted save.
 * A single forward pass over the reader hands container elements to their own sub-loaders. It
 * handles every other setting in two steps: the element node stores its name, and the text node
 * that follows is parsed by that name. After the pass, recorded messages are logged, a file with
 * value-parser errors is saved back, values that older files lack are derived, PostLoad runs and
 * the warnings handler is attached again.
 */
using System;
using System.Globalization;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

using Selmerix.Localization;


using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Synchronization;
using Misc.Text;
using Misc.Colors;
using Misc.Parsing;
using Misc.Network;

using Logging;
using LightTree_t = RemoteClassLib.ColorIndication.ColorIndicatorTypes;



namespace LaneConfigurationLib
{
    public partial class LaneConfiguration
    {
        /// <summary>
        /// Loads the lane's settings from FilePath. Returns true only when the file exists, the
        /// loop reads it without throwing and the value parser logs no errors. Every other path
        /// returns false, but the Reset defaults plus whatever was read before a failure stay in
        /// place.
        /// </summary>
        public bool Load(int laneID, string FilePath)
        {
            // The lane ID comes only from the argument; no element read below sets it. laneID also
            // builds the mutex name, so the mutex only guards FilePath when both belong to the
            // same lane.
            LaneID = laneID;

            // ret starts true and is only ever set to false: by a missing file, a value-parser
            // error or a caught exception; the early return inside the mutex check gives false on
            // its own.
            bool ret = true;
            // Set once a PartTrackerSimulationType element is read; after the loop it decides
            // whether the simulation type is derived from the firmware instead.
            bool ColorTypeToUseReset = false;
            // Holds the value of the legacy PartTrackerSimulatedPartDetectEncoder element and
            // stays false when that element is absent, so the post-loop derivation then picks the
            // no-simulation type.
            bool PartTrackerSimulatedPartDetectEncoderSeen = false;
            // Stays false unless an OfflineTimeout element is read. A failed or missing-file load
            // also leaves it false, and then the defaults after the loop still apply.
            bool offlineTimeoutLoaded = false;
            // The handler is removed before warnings are enabled so this call does not raise it.
            // It is attached again at the end of Load, after the file's own WarningsEnabled value
            // has been applied.
            if (MaySetStaticGlobals)
            {
                // Removing a handler that is not attached leaves the event unchanged, so the first
                // call to Load needs no special case.
                WarningsOption.EnabledChanged -= Event_WarningsOption_EnabledChanged;
                WarningsOption.Enable_CalledByLaneConfigOnly(true);
            }
            // Reset runs first, so any element missing from the file keeps its default value.
            // Because of this, a missing or partly read file still leaves a usable configuration.
            this.Reset();
            // This is declared outside the try block so the catch can log the element that was
            // being read when the exception happened.
            string thisLoopItem = "";
            // Everything from taking the lock to the end of reading sits inside this try. A throw
            // from AcquireMutex, RecoverIfLastWriteFailed, a sub-loader or a plain Parse lands in
            // the catch below, after the using blocks have closed the readers and the finally has
            // released the mutex.
            try
            {
                // The monitor only serialises threads inside this process. The named mutex also
                // serialises the other processes that open the same lane's file. The mutex name
                // includes laneID, so different lanes never block each other.
                lock (m_oFileAccessLock)
                {
                    // The call waits up to 2000 ms; for laneID 3 the mutex name is
                    // "Mutex_LaneConfig_3".
                    AutoMutex mutex = AutoMutex.AcquireMutex(
                        "Mutex_LaneConfig_" + laneID, 2000
                    );
                    // This inner try has no catch. It exists so the finally can dispose the mutex,
                    // and every exception passes on to the outer handler after the release.
                    try
                    {
                        // A null mutex means it was not acquired within the 2000 ms timeout. An
                        // abandoned mutex means another process died while holding it, so an
                        // unfinished save may have left the file in a bad state.
                        if ((mutex == null) || mutex.AcquiredFromAbandonded)
                        {
                            // The process name is looked up only on this failure path. The
                            // exception applies only when the lane being loaded equals
                            // GlobalSettings.LaneID, the lane this process already has as its
                            // global lane.
                            string sName = Misc.UtilityClasses.ProcessUtility.GetProcessName(Process.GetCurrentProcess());
                            // This if ends up being true the first time LaneConfiguration.Load is called by Lane_GUI, to find out what the lane ID is.
                            if ((sName == "Lane_GUI") && (Misc.Intellispec.GlobalSettings.LaneID == laneID))
                            {
                                // this is OK.  This is Lane-GUI and must know what the lane is, so this is an allowed path
                            }
                            else
                            {
                                // Whoops!  We don't seem to have exclusive access to the file, so don't try to access it all!
                                return false;
                            }
                        }

                        // this will try to take care of the situation where a previous Save failed unexpectedly,
                        // leaving a strange file like this:
                        //       LaneConfiguration_xyz.xml-2014-06-17_08-02-40-870.bak     (backup file)
                        //       LaneConfiguration_xyz.xml-2014-06-17_08-02-40-868.tmp     (temporary/partial file, missing ending tag)
                        this.RecoverIfLastWriteFailed(FilePath);
                        // A missing file gives false. Reset defaults, the offline-timeout defaults
                        // and PostLoad are still applied below.
                        if (!File.Exists(FilePath))
                        {
                            ret = false;
                        }
                        else
                        // will always detect endianess from byte-order-mark, even if initialized UTF8 encoding as UTF-8 (without BOM), UTF-16BE, or UTF-16LE, so don't worry about the encoding parameter;
                        //   See: http://stackoverflow.com/questions/13231579/detect-xml-byte-order-mark-and-encoding
                        using (StreamReader reader = new StreamReader(FilePath, Encoding.UTF8, true /*detectEncodingFromByteOrderMarks == true*/))
                        using (XmlTextReader xmlReader = new XmlTextReader(reader))
                        {
                            // Whitespace-only text between elements is not reported, so it does
                            // not reach the Text branch as a value.
                            xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
                            // With a null resolver, no external DTDs or entities are fetched while
                            // reading.
                            xmlReader.XmlResolver = null;

                            // These count repeated elements in the order they appear in the
                            // document. They are used where the element carries no index of its
                            // own.
                            int sensorIndex = 0;
                            // Counts Servo elements, numbered or not; it is used as the slot only
                            // when a Servo's Number attribute does not parse.
                            int servoIndex = 0;
                            // Counts every mapping element, including any beyond the array, so it
                            // can end larger than m_machinePartCorrelationMapping.Length.
                            int machinePartCorrelationMappingIndex = 0;

                            // A new recorder is made for each call, so messages from an earlier
                            // Load are never logged again.
                            Misc.Text.Message.Recorder messages = new Misc.Text.Message.Recorder();
                            // Values read through this parser record their errors instead of
                            // throwing. After the loop, any recorded error makes Load return false
                            // and rewrites the file.
                            var valueParser = new ConfigValueParser("LaneConfiguration: '" + FilePath + "'");

                            // An Element node only records its name in thisLoopItem. The Text node
                            // that follows is then dispatched on that name. So a value is taken
                            // from the nearest element opened before it, and an empty element
                            // sends no Text node and keeps its default.
                            while (xmlReader.Read())
                            {
                                // Only Element and Text nodes do any work. Comments, processing
                                // instructions, CDATA sections and the declaration fall through,
                                // so a value written as CDATA is never read and keeps its default.
                                switch (xmlReader.NodeType)
                                {
                                    // First, try reading configuration values in a nested structure...
                                    case XmlNodeType.Element:

                                        // thisLoopItem is never cleared at an end tag, so it
                                        // always names the most recent start tag, including a
                                        // container that a sub-loader has just read.
                                        thisLoopItem = xmlReader.Name;

                                        // A name that matches none of these cases only leaves
                                        // thisLoopItem set for the Text switch below. In this
                                        // loop, continue and break in either inner switch have the
                                        // same effect: both go back to xmlReader.Read().
                                        switch (thisLoopItem)
                                        {
                                            // These nested blocks are handed the reader whole.
                                            // Their sub-loaders read their own content from the
                                            // reader.
                                            case m_cfg_XML_AlarmConfiguration:
                                                // AlarmConfiguration.Load reads up to the closing
                                                // alarm_configuration tag, or returns at once for an
                                                // empty element, so the next Read starts after the
                                                // section. It logs value errors through its own
                                                // ConfigValueParser, so those errors do not set ret
                                                // or cause the rewrite below.
                                                m_AlarmConfiguration.Load(xmlReader);
                                                continue;

                                            // The other sub-loaders get the reader the same way;
                                            // where each one leaves the reader decides which node
                                            // the next Read in this loop returns.
                                            case m_cfg_XML_ScheduleConfiguration:
                                                m_ScheduleConfiguration.Load(xmlReader);
                                                continue;

                                            case m_cfg_XML_SPCReportConfiguration:
                                                m_SPCReportConfiguration.Load(xmlReader);
                                                continue;

                                            case m_cfg_XML_SnapshotSamplingConfiguration:
                                                m_SnapshotSamplingConfiguration.Load(xmlReader);
                                                continue;

                                            case m_cfg_XML_RetroSpecConfiguration:
                                                m_RetroSpecConfiguration.Load(xmlReader);
                                                continue;

                                            case m_cfg_XML_FallenBottlesConfiguration:
                                                m_fallenBottlesConfiguration.Load(xmlReader);
                                                continue;

                                            // Each Sensor element fills the next slot in file
                                            // order. If there are more Sensor elements than slots,
                                            // an IndexOutOfRangeException is raised, caught below,
                                            // and Load returns false.
                                            case m_cfg_XML_Sensor:
                                                // strError receives any message from
                                                // readCoefficients and is a new empty string for
                                                // each Sensor element.
                                                string strError = "";
                                                // The slot comes from sensorIndex, not from
                                                // NumberOfSensors or any attribute. Example: the
                                                // third Sensor element in the file loads into
                                                // m_SensorConfiguration[2].
                                                m_SensorConfiguration[sensorIndex].Load(xmlReader);

                                                // don't initialize mass sensor calibration from the lane configuration file, as there can be problems
                                                // when loading an older 4.8 config file, which does not contain the mass sensor coefficients;
                                                // instead get it from the compiled constant file:  SoftwareConstants.cs
                                                if (m_SensorConfiguration[sensorIndex].SensorType == SensorTypes.MassSensor)
                                                {
                                                    // The value written into strError is not checked
                                                    // here.
                                                    m_SensorConfiguration[sensorIndex].massSensorCalibration.readCoefficients(ref strError);
                                                }

                                                sensorIndex++;
                                                break;

                                            // Diverter and Servo are matched by literal names
                                            // rather than m_cfg_XML_ constants, so renaming either
                                            // element must also be done here.
                                            case "Diverter":
                                                m_DiverterConfiguration.Load(xmlReader);
                                                continue;
                                            case "Servo":
                                                // Example: Number="2" fills slot 1. A missing or
                                                // non-numeric attribute makes Int32.Parse throw, and
                                                // the slot then comes from document order instead.
                                                string sServoIndex = xmlReader.GetAttribute("Number");
                                                int iServoIndex;
                                                try
                                                {
                                                    // attribute is 1-based, my array is 0-based
                                                    iServoIndex = Int32.Parse(sServoIndex) - 1;
                                                }
                                                catch
                                                {
                                                    // The fallback is the count of Servo elements seen
                                                    // so far, numbered ones included. Example:
                                                    // Number="3" and then a Servo with no Number: the
                                                    // first fills slot 2, servoIndex is then 1, and the
                                                    // second fills slot 1.
                                                    iServoIndex = servoIndex;
                                                }
                                                // Any index outside the array, including Number="0"
                                                // (which gives -1), throws. That exception is caught
                                                // by the outer handler.
                                                m_ServoConfiguration[iServoIndex].Load(xmlReader);
                                                // servoIndex advances for every Servo element,
                                                // numbered or not, once its Load has returned.
                                                servoIndex++;
                                                break;

                                            case m_cfg_XML_MachinePartCorrelationMapping:
                                                // Mapping elements beyond the array length are
                                                // skipped rather than throwing. The counter still
                                                // advances past them.
                                                if (machinePartCorrelationMappingIndex < m_machinePartCorrelationMapping.Length)
                                                {
                                                    // Mapping elements carry no index; slot n takes the
                                                    // (n+1)th mapping element in the file.
                                                    m_machinePartCorrelationMapping[machinePartCorrelationMappingIndex].Load(xmlReader);
                                                }
                                                // Example: with four slots, the fifth mapping
                                                // element raises the counter to 5 but loads nothing.
                                                machinePartCorrelationMappingIndex++;
                                                break;

                                            case m_cfg_XML_MultiZonePartTracking:
                                                m_multiZonePartTrackingConfiguration.Load(xmlReader);
                                                continue;

                                            case m_cfg_XML_AggregateCorrelation:
                                                m_aggregateCorrelationConfiguration.Load(xmlReader);
                                                continue;

                                            case m_cfg_XML_ForcedReject:
                                                // ForcedReject is the only sub-loader here that gets
                                                // the messages recorder; what it records is logged
                                                // after the loop and never sets ret.
                                                m_ForcedRejectConfiguration.Load(xmlReader, messages);
                                                continue;
                                        }

                                        // Reached for Sensor, Servo and mapping elements, which
                                        // use break, and for names with no case; all of them keep
                                        // their name in thisLoopItem for any text that follows.
                                        break;

                                    // now, try to read them normally
                                    case XmlNodeType.Text:
                                        // Each Text node is handled on its own. If a comment
                                        // splits an element's text, each part reaches this switch
                                        // in turn and the last assignment wins.
                                        switch (thisLoopItem)
                                        {
                                            case m_cfg_XML_Name:
                                                // The name is stored as the reader returns it, with
                                                // entities decoded and with no trimming.
                                                m_Name = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_PartTrackerIPAddress:
                                                // Unlike the valueParser cases, the plain Parse
                                                // calls in this switch throw on malformed text. That
                                                // exception ends the whole load: any elements after
                                                // it are never read, and Load returns false.
                                                m_PartTracker_IPAddress = Addressing.ParseIPAddress(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ColorIndicatorSelection:
                                                // UInt32.Parse takes decimal text. A minus sign or a
                                                // value over 4294967295 throws OverflowException,
                                                // which ends the load like any other plain Parse
                                                // failure.
                                                ColorIndicatorSelection = UInt32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartTrackerFPGARevision:
                                                // The text is parsed as hex with no "0x" prefix.
                                                // Example: "1A2" gives 418.
                                                m_PartTrackerFPGARev = UInt32.Parse(xmlReader.Value, System.Globalization.NumberStyles.HexNumber);
                                                continue;

                                            case m_cfg_XML_PartTrackerFirmwareRevision:
                                                // Uses the same hex rule as the FPGA revision:
                                                // "0x1A2" throws because HexNumber allows no prefix,
                                                // while "1a2" and "1A2" both give 418.
                                                m_PartTrackerFirmwareRev = UInt32.Parse(xmlReader.Value, System.Globalization.NumberStyles.HexNumber);
                                                continue;

                                            case m_cfg_XML_PartTrackerHasExtendedIO:
                                                // Boolean.Parse accepts "True" or "false" in any
                                                // letter case, with surrounding white space, but
                                                // throws on "1" or "yes". The same holds for every
                                                // Boolean.Parse and bool.Parse case below.
                                                m_PartTracker_HasExtendedIOBoard = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartTrackerHasUltraIO:
                                                m_PartTracker_HasUltraIOBoard = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_LightTree:
                                                // An unknown enum name is recorded by valueParser.
                                                // m_lightTree is then left as the parser leaves it,
                                                // and the file is rewritten after the loop.
                                                valueParser.ParseEnum<LightTree_t>(xmlReader, ref m_lightTree);
                                                continue;

                                            case m_cfg_XML_PDNIOIPAddress:
                                                m_PDNIO_IPAddress = Misc.Network.Addressing.ParseIPAddress(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GatewayIPAddress:
                                                m_Gateway_IPAddress = Misc.Network.Addressing.ParseIPAddress(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_NumberOfSensors:
                                                // NumberOfSensors is stored as read. It does not
                                                // limit or check how many Sensor elements are
                                                // loaded; that depends only on the element count and
                                                // the slot array.
                                                m_NumberOfSensors = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_NumberOfRejecters:
                                                m_NumberOfRejecters = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_NumberOfServos:
                                                m_NumberOfServos = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ServoProfile:
                                                // Enum.Parse here is case-sensitive and throws on an
                                                // unknown name. It also accepts a plain number, even
                                                // one that names no member, and stores that number;
                                                // the same holds for every Enum.Parse case below.
                                                m_ServoProfile = (ServoProfiles)Enum.Parse(typeof(ServoProfiles), xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ConfiguredPartType:
                                                m_ConfiguredPartType = GroupPartTypeID.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectorAirPressureFaultSignalsFeatureEnabled:
                                                // This is one of the few settings read through
                                                // valueParser; the others are the light tree, the
                                                // two excessive encoder-rate values and
                                                // logical-operation inspections.
                                                m_isRejectorAirPressureFaultSignalsFeatureEnabled = valueParser.Parse<Boolean>(xmlReader, false);
                                                continue;

                                            case m_cfg_XML_UltraIORejecter:
                                                // UInt16.Parse accepts 0 to 65535; "-1" or "70000"
                                                // throws OverflowException and ends the load. The
                                                // same range applies to every UInt16 field below.
                                                m_UltraIORejecter = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterDelay1:
                                                // The four rejecter delays are separate elements
                                                // with fixed names, one per rejecter 1–4, with no
                                                // indexed form. The confirm delays, time-based
                                                // flags, gate sizes, sensor filters and dwells that
                                                // follow use the same pattern.
                                                m_RejecterDelay1 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterDelay2:
                                                m_RejecterDelay2 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterDelay3:
                                                m_RejecterDelay3 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterDelay4:
                                                m_RejecterDelay4 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmDelay1:
                                                m_RejectConfirmDelay1 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmDelay2:
                                                m_RejectConfirmDelay2 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmDelay3:
                                                m_RejectConfirmDelay3 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmDelay4:
                                                m_RejectConfirmDelay4 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmTimeBased1:
                                                m_RejectConfirmTimeBased1 = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmTimeBased2:
                                                m_RejectConfirmTimeBased2 = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmTimeBased3:
                                                m_RejectConfirmTimeBased3 = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmTimeBased4:
                                                m_RejectConfirmTimeBased4 = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmGateSize1:
                                                m_RejectConfirmGateSize1 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmGateSize2:
                                                m_RejectConfirmGateSize2 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmGateSize3:
                                                m_RejectConfirmGateSize3 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmGateSize4:
                                                m_RejectConfirmGateSize4 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmSensorFilter1:
                                                m_RejectConfirmSensorFilter1 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmSensorFilter2:
                                                m_RejectConfirmSensorFilter2 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmSensorFilter3:
                                                m_RejectConfirmSensorFilter3 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmSensorFilter4:
                                                m_RejectConfirmSensorFilter4 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmInputInvertArr:
                                                m_RejectConfirmInputInvert = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmSensorBlockedLimit:
                                                m_RejectConfirmSensorBlockedLimit = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectConfirmSimulatedMode:
                                                m_RejectConfirmSimulatedMode = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterDwell1:
                                                m_RejecterDwell1 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterDwell2:
                                                m_RejecterDwell2 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterDwell3:
                                                m_RejecterDwell3 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterDwell4:
                                                m_RejecterDwell4 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GoodpartDwell1:
                                                m_GoodPartDwell1 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GoodpartDwell2:
                                                m_GoodPartDwell2 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GoodpartDwell3:
                                                m_GoodPartDwell3 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GoodpartDwell4:
                                                m_GoodPartDwell4 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AdaptiveRejectDwellType:
                                                m_AdaptiveRejectDelayType = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectDwellBase:
                                                m_RejectDwellBase = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AdaptiveRejectMaxDevFromCalibSpeed:
                                                {
                                                    // The parse comes before the conversion check, so
                                                    // malformed text throws before
                                                    // m_AdaptiveRejectMaxEncoderFrequency is touched.
                                                    m_AdaptiveRejectMaxDevFromCalibSpeed = UInt16.Parse(xmlReader.Value);

                                                    // The two elements below can appear in either order.
                                                    // When this conversion applies, the encoder
                                                    // frequency always ends up equal to the last
                                                    // DevFromCalibSpeed value read, or to its Reset
                                                    // default if that element is absent.
                                                    if (!this.IsMaxEncoderFrequencyLogic() && this.AllowConvertFirmwareBasedFeature())
                                                    {
                                                        //We need to convert the configuration because the firmware was changed in SR 4.11
                                                        //r3_lane1.lcf:<AdaptiveRejectMaxDevFromCalibSpeed>2000</AdaptiveRejectMaxDevFromCalibSpeed>
                                                        m_AdaptiveRejectMaxEncoderFrequency = m_AdaptiveRejectMaxDevFromCalibSpeed;
                                                    }
                                                }
                                                continue;

                                            case m_cfg_XML_AdaptiveRejectMaxEncoderFreguency:
                                                {
                                                    // Under the same conversion rule, the value read
                                                    // here is overwritten straight away. It is only kept
                                                    // when the firmware supports the encoder-frequency
                                                    // logic or conversion is not allowed.
                                                    m_AdaptiveRejectMaxEncoderFrequency = UInt16.Parse(xmlReader.Value);

                                                    // Example under conversion: DevFromCalibSpeed 2000
                                                    // followed by MaxEncoderFrequency 5000 gives 2000
                                                    // right here. In the reverse order this case first
                                                    // keeps 5000, and the DevFromCalibSpeed case then
                                                    // overwrites it with 2000.
                                                    if (!this.IsMaxEncoderFrequencyLogic() && this.AllowConvertFirmwareBasedFeature())
                                                    {
                                                        //We need to convert the configuration because the firmware was changed in SR 4.11
                                                        //r3_lane1.lcf:<AdaptiveRejectMaxDevFromCalibSpeed>2000</AdaptiveRejectMaxDevFromCalibSpeed>
                                                        m_AdaptiveRejectMaxEncoderFrequency = m_AdaptiveRejectMaxDevFromCalibSpeed;
                                                    }
                                                }
                                                continue;

                                            // The four turn-on times are numbered 0–3 in their
                                            // constant names, unlike the 1–4 of the rejecter
                                            // delays and dwells.
                                            case m_cfg_XML_AdaptiveRejectTurnOnTime0:
                                                m_AdaptiveRejectTurnOnTime0 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AdaptiveRejectTurnOnTime1:
                                                m_AdaptiveRejectTurnOnTime1 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AdaptiveRejectTurnOnTime2:
                                                m_AdaptiveRejectTurnOnTime2 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AdaptiveRejectTurnOnTime3:
                                                m_AdaptiveRejectTurnOnTime3 = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CalibrationSpeed:
                                                m_CalibrationSpeed = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectMissedResults:
                                                m_rejectMissedResults = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ColorIndicatorActive:
                                                m_ColorIndicatorActive = Boolean.Parse(xmlReader.Value);
                                                continue;


                                            case m_cfg_XML_GroupPriorityLevelEnable:
                                                m_groupPriorityLevelEnable = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectFirstParts:
                                                // RejectFirstParts and the settings after it, down
                                                // to RejecterForForcedReject, are assigned to
                                                // members without the m_ prefix; any code those
                                                // members run on assignment runs here, while the
                                                // file is still being read.
                                                RejectFirstParts = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_NumberOfFirstPartsToReject:
                                                NumberOfFirstPartsToReject = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectFirstPartsRejecter:
                                                RejectFirstPartsRejecter_0 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SkipNextParts:
                                                SkipNextParts = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SkipNextPartsReportFilename:
                                                // The report file name is kept as raw text; nothing
                                                // here checks it or resolves it against a folder.
                                                SkipNextPartsReportFilename = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_SkipStatisticsProcessing:
                                                SkipStatisticsProcessing = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SkipConsecutiveDefectProcessing:
                                                SkipConsecutiveDefectProcessing = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ForceRejectParts:
                                                ForceRejectParts = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GenerateReport:
                                                GenerateReport = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GeneratedReportKeepFilename:
                                                GeneratedReportKeepFilename = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ReportTypeSelectedIndex:
                                                ReportTypeSelectedIndex = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejecterForForcedReject:
                                                RejecterForForcedReject_0 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_NumberOfPartsToSkip:
                                                NumberOfPartsToSkip = Int32.Parse(xmlReader.Value);
                                                break;

                                            case m_cfg_XML_SkipNextPartsEIO_Pin:
                                                // Text that is not a whole number stores -1 rather
                                                // than throwing.
                                                if (Int32.TryParse(xmlReader.Value, out int iSkipNextPartsEIO_Pin))
                                                {
                                                    // TryParse uses the current culture with integer
                                                    // style, so " 7 " gives 7, while "7.0" takes the -1
                                                    // branch.
                                                    SkipNextPartsEIO_Pin = iSkipNextPartsEIO_Pin;
                                                }
                                                else
                                                {
                                                    SkipNextPartsEIO_Pin = -1;
                                                }
                                                break;

                                            case m_cfg_XML_RejecterUnitsMS:
                                                // The units flag is only stored; the rejecter delays
                                                // read earlier are not converted when it changes.
                                                m_RejecterUnitsMS = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartTrackerSimulationType:
                                                {
                                                    // Enum.Parse runs before the flag is set. A bad name
                                                    // throws, ColorTypeToUseReset stays false and the
                                                    // catch ends the load; when conversion is allowed,
                                                    // the post-loop derivation then replaces the
                                                    // simulation type.
                                                    m_PartTrackerSimulationType = (RemoteClassLib.PartTrackerCommands.PartTrackerHWSimulationTypes)Enum.Parse(typeof(RemoteClassLib.PartTrackerCommands.PartTrackerHWSimulationTypes), xmlReader.Value);
                                                    // Reading an explicit simulation type stops the
                                                    // derivation from firmware and the legacy flag after
                                                    // the loop.
                                                    ColorTypeToUseReset = true;
                                                }
                                                continue;

                                            case m_cfg_XML_PartTrackerSimulatedPartRate:
                                                // The simulated part rate, encoder rate and
                                                // resolution are signed Int32 values used as read;
                                                // nothing here checks that they are positive.
                                                m_PartTrackerSimulatedPartRate = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartTrackerSimulatedEncoderRate:
                                                m_PartTrackerSimulatedEncoderRate = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartTrackerSimulatedEncoderResolution:
                                                m_PartTrackerSimulatedEncoderResolution = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartTrackerSimulatedPartDetectEncoder:
                                                {
                                                    // This legacy flag is only used after the loop, and
                                                    // only when no explicit simulation type was read.
                                                    PartTrackerSimulatedPartDetectEncoderSeen = Boolean.Parse(xmlReader.Value);
                                                    continue;
                                                }

                                            case m_cfg_XML_PartTrackerClosedCommunicationPortTime:
                                                {
                                                    // The helper's result is not checked, so malformed
                                                    // text never throws here; the field holds whatever
                                                    // the helper wrote to its out parameter.
                                                    TimeAndDate.tryParseNormal(xmlReader.Value, out m_PartTrackerClosedCommunicationPortTime);
                                                }
                                                continue;

                                            case m_cfg_XML_BeltSpeed:
                                                // float.Parse uses the current culture, so the
                                                // decimal separator accepted depends on the
                                                // machine's regional settings. The same applies to
                                                // the grid limits.
                                                m_BeltSpeed = float.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_NumberOfMachineParts:
                                                NumberOfMachineParts = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_MachinePartName1:
                                                // The machine-part names and correlation slots are
                                                // fixed positions 0–3, one element name per slot.
                                                // This does not depend on NumberOfMachineParts.
                                                m_MachinePartName[0] = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_MachinePartName2:
                                                m_MachinePartName[1] = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_MachinePartName3:
                                                m_MachinePartName[2] = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_MachinePartName4:
                                                m_MachinePartName[3] = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_CorrelationNumber1:
                                                // Correlation numbers and offsets use the same four
                                                // fixed slots as the names. Int32.Parse allows a
                                                // leading sign, so an offset such as "-12" is
                                                // accepted.
                                                m_CorrelationNumber[0] = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CorrelationNumber2:
                                                m_CorrelationNumber[1] = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CorrelationNumber3:
                                                m_CorrelationNumber[2] = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CorrelationNumber4:
                                                m_CorrelationNumber[3] = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CorrelationOffset1:
                                                m_CorrelationOffset[0] = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CorrelationOffset2:
                                                m_CorrelationOffset[1] = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CorrelationOffset3:
                                                m_CorrelationOffset[2] = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CorrelationOffset4:
                                                m_CorrelationOffset[3] = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_OutfeedTransferSequential:
                                                m_OutfeedTransferSequential = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_OutfeedLinkedToInfeed:
                                                m_OutfeedLinkedToInfeed = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_DualCavitySystem:
                                                m_DualCavitySystem = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_NumberOfTrendPoints:
                                                m_NumberOfTrendPoints = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_LastN:
                                                // LastN is read as a signed Int32, so a negative
                                                // value is accepted here.
                                                m_LastN = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ShowTotalParts:
                                                m_ShowTotalParts = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ShowDefectCount:
                                                m_ShowDefectCount = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ShowDefectPercent:
                                                m_ShowDefectPercent = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ShowLastNCount:
                                                m_ShowLastNCount = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ShowLastNPercent:
                                                m_ShowLastNPercent = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartsPerUpdate:
                                                m_PartsPerUpdate = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_TimePerUpdate:
                                                // The text is stored as a whole number of seconds,
                                                // with no unit conversion.
                                                m_TimePerUpdate_seconds = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SPCGraphType1:
                                                // The graph types and series-show values are stored
                                                // as raw integers; nothing here checks them against
                                                // a list of meanings.
                                                m_SPCGraphType1 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SPCGraphType2:
                                                m_SPCGraphType2 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SPCGraphType3:
                                                m_SPCGraphType3 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SPCGraphType4:
                                                m_SPCGraphType4 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SPCSeriesShow1:
                                                m_SPCSeriesShow1 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SPCSeriesShow2:
                                                m_SPCSeriesShow2 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SPCSeriesShow3:
                                                m_SPCSeriesShow3 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_EnableRemotePartProgramSwitching:
                                                m_EnableRemotePartProgramSwitching = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            // Both program part IDs are read as plain integers;
                                            // nothing here checks them against known parts.
                                            case m_cfg_XML_ProgramOnePartID:
                                                m_ProgramOnePartID = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ProgramTwoPartID:
                                                m_ProgramTwoPartID = Int32.Parse(xmlReader.Value);
                                                continue;

                                            // This case sits apart from the other series-show
                                            // cases, but case order does not matter in a switch,
                                            // and elements may appear in any order in the file.
                                            case m_cfg_XML_SPCSeriesShow4:
                                                m_SPCSeriesShow4 = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_NumberOfChartPoints:
                                                m_NumberOfChartPoints = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SamplesPerPoint:
                                                m_SamplesPerPoint = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SampleEveryNthPart:
                                                m_SampleEveryNthPart = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_UseInspectionMeanSamplesPerPoint:
                                                m_UseInspectionMeanSamplesPerPoint = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_InspectionMeanSamplesPerPoint:
                                                m_InspectionMeanSamplesPerPoint = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ExpectedPartRate:
                                                m_ExpectedPartRate = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SaveDefectsInDatabase:
                                                m_SaveDefectsInDatabase = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SaveDefectiveImages:
                                                m_SaveDefectiveImages = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_LastPartProgram:
                                                m_LastPartProgram = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_LastImageFile:
                                                m_LastImageFile = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_CostTrendLabel:
                                                CostTrendLabel = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_WarningsEnabled:
                                                // When MaySetStaticGlobals is true, the
                                                // EnabledChanged handler is still detached at this
                                                // point, so if this setter changes WarningsOption,
                                                // the change does not reach
                                                // Event_WarningsOption_EnabledChanged.
                                                WarningsEnabled = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_FreezeOnDefect_FreezeMode:
                                                m_FreezeOnDefect_FreezeMode = (RemoteClassLib.ImageCommands.FOD_FreezeMode)Enum.Parse(typeof(RemoteClassLib.ImageCommands.FOD_FreezeMode), xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_FreezeOnDefect_TimedRelease:
                                                m_FreezeOnDefect_TimedRelease = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_FreezeOnDefect_GraphicsMode:
                                                m_FreezeOnDefect_GraphicsMode = (RemoteClassLib.ImageCommands.FOD_GraphicsMode)Enum.Parse(typeof(RemoteClassLib.ImageCommands.FOD_GraphicsMode), xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_FreezeOnDefect_PartOrSensorMode:
                                                m_FreezeOnDefect_PartOrSensorMode = (RemoteClassLib.ImageCommands.FOD_PartOrSensorMode)Enum.Parse(typeof(RemoteClassLib.ImageCommands.FOD_PartOrSensorMode), xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_FreezeOnDefect_AutoSwapImages:
                                                m_FreezeOnDefect_AutoSwapImages = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_FreezeOnDefect_HideEmptyPockets:
                                                m_FreezeOnDefect_HideEmptyPockets = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_FreezeOnDefect_LockOnEmptyPockets:
                                                m_FreezeOnDefect_LockOnEmptyPockets = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_SensorImageDefaultEraseColor:
                                                Color color;
                                                // A colour that ColorHelper cannot parse is skipped
                                                // quietly: it neither throws nor records an error,
                                                // and the Reset colour stays.
                                                if (ColorHelper.TryParse(xmlReader.Value, out color))
                                                {
                                                    m_SensorImageDefaultEraseColor = color;
                                                }
                                                continue;

                                            case m_cfg_XML_HeartbeatInterval:
                                                m_HeartbeatInterval = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_DefectRefreshRate:
                                                m_DefectRefreshRate = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_HideRegionsInGrids:
                                                m_HideRegionsInGrids = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_HideRegionsInTree:
                                                m_HideRegionsInTree = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_HideEnhancementsInGrids:
                                                m_HideEnhancementsInGrids = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_HideEnhancementsInTree:
                                                m_HideEnhancementsInTree = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_HideEmptyPocketsInStatistics:
                                                m_HideEmptyPocketsInStatistics = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ShowStatisticsExcludedInspectionsInStatistics:
                                                m_ShowStatisticsExcludedInspectionsInStatistics = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ForceTemplatesInTree:
                                                m_ForceTemplatesInTree = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_UseGridErrorLimit:
                                                m_UseGridErrorLimit = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_UseGridWarningLimit:
                                                m_UseGridWarningLimit = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GridErrorLimit:
                                                m_GridErrorLimit = float.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GridWarningLimit:
                                                m_GridWarningLimit = float.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_EnableCorrelation:
                                                m_EnableCorrelation = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ShowCorrelationValuesInImages:
                                                m_ShowCorrelationValuesInImages = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            // The three legacy elements, Forwarding,
                                            // ForwardingMaster and ForwardingPDXDriven, build up
                                            // one enum value in document order. Example: true,
                                            // true, true gives MasterPDXDriven. A ForwardingMode
                                            // element read after them overrides the result.
                                            case m_cfg_XML_CorrelationForwarding:
                                                {
                                                    bool value = Boolean.Parse(xmlReader.Value);
                                                    m_CorrelationForwarding = (value ? CorrelationForwarding_t.SlaveNormal : CorrelationForwarding_t.Off);
                                                }
                                                continue;

                                            // A false value leaves the mode as set earlier. It
                                            // does not turn forwarding off.
                                            case m_cfg_XML_CorrelationForwardingMaster:
                                                {
                                                    bool value = Boolean.Parse(xmlReader.Value);
                                                    if (value)
                                                    {
                                                        // Master wins whatever the legacy Forwarding value
                                                        // is: Forwarding=false followed by
                                                        // ForwardingMaster=true gives MasterNormal.
                                                        m_CorrelationForwarding = CorrelationForwarding_t.MasterNormal;
                                                    }
                                                }
                                                continue;

                                            case m_cfg_XML_CorrelationForwardingMode:
                                                {
                                                    // Whichever element comes last wins:
                                                    // ForwardingMode=MasterNormal followed by a legacy
                                                    // Forwarding=false gives Off.
                                                    m_CorrelationForwarding = (CorrelationForwarding_t)Enum.Parse(typeof(CorrelationForwarding_t), xmlReader.Value);
                                                }
                                                continue;

                                            case m_cfg_XML_CorrelationForwardingAutoResetTimeout:
                                                m_CorrelationForwardingAutoResetTimeout = Int32.Parse(xmlReader.Value);
                                                continue;

                                            // PDXDriven only upgrades a Normal mode. It has no
                                            // effect on Off, or on a mode that is already
                                            // PDX-driven.
                                            case m_cfg_XML_CorrelationForwardingPDXDriven:
                                                {
                                                    bool value = Boolean.Parse(xmlReader.Value);
                                                    if (value)
                                                    {
                                                        // The upgrade depends on order: Forwarding=true,
                                                        // then PDXDriven=true, then ForwardingMaster=true
                                                        // gives MasterNormal, because the Master case runs
                                                        // last and replaces SlavePDXDriven.
                                                        if (m_CorrelationForwarding == CorrelationForwarding_t.SlaveNormal)
                                                        {
                                                            m_CorrelationForwarding = CorrelationForwarding_t.SlavePDXDriven;
                                                        }
                                                        else if (m_CorrelationForwarding == CorrelationForwarding_t.MasterNormal)
                                                        {
                                                            m_CorrelationForwarding = CorrelationForwarding_t.MasterPDXDriven;
                                                        }
                                                    }
                                                }
                                                continue;

                                            case m_cfg_XML_CorrelationForwardingPDXDrivenPocketCount:
                                                m_CorrelationForwardingPDXDrivenPocketCount = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_CorrelationForwardingMachinePartAlignment:
                                                m_CorrelationForwardingMachinePartAlignment = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PDXEncoderResolution:
                                                m_PDXEncoderResolution = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PDXGeneratedPocket:
                                                m_PDXGeneratedPocket = bool.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PDXPocketDelaySource:
                                                m_PDXPocketDelaySource = (RemoteClassLib.PDX_PocketDelaySource)Enum.Parse(typeof(RemoteClassLib.PDX_PocketDelaySource), xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PDXPocketDelayCorrections:
                                                ParseAndAssign_PDXPocketDelayCorrections(xmlReader.Value, messages);
                                                continue;

                                            case m_cfg_XML_PDXPartWidthOverride:
                                                m_PDXPartWidthOverride = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PDXPocketIndexDisplayOffset:
                                                m_PDXPocketIndexDisplayOffset = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            // The legacy boolean maps true to External and false
                                            // to Disabled. An AsyncCorrelationMode element read
                                            // later replaces it.
                                            case m_cfg_XML_AsyncCorrelation:
                                                {
                                                    bool value = Boolean.Parse(xmlReader.Value);
                                                    m_AsyncCorrelationMode = (value ? AsyncCorrelationMode_t.External : AsyncCorrelationMode_t.Disabled);
                                                }
                                                continue;

                                            case m_cfg_XML_AsyncCorrelationMode:
                                                // A legacy AsyncCorrelation element that comes later
                                                // still overrides this mode: Internal followed by
                                                // AsyncCorrelation=true gives External. The
                                                // downgrade below is only checked here, because the
                                                // legacy element never yields Internal.
                                                m_AsyncCorrelationMode = (AsyncCorrelationMode_t)Enum.Parse(typeof(AsyncCorrelationMode_t), xmlReader.Value);
                                                // Internal mode is downgraded to Disabled when the
                                                // firmware lacks internal asynchronous correlation
                                                // and conversion is allowed.
                                                if ((m_AsyncCorrelationMode == AsyncCorrelationMode_t.Internal) && !IsInternalAsynchronousCorrelationLogic() && this.AllowConvertFirmwareBasedFeature())
                                                {
                                                    m_AsyncCorrelationMode = AsyncCorrelationMode_t.Disabled;
                                                }
                                                continue;

                                            case m_cfg_XML_AsyncCorrelationCalibratedAutoResetCount:
                                                // UInt32 fields accept 0 to 4294967295, so a
                                                // negative text such as "-5" throws.
                                                m_AsyncCorrelationCalibratedAutoResetCount = UInt32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AsyncCorrelationPercentOffset:
                                                m_AsyncCorrelationPercentOffset = UInt32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AsyncCorrelationPDE1Delay_pockets:
                                                m_AsyncCorrelationPDE1Delay_pockets = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PDXPartsPerRev:
                                                m_PDXPartsPerRev = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GlobalRejectControlWord:
                                                m_GlobalRejectControlWord = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_GlobalControlWord:
                                                // Both control words are decimal UInt16 text.
                                                // GlobalControlWord may still have a bit set after
                                                // the loop when OfflineTimeout is absent.
                                                m_GlobalControlWord = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_OfflineTimeout:
                                                // The timeout is taken as it stands, including 0;
                                                // only a missing element leads to the default after
                                                // the loop.
                                                m_OfflineTimeout = UInt16.Parse(xmlReader.Value);
                                                // Whether this element was present decides, after
                                                // the loop, if the watchdog bit and the timeout
                                                // default are forced.
                                                offlineTimeoutLoaded = true;
                                                continue;

                                            case m_cfg_XML_MissedPacketsThreshold:
                                                // The threshold and its Explicit flag are read
                                                // independently, and neither one changes the other
                                                // here.
                                                m_MissedPacketsThreshold = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_MissedPacketsThresholdExplicit:
                                                m_MissedPacketsThresholdExplicit = bool.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_ExcessiveEncoderRateThreshold:
                                                // The field is passed by ref, so the parser writes
                                                // it directly; a bad value counts as a parser error
                                                // and does not throw.
                                                valueParser.Parse(xmlReader, ref m_ExcessiveEncoderRateThreshold_Hz);
                                                continue;

                                            case m_cfg_XML_ExcessiveEncoderRateConsecutiveTrigger:
                                                valueParser.Parse(xmlReader, ref m_ExcessiveEncoderRateConsecutiveTrigger);
                                                continue;

                                            case m_cfg_XML_XIOConfigWord:
                                                // XIOConfigWord and the part masks are read as
                                                // decimal UInt16 text, not hex like the part-tracker
                                                // revisions: "255" is accepted and "FF" throws.
                                                m_XIOConfigWord = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartPresentMask:
                                                m_PartPresentMask = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartGoodMask:
                                                m_PartGoodMask = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartBadMask:
                                                m_PartBadMask = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartGoodBadAtRejectSetMaskA:
                                                m_PartGoodBadAtRejectSetMaskA = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_PartGoodBadAtRejectSetMaskB:
                                                m_PartGoodBadAtRejectSetMaskB = UInt16.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_EquinoxInstalled:
                                                m_EquinoxInstalled = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_EquinoxEnabled:
                                                m_EquinoxEnabled = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_EquinoxNode:
                                                m_EquinoxNode = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_OPTISPECEnabled:
                                                m_OPTISPECEnabled = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_OPTISPECNode:
                                                m_OPTISPECNode = xmlReader.Value;
                                                continue;

                                            case m_cfg_XML_PartTrackerType:
                                                this.PartTrackerType = (PartTracker_t)Enum.Parse(typeof(PartTracker_t), xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_OfflineSnapInterval:
                                                m_OfflineSnapInterval = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_LogicalOperationInspectionsEnabled:
                                                valueParser.Parse(xmlReader, ref m_logicalOperationInspectionsEnabled);
                                                continue;

                                            case m_cfg_XML_AutoLearnEnabled:
                                                m_AutoLearnEnabled = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AutoLearnXIOMask:
                                                m_AutoLearnXIOMask = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AutoLearnXIODefaultValue:
                                                m_AutoLearnXIODefaultValue = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_AutoLearnDistributionMaxConsecutiveTramps:
                                                m_AutoLearnDistributionMaxConsecutiveTramps = Int32.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_InspectionSamplingEnabled:
                                                m_InspectionSamplingEnabled = Boolean.Parse(xmlReader.Value);
                                                continue;

                                            case m_cfg_XML_RejectTriggerMode:
                                                m_rejectTriggerMode = (RejectTriggerMode)Enum.Parse( typeof(RejectTriggerMode), xmlReader.Value);
                                                continue;

                                            // The text of an element this switch does not know,
                                            // including one that only a newer file format writes,
                                            // is dropped without an error, so such a file still
                                            // loads with ret true.
                                            default:
                                                continue;
                                        }
                                        break;

                                    // we don't care about these cases
                                    case XmlNodeType.Attribute:
                                        // XmlReader.Read does not stop on attribute nodes, so this
                                        // case is not reached; attributes are only read by the
                                        // sub-loaders and the Servo case.
                                        break;
                                    case XmlNodeType.EndElement:
                                        break;
                                }
                            }


                            // These messages come from the ForcedReject block and the PDX delay
                            // corrections. They are only logged and do not change the return
                            // value.
                            if (messages.Count > 0)
                            {
                                // The header goes in front of the recorded messages, so it appears
                                // first in the log.
                                messages.prepend(Log.LogType.Warning, 0, 1, Msg.L("@Loading the lane configuration file had some errors."));
                                messages.writeToLog();
                            }
                            // Only valueParser errors count here. A plain Parse failure has
                            // already thrown and left the loop, so it never reaches this rewrite.
                            if (valueParser.HasErrors())
                            {
                                valueParser.WriteToLog();
                                // ret is false here even though the reader reached the end of the
                                // document.
                                ret = false;
                                // The file is saved back from the values now in memory. This
                                // happens while the lock and the mutex are still held, so no other
                                // process can read a half-rewritten file.
                                this.Save();    // this should end up fixing the lane configuration by rebuilding it properly
                            }
                        }
                    }
                    finally
                    {
                        // The mutex is released on every path, including an exception or the early
                        // return above.
                        if (mutex != null) ((IDisposable)mutex).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                // The handler decides whether the exception is fatal. If it is not, Load carries
                // on with defaults and returns false.
                bool mustRethrow = DefaultExceptionHandler.Handle(ex);
                // thisLoopItem starts as an empty string, so an exception raised before the first
                // element, for example in AcquireMutex or RecoverIfLastWriteFailed, logs ''.
                Log.writeIntErr(Msg.L("@Last element processed was: '" + (thisLoopItem ?? "(null)") + "'"));
                // throw; keeps the original stack trace. When the handler asks for it, nothing
                // after this catch runs, neither the defaults below nor PostLoad.
                if (mustRethrow) throw;
                // If not re-thrown, we go back to our caller to let him know the load wasn't quite successful
            }

            // if some parameters are missing from the configuration (i.e. the parameters were added recently
            // and were not saved in the configuration file), then need to refresh them.
            if (false == offlineTimeoutLoaded)
            {
                // Example: a file with GlobalControlWord 5 and no OfflineTimeout element ends with
                // 5 | 0x20 = 37 and a timeout of 10. The OR keeps the other bits, and this also
                // runs after a missing file or a caught exception.
                m_GlobalControlWord |= 0x20;        //offline Watchdog needs to be enabled explicitely.
                m_OfflineTimeout = 10;
            }
            // If these were not loaded, We need to set them using the Firmware version for backward compability.
            if (!ColorTypeToUseReset && this.AllowConvertFirmwareBasedFeature())
            {
                // With conversion allowed and no explicit type, a legacy flag of true gives
                // PartTrackerPartAndEncoderSimulation when IsNewSimulatedPartTracking is true and
                // OldPartTrackerEncoderSimulation otherwise; a missing or false flag gives
                // PartTrackerNoSimulation either way, replacing the Reset value.
                if (this.IsNewSimulatedPartTracking())
                {
                    m_PartTrackerSimulationType = PartTrackerSimulatedPartDetectEncoderSeen ?
                        RemoteClassLib.PartTrackerCommands.PartTrackerHWSimulationTypes.PartTrackerPartAndEncoderSimulation :
                        RemoteClassLib.PartTrackerCommands.PartTrackerHWSimulationTypes.PartTrackerNoSimulation;
                }
                else
                {
                    m_PartTrackerSimulationType = PartTrackerSimulatedPartDetectEncoderSeen ?
                        RemoteClassLib.PartTrackerCommands.PartTrackerHWSimulationTypes.OldPartTrackerEncoderSimulation :
                        RemoteClassLib.PartTrackerCommands.PartTrackerHWSimulationTypes.PartTrackerNoSimulation; 
                }
            }

            // PostLoad runs after every path that gets past the mutex check, whether the load
            // succeeded or not.
            PostLoad();

            if (MaySetStaticGlobals)
            {
                // The handler is attached again only under the same MaySetStaticGlobals condition
                // that removed it, so each Load that gets here leaves exactly one subscription
                // from this object.
                WarningsOption.EnabledChanged += Event_WarningsOption_EnabledChanged;
            }

            return ret;
        }
    }
}
