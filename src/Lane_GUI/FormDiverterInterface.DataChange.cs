/*
 * Receives batches of changed controller values from an OPC group and applies each one to the
 * diverter form's fields and controls. Every item's client handle is cast to ItemHandles, and one
 * switch stores the value in a field, shows it in a control, or does both. Fields keep their
 * values between batches. Cases that combine values, such as the locked-divert boxes or the cycle
 * counters with their maxima, therefore read whatever arrived last. Calibration is driven by
 * CalibrationCycles, and measurement by StartMeasurement and MeasurementStep, whose final step
 * writes measured values back to the controller. InDataChange is raised for the whole batch and
 * cleared in finally.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using Misc;
using Misc.Text;
using Selmerix.Localization;
using GUIElementsLib;
using PopupDialogLib;
using OPCAutomation;

namespace Lane_GUI
{
	public partial class FormDiverterInterface : PShadowForm
	{
        #region OPCgroupEvent

        /// <summary>
        /// Handles the OPC group's DataChange event. It copies each changed controller item into
        /// its field and control, and drives the calibration and measurement sequences. Items are
        /// handled in array order, so items that depend on each other must be able to arrive in any
        /// order within one batch.
        /// </summary>
        private void MyOPCGroup_DataChange
        (int TransactionID, int NumItems, ref System.Array ClientHandles,
		ref System.Array ItemValues, ref System.Array Qualities,
		ref System.Array TimeStamps )
		{
            // Local switch for verbose per-item tracing. While false, only warnings are traced.
            bool Trace = false;
            // Every case unboxes ItemValue with a fixed type, such as (bool), (byte) or (short). A
            // controller value of another type throws InvalidCastException here rather than being
            // converted, and the general catch below receives it.
            try
            {
                // TransactionID is read only by this trace line. Nothing else in the method uses
                // it.
                if (Trace) TraceLine_Forced("Enter DataChange (ID " + Convert.ToString(TransactionID) + ", " + Convert.ToString(NumItems) + " items)");
                // NumItems is the number of items to process.  This number is
                // 1-based, so we loop from 1 to NumItems.

                InDataChange = true;

                // The OPC Automation arrays are 1-based. Starting at 0 or stopping at NumItems - 1
                // would skip the last item or throw.
                for (int Count = 1; Count <= NumItems; Count++)
                    {
                    // Get one data item from all of the arrays.

                    ItemHandles ItemHandle		= (ItemHandles) ClientHandles.GetValue(Count);
                    // ItemValue stays a boxed object. C# unboxing needs the exact stored type, so
                    // a case casting with (short) throws when the controller delivers an Int32.
                    // Convert.ToInt32 in the PulsesPerShift case accepts any numeric type instead.
                    object      ItemValue		=               ItemValues.GetValue(Count);
                    // The element is cast straight to the OPCQuality enum. Any code other than
                    // OPCQualityGood takes the warning path below.
                    OPCQuality  Quality			= (OPCQuality)  Qualities.GetValue(Count);
                    System.DateTime TimeStampUTC= (System.DateTime)TimeStamps.GetValue(Count);
                    System.DateTime TimeStampLocal = TimeStampUTC.ToLocalTime();
                    // An item that does not have good quality is only logged. Its field and
                    // control keep their last good value rather than showing a suspect one.
                    if (Quality != OPCQuality.OPCQualityGood)
                        {
                        // The quality is printed both by name and as two upper-case hex digits of
                        // its integer value. For example, an integer value of 10 prints as 0x0A,
                        // and 26 prints as 0x1A.
                        TraceLine("WARNING - OPC Item " + ItemHandle.ToString() +
                                             " Quality " + Quality.ToString() + " (0x" + ((int) Quality).ToString("X2") + ")");
                        }
                    else
                        {
                        // ItemValue is only dereferenced here for good-quality items. A
                        // bad-quality item may carry no usable value.
                        if (Trace) TraceLine_Forced
                                                (string.Format("{0,3} {1,-30} {2,-20} {3,-10}", Count, ItemHandle, ItemValue, ItemValue.GetType()));

                        // Update UI data based on OPC tag and value
                        switch (ItemHandle)
                            {
							// The firmware value is passed on as an object, with no cast and no
							// field copy, so only the label keeps it.
							case ItemHandles.FirmwareVersion:
                                // UInt32
                                lblFirmwareValue.Text = Misc.Text.Number.TryFormatAsNumber(ItemValue);
                                break;
                            // The field is assigned before the checkbox. If setting Checked raises
                            // a change handler that reads AutomaticMode, that handler already sees
                            // the new value, and it runs while InDataChange is still true.
                            case ItemHandles.AutomaticMode:
                                // Bool
                                AutomaticMode				= (bool) ItemValue;
                                chkAutomaticMode.Checked	= AutomaticMode;
                                break;
                            // Same order as AutomaticMode: field first, then checkbox. A false
                            // value unchecks the box too, so the box always mirrors the last good
                            // controller value.
                            case ItemHandles.AlternateEnabled:
                                // Bool
                                AlternateEnabled				= (bool) ItemValue;
                                chkAlternateEnabled.Checked	= AlternateEnabled;
                                break;
                            // Both alternate counts must arrive as boxed bytes, which gives a
                            // range of 0 to 255. No field keeps these two counts; only their boxes
                            // do.
                            case ItemHandles.AlternateNumberDiverted:
                                txtAlternateNumberDiverted.Value = (byte) ItemValue;
                                // Visible is set to true on each good value and is never cleared
                                // in this method. A box hidden at startup appears once its first
                                // good value arrives and then stays shown.
                                txtAlternateNumberDiverted.Visible = true;
                                break;
                            // Same handling as the diverted count: the byte goes into the box, and
                            // the box is shown.
                            case ItemHandles.AlternateNumberStraight:
                                txtAlternateNumberStraight.Value = (byte) ItemValue;
                                txtAlternateNumberStraight.Visible = true;
                                break;
                            // The add values are kept in fields as well as boxes. Unlike the two
                            // count boxes above, their boxes are not made visible here.
                            case ItemHandles.AlternateAddDiverted_UI:
                                // The field is set first and the box then takes the field's value,
                                // so both always hold the same byte.
                                AlternateAddDiverted = (byte) ItemValue;
                                txtAlternateAddDiverted.Value = AlternateAddDiverted;
                                break;
                            // Same pattern as AlternateAddDiverted_UI, storing the straight-side
                            // add value in its field and box.
                            case ItemHandles.AlternateAddStraight_UI:
                                AlternateAddStraight = (byte) ItemValue;
                                txtAlternateAddStraight.Value = AlternateAddStraight;
                                break;
                            // This case and AlternateLocked share the same display logic, because
                            // either value can change without the other. The All/None boxes show
                            // the locked behaviour only while locked; when unlocked, both are
                            // cleared.
                            case ItemHandles.AlternateDivertWhenLocked:
                                // Bool
								AlternateDivertWhenLocked	= (bool) ItemValue;
                                // Worked cases: locked with divert-when-locked true checks All and
                                // clears None. Locked with it false clears All and checks None.
                                // Unlocked clears both, whatever AlternateDivertWhenLocked holds.
                                // At most one of the two boxes is ever checked.
                                if (AlternateLocked)
                                    {
                                    if (AlternateDivertWhenLocked)
                                        {
		                                // All and None are set as a pair in every branch, so the
		                                // previous state of either box never carries over.
		                                chkAlternateDivertAll.Checked = true;
	                                    chkAlternateDivertNone.Checked = false;
                                        }
                                    else
                                        {
		                                chkAlternateDivertAll.Checked = false;
	                                    chkAlternateDivertNone.Checked = true;
                                        }
                                    }
                                else
                                    {
	                                // While unlocked, the latest AlternateDivertWhenLocked is
	                                // still kept in its field. Relocking later shows it correctly
	                                // without a fresh value from the controller.
	                                chkAlternateDivertAll.Checked = false;
                                    chkAlternateDivertNone.Checked = false;
                                    }
                                break;
                            // See AlternateDivertWhenLocked. This uses that field's last known
                            // value, which may be updated later in the same batch.
                            case ItemHandles.AlternateLocked:
                                // Bool
								AlternateLocked				= (bool) ItemValue;
                                // This block copies the display block in the
                                // AlternateDivertWhenLocked case. Any change to how the All and
                                // None boxes are chosen must be made in both places, or the boxes
                                // will depend on which of the two items arrived last.
                                if (AlternateLocked)
                                    {
                                    if (AlternateDivertWhenLocked)
                                        {
		                                chkAlternateDivertAll.Checked = true;
	                                    chkAlternateDivertNone.Checked = false;
                                        }
                                    else
                                        {
		                                chkAlternateDivertAll.Checked = false;
	                                    chkAlternateDivertNone.Checked = true;
                                        }
                                    }
                                else
                                    {
	                                chkAlternateDivertAll.Checked = false;
                                    chkAlternateDivertNone.Checked = false;
                                    }
                                break;
                            // The field is stored before the tab check, and the checkbox is set
                            // last. The manual segments page is therefore already showing when its
                            // checkbox changes.
                            case ItemHandles.ManualSegmentsActive:
                                // Bool
                                ManualSegmentsActive        = (bool) ItemValue;
                                // Activating manual segments brings their tab forward, but only if
                                // another tab is showing.
                                if (ManualSegmentsActive)
                                    if (tabControl1.SelectedTab != tabPage1)
                                        {
                                        // The SelectedTab check avoids reassigning the page
                                        // already shown. The tab moves on every true value
                                        // received, not only on a change from false. The checkbox
                                        // below follows false values as well.
                                        tabControl1.SelectedTab = tabPage1;
                                        }
                                chkManualSegmentsActive.Checked = ManualSegmentsActive;
                                break;

                            // The caption depends on SegmentDetectionMode and the value depends on
                            // PhotocellActive, so both are refreshed whichever item changes.
                            case ItemHandles.SegmentDetectionMode:
                                // Bool (this flag is not currently changed in HMI but keep code here in case it is in the future)
                                SegmentDetectionMode        = (bool) ItemValue;
                                // The caption reads SegmentDetectionMode and the answer reads
                                // PhotocellActive. If the Photocell item has not arrived yet,
                                // PhotocellActive still holds its earlier or default value.
                                lblPhotocell.Text           = SegmentDetectionMode ? GetText("@Segment Detected?")
                                                                                   : GetText("@Bottle Detected?");
                                // The displayed answer is the inverse of PhotocellActive: an
                                // active photocell shows "No".
                                lblPhotocellValue.Text      = PhotocellActive ? GetText("@No")
                                                                              : GetText("@Yes");
                                break;

                            // PhotocellActive is stored before both labels are rebuilt, so the
                            // answer uses the new value. Worked case: SegmentDetectionMode false
                            // with the photocell true gives the bottle caption with the answer No.
                            case ItemHandles.Photocell:
                                // Bool
                                PhotocellActive             = (bool) ItemValue;
                                lblPhotocell.Text           = SegmentDetectionMode ? GetText("@Segment Detected?")
                                                                                   : GetText("@Bottle Detected?");
                                lblPhotocellValue.Text      = PhotocellActive ? GetText("@No")
                                                                              : GetText("@Yes");
                                break;
                            // The feet-per-minute speed is shown as the received whole number with
                            // no scaling. The metres-per-minute label below goes through
                            // DivideBy10, and only Speed_MPM is passed to the product wizard.
                            case ItemHandles.Speed_FPM:
                                // Int16
                                Speed_FPM                   = (short) ItemValue;
                                // GetText fills the {0} placeholder with the stored short. A speed
                                // of 250 therefore fills the placeholder with 250.
                                lblSpeedFPM.Text            = GetText("@{0} feet/min", Speed_FPM);
                                break;

                            case ItemHandles.Speed_MPM:
                                // Int16
                                Speed_MPM                   = (short) ItemValue;
                                // The wizard receives the raw Speed_MPM value. Only the label goes
                                // through DivideBy10.
                                if (ProductWizard != null)
                                    {
                                    // The wizard only gets the speed if it exists when this item
                                    // arrives. A wizard created afterwards gets no speed from this
                                    // method until Speed_MPM changes again.
                                    ProductWizard.CurrentSpeed_MPM = Speed_MPM;
                                    }
                                // The label text is built from ItemValue rather than the Speed_MPM
                                // field, so the field and the label show the same reading in two
                                // forms.
                                lblSpeedMPM.Text            = GetText("@{0} m/min", (Literal) DivideBy10(ItemValue));
                                break;
                            // Convert.ToInt32 converts any numeric box, unlike the unboxing casts
                            // in other cases. It throws OverflowException for an unsigned value
                            // above Int32.MaxValue; for example, 3000000000 would end the batch
                            // through the general catch.
                            case ItemHandles.PulsesPerShift:
                                // UInt32
                                PulsesPerShift              = Convert.ToInt32(ItemValue);
                                txtPulsesPerShift.Value     = PulsesPerShift;
                                txtPulsesPerShift.Visible = true;
                                break;
                            // (short) needs a boxed Int16. Negative corrections pass through
                            // unchanged, so a correction of -5 is stored and shown as -5.
                            case ItemHandles.DistanceCorrection:
                                // Int16
                                DistanceCorrection          = (short) ItemValue;
                                txtDistanceCorrection.Value = DistanceCorrection;
                                txtDistanceCorrection.Visible = true;
                                break;
                            // Shown only as localized Yes or No text. No other case in this method
                            // reads GoodPartPresent.
                            case ItemHandles.GoodPartPresent:
                                // Bool
                                GoodPartPresent             = (bool) ItemValue;
                                lblGoodPartPresentValue.Text= GoodPartPresent ? GetText("@Yes") : GetText("@No");
                                break;
                            // Same handling as GoodPartPresent, for the bad-part flag.
                            case ItemHandles.BadPartPresent:
                                // Bool
                                BadPartPresent              = (bool) ItemValue;
                                lblBadPartPresentValue.Text = BadPartPresent ? GetText("@Yes") : GetText("@No");
                                break;
                            // AirPressureOK is assigned before RefreshControlStates so the refresh
                            // works from the new pressure state. Calling the refresh first would
                            // set controls from the previous value.
                            case ItemHandles.AirPressureOK:
                                // Bool
                                AirPressureOK               = ((bool) ItemValue);
                                // True shows Yes and false shows No, both passed through GetText
                                // for localization.
                                lblAirPressureValue.Text    = AirPressureOK ? GetText("@Yes")
                                                                            : GetText("@No");
                                // Air pressure, calibration, maintenance and product validity all
                                // gate which controls are enabled, so each change refreshes
                                // control states.
                                RefreshControlStates();

                                break;
                            // When calibration is no longer needed, the label text becomes an
                            // empty string. Its visibility is left alone here, unlike the
                            // maintenance label below.
                            case ItemHandles.CalibrationNeeded:
                                // Bool
                                CalibrationNeeded           = (bool) ItemValue;
                                lblCalRequired.Text			= CalibrationNeeded ? GetText("@Calibration Required").ToUpper().SurroundWith_Parens()
																				: "";
                                // The refresh follows the field update, as in the air pressure
                                // case, so control states reflect the new CalibrationNeeded.
                                RefreshControlStates();
                                break;
                            // MaintenanceNeeded is stored first. The label text, its show mode and
                            // the control refresh below all derive from it.
                            case ItemHandles.MaintenanceNeeded:
                                // Bool
                                MaintenanceNeeded           = (bool) ItemValue;

                                // Set text and visibility at same time--the text will be
								// blanked (and hidden) if maintenance not needed, and
								// forced visible if maintenance is needed.
                                lblMaintRequired.Text		= MaintenanceNeeded ? GetText("@Maintenance Required").ToUpper().SurroundWith_Parens()
																				: "";
								// Text and visibility are set together, so the label is hidden
								// whenever the text is blank.
								lblMaintRequired._ShowText	= MaintenanceNeeded ? PopupDialogLib.ShowMode.On
                                                                                : PopupDialogLib.ShowMode.Off;

                                // The refresh runs last, after the label and its show mode are
                                // both set.
                                RefreshControlStates();
                                break;
                            // A valid product shows the current-product caption followed by a
                            // colon. An invalid one replaces the caption with an upper-cased
                            // warning in parentheses. The description itself is updated by
                            // RefreshCurrentProduct in other cases.
                            case ItemHandles.ProductIsValid:
                                // Bool
                                ProductIsValid              = (bool)ItemValue;
                                lblCurrentProduct.Text      = ProductIsValid ? GetText("@Current Product").AppendColon()
								                                             : GetText("@Product not Valid").ToUpper().SurroundWith_Parens();
                                // The refresh follows so that controls depending on a valid
                                // product are enabled or disabled with the new flag.
                                RefreshControlStates();
                                break;
                            // Segment manual flags have no backing field. The checkboxes are the
                            // only record of each flag in this method, so code that needs a flag
                            // must read its checkbox.
                            case ItemHandles.Segment1Manual:
                                chkSegment1Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            case ItemHandles.Segment2Manual:
                                chkSegment2Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            case ItemHandles.Segment3Manual:
                                chkSegment3Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            case ItemHandles.Segment4Manual:
                                chkSegment4Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            case ItemHandles.Segment5Manual:
                                chkSegment5Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            case ItemHandles.Segment6Manual:
                                chkSegment6Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            case ItemHandles.Segment7Manual:
                                chkSegment7Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            case ItemHandles.Segment8Manual:
                                chkSegment8Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            // Nine segments are handled, numbered 1 to 9, each by its own case
                            // with identical code apart from the control it names.
                            case ItemHandles.Segment9Manual:
                                chkSegment9Manual.Checked   = (bool) ItemValue;
                                break;
                                
                            // Each extended flag picks one of two localized texts, with the
                            // segment number as the format argument. For segment 1, true gives the
                            // OUT text and false gives the in text. No field keeps the flag.
                            case ItemHandles.Segment1Extended:
                                lblSegment1Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 1)
                                                                               : GetText("@Segment {0} in", 1);
                                break;
                                
                            case ItemHandles.Segment2Extended:
                                lblSegment2Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 2)
                                                                               : GetText("@Segment {0} in", 2);
                                break;
                                
                            case ItemHandles.Segment3Extended:
                                lblSegment3Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 3)
                                                                               : GetText("@Segment {0} in", 3);
                                break;
                                
                            case ItemHandles.Segment4Extended:
                                lblSegment4Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 4)
                                                                               : GetText("@Segment {0} in", 4);
                                break;
                                
                            case ItemHandles.Segment5Extended:
                                lblSegment5Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 5)
                                                                               : GetText("@Segment {0} in", 5);
                                break;
                                
                            case ItemHandles.Segment6Extended:
                                lblSegment6Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 6)
                                                                               : GetText("@Segment {0} in", 6);
                                break;
                                
                            case ItemHandles.Segment7Extended:
                                lblSegment7Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 7)
                                                                               : GetText("@Segment {0} in", 7);
                                break;
                                
                            case ItemHandles.Segment8Extended:
                                lblSegment8Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 8)
                                                                               : GetText("@Segment {0} in", 8);
                                break;
                                
                            // Segment 9 ends the extended cases. In each case, the number passed
                            // to GetText matches the segment in the case name.
                            case ItemHandles.Segment9Extended:
                                lblSegment9Extended.Text    = (bool) ItemValue ? GetText("@Segment {0} OUT", 9)
                                                                               : GetText("@Segment {0} in", 9);
                                break;
                                
                            // Each wear counter is shown against the current maximum. If the
                            // maximum item has not arrived yet, the field's existing value is used
                            // until UpdateCycles runs.
                            case ItemHandles.Segment1CylinderCycles:
                                // Each cylinder case passes its own box, the raw value and the
                                // current maximum. The nine cases differ only in which box they
                                // name.
                                DoCycleChange(txtSegment1CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            case ItemHandles.Segment2CylinderCycles:
                                DoCycleChange(txtSegment2CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            case ItemHandles.Segment3CylinderCycles:
                                DoCycleChange(txtSegment3CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            case ItemHandles.Segment4CylinderCycles:
                                DoCycleChange(txtSegment4CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            case ItemHandles.Segment5CylinderCycles:
                                DoCycleChange(txtSegment5CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            case ItemHandles.Segment6CylinderCycles:
                                DoCycleChange(txtSegment6CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            case ItemHandles.Segment7CylinderCycles:
                                DoCycleChange(txtSegment7CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            case ItemHandles.Segment8CylinderCycles:
                                DoCycleChange(txtSegment8CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            case ItemHandles.Segment9CylinderCycles:
                                DoCycleChange(txtSegment9CylinderCycles, ItemValue, MaxCylinderCycles);
                                break;
                                
                            // UpdateCycles reapplies the new maximum to every segment's counter.
                            // Segment counts that arrived earlier were formatted against the old
                            // maximum.
                            case ItemHandles.MaxCylinderCycles:
                                // (int) needs a boxed Int32. The field is stored before
                                // UpdateCycles runs, so the recalculation uses the new maximum
                                // rather than the previous one.
                                MaxCylinderCycles           = (int) ItemValue;
                                txtMaxCylinderCycles.Value  = MaxCylinderCycles;
                                // Visible is set as with the other setting boxes, so the maximum
                                // box appears once its first good value arrives.
                                txtMaxCylinderCycles.Visible = true;

                                // UpdateCycles runs whenever this item is received, even if the
                                // value is unchanged from what the field already held.
                                UpdateCycles();
                                break;

                            case ItemHandles.Segment1ValveCycles:
                                // Valve counters work like the cylinder counters but are paired
                                // with MaxValveCycles. A valve count that arrives before a new
                                // valve maximum is reapplied when that maximum's case calls
                                // UpdateCycles.
                                DoCycleChange(txtSegment1ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            case ItemHandles.Segment2ValveCycles:
                                DoCycleChange(txtSegment2ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            case ItemHandles.Segment3ValveCycles:
                                DoCycleChange(txtSegment3ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            case ItemHandles.Segment4ValveCycles:
                                DoCycleChange(txtSegment4ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            case ItemHandles.Segment5ValveCycles:
                                DoCycleChange(txtSegment5ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            case ItemHandles.Segment6ValveCycles:
                                DoCycleChange(txtSegment6ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            case ItemHandles.Segment7ValveCycles:
                                DoCycleChange(txtSegment7ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            case ItemHandles.Segment8ValveCycles:
                                DoCycleChange(txtSegment8ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            case ItemHandles.Segment9ValveCycles:
                                DoCycleChange(txtSegment9ValveCycles, ItemValue, MaxValveCycles);
                                break;
                                
                            // The same applies for valves. Text is set after Value so the
                            // displayed text uses MaxValveCycles.Format().
                            case ItemHandles.MaxValveCycles:
                                // (int) needs a boxed Int32. The value is stored before the Text
                                // formatting and UpdateCycles so that both use the new valve
                                // maximum.
                                MaxValveCycles                  = (int) ItemValue;
                                txtMaxValveCycles.Value         = MaxValveCycles;
                                txtMaxValveCycles.Visible = true;
                                txtMaxValveCycles.Text          = MaxValveCycles.Format();
                                
                                UpdateCycles();
                                break;

                            // Timing statistics: minimum and maximum are shown as plain numbers,
                            // averages go through DivideBy10, and previous and reference values
                            // are shown as percentages.
                            case ItemHandles.Segment1TimingStartMinimum:
                                // Timing statistics are not stored in fields. Each label holds the
                                // only copy, so code that needs a statistic must read the label
                                // text.
                                lblSegment1TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment2TimingStartMinimum:
                                lblSegment2TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment3TimingStartMinimum:
                                lblSegment3TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment4TimingStartMinimum:
                                lblSegment4TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment5TimingStartMinimum:
                                lblSegment5TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment6TimingStartMinimum:
                                lblSegment6TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment7TimingStartMinimum:
                                lblSegment7TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment8TimingStartMinimum:
                                lblSegment8TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment9TimingStartMinimum:
                                lblSegment9TimingStartMinimum.Text = NumericItem(ItemValue);
                                break;
                            // Maximums use NumericItem, the same formatting as the minimums above.
                            case ItemHandles.Segment1TimingStartMaximum:
                                lblSegment1TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment2TimingStartMaximum:
                                lblSegment2TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment3TimingStartMaximum:
                                lblSegment3TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment4TimingStartMaximum:
                                lblSegment4TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment5TimingStartMaximum:
                                lblSegment5TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment6TimingStartMaximum:
                                lblSegment6TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment7TimingStartMaximum:
                                lblSegment7TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment8TimingStartMaximum:
                                lblSegment8TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment9TimingStartMaximum:
                                lblSegment9TimingStartMaximum.Text = NumericItem(ItemValue);
                                break;
                            // Averages use DivideBy10, the same helper used for the
                            // metres-per-minute speed label.
                            case ItemHandles.Segment1TimingStartAverage:
                                lblSegment1TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment2TimingStartAverage:
                                lblSegment2TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment3TimingStartAverage:
                                lblSegment3TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment4TimingStartAverage:
                                lblSegment4TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment5TimingStartAverage:
                                lblSegment5TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment6TimingStartAverage:
                                lblSegment6TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment7TimingStartAverage:
                                lblSegment7TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment8TimingStartAverage:
                                lblSegment8TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment9TimingStartAverage:
                                lblSegment9TimingStartAverage.Text = DivideBy10(ItemValue);
                                break;
                            // Previous values are formatted by FormatPercent rather than shown as
                            // plain numbers.
                            case ItemHandles.Segment1TimingStartPrevious:
                                lblSegment1TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment2TimingStartPrevious:
                                lblSegment2TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment3TimingStartPrevious:
                                lblSegment3TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment4TimingStartPrevious:
                                lblSegment4TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment5TimingStartPrevious:
                                lblSegment5TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment6TimingStartPrevious:
                                lblSegment6TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment7TimingStartPrevious:
                                lblSegment7TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment8TimingStartPrevious:
                                lblSegment8TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment9TimingStartPrevious:
                                lblSegment9TimingStartPrevious.Text = FormatPercent(ItemValue);
                                break;
                            // Reference values also use FormatPercent, so previous and reference
                            // values read in the same form.
                            case ItemHandles.Segment1TimingStartReference:
                                lblSegment1TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment2TimingStartReference:
                                lblSegment2TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment3TimingStartReference:
                                lblSegment3TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment4TimingStartReference:
                                lblSegment4TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment5TimingStartReference:
                                lblSegment5TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment6TimingStartReference:
                                lblSegment6TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment7TimingStartReference:
                                lblSegment7TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment8TimingStartReference:
                                lblSegment8TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            case ItemHandles.Segment9TimingStartReference:
                                lblSegment9TimingStartReference.Text = FormatPercent(ItemValue);
                                break;
                            // Travel statistics repeat the start statistics layout. Minimum and
                            // maximum use NumericItem, average uses DivideBy10, and previous and
                            // reference use FormatPercent.
                            case ItemHandles.Segment1TimingTravelMinimum:
                                lblSegment1TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment2TimingTravelMinimum:
                                lblSegment2TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment3TimingTravelMinimum:
                                lblSegment3TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment4TimingTravelMinimum:
                                lblSegment4TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment5TimingTravelMinimum:
                                lblSegment5TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment6TimingTravelMinimum:
                                lblSegment6TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment7TimingTravelMinimum:
                                lblSegment7TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment8TimingTravelMinimum:
                                lblSegment8TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment9TimingTravelMinimum:
                                lblSegment9TimingTravelMinimum.Text = NumericItem(ItemValue);
                                break;
                            // Travel maximums, shown as plain numbers like the travel minimums.
                            case ItemHandles.Segment1TimingTravelMaximum:
                                lblSegment1TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment2TimingTravelMaximum:
                                lblSegment2TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment3TimingTravelMaximum:
                                lblSegment3TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment4TimingTravelMaximum:
                                lblSegment4TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment5TimingTravelMaximum:
                                lblSegment5TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment6TimingTravelMaximum:
                                lblSegment6TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment7TimingTravelMaximum:
                                lblSegment7TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment8TimingTravelMaximum:
                                lblSegment8TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Segment9TimingTravelMaximum:
                                lblSegment9TimingTravelMaximum.Text = NumericItem(ItemValue);
                                break;
                            // Travel averages, passed through DivideBy10 like the start averages.
                            case ItemHandles.Segment1TimingTravelAverage:
                                lblSegment1TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment2TimingTravelAverage:
                                lblSegment2TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment3TimingTravelAverage:
                                lblSegment3TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment4TimingTravelAverage:
                                lblSegment4TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment5TimingTravelAverage:
                                lblSegment5TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment6TimingTravelAverage:
                                lblSegment6TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment7TimingTravelAverage:
                                lblSegment7TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment8TimingTravelAverage:
                                lblSegment8TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            case ItemHandles.Segment9TimingTravelAverage:
                                lblSegment9TimingTravelAverage.Text = DivideBy10(ItemValue);
                                break;
                            // Travel previous values, shown as percentages.
                            case ItemHandles.Segment1TimingTravelPrevious:
                                lblSegment1TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment2TimingTravelPrevious:
                                lblSegment2TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment3TimingTravelPrevious:
                                lblSegment3TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment4TimingTravelPrevious:
                                lblSegment4TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment5TimingTravelPrevious:
                                lblSegment5TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment6TimingTravelPrevious:
                                lblSegment6TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment7TimingTravelPrevious:
                                lblSegment7TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment8TimingTravelPrevious:
                                lblSegment8TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment9TimingTravelPrevious:
                                lblSegment9TimingTravelPrevious.Text = FormatPercent(ItemValue); 
                                break;
                            // Travel reference values, shown as percentages. This block ends the
                            // timing statistics.
                            case ItemHandles.Segment1TimingTravelReference:
                                lblSegment1TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment2TimingTravelReference:
                                lblSegment2TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment3TimingTravelReference:
                                lblSegment3TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment4TimingTravelReference:
                                lblSegment4TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment5TimingTravelReference:
                                lblSegment5TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment6TimingTravelReference:
                                lblSegment6TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment7TimingTravelReference:
                                lblSegment7TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment8TimingTravelReference:
                                lblSegment8TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            case ItemHandles.Segment9TimingTravelReference:
                                lblSegment9TimingTravelReference.Text = FormatPercent(ItemValue); 
                                break;
                            // ReadyToCalibrate is stored first. The calibration tab is then
                            // brought forward on a true value, and the enable checkbox follows the
                            // value last.
                            case ItemHandles.ReadyToCalibrate:
                                // Bool
                                ReadyToCalibrate            = (bool) ItemValue;
                                // Same for calibration readiness and tabPage2.
                                if (ReadyToCalibrate) 
                                    if (tabControl1.SelectedTab != tabPage2)
                                        {
                                        tabControl1.SelectedTab = tabPage2;
                                        }
                                // A false value clears the checkbox but leaves tabPage2 showing.
                                chkEnableCalibration.Checked = ReadyToCalibrate;
                                break;
                            
                            // StartCalibration is only stored. In this method, calibration
                            // progress is driven by CalibrationCycles, not by this flag.
                            case ItemHandles.StartCalibration:
                                // Bool
                                StartCalibration            = (bool) ItemValue;
                                break;
                                
                            // (byte) needs a boxed byte, so CalibrationCycles ranges from 0 to
                            // 255.
                            case ItemHandles.CalibrationCycles:
                                // Byte
                                CalibrationCycles           = (byte) ItemValue;

                                // Calibration is a small state machine driven by
                                // CalibrationCycles. While not in progress, only 90 starts it.
                                // While in progress, 0 means done, 99 means aborted, and any other
                                // value is treated as progress. A 0 or 99 that arrives while not
                                // in progress is ignored.
                                if (CalibrationInProgress)
                                    {
                                    // Completion is taken from the cycle count, not the
                                    // percentage. The percentage may never be seen at 100.
                                    if (CalibrationCycles == 0)
                                        {
                                        // Done (we might not see the calibration % reach 100 due to the speed that the controller is measuring).
                                        // Set flags and refresh UI.
                                        CalibrationInProgress = false;
                                        // CalibrationCompleted stays true until the next 90 clears
                                        // it. Worked sequence: 90 while idle sets in progress; 60
                                        // and then 30 show progress; 0 sets CalibrationCompleted
                                        // and ends the run. A later 0 is ignored because
                                        // CalibrationInProgress is already false.
                                        CalibrationCompleted  = true;
                                        // The refresh comes after both flags have changed, so
                                        // controls see the finished state in one pass.
                                        RefreshControlStates();
                                        }
                                    else if (CalibrationCycles == 99)
                                        {
                                        // Something aborted early. Refresh UI to show.
                                        CalibrationInProgress = false;
                                        // CalibrationCompleted is left untouched here. It has been
                                        // false since the 90 that began this run, so an abort
                                        // never shows as a completed calibration.
                                        RefreshControlStates();
                                        }
                                    else
                                        {
                                        // This shows the CalibrationPercent field, not the cycle
                                        // count just received. The percentage shown is whatever
                                        // value that field last held.
                                        lblStatus.Text = GetText("@Calibrating...")
                                                         + Selmerix.Localization.TextHelper.Space
                                                         + GetText("@{0}%", CalibrationPercent).SurroundWith_Parens();

										// Allow UI to update during long loop of DataChanges.
                                        System.Threading.Thread.Sleep(2);
                                        // Invalidate only marks the label for repainting; the
                                        // repaint happens when the window's message loop next
                                        // runs. The 2 ms Sleep above blocks this thread once for
                                        // each progress value.
                                        lblStatus.Invalidate();
                                        }
                                    }
                                else if (CalibrationCycles == 90)
                                    {
                                    // 90 means it's starting--set flags and refresh UI.
                                    CalibrationCompleted  = false;
                                    // CalibrationCompleted is cleared before the run is marked
                                    // active, so the previous run's completion never shows
                                    // alongside a new run.
                                    CalibrationInProgress = true;
                                    RefreshControlStates();
                                    }
                                break;
                                

                            case ItemHandles.StartMeasurement:
                                // A measurement only counts as in progress while the screen is in
                                // product edit mode. A StartMeasurement of true outside edit mode
                                // leaves MeasurementInProgress false, so the steps below do
                                // nothing.
                                MeasurementInProgress = (bool)ItemValue && ProductEditMode;
                                // NOTE THAT WE MUST SET THIS INVALID AT STARTMEASUREMENT BECAUSE
                                // OF THE FINAL TWO STATES ASSIGNED IN DATACHANGE (THE STATE OF
                                // 3 = REFLECTIVE/TRANSLUCENT MEASUREMENT IS WHERE WE VALIDATE.
                                if (MeasurementInProgress)
                                    MeasurementsAreValid = false;
                                // RefreshControlStates runs for every StartMeasurement value, true
                                // or false, inside or outside edit mode.
                                RefreshControlStates();
                                break;

                            // MeasurementStep values: 0 = initial, 1 = short range, 2 = long
                            // range, 3 = final, 5 = error. Step 4 and any other value are ignored.
                            // Steps 0 to 3 act only while MeasurementInProgress is set.
                            case ItemHandles.MeasurementStep:
                                // (byte) needs a boxed byte. The step is stored even for values
                                // the inner switch ignores, such as 4.
                                MeasurementStep = (byte)ItemValue;
                                switch (MeasurementStep)
                                {
                                    // Steps 0, 1 and 2 share one shape. A localized message goes
                                    // to the wizard when it exists, otherwise to the status label,
                                    // never both. Outside a measurement, the step is stored but
                                    // nothing is shown.
                                    case 0:      // initial
                                        if (MeasurementInProgress)
                                        {
                                            string MsgToUse = GetText("@Measurement started...");
                                            if (ProductWizard != null)
                                            {
                                                ProductWizard.SetMeasurementStep(MsgToUse);
                                            }
                                            else
                                            {
                                                lblStatus.Text = MsgToUse;
                                            }
                                        }
                                        break;
                                    // Same as step 0, with the distance message.
                                    case 1:      // short-range
                                        if (MeasurementInProgress)
                                        {
                                            string MsgToUse = GetText("@Measuring distance...");
                                            if (ProductWizard != null)
                                            {
                                                ProductWizard.SetMeasurementStep(MsgToUse);
                                            }
                                            else
                                            {
                                                lblStatus.Text = MsgToUse;
                                            }
                                        }
                                        break;
                                    // Same as step 0, with the width message.
                                    case 2:      // long-range
                                        if (MeasurementInProgress)
                                        {
                                            string MsgToUse = GetText("@Measuring width...");
                                            if (ProductWizard != null)
                                            {
                                                ProductWizard.SetMeasurementStep(MsgToUse);
                                            }
                                            else
                                            {
                                                lblStatus.Text = MsgToUse;
                                            }
                                        }
                                        break;
                                    // Step 3 uses MeasuredDistance and MeasuredWidth as already
                                    // received. If those items arrive later in the same batch as
                                    // this step, the values used here are the previous ones.
                                    case 3:      // final
                                        if (MeasurementInProgress)
                                        {
                                            // When the product wizard is open, it receives the
                                            // measured values and nothing is written to the
                                            // controller here. Writing back happens only on the
                                            // grid path, and only for a known product number.
                                            if (ProductWizard != null)
                                                {
                                                // On the wizard path, MeasurementsAreValid is not
                                                // set, so it keeps the false value given at
                                                // StartMeasurement. RefreshControlStates is not
                                                // called on this path either.
                                                ProductWizard.SetMeasurementStep(GetText("@Measurement completed."));
                                                // The wizard gets the distance and width as they
                                                // are, including zeros. No zero check is made on
                                                // this path.
                                                ProductWizard.SetMeasuredValues(MeasuredDistance, MeasuredWidth);
                                                }
                                            else if (ProductBeingMeasured != 0)
                                                {
                                                // A ProductBeingMeasured of 0 skips the status text,
                                                // the validity flag and all writes. Only the flag
                                                // reset and the StartMeasurement write below still
                                                // run.
                                                lblStatus.Text = GetText("@Product #{0} measurement completed: Distance {1}, Width {2}.", ProductBeingMeasured, MeasuredDistance, MeasuredWidth);
                                                // A measurement counts as valid only if both
                                                // distance and width are non-zero. For example,
                                                // distance 120 with width 0 is not valid.
                                                MeasurementsAreValid = MeasuredDistance != 0 && MeasuredWidth != 0;

                                                // Write values back to the same OPC item that was measured.
                                                MyOPCItem = (OPCItem)ProductItems[1, ProductBeingMeasured - 1].Tag;
                                                // ProductItems is indexed [row, product - 1]. Row 1
                                                // holds the distance item and row 2 the width item,
                                                // each in the cell's Tag; for product 3, the
                                                // distance item is ProductItems[1, 2]. Values are
                                                // written even when MeasurementsAreValid is false,
                                                // so a width of 0 is still sent.
                                                Int16 Dist = (Int16)MeasuredDistance;
                                                // Write is a COM call. If it throws COMException,
                                                // control jumps to the COM catch, so the width write
                                                // and the reset of MeasurementInProgress further
                                                // down do not run.
                                                MyOPCItem.Write(Dist);

                                                // If the measured product is also the active
                                                // product, the active product's items (index 1 for
                                                // distance, 2 for width) get the same value, so the
                                                // controller's running settings match the stored
                                                // ones.
                                                if (ProductBeingMeasured == CurrentProductNumber)
                                                    {
                                                    // The 100 ms pauses space out the successive OPC
                                                    // writes. Each write in this sequence is separated
                                                    // from the next by one of them.
                                                    System.Threading.Thread.Sleep(100);
                                                    // MyOPCItem is a field reused for every write in
                                                    // this sequence. When the sequence finishes, it
                                                    // refers to the last item written.
                                                    MyOPCItem = CurrentProductItems[1];
                                                    MyOPCItem.Write(Dist);
                                                    }

                                                // This pause runs whether or not the current-product
                                                // write happened, so the width write always comes at
                                                // least 100 ms after the previous write.
                                                System.Threading.Thread.Sleep(100);
                                                // Row 2 of the same product column holds the width
                                                // item; for product 3, that is ProductItems[2, 2].
                                                MyOPCItem = (OPCItem)ProductItems[2, ProductBeingMeasured - 1].Tag;
                                                Int16 Width = (Int16)MeasuredWidth;
                                                MyOPCItem.Write(Width);

                                                // Same check as for distance. With product 5 both
                                                // measured and active, four writes go out in order:
                                                // grid distance, active distance, grid width, active
                                                // width.
                                                if (ProductBeingMeasured == CurrentProductNumber)
                                                    {
                                                    System.Threading.Thread.Sleep(100);
                                                    MyOPCItem = CurrentProductItems[2];
                                                    MyOPCItem.Write(Width);
                                                    }

                                                // The refresh runs only on the grid path, after
                                                // every write, so controls see the
                                                // MeasurementsAreValid value computed above.
                                                RefreshControlStates();
                                                }

                                            // The flag is cleared before StartMeasurement is
                                            // reset. A repeated step-3 notification, or the
                                            // StartMeasurement change echoed back by the
                                            // controller, then cannot repeat the write-back.
                                            MeasurementInProgress = false;
                                            // This pause also separates the last product write
                                            // from the StartMeasurement write.
                                            System.Threading.Thread.Sleep(100);
                                            // Writing false to StartMeasurement ends the
                                            // measurement request on the controller side.
                                            StartMeasurementItem.Write(false);
                                        }
                                        break;
                                    // Unlike the other steps, an error always clears
                                    // MeasurementInProgress, even if no measurement was marked as
                                    // running.
                                    case 5:      // error
                                        MeasurementInProgress = false;
                                        // With a wizard open, the error goes only to the wizard,
                                        // and the status label and control states are left
                                        // unchanged here.
                                        if (ProductWizard != null)
                                            {
                                            ProductWizard.SetMeasurementStep(GetText("@Measurement Error").ToUpper());
                                            // The wizard is given zero values, which shows it has
                                            // no valid measurement.
                                            ProductWizard.SetMeasuredValues(0, 0);
                                            }
                                        else
                                            {
                                            // In grid mode, controls are refreshed before the
                                            // error text is set.
                                            RefreshControlStates();
                                            // The status text is the upper-cased error title, a
                                            // colon, two spaces, and then a localized detail line.
                                            lblStatus.Text = GetText("@Measurement Error").ToUpper().AppendColon()
                                                                  + Selmerix.Localization.TextHelper.Spaces(2)
                                                                  + GetText("@No signal received from INTELLISPEC.");
                                            }
                                        break;
                                    // Step 4 and any value above 5 land here. MeasurementStep
                                    // still holds the value, but nothing else changes.
                                    default:
                                        break;
                                }
                                break;
                            // Only stored. These two fields are read by step 3 of MeasurementStep,
                            // which passes them to the wizard or writes them to the controller.
                            case ItemHandles.MeasuredDistance:
                                MeasuredDistance            = (short) ItemValue;
                                break;
                            // (short) needs a boxed Int16, as for the distance.
                            case ItemHandles.MeasuredWidth:
                                MeasuredWidth               = (short) ItemValue;
                                break;
                            // Valid product numbers are 1 to 12, matching the 12 product columns
                            // of ProductItems. Any other value, including 0, takes the
                            // out-of-range text.
                            case ItemHandles.CurrentProductNumber:
                                // (byte) needs a boxed byte. Worked cases: 5 reads the description
                                // from ProductItems[0, 4], while 0 or 13 sets the out-of-range
                                // text.
                                CurrentProductNumber = (byte)ItemValue;
                                if (1 <= CurrentProductNumber && CurrentProductNumber <= 12)
                                    {
                                    // The description comes from the grid's description row (row
                                    // 0) for that product. This means it overwrites any value
                                    // taken from the CurrentProductDescription item; whichever
                                    // item is processed last wins.
                                    CurrentProductDescription = ProductItems[0, CurrentProductNumber - 1].Text;
                                    }
                                else
                                    {
                                    // Also reached for product number 0.
                                    CurrentProductDescription = "OutOfRange";  // will become invalid in RefreshCurrentProduct()
                                    }
                                // RefreshCurrentProduct runs after CurrentProductDescription is
                                // set, in range or not, so it works with the description chosen
                                // above.
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.CurrentProductDescription:
                                // This may later be replaced by the grid lookup when
                                // CurrentProductNumber changes.
                                CurrentProductDescription = StringItem(ItemValue);
                                // Only the field changes here. This case does not call
                                // RefreshCurrentProduct itself.
                                break;
                            case ItemHandles.ProductEditMode:
                                // Bool
                                ProductEditMode         = (bool) ItemValue;
                                // Entering edit mode brings the products tab forward. In the same
                                // way, manual segments select tabPage1 and ready-to-calibrate
                                // selects tabPage2. Leaving any of these modes does not change
                                // tabs.
                                if (ProductEditMode)
                                    if (tabControl1.SelectedTab != tabPage3)
                                        {
                                        // Entering edit mode selects tabPage3 on every true value
                                        // received, not only on a change from false.
                                        tabControl1.SelectedTab = tabPage3;
                                        }
                                // Leaving edit mode cancels any measurement in progress, because
                                // measurement needs edit mode (see StartMeasurement).
                                if (!ProductEditMode) MeasurementInProgress = false;
                                // The checkbox is set after the tab switch and the measurement
                                // cancel, so both have taken effect when it changes.
                                chkProductEditMode.Checked  = ProductEditMode;
                                break;
                            // A product description change can affect the text shown for the
                            // active product, so the current-product display is refreshed after
                            // each one.
                            case ItemHandles.Product1Description:
                                // Each description is written to its text box and the
                                // current-product display is refreshed. CurrentProductDescription
                                // itself is not reassigned here.
                                txtProduct1Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product2Description:
                                txtProduct2Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product3Description:
                                txtProduct3Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product4Description:
                                txtProduct4Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product5Description:
                                txtProduct5Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product6Description:
                                txtProduct6Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product7Description:
                                txtProduct7Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product8Description:
                                txtProduct8Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product9Description:
                                txtProduct9Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product10Description:
                                txtProduct10Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product11Description:
                                txtProduct11Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product12Description:
                                txtProduct12Description.Text = StringItem(ItemValue);
                                RefreshCurrentProduct();
                                break;
                            case ItemHandles.Product1Distance:
                                // Product distances are shown through NumericItem with no field
                                // copy. The OPC items used for the measurement write-back are the
                                // ProductItems cell Tags, not these cases.
                                txtProduct1Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product2Distance:
                                txtProduct2Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product3Distance:
                                txtProduct3Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product4Distance:
                                txtProduct4Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product5Distance:
                                txtProduct5Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product6Distance:
                                txtProduct6Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product7Distance:
                                txtProduct7Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product8Distance:
                                txtProduct8Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product9Distance:
                                txtProduct9Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product10Distance:
                                txtProduct10Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product11Distance:
                                txtProduct11Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product12Distance:
                                txtProduct12Distance.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product1Width:
                                // Widths are handled like distances, with one case for each
                                // product from 1 to 12.
                                txtProduct1Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product2Width:
                                txtProduct2Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product3Width:
                                txtProduct3Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product4Width:
                                txtProduct4Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product5Width:
                                txtProduct5Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product6Width:
                                txtProduct6Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product7Width:
                                txtProduct7Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product8Width:
                                txtProduct8Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product9Width:
                                txtProduct9Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product10Width:
                                txtProduct10Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product11Width:
                                txtProduct11Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product12Width:
                                txtProduct12Width.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product1EarlyExtension:
                                // Early extension values are formatted like distances and widths.
                                txtProduct1EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product2EarlyExtension:
                                txtProduct2EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product3EarlyExtension:
                                txtProduct3EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product4EarlyExtension:
                                txtProduct4EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product5EarlyExtension:
                                txtProduct5EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product6EarlyExtension:
                                txtProduct6EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product7EarlyExtension:
                                txtProduct7EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product8EarlyExtension:
                                txtProduct8EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product9EarlyExtension:
                                txtProduct9EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product10EarlyExtension:
                                txtProduct10EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product11EarlyExtension:
                                txtProduct11EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product12EarlyExtension:
                                txtProduct12EarlyExtension.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product1EarlyRetraction:
                                // Early retraction values use the same formatting as early
                                // extension.
                                txtProduct1EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product2EarlyRetraction:
                                txtProduct2EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product3EarlyRetraction:
                                txtProduct3EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product4EarlyRetraction:
                                txtProduct4EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product5EarlyRetraction:
                                txtProduct5EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product6EarlyRetraction:
                                txtProduct6EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product7EarlyRetraction:
                                txtProduct7EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product8EarlyRetraction:
                                txtProduct8EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product9EarlyRetraction:
                                txtProduct9EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product10EarlyRetraction:
                                txtProduct10EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product11EarlyRetraction:
                                txtProduct11EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            case ItemHandles.Product12EarlyRetraction:
                                txtProduct12EarlyRetraction.Text = NumericItem(ItemValue);
                                break;
                            // Each product has max-speed fields numbered 9 down to 3, all
                            // formatted the same way.
                            case ItemHandles.Product1MaxSpeed9:
                                // FormatMaxSpeed formats these values. No field copies are kept
                                // and no refresh is called.
                                txtProduct1MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product2MaxSpeed9:
                                txtProduct2MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product3MaxSpeed9:
                                txtProduct3MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product4MaxSpeed9:
                                txtProduct4MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product5MaxSpeed9:
                                txtProduct5MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product6MaxSpeed9:
                                txtProduct6MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product7MaxSpeed9:
                                txtProduct7MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product8MaxSpeed9:
                                txtProduct8MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product9MaxSpeed9:
                                txtProduct9MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product10MaxSpeed9:
                                txtProduct10MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product11MaxSpeed9:
                                txtProduct11MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product12MaxSpeed9:
                                txtProduct12MaxSpeed9.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product1MaxSpeed8:
                                txtProduct1MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product2MaxSpeed8:
                                txtProduct2MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product3MaxSpeed8:
                                txtProduct3MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product4MaxSpeed8:
                                txtProduct4MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product5MaxSpeed8:
                                txtProduct5MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product6MaxSpeed8:
                                txtProduct6MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product7MaxSpeed8:
                                txtProduct7MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product8MaxSpeed8:
                                txtProduct8MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product9MaxSpeed8:
                                txtProduct9MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product10MaxSpeed8:
                                txtProduct10MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product11MaxSpeed8:
                                txtProduct11MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product12MaxSpeed8:
                                txtProduct12MaxSpeed8.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product1MaxSpeed7:
                                txtProduct1MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product2MaxSpeed7:
                                txtProduct2MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product3MaxSpeed7:
                                txtProduct3MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product4MaxSpeed7:
                                txtProduct4MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product5MaxSpeed7:
                                txtProduct5MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product6MaxSpeed7:
                                txtProduct6MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product7MaxSpeed7:
                                txtProduct7MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product8MaxSpeed7:
                                txtProduct8MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product9MaxSpeed7:
                                txtProduct9MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product10MaxSpeed7:
                                txtProduct10MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product11MaxSpeed7:
                                txtProduct11MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product12MaxSpeed7:
                                txtProduct12MaxSpeed7.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product1MaxSpeed6:
                                txtProduct1MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product2MaxSpeed6:
                                txtProduct2MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product3MaxSpeed6:
                                txtProduct3MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product4MaxSpeed6:
                                txtProduct4MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product5MaxSpeed6:
                                txtProduct5MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product6MaxSpeed6:
                                txtProduct6MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product7MaxSpeed6:
                                txtProduct7MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product8MaxSpeed6:
                                txtProduct8MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product9MaxSpeed6:
                                txtProduct9MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product10MaxSpeed6:
                                txtProduct10MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product11MaxSpeed6:
                                txtProduct11MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product12MaxSpeed6:
                                txtProduct12MaxSpeed6.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product1MaxSpeed5:
                                txtProduct1MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product2MaxSpeed5:
                                txtProduct2MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product3MaxSpeed5:
                                txtProduct3MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product4MaxSpeed5:
                                txtProduct4MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product5MaxSpeed5:
                                txtProduct5MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product6MaxSpeed5:
                                txtProduct6MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product7MaxSpeed5:
                                txtProduct7MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product8MaxSpeed5:
                                txtProduct8MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product9MaxSpeed5:
                                txtProduct9MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product10MaxSpeed5:
                                txtProduct10MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product11MaxSpeed5:
                                txtProduct11MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product12MaxSpeed5:
                                txtProduct12MaxSpeed5.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product1MaxSpeed4:
                                txtProduct1MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product2MaxSpeed4:
                                txtProduct2MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product3MaxSpeed4:
                                txtProduct3MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product4MaxSpeed4:
                                txtProduct4MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product5MaxSpeed4:
                                txtProduct5MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product6MaxSpeed4:
                                txtProduct6MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product7MaxSpeed4:
                                txtProduct7MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product8MaxSpeed4:
                                txtProduct8MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product9MaxSpeed4:
                                txtProduct9MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product10MaxSpeed4:
                                txtProduct10MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product11MaxSpeed4:
                                txtProduct11MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product12MaxSpeed4:
                                txtProduct12MaxSpeed4.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product1MaxSpeed3:
                                // Max speed 3 ends the max-speed cases and the product settings.
                                txtProduct1MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product2MaxSpeed3:
                                txtProduct2MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product3MaxSpeed3:
                                txtProduct3MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product4MaxSpeed3:
                                txtProduct4MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product5MaxSpeed3:
                                txtProduct5MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product6MaxSpeed3:
                                txtProduct6MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product7MaxSpeed3:
                                txtProduct7MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product8MaxSpeed3:
                                txtProduct8MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product9MaxSpeed3:
                                txtProduct9MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product10MaxSpeed3:
                                txtProduct10MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product11MaxSpeed3:
                                txtProduct11MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;
                            case ItemHandles.Product12MaxSpeed3:
                                txtProduct12MaxSpeed3.Text = FormatMaxSpeed(ItemValue);
                                break;

                            // Items without a case are only logged. Adding an item to the group
                            // also needs a case here, or its value is never shown.
                            default:
                                // This warning uses TraceLine_Forced, unlike the quality warning,
                                // and shows the handle with the value's default ToString form.
                                TraceLine_Forced("WARNING - OPC Item " + ItemHandle.ToString() +
                                           " (value " + ItemValue.ToString() +") went unhandled in DataChange.");
                                break;
                            }
                        }
                    }
                }
            catch (System.Runtime.InteropServices.COMException ComX)
            {
                // COM failures, such as a failed OPC write during measurement, end processing of
                // the rest of this batch.
                HandleComException(ComX, "Error handling DataChange event");
            }
            catch (Exception Exc)
            {
                // Any other exception is only logged and swallowed. The remaining items in the
                // batch are skipped, and the controls keep a mix of new and old values until the
                // next change.
                TraceLine_Forced(Exc.Message);
                // The message and the stack trace are written as two separate forced trace lines.
                TraceLine_Forced(Exc.StackTrace);
            }
            finally
            {
                // Always cleared, so an exception cannot leave the form believing it is still
                // inside DataChange.
                InDataChange = false;
                // The exit trace sits inside finally, so it is written even when a catch block
                // ran.
                if (Trace) TraceLine_Forced("Exit DataChange");
            }
		}
        #endregion
	}
}
