/*
 * Writes a lane's full configuration to its XML file. Save first rejects lane IDs below 1 and
 * refuses to write unless the thread culture is exactly "en-US". It then lets through only the
 * Lane_GUI process saving its own lane, or a caller that passes fromDiscovery. The write runs
 * under an in-process lock and a per-lane named mutex; it creates the folder if needed and calls
 * RecoverIfLastWriteFailed before opening an AtomicStreamWriter. Elements go out in a fixed order,
 * some of them only under firmware, flag or sentinel conditions, and nested configuration objects
 * append their own elements into the same writer. WriteComplete is called last, exceptions go to
 * DefaultExceptionHandler, and SetLastPartProgram stores one field and then persists everything.
 */
using System;
using System.Net;
using System.Xml;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Linq;

using GUIElementsLib;
using Environment;
using static Environment.SeriesV;
using WelsaRia;
using Selmerix.Localization;
using static RemoteClassLib.PartTrackerCommands;
using Misc.Colors;
using Misc.Intellispec;
using Misc.Synchronization;
using Misc.Exceptions;
using Misc.File;
using Misc.Text;
using static Misc.Text.Message;

namespace LaneConfigurationLib
{
    public partial class LaneConfiguration
    {
        /// <summary>
        /// Returns true only when the whole document was written and WriteComplete was reached;
        /// returns false on wrong locale, mutex timeout or a swallowed exception. fromDiscovery
        /// both widens who may save and is passed down to servo, sensor and diverter saves, and it
        /// changes whether the simulation type is written.
        /// </summary>
        public bool Save(int laneID, bool fromDiscovery)
        {
            // This check sits outside the try block, so the ArgumentException always reaches the
            // caller and never goes through DefaultExceptionHandler; lane 0 and negative IDs are
            // rejected before any locale or process check.
            if (laneID < 1) { throw new System.ArgumentException("Not a valid lane id: " + laneID); }

            #region Only allow save with a locale of United States

            // Guard against saving the file when the locale is not set to United States.
            // This protects against file corruption caused by gui users selecting a locale
            // with a different symbol used for the decimal point.  For example: France uses "," (comma) 
            // whereas the United States uses "." (period).   This mattered a lot when we used the CSV 
            // file format to store lane configuration data (since we had commas separating fields).
            // We continue to guard against this since we use the XML file format to store the 
            // configuration data.

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name != "en-US")
            {
                // The culture test compares the exact culture name, so a culture such as "en-GB",
                // which also uses a period as decimal point, is still refused. Only the calling
                // thread's CurrentCulture is looked at.
                Recorder msgs = new Recorder();
                // The rejected culture name fills the message's placeholder so the log shows which
                // locale blocked the save.
                msgs.add(Msg.S(Str.The_system_is_set_to_the_wrong_locale_R0_minus_saving_Lane_Configuration_would_lead_to_data_corruption_.Dflt,
                    (Name)System.Threading.Thread.CurrentThread.CurrentCulture.Name));
                // The refusal is only logged, never thrown, so a caller that ignores the return
                // value will not notice that nothing was written.
                msgs.writeToLog();
                // Returning before the lock and mutex are taken means a refused save never touches
                // the file or the folder.
                return false;
            }

            #endregion

            #region Only allow the Lane_GUI for this lane and Discovery process to save

            // The process name is compared below against the exact text "Lane_GUI", so any other
            // host process can save only through the discovery path.
            string p = Misc.UtilityClasses.ProcessUtility.GetProcessName(System.Diagnostics.Process.GetCurrentProcess());

            // True only when both hold, e.g. Lane_GUI with GlobalSettings.LaneID 2 saving lane 2;
            // the same process saving lane 3 gives false.
            bool lane_gui_current_lane = (p == "Lane_GUI") && (laneID == GlobalSettings.LaneID);

            // fromDiscovery alone is enough, whatever the process or lane; without it, only the
            // matching Lane_GUI case passes. With GlobalSettings.LaneID 2 and laneID 3 and no
            // discovery flag, the throw below is reached.
            if (!(lane_gui_current_lane|| fromDiscovery))
            {
                // Like the lane-ID check, this exception is raised before the try block, so it
                // always propagates to the caller rather than being handled and turned into false.
                throw new InvalidOperationException(
                    string.Format("The process {0} (lane id {1})" +
                                  "is not allowed to save the lane configuration file for lane {2}",
                                  p, GlobalSettings.LaneID, laneID )  );
            }

