/*
 * Drives the per-product pages of a diverter setup wizard: description, dimensions, anticipation
 * distances, per-segment maximum speeds and a final summary. Each step has Init methods that wire
 * controls, Open methods that copy the m_Product* fields into controls, and Close methods that
 * copy control values back, setting m_ConfigurationIsModified only when a value really differs.
 * OpenFinishStep reads the same fields to build its summary, so earlier Close methods must run
 * first for edits to appear there. Maximum speeds are stored as short tenths and shown in numeric
 * pads as decimals (456 shows as 45.6). Each segment's pad and its three radio buttons are kept in
 * step through m_segmentByRadioButtonGroupID, and handler unsubscription stops the two event paths
 * from feeding each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Text;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;
using Selmerix.Localization;

namespace Lane_GUI
{
    /// <note>
    /// Handles the creation and/or modification of configuration data for each
    /// of the possible products.
    /// </note>
    ///
    public partial class FormDiverterProductWizard : ResizableWizardBase
    {
        /// <summary>
        /// Validator for the description box: whitespace-only input is blank-required, more than 10
        /// characters after trimming is user-invalid with a translated message, and anything else
        /// is OK.
        /// </summary>
        private class DescriptionTextValidator : ITextValidator
        {
            public ValidationResult Validate(string text)
            {
                // Trimming first means "  abc  " is checked as "abc" (3 characters), so
                // surrounding spaces never count toward the limit and all-space input counts as
                // blank.
                string txt = text.Trim();
                if (txt == "")
                {
                    // Blank input is reported as NONBLANK_REQUIRED with an empty message string,
                    // unlike the too-long case, which carries a translated message.
                    return new ValidationResult(ValidationResult.Value.NONBLANK_REQUIRED, "", true);
                }
                else if (txt.Length > 10)
                {
                    // Note: technically, descriptions of more than 10 characters are allowed but will have all characters
                    // other than the first 10 stripped off. To make it more user-friendly, we won't even allow them to
                    // enter more than 10 characters at all. That way, the user will never see a description longer than what
                    // they are expecting.
                    Msg msg = NameValidationValueHelper.MakeMsg(NameValidationValue.TOO_LONG, 10, txt.Length);
                    // The message carries both the limit and the trimmed length, so a 12-character
                    // entry is reported as 12 against 10.
                    return new ValidationResult(ValidationResult.Value.USER_INVALID, msg.ToTranslatedString());
                }
                else
                {
                    return ValidationResult.OK;
                }
            }
        }

        /// <summary>
        /// Set as the Tag of speed pads and apply-current buttons; the handlers cast Tag back to
        /// this type to learn which segment a control belongs to.
        /// </summary>
        class SegmentTag
        {
            public readonly int SegmentNumber;

            /// <summary> Range 0 to 9, where 0 is the segment closest to the diverter. </summary>
            public int SegmentIndex
            {
                // Reverses the numbering: segment 9 gives index 0, segment 3 gives index 6,
                // segment 0 gives index 9.
                get { return 9 - this.SegmentNumber; }
            }

            public SegmentTag(int segmentNumber)
            {
                this.SegmentNumber = segmentNumber;
            }
        }

        /// <summary>
        /// Names the wizard's pages; Description through Finish each have Init, DoLayout, Open and
        /// Close methods in this class.
        /// </summary>
        enum WizardStep
        {
            SelectProductStep,
            DescriptionStep,
            DimensionsStep,
            AnticipationStep,
            MaxSpeedsStep,
            FinishStep,
        };

        /// <summary>
        /// The numeric values 0, 1 and 2 are the radio button indexes inside each segment group,
        /// matching the order rbUseSpeed, rbUseAlways, rbUseNever passed to NewGroup; the casts in
        /// both speed handlers depend on this order, so reordering members would select the wrong
        /// buttons.
        /// </summary>
        internal enum MaxSpeedOption
        {
            UseBelowSpeed,
            UseAlways,
            UseNever,
        }

        private void InitDescriptionStep()
        {
            // Stops typing beyond the same 10-character limit the validator enforces, so the user
            // never sees text that would be cut off.
            txtDescription.MaxLength = 10;
            this.kbdDescription.TargetControl = this.txtDescription;
            // The validator's Validate method is attached as a delegate; its results reach
            // Event_txtDescription_ValidationResultChanged through _LastValidationResult.
            this.txtDescription._Validator = new DescriptionTextValidator().Validate;
        }

        /// <summary>
        /// Computes the largest Left at which the keyboard still fits inside its parent. If the
        /// keyboard already sits at or left of that point nothing moves; otherwise it moves left
        /// and the help text narrows. Example: parent width 800, padding right 10, margin right 5
        /// and needed width 400 give 385, so a keyboard at Left 420 moves to 385.
        /// </summary>
        private void DoLayout_DescriptionStep()
        {
            // Snap to the right but under a restriction that the help text keeps its position away
            // from the module name. This is because the virtual keyboard is added at the parent level,
            // which doesn't account for padding on all four sides, so it needs some offseting
            // to accomodtate an aesthetically pleasing location.
            int maxBasedOnKBDWH = 
                 this.kbdDescription.Parent.Width - 
                        (this.kbdDescription.Parent.Padding.Right + this.kbdDescription.Margin.Right +
                            kbdDescription._NeedsSize.Width);

            // The keyboard is only ever moved left, never widened or moved right.
            if (maxBasedOnKBDWH >= kbdDescription.Left)
                return; // No change needed.

            int x = maxBasedOnKBDWH;

            // The help text gets whatever width is left of the keyboard's new position after
            // subtracting the keyboard's left margin, both help-text margins and the form's left
            // padding.
            int wid = x - this.kbdDescription.Margin.Left -
                this.hlpDescription.Margin.Right - this.hlpDescription.Margin.Left - this.Padding.Left;
            this.hlpDescription.Width = wid;
            this.kbdDescription.Left = x;
        }

        private void OpenDescriptionStep()
        {
            // Layout runs after the text is loaded, whenever the page is opened.
            txtDescription.Text = m_ProductDescription;
            DoLayout_DescriptionStep();
        }

        private void CloseDescriptionStep()
        {
            // The trimmed and cut-down copy only decides whether anything non-blank was entered;
            // an all-space entry leaves the stored description and the modified flag unchanged.
            string txt = txtDescription.Text.Trim();
            if (txt.Length > 10)
                txt = txt.Substring(0, 10);

            if (txt.Length > 0 && (m_ProductDescription != txtDescription.Text))
            {
                // The stored description and the wizard title change together, and the flag
                // records that there is something to save.
                m_ProductDescription = txtDescription.Text;
                SetWizardName(GetText("@Setup Product #{0} '{1}'", m_ProductNumber, (Name)m_ProductDescription));
                m_ConfigurationIsModified = true;
            }
        }

        private void InitDimensionsStep()
        {
            // Clears the measurement status label, which SetMeasurementStep fills during
            // auto-measurement.
            lblMeasurementStep.Text = "";
        }

        private void DoLayout_DimensionsStep()
        {
        }

        private void OpenDimensionsStep()
        {
            // Loads the stored distance and width into the pads each time the page opens, so
            // earlier unsaved pad edits are discarded.
            numDistance.Value = m_ProductDistance;
            numWidth.Value = m_ProductWidth;

            DoLayout_DimensionsStep();
        }

        private void CloseDimensionsStep()
        {
            // Casting the pad's decimal to int drops any fraction; the flag is set only on a real
            // change, so opening and closing without edits keeps it false.
            int dst = (int)this.numDistance.Value;
            if (m_ProductDistance != dst)
            {
                m_ProductDistance = dst;
                m_ConfigurationIsModified = true;
            }

            int wid = (int)this.numWidth.Value;
            if (m_ProductWidth != wid)
            {
                m_ProductWidth = wid;
                m_ConfigurationIsModified = true;
            }
        }

        private void InitAnticipationStep()
        {
        }

        /// <summary>
        /// Even after "ResizeComponentsToFit" is called, there is still a need to center the
        /// components vertically. Otherwise, they stay just above vert center for some reason... maybe
        /// because add'l children are temporarily added, they then go away, but the layout never gets completely
        /// calculated.
        /// </summary>
        private void DoLayout_AnticipationStep()
        {
            // Forces layout first so the table's Width reflects its current contents before it is
            // centred.
            tlAnticipation.PerformLayout();

            // The usable span runs from just right of the help text to the panel's inner right
            // edge.
            int minLeft = this.hlpAnticipation.Right + this.hlpAnticipation.Margin.Right + this.tlAnticipation.Margin.Left;
            int maxRight = this.pnlAnticipation.Width - this.pnlAnticipation.Padding.Right
                - this.tlAnticipation.Margin.Right;

            // Centres the table in that span: minLeft 300 and maxRight 700 give a centre of 500,
            // so a 200-wide table gets Left 400.
            int x = (minLeft + maxRight) / 2;
            this.tlAnticipation.Left = x - this.tlAnticipation.Width / 2;
        }

        private void OpenAnticipationStep()
        {
            // Loads the early extension and retraction distances from the stored fields.
            numExtension.Value = m_ProductEarlyExtension;
            numRetraction.Value = m_ProductEarlyRetraction;
        }

        private void CloseAnticipationStep()
        {
            // Same compare-then-store pattern as the dimensions step; each of the two values can
            // set the modified flag on its own.
            int ext = (int)this.numExtension.Value;
            if (m_ProductEarlyExtension != ext)
            {
                m_ProductEarlyExtension = ext;
                m_ConfigurationIsModified = true;
            }

            int ret = (int)this.numRetraction.Value;
            if (m_ProductEarlyRetraction != ret)
            {
                m_ProductEarlyRetraction = ret;
                m_ConfigurationIsModified = true;
            }
        }

        private void InitMaxSpeedsStep()
        {
            // All seven pads share one handler, which reformats the pad text and re-checks the
            // matching radio group.
            this.numMaxSpeed9.ValueChanged += new EventHandler(Event_MaxSpeed_ValueChanged);
            this.numMaxSpeed8.ValueChanged += new EventHandler(Event_MaxSpeed_ValueChanged);
            this.numMaxSpeed7.ValueChanged += new EventHandler(Event_MaxSpeed_ValueChanged);
            this.numMaxSpeed6.ValueChanged += new EventHandler(Event_MaxSpeed_ValueChanged);
            this.numMaxSpeed5.ValueChanged += new EventHandler(Event_MaxSpeed_ValueChanged);
            this.numMaxSpeed4.ValueChanged += new EventHandler(Event_MaxSpeed_ValueChanged);
            this.numMaxSpeed3.ValueChanged += new EventHandler(Event_MaxSpeed_ValueChanged);

            // Each NewGroup call returns a group ID that is mapped to its segment number; both
            // speed handlers use this map to translate between groups and segments.
            this.m_segmentByRadioButtonGroupID.Add(this.m_radioButtonSelectionHandler.NewGroup(this.rbUseSpeed9, this.rbUseAlways9, this.rbUseNever9), 9);
            this.m_segmentByRadioButtonGroupID.Add(this.m_radioButtonSelectionHandler.NewGroup(this.rbUseSpeed8, this.rbUseAlways8, this.rbUseNever8), 8);
            this.m_segmentByRadioButtonGroupID.Add(this.m_radioButtonSelectionHandler.NewGroup(this.rbUseSpeed7, this.rbUseAlways7, this.rbUseNever7), 7);
            this.m_segmentByRadioButtonGroupID.Add(this.m_radioButtonSelectionHandler.NewGroup(this.rbUseSpeed6, this.rbUseAlways6, this.rbUseNever6), 6);
            this.m_segmentByRadioButtonGroupID.Add(this.m_radioButtonSelectionHandler.NewGroup(this.rbUseSpeed5, this.rbUseAlways5, this.rbUseNever5), 5);
            this.m_segmentByRadioButtonGroupID.Add(this.m_radioButtonSelectionHandler.NewGroup(this.rbUseSpeed4, this.rbUseAlways4, this.rbUseNever4), 4);
            this.m_segmentByRadioButtonGroupID.Add(this.m_radioButtonSelectionHandler.NewGroup(this.rbUseSpeed3, this.rbUseAlways3, this.rbUseNever3), 3);
            // Subscribed after every group is registered, so no selection event arrives before the
            // segment map is complete.
            this.m_radioButtonSelectionHandler.SelectionChanged += this.Event_RadioButtonSelectionHandler_SelectionChanged;

            // Lists 21 boxes: three options for each of segments 3 to 9.
            PCheckBox[] allCheckBoxes = { this.rbUseSpeed3, rbUseSpeed4, rbUseSpeed5, rbUseSpeed6, rbUseSpeed7, rbUseSpeed8, rbUseSpeed9,
                                       rbUseAlways3, rbUseAlways4, rbUseAlways5, rbUseAlways6, rbUseAlways7, rbUseAlways8, rbUseAlways9,
                                       rbUseNever3, rbUseNever4, rbUseNever5, rbUseNever6, rbUseNever7, rbUseNever8, rbUseNever9 };

            foreach (PCheckBox rb in allCheckBoxes)
            {
                // Each box is blanked and attached to the shared handler, which makes it act as
                // one radio button within the group it was registered in.
                rb.BackColor = Color.Black;
                rb.Text = "";

                rb.SetRadioButtonHandler(this.m_radioButtonSelectionHandler);
            }
        }

        /// <summary>
        /// Turns a radio choice into a speed and writes it to that segment's pad through
        /// ApplySpeedToNumPad, which divides by 10.
        /// </summary>
        private void Event_RadioButtonSelectionHandler_SelectionChanged(object sender, RadioButtonGroupSelectionEventArgs e)
        {
            try
            {
                // The button index becomes the option; this cast holds only while the enum order
                // matches the group's button order.
                FormDiverterProductWizard.MaxSpeedOption maxSpeedOption = (FormDiverterProductWizard.MaxSpeedOption)e.RadioButtonIndex;
                int segmentNum = this.m_segmentByRadioButtonGroupID[e.IDGroup];
                int speedMpm = this.m_CurrentSpeed_MPM;
                switch (maxSpeedOption)
                {
                    case FormDiverterProductWizard.MaxSpeedOption.UseBelowSpeed:
                        // A current speed of 0 is raised to 1, so choosing the below-speed option
                        // does not write 0, the same value the Never option writes.
                        if (this.m_CurrentSpeed_MPM == 0)
                            speedMpm = 1;
                        break;
                    case FormDiverterProductWizard.MaxSpeedOption.UseAlways:
                        // 9999 becomes 999.9 on the pad, the same value the Always button writes.
                        speedMpm = 9999;
                        break;
                    case FormDiverterProductWizard.MaxSpeedOption.UseNever:
                        speedMpm = 0;
                        break;
                    default:
                        break;
                }
                // A changed pad value reaches Event_MaxSpeed_ValueChanged, which detaches this
                // handler while it re-checks the group, so the two handlers do not call each other
                // in a loop.
                this.ApplySpeedToNumPad(segmentNum, speedMpm);
            }
            catch (System.Exception ex)
            {
                // The shared handler decides whether the exception is rethrown; a bare throw keeps
                // the original stack trace.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_MaxSpeed_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                PNumericUpDownV2 numPad = (PNumericUpDownV2)sender;

                // Converts the pad's decimal to stored tenths: 45.6 becomes 456; the cast to short
                // drops any further fraction.
                short speed = (short)(10 * numPad.Value);
                // Replaces the pad text with the formatter's wording for that stored value.
                numPad.Text = this.m_FDI.FormatMaxSpeed(speed);

                // Prepare for updating the corresponding 'Never/Use Below Speed/Always' radio buttons (process manually to avoid 
                // having them in a partial state when we need individual numpad and radio button groups to update,
                // but their Event_Changed event handlers aren't treating the state change as atomic operations):
                SegmentTag segTag = (SegmentTag)numPad.Tag;
                // The option is derived from the new speed and then selected in that segment's
                // group.
                FormDiverterProductWizard.MaxSpeedOption maxSpeedOption = this.GetMaxSpeedOption(speed);
                // Detached so that CheckRadioButton does not raise a selection event that would
                // write the speed back into the pad being edited.
                this.m_radioButtonSelectionHandler.SelectionChanged -= this.Event_RadioButtonSelectionHandler_SelectionChanged;
                RadioButtonGroupID groupID = RadioButtonGroupID.Undefined;
                // Reverse lookup over the seven map entries; groupID stays Undefined when no entry
                // holds the tag's segment number.
                foreach (KeyValuePair<RadioButtonGroupID, int> kvp in this.m_segmentByRadioButtonGroupID)
                {
                    if (kvp.Value == segTag.SegmentNumber)
                    {
                        groupID = kvp.Key;
                        break;
                    }
                }

                this.m_radioButtonSelectionHandler.CheckRadioButton(groupID, (int)maxSpeedOption);
                this.m_radioButtonSelectionHandler.SelectionChanged += this.Event_RadioButtonSelectionHandler_SelectionChanged;
            }
            catch (System.Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void DoLayout_MaxSpeedsStep()
        {
        }

        private void OpenMaxSpeedsStep()
        {
            // Stored tenths become pad units: 456 becomes 45.6. The text is set after Value so the
            // pad shows the formatter's wording for the stored number.
            numMaxSpeed9.Value = m_ProductMaxSpeed9 / 10.0M;
            numMaxSpeed9.Text = this.m_FDI.FormatMaxSpeed(m_ProductMaxSpeed9);

            numMaxSpeed8.Value = m_ProductMaxSpeed8 / 10.0M;
            numMaxSpeed8.Text = this.m_FDI.FormatMaxSpeed(m_ProductMaxSpeed8);

            numMaxSpeed7.Value = m_ProductMaxSpeed7 / 10.0M;
            numMaxSpeed7.Text = this.m_FDI.FormatMaxSpeed(m_ProductMaxSpeed7);

            numMaxSpeed6.Value = m_ProductMaxSpeed6 / 10.0M;
            numMaxSpeed6.Text = this.m_FDI.FormatMaxSpeed(m_ProductMaxSpeed6);

            numMaxSpeed5.Value = m_ProductMaxSpeed5 / 10.0M;
            numMaxSpeed5.Text = this.m_FDI.FormatMaxSpeed(m_ProductMaxSpeed5);

            numMaxSpeed4.Value = m_ProductMaxSpeed4 / 10.0M;
            numMaxSpeed4.Text = this.m_FDI.FormatMaxSpeed(m_ProductMaxSpeed4);

            numMaxSpeed3.Value = m_ProductMaxSpeed3 / 10.0M;
            numMaxSpeed3.Text = this.m_FDI.FormatMaxSpeed(m_ProductMaxSpeed3);

            // The count is shown as text, and each button is enabled only while a step in its
            // direction stays within 0 to 9.
            txtSegmentsExtended.Text = Number.Format(m_SegmentsExtended);
            this.btnFewerSegments.Enabled = (m_SegmentsExtended > 0);
            this.btnMoreSegments.Enabled = (m_SegmentsExtended < 9);
        }


        private void CloseMaxSpeedsStep()
        {
            // Holds each pad's value in tenths, the unit GetMaxSpeed and SetMaxSpeed compare and
            // store.
            short speed10;

            // For each segment 9 down to 3, the pad value times 10 is compared with the stored
            // value and written back only when it differs, which also sets the modified flag.
            speed10 = (short)(10 * this.numMaxSpeed9.Value);
            if (GetMaxSpeed(9) != speed10)
            {
                SetMaxSpeed(9, speed10);
                m_ConfigurationIsModified = true;
            }
            speed10 = (short)(10 * this.numMaxSpeed8.Value);
            if (GetMaxSpeed(8) != speed10)
            {
                SetMaxSpeed(8, speed10);
                m_ConfigurationIsModified = true;
            }
            speed10 = (short)(10 * this.numMaxSpeed7.Value);
            if (GetMaxSpeed(7) != speed10)
            {
                SetMaxSpeed(7, speed10);
                m_ConfigurationIsModified = true;
            }
            speed10 = (short)(10 * this.numMaxSpeed6.Value);
            if (GetMaxSpeed(6) != speed10)
            {
                SetMaxSpeed(6, speed10);
                m_ConfigurationIsModified = true;
            }
            speed10 = (short)(10 * this.numMaxSpeed5.Value);
            if (GetMaxSpeed(5) != speed10)
            {
                SetMaxSpeed(5, speed10);
                m_ConfigurationIsModified = true;
            }
            speed10 = (short)(10 * this.numMaxSpeed4.Value);
            if (GetMaxSpeed(4) != speed10)
            {
                SetMaxSpeed(4, speed10);
                m_ConfigurationIsModified = true;
            }
            speed10 = (short)(10 * this.numMaxSpeed3.Value);
            if (GetMaxSpeed(3) != speed10)
            {
                SetMaxSpeed(3, speed10);
                m_ConfigurationIsModified = true;
            }
        }
        
        private void InitFinishStep()
        {
        }

        private void DoLayout_FinishStep()
        {
            // If there's additional white space and the table doesn't wrap, fix that.
            int minLeft = hlpFinish.Right + hlpFinish.Margin.Right + this.ucTableTextSummary.Margin.Left;
            int maxRight = pnlFinish.Width - pnlFinish.Margin.Right - this.ucTableTextSummary.Margin.Right;
            int whiteSpace = maxRight - minLeft - this.ucTableTextSummary.Width;
            int offsetLeft = (int)(0.3 * whiteSpace);
            int left = hlpFinish.Right + offsetLeft;

            int top = this.ucTableTextSummary.Top;
            // If the table's bottom passes the panel's height, it moves up by the overflow, but
            // never above 0: top 50, bottom 620 and height 600 give top 30.
            int penetrate = this.ucTableTextSummary.Bottom - pnlFinish.Height;
            if (penetrate > 0)
            {
                top -= penetrate;
                if (top < 0)
                    top = 0;
            }

            this.ucTableTextSummary.Location = new Point(left, top);
        }

        private void OpenFinishStep()
        {
            // Include hints about how to complete the current form.
            // Vary the hint based on whether changes have been made.
            if (m_ConfigurationIsModified)
            {
                hlpFinish.Text = GetText("@Click OK to accept the new settings for this product.");
            }
            else
            {
                hlpFinish.Text = GetText("@Click OK to exit (no changes have been made to the settings for this product).");
            }

            // Include a summary of the settings.

            TableMsg table = new TableMsg("main");

            // Spacer sizes in the table's own units: indentation, gap between sections and gap
            // between label and value.
            float space_half = 1f;          // true half-space is a bigger space on the screen.
            float space_paragraph = .3f;
            float space_fmt = .75f;

            // Values are right-aligned so the numbers in one column line up.
            MsgAppearance a = new MsgAppearance() { Alignment = ContentAlignment.TopRight };

            // Each section is a heading row followed by indented label and value rows, with a
            // paragraph spacer before the next section.
            table.AddRemainingRow(Msg.F(Str.Description.Caption));
                table.AddColumnSpacer(space_half);
            table.AddRemainingRow(Msg.F(Str.R0.Dflt, (Name)m_ProductDescription));
                table.AddRowSpacer(space_paragraph);

            table.AddRemainingRow(Msg.F(Str.Handling_Dimensions.Product));
                table.AddColumnSpacer(space_half);
            table.Add(Msg.F(Str.Distance.Offset));
                table.AddColumnSpacer(space_fmt);
            table.Add(Msg.F(Str.R0.Dflt, m_ProductDistance), a);
            table.NextRow();
                table.AddColumnSpacer(space_half);
            table.Add(Msg.F(Str.Width.Rectangle));
            // Skip takes the place of the column spacer that the other label and value rows use.
            table.Skip();
            table.Add(Msg.F(Str.R0.Dflt, m_ProductWidth), a);
                table.AddRowSpacer(space_paragraph);

            table.AddRemainingRow(Msg.F(Str.Anticipation_Distances.Diverter));
                table.AddColumnSpacer(space_half);
            table.Add(Msg.F(Str.Extension.DiverterAppliesTo));
                table.AddColumnSpacer(space_fmt);
            table.Add(Msg.F(Str.R0.Dflt, m_ProductEarlyExtension), a);
            table.NextRow();
                table.AddColumnSpacer(space_half);
            table.Add(Msg.F(Str.Retraction.DiverterAppliesTo));
                table.AddColumnSpacer(space_fmt);
            table.Add(Msg.F(Str.R0.Dflt, m_ProductEarlyRetraction), a);
            table.AddRowSpacer(space_paragraph);

            table.AddRemainingRow(Msg.F(Str.Deactivation_Speeds.Diverter));

            // Speeds are listed from segment 9 down to 3, so the label 9 - i matches: i = 0 gives
            // segment 9, i = 6 gives segment 3.
            short[] speeds = new short[] { m_ProductMaxSpeed9, m_ProductMaxSpeed8, m_ProductMaxSpeed7, m_ProductMaxSpeed6, m_ProductMaxSpeed5, m_ProductMaxSpeed4, m_ProductMaxSpeed3 };

            for (int i = 0; i < speeds.Length; i++)
            {
                table.AddColumnSpacer(space_half);
                table.Add(Msg.F(Str.Segment_R0.Diverter, 9 - i));
                table.AddColumnSpacer(space_fmt);

                Literal speed = (Literal)m_FDI.FormatMaxSpeed(speeds[i]);
                table.Add(Msg.F(Str.R0.Dflt, speed), a);
                // No new row is started after the last segment, so the table does not end with an
                // empty row.
                if (i < (speeds.Length - 1))
                    table.NextRow();
                }


            // The message is applied and laid out between BeginUpdate and EndUpdate; a second
            // EndUpdate is issued when the control reports one still pending from suspended
            // creation.
            this.ucTableTextSummary.BeginUpdate();
            this.ucTableTextSummary.SetMsg(table);
            this.ucTableTextSummary.PerformLayout();
            this.ucTableTextSummary.EndUpdate();
            if (this.ucTableTextSummary._CreateSuspended_EndUpdatePending)
                this.ucTableTextSummary.EndUpdate();

            // Positioning runs last because it depends on the table's size after its contents are
            // set.
            DoLayout_FinishStep();
        }

        private void CloseFinishStep()
        {
        }


        /////////////////////////////////////////////////////////////////////////////////////////////////
        /// Event handlers
        /////////////////////////////////////////////////////////////////////////////////////////////////

        private void Event_cmbSelectProduct_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Toggles auto-measurement: a running measurement is cancelled and the button reset;
        /// otherwise a start that succeeds, or simulation mode, marks it running. A failed start
        /// outside simulation changes nothing.
        /// </summary>
        private void Event_btnAutoMeasure_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_AutoMeasureInProgress)
                {
                    this.m_FDI.CancelProductMeasurement();
                    SetMeasurementStep(GetText("@Measurement cancelled."));
                    m_AutoMeasureInProgress = false;
                    btnAutoMeasure.Text = GetText("@Start Measurement");
                }
                else if (this.m_FDI.StartProductMeasurement() || this.m_FDI.IsSimulation)
                {
                    m_AutoMeasureInProgress = true;
                    SetMeasurementStep(GetText("@Measurement started..."));
                    btnAutoMeasure.Text = GetText("@Cancel Measurement");
                }
            }
            catch (System.Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// The lookup array has three null slots, so the segment number indexes it directly:
        /// segment 3 maps to numMaxSpeed3 and 9 to numMaxSpeed9. speed_mpm is divided by 10, so 456
        /// becomes 45.6 and 9999 becomes 999.9.
        /// </summary>
        private void ApplySpeedToNumPad(int segment, int speed_mpm)
        {
            decimal speed10 = speed_mpm / 10.0M;
            PNumericUpDownV2[] numPad = new PNumericUpDownV2[] { null, null, null, this.numMaxSpeed3, this.numMaxSpeed4, this.numMaxSpeed5, this.numMaxSpeed6, this.numMaxSpeed7, this.numMaxSpeed8, this.numMaxSpeed9 };
            PNumericUpDownV2 pad = numPad[segment];
            // The modified flag is set only when the pad's value actually changes.
            if (pad.Value != speed10)
            {
                pad.Value = speed10;
                m_ConfigurationIsModified = true;
            }
        }
        
        /// <summary>Apply the current line speed to the indicated diverter segment use speed by directly setting the numeric up/down.</summary>
        private void Event_btnApplyCurrent_Click(object sender, System.EventArgs e)
        {
            try
            {
                Control btnApplyCurrent = (Control)sender;
                // This button's Tag holds a SegmentTag, whereas the Always and Never buttons hold
                // the pad itself.
                SegmentTag segTag = (SegmentTag)btnApplyCurrent.Tag;
                this.ApplySpeedToNumPad(segTag.SegmentNumber, this.m_CurrentSpeed_MPM);
            }
            catch (System.Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }


        /// <summary>Always use the indicated diverter segment, at all speeds by directly setting the numeric up/down.</summary>
        private void Event_btnAlwaysUse_Click(object sender, System.EventArgs e)
        {
            try
            {
                PTransTextButtonV2 btn = (PTransTextButtonV2)sender;
                PNumericUpDownV2 pad = (PNumericUpDownV2)btn.Tag;
                // 999.9 matches what the UseAlways radio option writes through ApplySpeedToNumPad.
                decimal speed10 = 999.9M;
                if (pad.Value != speed10)
                {
                    pad.Value = speed10;
                    m_ConfigurationIsModified = true;
                }
            }
            catch (System.Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>Never use the indicated diverter segment, at any speed by directly setting the numeric up/down.</summary>
        private void Event_btnNeverUse_Click(object sender, System.EventArgs e)
        {
            try
            {
                PTransTextButtonV2 btn = (PTransTextButtonV2)sender;
                PNumericUpDownV2 pad = (PNumericUpDownV2)btn.Tag;
                // 0 matches what the UseNever radio option writes.
                decimal speed10 = 0.0M;
                if (pad.Value != speed10)
                {
                    pad.Value = speed10;
                    m_ConfigurationIsModified = true;
                }
            }
            catch (System.Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }


        /// <summary>Change how many segments should default to extended.</summary>
        private void Event_btnFewerSegments_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The count is decremented and sent to m_FDI at once rather than at a Close step;
                // the guard and the Enabled states keep it within 0 to 9.
                if (m_SegmentsExtended > 0)
                {
                    m_FDI.SetSegmentsExtended(--m_SegmentsExtended);
                    txtSegmentsExtended.Text = Number.Format(m_SegmentsExtended);
                    this.btnFewerSegments.Enabled = (m_SegmentsExtended > 0);
                    this.btnMoreSegments.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>Change how many segments should default to extended.</summary>
        private void Event_btnMoreSegments_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_SegmentsExtended < 9)
                {
                    // Mirror of the Fewer button: increments, sends the new count to m_FDI right
                    // away and disables More at 9.
                    m_FDI.SetSegmentsExtended(++m_SegmentsExtended);
                    txtSegmentsExtended.Text = Number.Format(m_SegmentsExtended);
                    this.btnFewerSegments.Enabled = true;
                    this.btnMoreSegments.Enabled = (m_SegmentsExtended < 9);
                }
            }
            catch (System.Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Change the display of the validation message.
        ///
        /// Can't display red when there's work to be done, or that will produce a "false positive" color (the user thinks he's done something wrong).
        /// </summary>
        private void Event_txtDescription_ValidationResultChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The label shows the last validation text; only a non-OK result switches it to
                // attention mode.
                this.lblValidateDescription.Text = this.txtDescription._LastValidationResult._Text;
                this.lblValidateDescription._ShowText = this.txtDescription._LastValidationResult.IsOK() ? PopupDialogLib.ShowMode.NORMAL : PopupDialogLib.ShowMode.ATTENTION;
            }
            catch (System.Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
    } // class FormDiverterProductWizard
}
