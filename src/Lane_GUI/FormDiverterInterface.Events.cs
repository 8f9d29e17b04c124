/*
 * Event handlers and helpers for a dialog that monitors and drives a diverter PLC through OPC
 * items. Most controls keep their OPC item in Tag; a handler reads the control, fills the shared
 * MyOPCItem field with that item and writes the new value. Almost every handler returns at once
 * when IsConnected is false. While InDataChange is set, handlers skip the PLC write, and
 * RefreshControlStates is called after a change so enabled states match the new flags. In
 * simulation mode nothing is connected, and the pages are filled with random sample values
 * instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Misc.Text;
using Misc.Collections;
using PopupDialogLib;
using Misc.GUI;
using System.Threading;
using OPCAutomation;
using InspectionManagerLib;
using Selmerix.Localization;

namespace Lane_GUI
{
	public partial class FormDiverterInterface : PShadowForm
	{
        /// <summary>
        /// Fills every page with random sample values so the form can be shown without a PLC. Row 0
        /// of SegmentItems holds the segment labels and row 1 the segment checkboxes.
        /// CalibrationItems and ProductItems are read down each column, one column per segment or
        /// product.
        /// </summary>
        private void SetSimulationTestText()
        {
            // A single Random instance is shared by all the loops and by the lambda below, so the
            // values differ from each other within one call.
            Random rnd = new Random();
            for (int i = 0; i < SegmentItems.GetLength(1); i++)
            {
                PTransCheckBoxV2 chkCurrState = SegmentItems[1,i] as PTransCheckBoxV2;
                PTransLabelV2 labCurrText = SegmentItems[0,i] as PTransLabelV2;
                // Segments 1 to 7 (indexes 0 to 6) are shown checked and labelled OUT; any later
                // segment is shown unchecked and labelled in.
                bool state = i < 7;
                chkCurrState.Checked = state;
                labCurrText.Text = state ? GetText("Segment {0} OUT".Localize(), i+1) : GetText("Segment {0} in".Localize(), i+1);
            }

            // 12/3/12: Assign random values to the large selection of counter labels.
            PTransLabelV2[] arrTextBoxes = new PTransLabelV2[] { txtSegment1CylinderCycles , txtSegment2CylinderCycles , txtSegment3CylinderCycles , txtSegment4CylinderCycles , 
                txtSegment5CylinderCycles , txtSegment6CylinderCycles , txtSegment7CylinderCycles , txtSegment8CylinderCycles , txtSegment9CylinderCycles , 
                txtSegment1ValveCycles , txtSegment2ValveCycles , txtSegment3ValveCycles , txtSegment4ValveCycles , txtSegment5ValveCycles , 
                txtSegment6ValveCycles , txtSegment7ValveCycles , txtSegment8ValveCycles , txtSegment9ValveCycles};

            foreach(PTransLabelV2 txtCurrBox in arrTextBoxes) {
                // rnd.Next(7) returns 0 to 6, so the digit count is 1 to 7. For example, dig = 3
                // gives maxVal = 999, and the counter becomes a value from 0 to 998.
                int dig = 1 + rnd.Next(7);
                Int32 maxVal = (int)(Math.Pow((double)10, (double)dig) - 1);  // i.e. 10^7 becomes 9,999,999.
                int randomNumber = rnd.Next(maxVal);
                txtCurrBox.Text = Misc.Text.Number.Format((object)randomNumber, "N0");
            }
            lblFirmwareValue.Text = Number.Format((object)15);
            lblGoodPartPresentValue.Text = GetText("Yes".Dflt());
            lblBadPartPresentValue.Text = GetText("No".Dflt());
            lblAirPressureValue.Text = GetText("Yes".Dflt());
            // Calibration page is all numbers, not words.
            for (int colCount = 0; colCount < CalibrationItems.GetLength(1); colCount++)
            {
                // rowCount is reset for each column, and the post-increments below read rows 0 to
                // 9 in order. The variable order must therefore match the row order of
                // CalibrationItems.
                int rowCount = 0;
                PTransLabelV2 cal_cyclesCompleted = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 cal_cyclesRequested = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 cal_actualForce = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 learn_yieldStrength = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 learn_deflectionSlope = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 cal_confirm_1V = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 cal_confirm_2V = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 cal_confr_1V_yieldStr = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 cal_confr_1V_slope = CalibrationItems[rowCount++, colCount];
                PTransLabelV2 cal_confr_2V_slope = CalibrationItems[rowCount++, colCount];
                // cycleLimit is 9, 99 or 999. cyclesRequested is cyclesCompleted plus 0 to 29, so
                // it is never smaller than cyclesCompleted.
                int n_cycleDigits = (1 + rnd.Next(3)); int cycleLimit = (int)(Math.Pow((double)10, n_cycleDigits) - 1);
                int cyclesCompleted = rnd.Next(cycleLimit); int cyclesRequested = cyclesCompleted + rnd.Next(30);
                // Example: 40 completed and 55 requested give 5 * 95 = 475, which DivideBy10 then
                // formats.
                short actualForce = (short)(5 * (cyclesCompleted + cyclesRequested));
                cal_cyclesCompleted.Text = NumericItem(cyclesCompleted);
                cal_cyclesRequested.Text = NumericItem(cyclesRequested);
                cal_actualForce.Text = DivideBy10(actualForce);
                // In theory they would never have 100 percent correlation.
                learn_yieldStrength.Text = FormatPercent(97 + rnd.Next(6));
                learn_deflectionSlope.Text = FormatPercent(97 + rnd.Next(6));
                // The text "2" is placed in front of the formatted count, so the confirm value
                // reads as a longer number than the cycle count it is built from.
                cal_confirm_1V.Text =""+ 2 + NumericItem(cyclesCompleted);// Insert two and you've got a good number.
                cal_confirm_2V.Text =""+ 2 + NumericItem(cyclesRequested);// Insert two and you've got a good number.
                cal_confr_1V_yieldStr.Text = DivideBy10(2 + actualForce);
                cal_confr_1V_slope.Text = FormatPercent(97 + rnd.Next(6));
                cal_confr_2V_slope.Text = FormatPercent(97 + rnd.Next(6));
            }
            // Package setup page is numbers AND TEXT.
            for (int colCount = 0; colCount < ProductItems.GetLength(1); colCount++)
            {
                // Product 1 is 100ml.
                int rowCount = 0;
                // There are twelve rows per product column, taken in the same fixed order as the
                // labels declared here.
                PTransLabelV2 teachNumNameVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 teachMaxPosVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 teachMinPosVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 extDelayVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 retDelayVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 maxSpeedVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 rampDistVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 finalSpeedVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 impo_maxSpeedVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 impo_rampDistVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 impo_ramp_FinalSpeedVal = ProductItems[rowCount++, colCount];
                PTransLabelV2 impo_finalSpeedVal = ProductItems[rowCount++, colCount];

                // Column 0 gives "100 ml", column 1 gives "200 ml", and so on.
                teachNumNameVal.Text = (colCount+1) + "00 ml"; // Product number PLUS 2 zeroes.
                teachMaxPosVal.Text = NumericItem(rnd.Next(5000));
                teachMinPosVal.Text = NumericItem(rnd.Next(5000));
                extDelayVal.Text = NumericItem(rnd.Next(50));
                retDelayVal.Text = NumericItem(rnd.Next(50));
                // Max speed 0=no, 9999 = no limit. Mostly somewhere between there.
                Func<int> random = () =>
                {
                    // Overall, about 7% of results are 0, 3% are 9999, and 90% fall between 1 and
                    // 9997, because rnd.Next(9997) yields 0 to 9996.
                    int outValue = 0;
                    // Ten percent 'on' and 'off'.
                    if (rnd.NextDouble() < .1)
                    {
                        // Seventy percent zero.
                        outValue = (rnd.NextDouble() < .7) ? 0 : 9999;
                    }
                    else {
                        outValue = 1 + rnd.Next(9997);
                    }
                    return outValue;
                };
                // Each call to random() draws a fresh value, so the seven speed and distance
                // fields of one product are independent of each other.
                maxSpeedVal.Text = FormatMaxSpeed(random());
                rampDistVal.Text = FormatMaxSpeed(random());
                finalSpeedVal.Text = FormatMaxSpeed(random());
                impo_maxSpeedVal.Text = FormatMaxSpeed(random());
                impo_rampDistVal.Text = FormatMaxSpeed(random());
                impo_ramp_FinalSpeedVal.Text = FormatMaxSpeed(random());
                impo_finalSpeedVal.Text = FormatMaxSpeed(random());
            }

        }


        /// <summary>
        /// Runs once the form is first displayed. An auto-connect is started only when simulation
        /// is off, AutoConnect is set, no connection exists yet and an OPC server object is
        /// present; otherwise nothing is connected here.
        /// </summary>
        protected override void OnShown(EventArgs e)
		{
			// SEPARATE ROUTINE CALLED BY AUTO CONNECTION
			base.OnShown(e);

            if (IsSimulation == false)
            {
                if (AutoConnect)
                {
                    if (!IsConnected)
                    {
                        if (MyOPCServer != null)
                        {
                            // The connect itself runs from the first tick of this 100 ms timer, so
                            // OnShown returns before the blocking connect attempt starts.
                            AutoConnectTimer = new System.Windows.Forms.Timer();
                            AutoConnectTimer.Tick += new EventHandler(Event_AutoConnectTimer_Tick);
                            AutoConnectTimer.Interval = 100;
                            AutoConnectTimer.Start();
                            return;
                        }
                    }
                }
            }
            else
            {
                // Simulation fills the pages and then enables tmrSimulation, whose tick handler
                // lives elsewhere in this class.
                SetSimulationTestText();
                tmrSimulation.Enabled = true;
            }

            // Do nothing if AutoConnect is not enabled by Config Setting.
		} // OnShown()


		/// <summary>
		/// Disconnects if still connected, saves the settings, and drops the OPC server reference
		/// before the base close handling runs.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			if (IsConnected == true)
			{
				Disconnect();
				IsConnected = false;
			}
            SaveSettings();
            MyOPCServer = null;
			base.OnClosed(e);
		}


		/// <summary>
		/// Any running product measurement is cancelled before disconnecting. The current product
		/// is then pushed into the loaded part program, which is saved only when its product number
		/// differs from CurrentProductNumber.
		/// </summary>
		protected virtual void OnOK()
		{ // CALLED BY CLICK ON [OK] BUTTON
			if (IsConnected == true)
			{
				if (MeasurementInProgress == true)
				{ // Cancel Product Measurement
					CancelProductMeasurement();
					MeasurementInProgress = false;
				}
				Disconnect();
			}


            // Local save for part-program subsystem.
            if (InspectionManager.Instance()._CurrentPartProgram._Diverter.CurrentProduct.Number != CurrentProductNumber)
            {
                InspectionManager.Instance()._CurrentPartProgram._Diverter.CurrentProduct.Number = CurrentProductNumber;
                InspectionManager.Instance()._CurrentPartProgram._Diverter.CurrentProduct.Description = CurrentProductDescription;
                InspectionManager.Instance().SaveCurrentPart();
            }

			// Setting DialogResult on a form shown modally closes it with that result.
			this.DialogResult = DialogResult.OK;

		} // OnOK()


		/// <summary>
		/// Mirrors OnOK, cancelling any measurement and disconnecting, but it saves nothing to the
		/// part program.
		/// </summary>
		protected virtual void OnCancel()
		{ // CALLED BY CLICK ON [CANCEL] BUTTON
			if (IsConnected == true)
			{
				if (MeasurementInProgress == true)
				{ // Cancel Product Measurement
					CancelProductMeasurement();
					MeasurementInProgress = false;
				}
				Disconnect();
			}

			this.DialogResult = DialogResult.Cancel;

		} // OnCancel()


		/// <summary>
		/// The timer is stopped and released on its first tick, so the auto-connect is attempted
		/// exactly once per OnShown.
		/// </summary>
		private void Event_AutoConnectTimer_Tick(object sender, EventArgs e)
		{
			AutoConnectTimer.Stop();
			AutoConnectTimer = null;

			// Initiate CONNECT PROCESS
			Event_btnConnect_Click(this, null);
            // If the connect failed, it would be silly to automatically make it visible via the tag since connecting would always fail.
            if (IsConnected)
            {
                // The Connect button is hidden only after a successful auto-connect; after a
                // failure it stays available for a manual retry.
                btnConnect._ShowButton = ShowMode.Invisible;
            }

        } // Event_AutoConnectTimer_Tick()


		/// <summary>
		/// Toggles the connection: when connected it disconnects, otherwise it tries Connect(). The
		/// button is disabled for the whole call so a second click can't start an overlapping
		/// attempt.
		/// </summary>
		private void Event_btnConnect_Click(object sender, EventArgs e)
		{ // CALLED BY CLICK ON [CONNECT] BUTTON
			btnConnect.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;

			if (IsConnected == true)
			{
				btnConnect.Text = GetText("Disconnecting...".Localize());
				// Refresh repaints the button right away, because the connect or disconnect work
				// below blocks the UI thread before the next normal paint.
				btnConnect.Refresh();
				Disconnect();
				IsConnected = false;
			}
			else
			{
				btnConnect.Text = GetText("Connecting...".Localize());
				btnConnect.Refresh();
				lblStatus.ForeColor = Color.Black;
				if (Connect() == true)
				{
					IsConnected = true;
				}
				else
				{
					// A failed Connect is followed by Disconnect to release whatever was partly
					// opened; IsConnected stays false.
					Disconnect();
				}
			}

			RefreshControlStates();

			Cursor.Current = Cursors.Default;

			// The default "Connected" text is shown only if the status label is still empty, so
			// any message set during Connect is kept.
			if ((IsConnected == true) && (lblStatus.Text == ""))
			{
				lblStatus.Text = GetText("Connected to diverter PLC.".Localize());
			}

			btnConnect.Enabled = true;

		} // Event_btnConnect_Click()


		/// <summary>
		/// Keeps the AutomaticMode field in step with the checkbox and writes it to the PLC item
		/// held in the checkbox's Tag. While InDataChange is set, only the control states are
		/// refreshed.
		/// </summary>
		private void Event_chkAutomaticMode_CheckedChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (!InDataChange)
			{
				AutomaticMode = chkAutomaticMode.Checked;
				// Write to PLC
				MyOPCItem = chkAutomaticMode.Tag as OPCItem;
				// it has to write the real boolean (or the variable read back would fail to equate with true or false.)
				object valueToWrite = AutomaticMode == false ? false : true;
				MyOPCItem.Write(valueToWrite);
			}

            RefreshControlStates();
        } // Event_chkAutomaticMode_CheckedChanged()


		/// <summary>
		/// Checking the box starts the segment cycling timer; the first cycle runs 100 ms later.
		/// Unchecking stops the timer only when no cycle is running at that moment; otherwise the
		/// running tick sees the unchecked box and stops itself.
		/// </summary>
		private void Event_chkCycleSegments_CheckedChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (chkCycleSegments.Checked == true)
			{
				if (CyclingSegments == false)
				{
					CyclingSegments = true;
					CycleSegmentsInProgress = false;
					// The dwell between cycles is 60000 ms divided by the cycles-per-minute value.
					// For example, 30 per minute gives 2000 ms. The value is clamped to at least 1
					// because a timer interval must be positive.
					InterCycleDwellTime = (int)(60000.0 / (float)((float)txtCyclesPerMinute.Value));
					if (InterCycleDwellTime<1)
						InterCycleDwellTime = 1;
					ErrorCyclingSegments = false;
					tmrCycleSegments.Interval = 100;
					tmrCycleSegments.Enabled = true;
					RefreshControlStates();
				}
			}
			else
			{
				if ((CyclingSegments == true) && (CycleSegmentsInProgress == false))
				{
					tmrCycleSegments.Enabled = false;
					CyclingSegments = false;
					RefreshControlStates();
				}
			}

		} // Event_chkCycleSegments_CheckedChanged()


		/// <summary>
		/// Runs one full extend-and-retract cycle of all nine segments per tick. Thread.Sleep is
		/// used throughout, so the form handles no other events until the tick returns.
		/// </summary>
		private void Event_tmrCycleSegments_Tick(object sender, EventArgs e)
		{

			try
			{
				// Stops cycling if the connection was lost, manual segment control was switched
				// off, or cycling was cancelled since the previous tick.
				if ((IsConnected == false) || (ManualSegmentsActive == false) || (CyclingSegments == false))
				{
					tmrCycleSegments.Enabled = false;
					return;
				}

				// Marks the cycle as running so that unchecking chkCycleSegments in the meantime
				// doesn't disable the timer mid-cycle.
				CycleSegmentsInProgress = true;

				int segment;
				PTransCheckBoxV2 chkSegment;
				for (segment=0; segment<9; segment++)
				{
					// Segments are extended one at a time, in order 1 to 9, with
					// InterSegmentDwellTime between writes.
					chkSegment = SegmentItems[1, segment] as PTransCheckBoxV2;
					MyOPCItem = chkSegment.Tag as OPCItem;
					MyOPCItem.Write(true);
					Thread.Sleep(InterSegmentDwellTime);
				}

				Thread.Sleep(AllExtendedDwellTime);

				// With every segment extended, the photocell must read true. A null read counts as
				// inactive and marks the cycling run as failed.
				object photocellValue = ReadOPCItem(lblPhotocell.Tag as OPCItem);
				PhotocellActive = (photocellValue != null) && (bool)photocellValue;
				if (PhotocellActive == false)
				{
					ErrorCyclingSegments = true;
				}

				for (segment=0; segment<9; segment++)
				{
					chkSegment = SegmentItems[1, segment] as PTransCheckBoxV2;
					MyOPCItem = chkSegment.Tag as OPCItem;
					MyOPCItem.Write(false);
					Thread.Sleep(InterSegmentDwellTime);
				}


				// == COUNTERS ==

				int cyclesRemaining = ((int)txtCyclesRemaining.Value) - 1;
				// The remaining count drops by one per cycle. For example, 3 becomes 2 and the
				// next tick is scheduled; 1 becomes 0 and cycling stops.
				txtCyclesRemaining.Value = cyclesRemaining;
				if (cyclesRemaining > 0)
				{
					if ((ErrorCyclingSegments == false) && (chkCycleSegments.Checked == true))
					{
						// From the second cycle on, the tick interval becomes the dwell between
						// cycles computed when cycling was started.
						tmrCycleSegments.Interval = InterCycleDwellTime;
					}
					else
					{
						chkCycleSegments.Checked = false;
						tmrCycleSegments.Enabled = false;
						CyclingSegments = false;
						RefreshControlStates();
					}
				}
				else
				{
					chkCycleSegments.Checked = false;
					tmrCycleSegments.Enabled = false;
					CyclingSegments = false;
					RefreshControlStates();
				}
			}
			catch(Exception ex)
			{
				// The shared exception handler decides what to do; only when it returns true is
				// the exception rethrown, and in that case CycleSegmentsInProgress is left set.
				if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
				{ // rethrow if zombie
					throw;
				}
			}

			CycleSegmentsInProgress = false;

		} // Event_tmrCycleSegments_Tick()


		/// <summary>
		/// Editing the remaining cycles refreshes the control states only when connected, in manual
		/// segment mode and not cycling; during cycling the tick itself changes this value.
		/// </summary>
		private void Event_txtCyclesRemaining_ValueChanged(object sender, EventArgs e)
		{
            try
            {
                if ((IsConnected == false) || (ManualSegmentsActive == false))
                {
                    return;
                }

                if (CyclingSegments == false)
                {
                    RefreshControlStates();
                }
            }
			catch(Exception ex)
			{
				if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
				{ // rethrow if zombie
					throw;
				}
			}
            
        } // Event_txtCyclesRemaining_ValueChanged()


		private void Event_cmbCurrentProduct_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (InDataChange)
			{
				return;
			}

			// The product number is taken from the first two characters of the selected item, for
			// example "03..." gives 3, and written as a byte. If those characters don't parse,
			// nothing is written.
			string selectedItem = (string)cmbCurrentProduct.SelectedItem;
			int selectedValue;
			if(Number.TryParse(selectedItem.Substring(0, 2), out selectedValue))
			{
			    MyOPCItem = cmbCurrentProduct.Tag as OPCItem;
			    MyOPCItem.Write((byte)selectedValue);
			}
            
        } // Event_cmbCurrentProduct_SelectedIndexChanged()
        /// <summary>
        /// Blocks the calling thread, which here is the UI thread, for the given time.
        /// </summary>
        private void Delay(int milliseconds) { System.Threading.Thread.Sleep(milliseconds); }
        private void DebugPrint(string fmt, params object[] args)
        {
            string Text = "                    "+String.Format(fmt, args);
        }        
        /// <summary>
        /// Shows a non-modal "please wait" popup while it moves the product selection away and
        /// back, toggling product edit mode after each move with one-second pauses. The form is
        /// disabled during the sequence.
        /// </summary>
        private void updateProduct() {
            UpdatingThePLC = true;
            PMessageBoxNonModal popFrm = new PMessageBoxNonModal();
            try
            {
                // This early return still runs the finally block, so the popup is
                // closed and UpdatingThePLC is cleared.
                if ((IsConnected == false) || (InDataChange == true))
                {
                    return;
                }
                
                RecursiveMsgList outmsg = new RecursiveMsgList();
                outmsg.Add( SpacingMsg.NewLine );
	            outmsg.Add(Msg.S(Str.Updating_the_diverter_PLC_.Progress));
                outmsg.Add(SpacingMsg.NewLine);
                outmsg.Add( SpacingMsg.NewLine );
		        popFrm.SetPreferredTopOffset(450);
		        popFrm.Show( outmsg, Msg.F(Str.Please_Wait_.Dflt), MessageBoxIcon.Information);
               
                Enabled = false; // To supress key overruns.
                string selectedItem = (string)cmbCurrentProduct.SelectedItem; // this or the selectedIndex have to be different both BEFORE and AFTER.
                // With a single product there is nowhere to move to, so nothing is toggled.
                if (cmbCurrentProduct.Items.Count > 1)
                {
                    int initialIndex = cmbCurrentProduct.SelectedIndex;
                    // Move off a little and back.
                    int idx = (cmbCurrentProduct.SelectedIndex != 0 ? 0 : 1);
                    
                    DebugPrint("Setting to index {0}", idx);
                    // Changing SelectedIndex raises the combo's SelectedIndexChanged event, as the
                    // restore below does too.
                    cmbCurrentProduct.SelectedIndex = idx;
                    Delay(1000);
                    DebugPrint("Check Produce Edit Mode");
                    chkProductEditMode.Checked = true;
                    Delay(1000);
                    DebugPrint("Uncheck Produce Edit Mode");
                    chkProductEditMode.Checked = false;
                    Delay(1000);
                    DebugPrint("Setting to index {0}", initialIndex);
                    cmbCurrentProduct.SelectedIndex = initialIndex ;
                    Delay(1000);
                    DebugPrint("Check Produce Edit Mode");
                    chkProductEditMode.Checked = true;
                    Delay(1000);
                    DebugPrint("Uncheck Produce Edit Mode");
                    chkProductEditMode.Checked = false;
                }
            }
            catch (Exception e)
            {
                // Exceptions are only traced, with message and stack trace, and are not rethrown;
                // the finally block still restores the form.
                TraceLine_Forced("Exception in Diverter updateProduct(): {0}", e.Message);
                TraceLine_Forced("**** StackTrace: {0}", e.StackTrace);
            }
            finally
            {
                Enabled = true; // To supress key overruns.
                UpdatingThePLC = false;
                popFrm.Close();
            }
        }


		/// <summary>
		/// Only the OPC group behind the visible tab is set active, so data for the other two pages
		/// is not read from the PLC. An unknown tab leaves the groups unchanged and logs a warning.
		/// </summary>
		private void Event_tabControl1_SelectedPageChanged(object sender, SelectedIndexChangedEventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

            // Don't access these data from the PLC if we're not on that page.
			if (tabControl1.SelectedTab == tabPage1)
			{
				MySegmentsGroup.IsActive = true;
				MyCalibrationGroup.IsActive = false;
				MyProductsGroup.IsActive = false;
				return;
			}

			if (tabControl1.SelectedTab == tabPage2)
			{
				MySegmentsGroup.IsActive = false;
				MyCalibrationGroup.IsActive = true;
				MyProductsGroup.IsActive = false;
				return;
			}

			if (tabControl1.SelectedTab == tabPage3)
			{
				MySegmentsGroup.IsActive = false;
				MyCalibrationGroup.IsActive = false;
				MyProductsGroup.IsActive = true;
				return;
			}

			TraceLine_Forced("WARNING -- unrecognized tabControl1.SelectedTab == " + tabControl1.SelectedTab);

		} // Event_tabControl1_SelectedPageChanged()


		/// <summary>
		/// Same pattern as automatic mode: updates ManualSegmentsActive, writes it to the
		/// checkbox's Tag item unless InDataChange is set, and always refreshes the control states.
		/// The cycling, all-in, all-out and counter handlers depend on this flag.
		/// </summary>
		private void Event_chkManualSegmentsActive_CheckedChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (!InDataChange)
			{
				ManualSegmentsActive = chkManualSegmentsActive.Checked;
				// Write to PLC
				MyOPCItem = chkManualSegmentsActive.Tag as OPCItem;
				// it has to write the real boolean (or the variable read back would fail to equate with true or false.)
				object valueToWrite = ManualSegmentsActive == false ? false : true;
				MyOPCItem.Write(valueToWrite);
			}

            RefreshControlStates();
        } // Event_chkManualSegmentsActive_CheckedChanged()


		/// <summary>
		/// Shared handler for the per-segment checkboxes; the sender identifies which segment's OPC
		/// item receives the new state.
		/// </summary>
		private void Event_chkSegmentsManual_CheckChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (InDataChange)
			{
				return;
			}

			PTransCheckBoxV2 checkBox = (PTransCheckBoxV2)sender;
			// Write to PLC
			MyOPCItem = checkBox.Tag as OPCItem;
			// it has to write the real boolean (or the variable read back would fail to equate with true or false.)
            object valueToWrite = checkBox.Checked == false ? false : true;
			MyOPCItem.Write(valueToWrite);

		} // Event_chkSegmentsManual_CheckChanged()


		/// <summary>
		/// Checks all nine segment checkboxes in row 1 of SegmentItems. Only the checkbox state is
		/// set here; this method writes nothing to the PLC itself.
		/// </summary>
		private void Event_btnAllOut_Click(object sender, EventArgs e)
		{
			if ((IsConnected == false) || (ManualSegmentsActive == false))
			{
				return;
			}

			for (int chknum=0; chknum<9; chknum++)
			{
				PTransCheckBoxV2 chk = SegmentItems[1, chknum] as PTransCheckBoxV2;
				chk.Checked = true;
			}

		} // Event_btnAllOut_Click()


		/// <summary>
		/// Counterpart of All Out: clears all nine segment checkboxes, again without writing to the
		/// PLC directly.
		/// </summary>
		private void Event_btnAllIn_Click(object sender, EventArgs e)
		{
			if ((IsConnected == false) || (ManualSegmentsActive == false))
			{
				return;
			}

			for (int chknum=0; chknum<9; chknum++)
			{
				PTransCheckBoxV2 chk = SegmentItems[1, chknum] as PTransCheckBoxV2;
				chk.Checked = false;
			}

		} // Event_btnAllIn_Click()


		/// <summary>
		/// Asks for confirmation once, then resets all 18 counters by calling the single-counter
		/// handler with m_SkipOK set, so that handler doesn't ask again for each counter.
		/// </summary>
		private void Event_btnResetSegmentCounts_Click(object sender, EventArgs e)
		{
			MsgS message = Msg.S(Str.Reset_all_cycle_counts_.Diverter);
			DialogResult dlgResult = PMessageBox.Show(message, Msg.F(Str.Confirm_Counter_Reset.CycleCounter), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dlgResult != DialogResult.Yes)
			{
				return;
			}

			m_SkipOK = true;

			// Reset each of the 9 cylinder cycle counts, then reset each of the 9 valve actuation counts.
			for (int segment=0; segment<9; segment++)
			{
				// Row 2 of SegmentItems holds the cylinder count labels and row 3 holds the valve
				// count labels.
				PTransLabelV2 cylinderLabel = SegmentItems[2, segment] as PTransLabelV2;
				Event_txtCycleCount_Click(cylinderLabel, new EventArgs());

				PTransLabelV2 valveLabel = SegmentItems[3, segment] as PTransLabelV2;
				Event_txtCycleCount_Click(valveLabel, new EventArgs());
			}

			// m_SkipOK is cleared again so that a later single-counter click asks for
			// confirmation. Each reset still requires a connection and manual segment mode.
			m_SkipOK = false;

		} // Event_btnResetSegmentCounts_Click()


		private void Event_txtCycleCount_Click(object sender, EventArgs e)
		{
			if ((IsConnected == false) || (ManualSegmentsActive == false))
			{
				return;
			}

			PTransLabelV2 label = (PTransLabelV2)sender;
			// Write to PLC
			MyOPCItem = label.Tag as OPCItem;
			string name = MyOPCItem.ItemID;
			// The segment number is the single character right after "Segment" in the OPC item ID;
			// for example, an ID containing "Segment4" gives "4". A parsed digit is reformatted
			// for display in the prompt.
			string segment = name.Substring(name.IndexOf("Segment") + 7, 1);
			int segmentAssInt;
			if (int.TryParse(segment, out segmentAssInt))
			{
				segment = Number.Format(segmentAssInt);
			}

			MsgS message;
			if (m_SkipOK == false)
			{
				// The prompt names the cylinder counter when the item ID contains "Cylinder", and
				// the valve counter otherwise.
				if (name.Contains("Cylinder"))
				{
					message = Msg.S(Str.Reset_Cylinder_Cycle_Counter_for_Segment_R0_to_zero_.Dflt, (Name)segment);
				} else {
					message = Msg.S(Str.Reset_Valve_Cycle_Counter_for_Segment_R0_to_zero_.Dflt, (Name)segment);
				}

				DialogResult getResponse = PMessageBox.Show(message, Msg.F(Str.Confirm_Counter_Reset.CycleCounter), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (getResponse != DialogResult.Yes)
				{
					return;
				}
			}

            int resetCount = 0;

            MyOPCItem.Write((object)resetCount); // Reset the counter to zero.
		} // Event_txtCycleCount_Click()


		/// <summary>
		/// Opens a keypad that starts at the item's current value, or 0 if that value can't be
		/// parsed, and accepts 0 to 9,999,999. The PLC is written only on OK and only when the
		/// value changed.
		/// </summary>
		private void Event_txtMaxCycles_Click(object sender, EventArgs e)
		{
			if ((IsConnected == false) || (ManualSegmentsActive == false))
			{
				return;
			}

			PTransLabelV2 label = (PTransLabelV2)sender;
			MyOPCItem = label.Tag as OPCItem;
			string name = MyOPCItem.ItemID;
			string title = ((Control)label).Name.Substring(3);
			title = GetText("Max Cycles".Localize());

			int maxCycles = Number.Parse<int>(Number.TryFormatAsNumber(MyOPCItem.Value), 0);
			KeypadPopup popup = new KeypadPopup();
			popup._Title = title;
			popup._ClearKeyIsCancel = true;
			popup.SetClearOnNextKey(true);
			popup.SetLimitsAndCurrent(0, 9999999, maxCycles, Misc.GUI.BasicNumberStyle.SignedInteger);
			popup.StartPosition = FormStartPosition.CenterParent;

			DialogResult result = popup.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				int maxCyclesNew = popup.GetValueAsInt();
				if (maxCyclesNew != maxCycles)
				{
					// Write to PLC
					object valueToWrite =  maxCyclesNew;
					MyOPCItem.Write(valueToWrite);
				}
			}

		} // Event_txtMaxCycles_Click()


		/// <summary>
		/// Turning alternate mode off first unchecks Divert All and Divert None, then writes the
		/// flag to the PLC unless InDataChange is set.
		/// </summary>
		private void Event_chkAlternateEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (!InDataChange)
			{
				AlternateEnabled = chkAlternateEnabled.Checked;
				if (AlternateEnabled == false)
				{
					chkAlternateDivertAll.Checked = false;
					chkAlternateDivertNone.Checked = false;
				}
				// Write to PLC
				MyOPCItem = chkAlternateEnabled.Tag as OPCItem;
				// it has to write the real boolean (or the variable read back would fail to equate with true or false.)
				object valueToWrite = AlternateEnabled == false ? false : true;
				MyOPCItem.Write(valueToWrite);
			}

			RefreshControlStates();

		} // Event_chkAlternateEnabled_CheckedChanged()


		/// <summary>
		/// Writes the new count only when it differs from the cached AlternateAddDiverted, keeping
		/// the field and the PLC in step.
		/// </summary>
		private void Event_txtAlternateAddDiverted_DropDownClosed(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			int addDiverted = (int)txtAlternateAddDiverted.Value;
			if (AlternateAddDiverted != addDiverted)
			{
				AlternateAddDiverted = addDiverted;
				MyOPCItem = txtAlternateAddDiverted.Tag as OPCItem;
				MyOPCItem.Write((object)(AlternateAddDiverted));
			}

		} // Event_txtAlternateAddDiverted_DropDownClosed()


		/// <summary>
		/// Same as the diverted count, but for the straight count and the AlternateAddStraight
		/// field.
		/// </summary>
		private void Event_txtAlternateAddStraight_DropDownClosed(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			int addStraight = (int)txtAlternateAddStraight.Value;
			if (AlternateAddStraight != addStraight)
			{
				AlternateAddStraight = addStraight;
				MyOPCItem = txtAlternateAddStraight.Tag as OPCItem;
				MyOPCItem.Write((object)(AlternateAddStraight));
			}

		} // Event_txtAlternateAddStraight_DropDownClosed()


		/// <summary>
		/// Rewrites the cached diverted count to the button's own Tag item without checking whether
		/// it changed.
		/// </summary>
		private void Event_btnAlternateAddDiverted_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			MyOPCItem = btnAlternateAddDiverted.Tag as OPCItem;
			MyOPCItem.Write((object)(AlternateAddDiverted));

		} // Event_btnAlternateAddDiverted_Click()


		private void Event_btnAlternateAddStraight_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			MyOPCItem = btnAlternateAddStraight.Tag as OPCItem;
			MyOPCItem.Write((object)(AlternateAddStraight));

		} // Event_btnAlternateAddStraight_Click()


		/// <summary>
		/// Checked: DivertWhenLocked is set to true first if needed, followed by a 100 ms pause,
		/// and only then is the lock written. Unchecked: the lock is released and, after 100 ms, a
		/// restart-divert pulse of true is written.
		/// </summary>
		private void Event_chkAlternateDivertAll_CheckedChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (!InDataChange)
			{
				if (chkAlternateDivertAll.Checked)
				{
					if (AlternateDivertWhenLocked == false)
					{
						AlternateDivertWhenLocked = true;
						AlternateDivertWhenLockedItem.Write((object)(AlternateDivertWhenLocked));
						Thread.Sleep(100);
					}

					AlternateLocked = true;
					AlternateLockedItem.Write((object)(AlternateLocked));
				}
				else
				{
					AlternateLocked = false;
					AlternateLockedItem.Write((object)(AlternateLocked));
					Thread.Sleep(100);
					AlternateRestartDivertItem.Write((object)(true));
				}
			}

			RefreshControlStates();

		} // Event_chkAlternateDivertAll_CheckedChanged()


		/// <summary>
		/// Mirror of Divert All: locking requires DivertWhenLocked to be false, and unlocking is
		/// followed by a restart-straight pulse instead of restart-divert.
		/// </summary>
		private void Event_chkAlternateDivertNone_CheckedChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (!InDataChange)
			{
				if (chkAlternateDivertNone.Checked)
				{
					if (AlternateDivertWhenLocked == true)
					{
						AlternateDivertWhenLocked = false;
						AlternateDivertWhenLockedItem.Write((object)(AlternateDivertWhenLocked));
						Thread.Sleep(100);
					}

					AlternateLocked = true;
					AlternateLockedItem.Write((object)(AlternateLocked));
				}
				else
				{
					AlternateLocked = false;
					AlternateLockedItem.Write((object)(AlternateLocked));
					Thread.Sleep(100);
					AlternateRestartStraightItem.Write((object)(true));
				}
			}

			RefreshControlStates();

		} // Event_chkAlternateDivertNone_CheckedChanged()


		/// <summary>
		/// Checking writes true to the checkbox's Tag item. Unchecking reads the cancel item and
		/// writes its inverse, so that value flips on every cancel; if the read returns null,
		/// nothing is written. CalibrationCompleted is cleared in both the uncheck case and the
		/// null case.
		/// </summary>
		private void Event_chkEnableCalibration_CheckedChanged(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

            if (!InDataChange)
            {
                ReadyToCalibrate = chkEnableCalibration.Checked;
                if (ReadyToCalibrate == true)
                {
                    // Write to PLC
                    MyOPCItem = chkEnableCalibration.Tag as OPCItem;
                    // it has to write the real boolean (or the variable read back would fail to equate with true or false.)
                    object valueToWrite = true;
                    MyOPCItem.Write(valueToWrite);
                }
                else
                {
                    object enable = ReadOPCItem(CancelCalibrationItem); // For the simple sim..
                    if (enable != null)
                    {
                        enable = (bool)enable ? false : true; // CancelCalibration written TRUE, then FALSE where FALSE expected
                        CancelCalibrationItem.Write(enable);
                    }
                    CalibrationCompleted = false;
                }
            }

			RefreshControlStates();

		} // Event_chkEnableCalibration_CheckedChanged()


		/// <summary>
		/// One button with three roles chosen by state: after completion it confirms the result,
		/// during calibration it cancels, and otherwise it starts a calibration. The control states
		/// are refreshed at the end in every case.
		/// </summary>
		private void Event_btnStartCalibration_Click(object sender, EventArgs e)
		{
			if (IsConnected == false)
			{
				return;
			}

			if (CalibrationCompleted == true)
			{ // Calibration has completed
				if (chkMakeReference.Checked == true)
				{
					MyOPCItem = chkMakeReference.Tag as OPCItem;
					object valueToWrite = true;
					MyOPCItem.Write(valueToWrite);

					chkMakeReference.Checked = false;
					CalibrationCompleted = false;
					RefreshControlStates();
				}
				else
				{
					//Confirm, Cancel, or Extend Calibration

					MyOPCItem = AcceptCalibrationItem;
					// The accept item is written as the inverse of its current value, so each
					// confirmation flips it rather than setting a fixed level.
					object valueToWrite = !(bool)MyOPCItem.Value;
					MyOPCItem.Write(valueToWrite);

					CalibrationCompleted = false;
					RefreshControlStates();
				}
			}
			else if (CalibrationInProgress == true)
			{ // Cancel Calibrataion Cycle
				// Cancelling flips the cancel item, pauses 50 ms, writes 99 to the calibration
				// cycles item and clears CalibrationInProgress.
				object enable = ReadOPCItem(CancelCalibrationItem);
				if (enable != null)
				{ // For the simple sim
					enable = (bool)enable ? false : true; // StartTeach written TRUE, then FALSE where FALSE expected
					CancelCalibrationItem.Write(enable);
					Thread.Sleep(50);
				}

				CalibrationCyclesItem.Write((byte)(99));
				CalibrationInProgress = false;
			}
			else
			{ // Initiate Calibration
				CalibrationCompleted = false;
				CalibrationInProgress = true;

				MyOPCItem = btnStartCalibration.Tag as OPCItem;
				// The start item is written as the inverse of StartCalibration, so each start
				// flips the value sent to the PLC.
				object valueToWrite = (bool)StartCalibration ? false : true; // StartTeach written TRUE, then FALSE where FALSE expected
				MyOPCItem.Write(valueToWrite);
			}

			RefreshControlStates();

		} // Event_btnStartCalibration_Click()

	} // class FormDiverterInterface

} // namespace Lane_GUI