            #endregion
            // Everything inside is guarded so that failures while writing are routed to
            // DefaultExceptionHandler instead of escaping directly.
            try
            {
                // The lock serializes threads that share m_oFileAccessLock in this process, while
                // the named mutex below serializes processes. Both are held until the writers are
                // disposed, so a second saver cannot interleave with a half-written file.
                lock (m_oFileAccessLock)
                {
                    // [Atomic saves, drop-in replacement for File.WriteAllBytes
                    //  on the condition we have a multi-process architecture]
                    using (AutoMutex mutx = AutoMutex.AcquireMutex("Mutex_LaneConfig_" + laneID, 2000))
                    {
                        // A null mutex is treated as failure to acquire within the given wait:
                        // Save returns false without creating the folder or writing, and the lock
                        // is released on the way out.
                        if (mutx == null) { return false; }
                        // The target path depends only on laneID, which is why the mutex name also
                        // carries the lane ID: different lanes never wait on each other's mutex.
                        string path = GUIElementsLib.ProjectFileLocations.BuildLaneConfigurationFilePath(laneID);

                        // In case this is the first save, we may need to create the path leading
                        // to the file.
                        if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                        {
                            // CreateDirectory creates every missing level of the folder path, so a
                            // first save on a fresh machine succeeds.
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                        }

                        // Called while the lock and mutex are held and before the new writer is
                        // opened, so no other saver can touch the file while a failed earlier
                        // write is dealt with.
                        RecoverIfLastWriteFailed(path);

                        // The two using blocks dispose in reverse order, first the XmlTextWriter
                        // and then the AtomicStreamWriter, and both are disposed before the mutex
                        // and lock are released.
                        using (AtomicStreamWriter wfile = AtomicStreamWriter.Open(path, System.Text.Encoding.UTF8))
                        using (XmlTextWriter xml = new XmlTextWriter(wfile))
                        {
                            // Indented output puts each element on its own line; it changes only
                            // whitespace, not the values.
                            xml.Formatting = Formatting.Indented;
                            // The XML declaration is written first, and the two comments below
                            // follow it ahead of the root element.
                            xml.WriteStartDocument();
                            xml.WriteComment("This file contains the last settings of the lane.");
                            xml.WriteComment("This allows the lane to restore the proper configuration upon startup.");

                            // Every element written below up to the closing WriteEndElement
                            // becomes a child of this root element.
                            xml.WriteStartElement(m_cfg_XML_LaneConfiguration);

                            // XmlTextWriter escapes characters such as "<" or "&" in the name, so
                            // any text is stored as valid XML.
                            xml.WriteElementString(m_cfg_XML_Name, m_Name);

                            // The flag decides the text form of the part-tracker address, so files
                            // saved with the flag on and off hold different text for the same
                            // address.
                            if (Compatibility.UseLegacyAddressFormats.On)
                            {
                                // With the flag on, the stored field is written in its own
                                // ToString form with no conversion.
                                xml.WriteElementString(m_cfg_XML_PartTrackerIPAddress, m_PartTracker_IPAddress.ToString());
                            }
                            else
                            {
                                // With the flag off, the stored value is wrapped in IPAddress so
                                // the element holds the textual address that IPAddress.ToString
                                // produces.
                                IPAddress ip = new IPAddress(m_PartTracker_IPAddress);
                                xml.WriteElementString(m_cfg_XML_PartTrackerIPAddress, ip.ToString());
                            }

                            // Boolean, enum and numeric values below are written with default
                            // ToString, so booleans appear as "True" or "False" and enums by
                            // member name.
                            xml.WriteElementString(m_cfg_XML_ColorIndicatorSelection, ColorIndicatorSelection.ToString());
                            xml.WriteElementString(m_cfg_XML_PartTrackerType, m_PartTrackerType.ToString() );

                            // DateTime.MinValue serves as "never set": in that case the element is
                            // left out entirely instead of holding a minimum date.
                            if (m_PartTrackerClosedCommunicationPortTime != DateTime.MinValue)
                            {
                                // The time is turned into text by TimeAndDate.writeNormal rather
                                // than DateTime.ToString, so its layout does not depend on the
                                // thread culture.
                                xml.WriteElementString(m_cfg_XML_PartTrackerClosedCommunicationPortTime, Misc.Text.TimeAndDate.writeNormal(m_PartTrackerClosedCommunicationPortTime));
                            }

                            // "X2" gives at least two uppercase hex digits, e.g. 10 becomes "0A";
                            // a value above 255 simply gets more digits, e.g. 300 becomes "12C".
                            xml.WriteElementString(m_cfg_XML_PartTrackerFPGARevision, m_PartTrackerFPGARev.ToString("X2"));
                            // "X4" pads to four hex digits, e.g. 10 becomes "000A" and 4660
                            // becomes "1234".
                            xml.WriteElementString(m_cfg_XML_PartTrackerFirmwareRevision, m_PartTrackerFirmwareRev.ToString("X4"));
                            xml.WriteElementString(m_cfg_XML_PartTrackerHasExtendedIO, m_PartTracker_HasExtendedIOBoard.ToString());
                            xml.WriteElementString(m_cfg_XML_PartTrackerHasUltraIO, m_PartTracker_HasUltraIOBoard.ToString());

                            // When the light tree type is None the element is omitted, so a
                            // missing element stands for None.
                            if (m_lightTree != RemoteClassLib.ColorIndication.ColorIndicatorTypes.None)
                            {
                                xml.WriteElementString(m_cfg_XML_LightTree, m_lightTree.ToString());
                            }

                            {
                                // Fix for FR# 115513 - Standalone firmware simulated part tracking
                                // PTG's may be reset to zero at startup if the rate gets changed.
                                // To avoid feeding this value back to the machine.
                                // 0.0.00.7100 -> does not support this feature
                                // A more robust method would be to keep track of the last file-reported sim state.
                                // This request to disallow re-writing the value is kind of hacky, but since the 
                                // new implementation has decided to hijack this configurable property to set the 
                                // max encoder time period ( aka throttle support ), we cannot allow these items
                                // to overwrite each other naturally.  Hence, the throttle method is to disallow
                                // one to be written / over-riten by the other.
                                if (IsNewSimulatedPartTracking() || (fromDiscovery || FirmwareIsZero()) && m_PartTrackerSimulationType != PartTrackerHWSimulationTypes.NoSimulation)
                                {
                                    // && binds tighter than ||, so this runs when
                                    // IsNewSimulatedPartTracking() is true, or when (fromDiscovery
                                    // or FirmwareIsZero()) holds and the type is not NoSimulation.
                                    // For example, a discovery save with NoSimulation on old
                                    // firmware writes nothing here.
                                    xml.WriteElementString(m_cfg_XML_PartTrackerSimulationType, m_PartTrackerSimulationType.ToString());
                                }
                            }

                            // The simulated rates and resolution are always written, even when the
                            // simulation type above was left out.
                            xml.WriteElementString(m_cfg_XML_PartTrackerSimulatedPartRate, m_PartTrackerSimulatedPartRate.ToString());
                            xml.WriteElementString(m_cfg_XML_PartTrackerSimulatedEncoderRate, m_PartTrackerSimulatedEncoderRate.ToString());
                            xml.WriteElementString(m_cfg_XML_PartTrackerSimulatedEncoderResolution, m_PartTrackerSimulatedEncoderResolution.ToString());
                            // Derived flag: true only for UseSimulatedPartsAndEncoder, false for
                            // every other simulation type including NoSimulation.
                            bool StartButtonUsesEncoder = (m_PartTrackerSimulationType == PartTrackerHWSimulationTypes.UseSimulatedPartsAndEncoder);
                            // No separate field is stored for this element; its value comes
                            // entirely from the simulation type.
                            xml.WriteElementString(m_cfg_XML_PartTrackerSimulatedPartDetectEncoder, StartButtonUsesEncoder.ToString());
                            // The same flag as for the part-tracker address picks the text form of
                            // the PDNIO and gateway addresses, so all three addresses in one file
                            // follow the same format.
                            if (Compatibility.UseLegacyAddressFormats.On)
                            {
                                // With the flag on, both fields are written in their own ToString
                                // form.
                                xml.WriteElementString(m_cfg_XML_PDNIOIPAddress, m_PDNIO_IPAddress.ToString());
                                xml.WriteElementString(m_cfg_XML_GatewayIPAddress, m_Gateway_IPAddress.ToString());
                            }
                            else
                            {
                                // With the flag off, each field is wrapped in IPAddress to write
                                // its textual address form.
                                IPAddress pdnioIpaddr = new IPAddress(m_PDNIO_IPAddress);
                                xml.WriteElementString(m_cfg_XML_PDNIOIPAddress, pdnioIpaddr.ToString());
                                IPAddress gtwyIpaddr = new IPAddress(m_Gateway_IPAddress);
                                xml.WriteElementString(m_cfg_XML_GatewayIPAddress, gtwyIpaddr.ToString());
                            }
                            // The counts are written before the per-servo and per-sensor sections,
                            // whose lengths they set.
                            xml.WriteElementString(m_cfg_XML_NumberOfSensors, m_NumberOfSensors.ToString());
                            xml.WriteElementString(m_cfg_XML_NumberOfRejecters, m_NumberOfRejecters.ToString());
                            xml.WriteElementString(m_cfg_XML_NumberOfServos, m_NumberOfServos.ToString());
                            xml.WriteElementString(m_cfg_XML_ServoProfile, m_ServoProfile.ToString());
                            // The loop runs m_NumberOfServos times, so m_ServoConfiguration must
                            // hold at least that many entries; with a count of 0 no servo elements
                            // are written.
                            for (int i = 0; i < m_NumberOfServos; ++i)
                            {
                                // Each servo writes its own elements into the same writer at this
                                // position and receives fromDiscovery so it can make its own
                                // discovery-dependent choices.
                                m_ServoConfiguration[i].Save(xml, fromDiscovery);
                            }

                            // The values below are written unconditionally in a fixed order, one
                            // element per field.
                            xml.WriteElementString(m_cfg_XML_ConfiguredPartType, m_ConfiguredPartType.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectorAirPressureFaultSignalsFeatureEnabled, m_isRejectorAirPressureFaultSignalsFeatureEnabled.ToString());
                            xml.WriteElementString(m_cfg_XML_UltraIORejecter, m_UltraIORejecter.ToString());
                            // Four delay, confirm, gate, filter and dwell slots are written
                            // whatever m_NumberOfRejecters says, so unused rejecters still get
                            // elements.
                            xml.WriteElementString(m_cfg_XML_RejecterDelay1, m_RejecterDelay1.ToString());
                            xml.WriteElementString(m_cfg_XML_RejecterDelay2, m_RejecterDelay2.ToString());
                            xml.WriteElementString(m_cfg_XML_RejecterDelay3, m_RejecterDelay3.ToString());
                            xml.WriteElementString(m_cfg_XML_RejecterDelay4, m_RejecterDelay4.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmDelay1, m_RejectConfirmDelay1.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmDelay2, m_RejectConfirmDelay2.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmDelay3, m_RejectConfirmDelay3.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmDelay4, m_RejectConfirmDelay4.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmTimeBased1, m_RejectConfirmTimeBased1.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmTimeBased2, m_RejectConfirmTimeBased2.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmTimeBased3, m_RejectConfirmTimeBased3.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmTimeBased4, m_RejectConfirmTimeBased4.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmGateSize1, m_RejectConfirmGateSize1.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmGateSize2, m_RejectConfirmGateSize2.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmGateSize3, m_RejectConfirmGateSize3.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmGateSize4, m_RejectConfirmGateSize4.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmSensorFilter1, m_RejectConfirmSensorFilter1.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmSensorFilter2, m_RejectConfirmSensorFilter2.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmSensorFilter3, m_RejectConfirmSensorFilter3.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmSensorFilter4, m_RejectConfirmSensorFilter4.ToString());

                            xml.WriteElementString(m_cfg_XML_RejectConfirmInputInvertArr, m_RejectConfirmInputInvert.ToString());
                            // The blocked-sensor limit and simulated-confirm mode are single
                            // values, not per-rejecter slots.
                            xml.WriteElementString(m_cfg_XML_RejectConfirmSensorBlockedLimit, m_RejectConfirmSensorBlockedLimit.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectConfirmSimulatedMode, m_RejectConfirmSimulatedMode.ToString());
                            xml.WriteElementString(m_cfg_XML_RejecterDwell1, m_RejecterDwell1.ToString());
                            xml.WriteElementString(m_cfg_XML_RejecterDwell2, m_RejecterDwell2.ToString());
                            xml.WriteElementString(m_cfg_XML_RejecterDwell3, m_RejecterDwell3.ToString());
                            xml.WriteElementString(m_cfg_XML_RejecterDwell4, m_RejecterDwell4.ToString());
                            xml.WriteElementString(m_cfg_XML_GoodpartDwell1, m_GoodPartDwell1.ToString());
                            xml.WriteElementString(m_cfg_XML_GoodpartDwell2, m_GoodPartDwell2.ToString());
                            xml.WriteElementString(m_cfg_XML_GoodpartDwell3, m_GoodPartDwell3.ToString());
                            xml.WriteElementString(m_cfg_XML_GoodpartDwell4, m_GoodPartDwell4.ToString());
                            // The adaptive dwell type is written before the numeric dwell settings
                            // it goes with.
                            xml.WriteElementString(m_cfg_XML_AdaptiveRejectDwellType, m_AdaptiveRejectDelayType.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectDwellBase, m_RejectDwellBase.ToString());

                            // Fix for FR# 115513 - Standalone firmware simulated part tracking
                            // PTG's may be reset to zero at startup if the rate gets changed.
                            // To avoid feeding this value back to the machine.
                            // 0.0.00.7100 does not support this feature
                            // We also do not write the value if using Particle-Thrown out bottle detection (PTO),
                            // since we are hijacking this value to serve a different purpose so that dwell stays true.
                            // As per FR #158604, starting FW 0.0.00.8800, all firmware supports max encoder frequency related logic.
                            // But, for backwards compatibility. if the max encoder frequency value is to be written into the
                            // legacy max dev from calib offset property then the calculations need to be performed.
                            if (!IsMaxEncoderFrequencyLogic() && AllowConvertFirmwareBasedFeature())
                            {
                                // This assignment changes the in-memory field, not just the
                                // output, so after Save returns the object keeps the encoder
                                // frequency in the calibration-speed field.
                                m_AdaptiveRejectMaxDevFromCalibSpeed = m_AdaptiveRejectMaxEncoderFrequency;
                            }
                            // Written unconditionally, so it carries either the stored deviation
                            // or the frequency copied into it just above.
                            xml.WriteElementString(m_cfg_XML_AdaptiveRejectMaxDevFromCalibSpeed, m_AdaptiveRejectMaxDevFromCalibSpeed.ToString());

                            // Fix for FR# 115513 - Standalone firmware simulated part tracking
                            // PTG's may be reset to zero at startup if the rate gets changed.
                            // To avoid feeding this value back to the machine.
                            // 0.0.00.7100 does not support this feature
                            if (IsMaxEncoderFrequencyLogic() || FirmwareIsZero() && m_AdaptiveRejectMaxEncoderFrequency != 0)
                            {
                                // && binds tighter than ||, so this runs when
                                // IsMaxEncoderFrequencyLogic() is true, or when the firmware is
                                // zero and the frequency is non-zero; with firmware zero and
                                // frequency 0 the element is omitted.
                                xml.WriteElementString(m_cfg_XML_AdaptiveRejectMaxEncoderFreguency, m_AdaptiveRejectMaxEncoderFrequency.ToString());
                            }
                            // Four turn-on times, indexed 0 to 3, are always written.
                            xml.WriteElementString(m_cfg_XML_AdaptiveRejectTurnOnTime0, m_AdaptiveRejectTurnOnTime0.ToString());
                            xml.WriteElementString(m_cfg_XML_AdaptiveRejectTurnOnTime1, m_AdaptiveRejectTurnOnTime1.ToString());
                            xml.WriteElementString(m_cfg_XML_AdaptiveRejectTurnOnTime2, m_AdaptiveRejectTurnOnTime2.ToString());
                            xml.WriteElementString(m_cfg_XML_AdaptiveRejectTurnOnTime3, m_AdaptiveRejectTurnOnTime3.ToString());
                            // The calibration speed is written after the turn-on times.
                            xml.WriteElementString(m_cfg_XML_CalibrationSpeed, m_CalibrationSpeed.ToString());

                            // From here, several values come from properties rather than fields,
                            // so any logic in those getters runs during the save.
                            xml.WriteElementString(m_cfg_XML_RejectMissedResults, m_rejectMissedResults.ToString());
                            xml.WriteElementString(m_cfg_XML_ColorIndicatorActive, ColorIndicatorActive.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectFirstParts, RejectFirstParts.ToString());
                            xml.WriteElementString(m_cfg_XML_SkipNextParts, SkipNextParts.ToString());
                            xml.WriteElementString(m_cfg_XML_SkipStatisticsProcessing, SkipStatisticsProcessing.ToString());
                            // The report filename is written as plain text; a null string gives an
                            // empty element.
                            xml.WriteElementString(m_cfg_XML_SkipNextPartsReportFilename, SkipNextPartsReportFilename);
                            xml.WriteElementString(m_cfg_XML_SkipConsecutiveDefectProcessing, SkipConsecutiveDefectProcessing.ToString());
                            xml.WriteElementString(m_cfg_XML_ForceRejectParts, ForceRejectParts.ToString());
                            xml.WriteElementString(m_cfg_XML_GenerateReport, GenerateReport.ToString());
                            xml.WriteElementString(m_cfg_XML_GeneratedReportKeepFilename, GeneratedReportKeepFilename.ToString());
                            xml.WriteElementString(m_cfg_XML_ReportTypeSelectedIndex, ReportTypeSelectedIndex.ToString());
                            // Only the slot-0 rejecter for forced reject is stored here.
                            xml.WriteElementString(m_cfg_XML_RejecterForForcedReject, RejecterForForcedReject_0.ToString());

                            // skip N parts may / may not be configurable in the gui, 
                            // so want to skip this step if not anabled by:
                            //.as #229224 BUG - [Desk Top Simulation-Foreman] Lane/Machine crashes after unchecking the "Skip Next Parts from Rejection" box for second time
                            xml.WriteElementString(m_cfg_XML_NumberOfPartsToSkip, NumberOfPartsToSkip.ToString());

                            // As per FR #112175, 'Skip next N parts' must associate with a specific external input.
                            // Also as per FR #112175, if 'Skip next N parts' is not checked, EIO Pin selection by user will
                            // be blocked and the external input will be set invalid.
                            // In addition, as per FR #133301 should the feature be enabled, we need a new xlm for EIO pin.
                            // It may be that porting from older version needs a special case as well.
                            if (!SkipNextParts && SkipNextPartsEIO_Pin == 0)
                            {
                                // The literal text "not assigned" takes the place of a number only
                                // when the feature is off and the pin is 0; any reader of this
                                // element has to accept non-numeric text.
                                xml.WriteElementString(m_cfg_XML_SkipNextPartsEIO_Pin, "not assigned");
                            }
                            else
                            {
                                // Reached when the feature is on or a pin is set, e.g.
                                // SkipNextParts true with pin 0 writes "0", and SkipNextParts
                                // false with pin 5 writes "5".
                                xml.WriteElementString(m_cfg_XML_SkipNextPartsEIO_Pin, SkipNextPartsEIO_Pin.ToString());
                            }

                            // As with forced reject, only the slot-0 rejecter is saved for
                            // first-part rejection.
                            xml.WriteElementString(m_cfg_XML_RejectFirstPartsRejecter, RejectFirstPartsRejecter_0.ToString());
                            xml.WriteElementString(m_cfg_XML_NumberOfFirstPartsToReject, NumberOfFirstPartsToReject.ToString());


                            // The priority-level enable and rejecter units are single flags
                            // written once per lane.
                            xml.WriteElementString(m_cfg_XML_GroupPriorityLevelEnable, m_groupPriorityLevelEnable.ToString());
                            xml.WriteElementString(m_cfg_XML_RejecterUnitsMS, m_RejecterUnitsMS.ToString());


                            // Remote program switching and the two part IDs it chooses between are
                            // written as a group.
                            xml.WriteElementString(m_cfg_XML_EnableRemotePartProgramSwitching, m_EnableRemotePartProgramSwitching.ToString());
                            xml.WriteElementString(m_cfg_XML_ProgramOnePartID, m_ProgramOnePartID.ToString());
                            xml.WriteElementString(m_cfg_XML_ProgramTwoPartID, m_ProgramTwoPartID.ToString());
                            xml.WriteElementString(m_cfg_XML_BeltSpeed, m_BeltSpeed.ToString());
                            xml.WriteElementString(m_cfg_XML_NumberOfMachineParts, m_NumberOfMachineParts.ToString());
                            // Indexes 0 to 3 are fixed, so m_MachinePartName, m_CorrelationNumber
                            // and m_CorrelationOffset need at least four entries; a shorter array
                            // throws and the save ends in the exception handler.
                            xml.WriteElementString(m_cfg_XML_MachinePartName1, m_MachinePartName[0]);
                            xml.WriteElementString(m_cfg_XML_MachinePartName2, m_MachinePartName[1]);
                            xml.WriteElementString(m_cfg_XML_MachinePartName3, m_MachinePartName[2]);
                            xml.WriteElementString(m_cfg_XML_MachinePartName4, m_MachinePartName[3]);
                            xml.WriteElementString(m_cfg_XML_CorrelationNumber1, m_CorrelationNumber[0].ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationNumber2, m_CorrelationNumber[1].ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationNumber3, m_CorrelationNumber[2].ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationNumber4, m_CorrelationNumber[3].ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationOffset1, m_CorrelationOffset[0].ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationOffset2, m_CorrelationOffset[1].ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationOffset3, m_CorrelationOffset[2].ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationOffset4, m_CorrelationOffset[3].ToString());
                            // The outfeed and dual-cavity flags follow the per-machine-part
                            // arrays.
                            xml.WriteElementString(m_cfg_XML_OutfeedTransferSequential, m_OutfeedTransferSequential.ToString());
                            xml.WriteElementString(m_cfg_XML_OutfeedLinkedToInfeed, m_OutfeedLinkedToInfeed.ToString());
                            xml.WriteElementString(m_cfg_XML_DualCavitySystem, m_DualCavitySystem.ToString());
                            // Exactly four correlation mappings are always saved, independent of
                            // m_NumberOfMachineParts.
                            for (int i = 0; i < 4; i++)
                            {
                                // Each mapping writes its own elements into the same writer at
                                // this point.
                                _MPCorrelationMapping[i].Save(xml);
                            }
                            // The trend settings follow; the cost-trend label is text and is
                            // escaped by the writer.
                            xml.WriteElementString(m_cfg_XML_NumberOfTrendPoints, m_NumberOfTrendPoints.ToString());
                            xml.WriteElementString(m_cfg_XML_CostTrendLabel, m_CostTrendLabel);
                            xml.WriteElementString(m_cfg_XML_LastN, m_LastN.ToString());

                            // The display flags and update intervals come next; the time interval
                            // field is in seconds.
                            xml.WriteElementString(m_cfg_XML_ShowTotalParts, m_ShowTotalParts.ToString());
                            xml.WriteElementString(m_cfg_XML_ShowDefectCount, m_ShowDefectCount.ToString());
                            xml.WriteElementString(m_cfg_XML_ShowDefectPercent, m_ShowDefectPercent.ToString());
                            xml.WriteElementString(m_cfg_XML_ShowLastNCount, m_ShowLastNCount.ToString());
                            xml.WriteElementString(m_cfg_XML_ShowLastNPercent, m_ShowLastNPercent.ToString());
                            xml.WriteElementString(m_cfg_XML_PartsPerUpdate, m_PartsPerUpdate.ToString());
                            // The field suffix shows the interval is held in seconds, and it is
                            // written as a plain number.
                            xml.WriteElementString(m_cfg_XML_TimePerUpdate, m_TimePerUpdate_seconds.ToString());

                            // Four SPC graph types and four series flags are written whatever the
                            // chart configuration uses.
                            xml.WriteElementString(m_cfg_XML_SPCGraphType1, m_SPCGraphType1.ToString());
                            xml.WriteElementString(m_cfg_XML_SPCGraphType2, m_SPCGraphType2.ToString());
                            xml.WriteElementString(m_cfg_XML_SPCGraphType3, m_SPCGraphType3.ToString());
                            xml.WriteElementString(m_cfg_XML_SPCGraphType4, m_SPCGraphType4.ToString());

                            xml.WriteElementString(m_cfg_XML_SPCSeriesShow1, m_SPCSeriesShow1.ToString());
                            xml.WriteElementString(m_cfg_XML_SPCSeriesShow2, m_SPCSeriesShow2.ToString());
                            xml.WriteElementString(m_cfg_XML_SPCSeriesShow3, m_SPCSeriesShow3.ToString());
                            xml.WriteElementString(m_cfg_XML_SPCSeriesShow4, m_SPCSeriesShow4.ToString());
                            xml.WriteElementString(m_cfg_XML_NumberOfChartPoints, m_NumberOfChartPoints.ToString());

                            // The sampling options follow the chart point count.
                            xml.WriteElementString(m_cfg_XML_SamplesPerPoint, m_SamplesPerPoint.ToString());
                            xml.WriteElementString(m_cfg_XML_SampleEveryNthPart, m_SampleEveryNthPart.ToString());
                            xml.WriteElementString(m_cfg_XML_UseInspectionMeanSamplesPerPoint, m_UseInspectionMeanSamplesPerPoint.ToString());
                            xml.WriteElementString(m_cfg_XML_InspectionMeanSamplesPerPoint, m_InspectionMeanSamplesPerPoint.ToString());
                            xml.WriteElementString(m_cfg_XML_ExpectedPartRate, m_ExpectedPartRate.ToString());
                            xml.WriteElementString(m_cfg_XML_SaveDefectsInDatabase, m_SaveDefectsInDatabase.ToString());
                            xml.WriteElementString(m_cfg_XML_SaveDefectiveImages, m_SaveDefectiveImages.ToString());
                            // The last part program and image file are written as plain text;
                            // SetLastPartProgram updates the first and triggers a save.
                            xml.WriteElementString(m_cfg_XML_LastPartProgram, m_LastPartProgram);
                            xml.WriteElementString(m_cfg_XML_LastImageFile, m_LastImageFile);
                            xml.WriteElementString(m_cfg_XML_WarningsEnabled, WarningsEnabled.ToString());

                            // The freeze-on-defect options are written as a block of seven values.
                            xml.WriteElementString(m_cfg_XML_FreezeOnDefect_FreezeMode, m_FreezeOnDefect_FreezeMode.ToString());
                            xml.WriteElementString(m_cfg_XML_FreezeOnDefect_TimedRelease, m_FreezeOnDefect_TimedRelease.ToString());
                            xml.WriteElementString(m_cfg_XML_FreezeOnDefect_GraphicsMode, m_FreezeOnDefect_GraphicsMode.ToString());
                            xml.WriteElementString(m_cfg_XML_FreezeOnDefect_PartOrSensorMode, m_FreezeOnDefect_PartOrSensorMode.ToString());
                            xml.WriteElementString(m_cfg_XML_FreezeOnDefect_AutoSwapImages, m_FreezeOnDefect_AutoSwapImages.ToString());
                            xml.WriteElementString(m_cfg_XML_FreezeOnDefect_HideEmptyPockets, m_FreezeOnDefect_HideEmptyPockets.ToString());
                            xml.WriteElementString(m_cfg_XML_FreezeOnDefect_LockOnEmptyPockets, m_FreezeOnDefect_LockOnEmptyPockets.ToString());

                            // The erase colour is written through ColorHelper.Format rather than
                            // default ToString.
                            xml.WriteElementString(m_cfg_XML_SensorImageDefaultEraseColor, ColorHelper.Format(m_SensorImageDefaultEraseColor));

                            // The heartbeat and refresh values and the grid and tree visibility
                            // flags are written here.
                            xml.WriteElementString(m_cfg_XML_HeartbeatInterval, m_HeartbeatInterval.ToString());
                            xml.WriteElementString(m_cfg_XML_DefectRefreshRate, m_DefectRefreshRate.ToString());
                            xml.WriteElementString(m_cfg_XML_HideRegionsInGrids, m_HideRegionsInGrids.ToString());
                            xml.WriteElementString(m_cfg_XML_HideRegionsInTree, m_HideRegionsInTree.ToString());
                            xml.WriteElementString(m_cfg_XML_HideEnhancementsInGrids, m_HideEnhancementsInGrids.ToString());
                            xml.WriteElementString(m_cfg_XML_HideEnhancementsInTree, m_HideEnhancementsInTree.ToString());
                            xml.WriteElementString(m_cfg_XML_HideEmptyPocketsInStatistics, m_HideEmptyPocketsInStatistics.ToString());
                            xml.WriteElementString(m_cfg_XML_ShowStatisticsExcludedInspectionsInStatistics, m_ShowStatisticsExcludedInspectionsInStatistics.ToString());
                            xml.WriteElementString(m_cfg_XML_ForceTemplatesInTree, m_ForceTemplatesInTree.ToString());
                            xml.WriteElementString(m_cfg_XML_UseGridErrorLimit, m_UseGridErrorLimit.ToString());
                            xml.WriteElementString(m_cfg_XML_UseGridWarningLimit, m_UseGridWarningLimit.ToString());
                            // Both limits are written even when the matching Use flags are false.
                            xml.WriteElementString(m_cfg_XML_GridErrorLimit, m_GridErrorLimit.ToString());
                            xml.WriteElementString(m_cfg_XML_GridWarningLimit, m_GridWarningLimit.ToString());
                            xml.WriteElementString(m_cfg_XML_EnableCorrelation, m_EnableCorrelation.ToString());
                            xml.WriteElementString(m_cfg_XML_ShowCorrelationValuesInImages, m_ShowCorrelationValuesInImages.ToString());

                            // The correlation forwarding mode and its parameters follow the
                            // correlation enable flags.
                            xml.WriteElementString(m_cfg_XML_CorrelationForwardingMode, m_CorrelationForwarding.ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationForwardingAutoResetTimeout, m_CorrelationForwardingAutoResetTimeout.ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationForwardingPDXDrivenPocketCount, m_CorrelationForwardingPDXDrivenPocketCount.ToString());
                            xml.WriteElementString(m_cfg_XML_CorrelationForwardingMachinePartAlignment, m_CorrelationForwardingMachinePartAlignment.ToString());
                            // The PDX encoder and pocket settings follow, ending with the
                            // corrections list.
                            xml.WriteElementString(m_cfg_XML_PDXEncoderResolution, m_PDXEncoderResolution.ToString());
                            xml.WriteElementString(m_cfg_XML_PDXGeneratedPocket, PDXGeneratedPocketEnabled.ToString());
                            xml.WriteElementString(m_cfg_XML_PDXPartsPerRev, m_PDXPartsPerRev.ToString());
                            xml.WriteElementString(m_cfg_XML_PDXPocketDelaySource, m_PDXPocketDelaySource.ToString());
                            // The corrections are written as one text value built by
                            // Format_PDXPocketDelayCorrections, not as child elements.
                            xml.WriteElementString(m_cfg_XML_PDXPocketDelayCorrections, Format_PDXPocketDelayCorrections());
                            // Zero serves as "not set" for both values: their elements are
                            // omitted, so a missing element stands for 0.
                            if (m_PDXPartWidthOverride != 0) { xml.WriteElementString(m_cfg_XML_PDXPartWidthOverride, m_PDXPartWidthOverride.ToString()); }
                            if (m_PDXPocketIndexDisplayOffset != 0) { xml.WriteElementString(m_cfg_XML_PDXPocketIndexDisplayOffset, m_PDXPocketIndexDisplayOffset.ToString()); }

                            // The asynchronous correlation settings are written as four plain
                            // values.
                            xml.WriteElementString(m_cfg_XML_AsyncCorrelationMode, m_AsyncCorrelationMode.ToString());
                            xml.WriteElementString(m_cfg_XML_AsyncCorrelationCalibratedAutoResetCount, m_AsyncCorrelationCalibratedAutoResetCount.ToString());
                            xml.WriteElementString(m_cfg_XML_AsyncCorrelationPercentOffset, m_AsyncCorrelationPercentOffset.ToString());
                            xml.WriteElementString(m_cfg_XML_AsyncCorrelationPDE1Delay_pockets, m_AsyncCorrelationPDE1Delay_pockets.ToString());

                            // The multi-zone section is always written; the aggregate section
                            // below only when its feature flag is on.
                            m_multiZonePartTrackingConfiguration.Save(xml);

                            if (Environment.SeriesV.WhileImplementing.AggregateCorrelation.On)
                            {
                                // With the flag off, no aggregate correlation elements appear in
                                // the file at all.
                                m_aggregateCorrelationConfiguration.Save(xml);
                            }

                            // The control words and masks below are written with default numeric
                            // ToString, i.e. decimal text, unlike the hex revision fields above.
                            xml.WriteElementString(m_cfg_XML_GlobalRejectControlWord, m_GlobalRejectControlWord.ToString());
                            xml.WriteElementString(m_cfg_XML_GlobalControlWord, m_GlobalControlWord.ToString());
                            xml.WriteElementString(m_cfg_XML_OfflineTimeout, m_OfflineTimeout.ToString());
                            xml.WriteElementString(m_cfg_XML_MissedPacketsThreshold, m_MissedPacketsThreshold.ToString());
                            xml.WriteElementString(m_cfg_XML_MissedPacketsThresholdExplicit, m_MissedPacketsThresholdExplicit.ToString());
                            xml.WriteElementString(m_cfg_XML_ExcessiveEncoderRateThreshold, m_ExcessiveEncoderRateThreshold_Hz.ToString());
                            xml.WriteElementString(m_cfg_XML_ExcessiveEncoderRateConsecutiveTrigger, m_ExcessiveEncoderRateConsecutiveTrigger.ToString());
                            // Only the bits that GetStaticBits keeps from XIOConfigWord are saved,
                            // not the whole word.
                            xml.WriteElementString(m_cfg_XML_XIOConfigWord, ExtendedIOConfigWordHelpers.GetStaticBits(XIOConfigWord).ToString());
                            xml.WriteElementString(m_cfg_XML_PartPresentMask, m_PartPresentMask.ToString());
                            xml.WriteElementString(m_cfg_XML_PartGoodBadAtRejectSetMaskA, m_PartGoodBadAtRejectSetMaskA.ToString());
                            xml.WriteElementString(m_cfg_XML_PartGoodBadAtRejectSetMaskB, m_PartGoodBadAtRejectSetMaskB.ToString());

                            // The installed and enabled flags are written, and the node names are
                            // written as text.
                            xml.WriteElementString(m_cfg_XML_EquinoxInstalled, m_EquinoxInstalled.ToString());
                            xml.WriteElementString(m_cfg_XML_EquinoxEnabled, m_EquinoxEnabled.ToString());
                            xml.WriteElementString(m_cfg_XML_EquinoxNode, m_EquinoxNode);

                            // The node is written as plain text next to its enable flag.
                            xml.WriteElementString(m_cfg_XML_OPTISPECEnabled, m_OPTISPECEnabled.ToString());
                            xml.WriteElementString(m_cfg_XML_OPTISPECNode, m_OPTISPECNode);
                            xml.WriteElementString(m_cfg_XML_OfflineSnapInterval, m_OfflineSnapInterval.ToString());
                            xml.WriteElementString(m_cfg_XML_LogicalOperationInspectionsEnabled, m_logicalOperationInspectionsEnabled.ToString());

                            // The auto-learn settings and reject trigger mode are written as plain
                            // values.
                            xml.WriteElementString(m_cfg_XML_AutoLearnEnabled, m_AutoLearnEnabled.ToString());
                            xml.WriteElementString(m_cfg_XML_AutoLearnXIOMask, m_AutoLearnXIOMask.ToString());
                            xml.WriteElementString(m_cfg_XML_AutoLearnXIODefaultValue, m_AutoLearnXIODefaultValue.ToString());
                            xml.WriteElementString(m_cfg_XML_AutoLearnDistributionMaxConsecutiveTramps, m_AutoLearnDistributionMaxConsecutiveTramps.ToString());
                            xml.WriteElementString(m_cfg_XML_RejectTriggerMode, m_rejectTriggerMode.ToString());

                            xml.WriteElementString(m_cfg_XML_InspectionSamplingEnabled, m_InspectionSamplingEnabled.ToString());
                            // Each nested configuration appends its own elements here; their order
                            // in the file follows this call order.
                            m_AlarmConfiguration.Save(xml);
                            m_ScheduleConfiguration.Save(xml);
                            m_SPCReportConfiguration.Save(xml);
                            m_SnapshotSamplingConfiguration.Save(xml);
                            m_RetroSpecConfiguration.Save(xml);
                            m_fallenBottlesConfiguration.Save(xml);

                            // The loop runs m_NumberOfSensors times, so m_SensorConfiguration must
                            // have at least that many entries; each sensor gets fromDiscovery.
                            for (int i = 0; i < m_NumberOfSensors; ++i)
                            {
                                m_SensorConfiguration[i].Save(xml, fromDiscovery);
                            }

                            // The diverter also gets fromDiscovery, while forced reject saves
                            // without it.
                            m_DiverterConfiguration.Save(xml, fromDiscovery);
                            m_ForcedRejectConfiguration.Save(xml);

                            // Closes the root element opened at the start of the document.
                            xml.WriteEndElement();

                            // WriteComplete is called only after the last element; if anything
                            // above throws, this line is skipped and the exception goes to the
                            // handler below.
                            wfile.WriteComplete();
                        }
                        // Reached after both writers have been disposed, while the mutex and lock
                        // are still held.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // TFS-334861 - EmuTFO should not terminate on read errors
                if(DefaultExceptionHandler.Handle(e)) throw; 
            }
            // Every path inside the try returns, so this line runs only after an exception was
            // swallowed.
            return false;
        }

        /// <summary>
        /// The path is stored without any check, and every call rewrites the whole lane
        /// configuration, not just this value.
        /// </summary>
        public void SetLastPartProgram(string FilePath)
        {
            //Change made to only save value of this changes for the sake of updating PDX Gui
            m_LastPartProgram = FilePath;
            // The parameterless Save overload is called and its result is ignored, so a refused or
            // failed write goes unnoticed here.
            Save();
        }
    }
}
