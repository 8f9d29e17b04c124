/*
 * Runs the diverter product wizard. The constructor registers six steps, tags each max-speed pad
 * and its apply button with a segment from 3 to 9, and fills the product list with products 1 to
 * 12. Every move between steps closes the current step before opening the next one. Closing the
 * select step loads the chosen product's settings from the PLC into the form's fields, and the
 * later steps work only on those fields. OK closes the open step and writes all the fields back to
 * the PLC when the configuration is marked as modified.
 */
using System;
using System.Collections.Generic;
using Misc.GUI;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    /// <summary>The wizard's start, its steps in turn, and the product read from and written to the diverter's PLC.</summary>
    public partial class FormDiverterProductWizard
    {
        private readonly RadioButtonGroupHandler m_radioButtonSelectionHandler = new RadioButtonGroupHandler();
        private readonly Dictionary<RadioButtonGroupID, int> m_segmentByRadioButtonGroupID = new Dictionary<RadioButtonGroupID, int>();

        public FormDiverterProductWizard(FormDiverterInterface fdi)
        {
            InitializeComponent();
            m_FDI = fdi;
            // The steps keep the size the designer gave their panels (the base's step area is laid out for its own
            // smaller form), with Back/Next, OK and Cancel below them.
            ClientSize = new System.Drawing.Size(_pTransGroupBox1.Left + pnlDescription.Width + 12, _pTransGroupBox1.Top + pnlDescription.Height + 100);
            // The step frame takes the description panel's size, the same size the client area was
            // computed from.
            _pTransGroupBox1.Size = pnlDescription.Size;
            ReSetDisplayParameters();
            SetText();
            // The order of these calls fixes the step indices, from 0 (select product) to 5
            // (finish), that ChangeStep and CloseStep cast to WizardStep.
            AddStep(pnlSelectProduct, GetText("@Select Product"));
            AddStep(pnlDescription, GetText("@Description"));
            AddStep(pnlDimensions, GetText("@Dimensions"));
            AddStep(pnlAnticipation, GetText("@Anticipation"));
            AddStep(pnlMaxSpeeds, GetText("@Maximum Speeds"));
            AddStep(pnlFinish, GetText("@Finish"));

            // Segment 3 to 9: the speed pads and their buttons know their segment.
            PNumericUpDownV2[] pads = { numMaxSpeed3, numMaxSpeed4, numMaxSpeed5, numMaxSpeed6, numMaxSpeed7, numMaxSpeed8, numMaxSpeed9 };
            PGraphicButton[] applyButtons = { btnApplyCurrent3, btnApplyCurrent4, btnApplyCurrent5, btnApplyCurrent6, btnApplyCurrent7, btnApplyCurrent8, btnApplyCurrent9 };
            // i runs from 0 to 6, so the first pad and button get segment 3 and the last pair gets
            // segment 9; each control of a pair gets its own tag object holding the same segment.
            for (int i = 0; i < pads.Length; i++)
            {
                pads[i].Tag = new SegmentTag(i + 3);
                applyButtons[i].Tag = new SegmentTag(i + 3);
            }

            InitDescriptionStep();
            InitDimensionsStep();
            InitAnticipationStep();
            InitMaxSpeedsStep();
            InitFinishStep();

            // Entry p - 1 shows product p, so index 6 reads "07 - " plus that product's
            // description; CloseStep adds 1 to the selected index to get the product number back.
            for (int p = 1; p <= 12; p++)
                cmbSelectProduct.Items.Add(string.Format("{0:00} - {1}", p, m_FDI.GetProductDescription(p)));
            // This preselects product 1, but nothing is read from the PLC until the select step is
            // closed.
            cmbSelectProduct.SelectedIndex = 0;
            SetWizardName(GetText("@Setup Product"));
        }

        /// <summary>The steps' captions and help texts (the designer's are the controls' names) and its must-translate captions.</summary>
        private void SetText()
        {
            frmLane.SetDesignerTexts(Controls);
            hlpSelectProduct.Text = TextHelper.Format(Str.Select_which_of_the_12_available_products_the_wizard_will_be_setting_up_.Dflt);
            lblDescription.Text = TextHelper.Format(Str.Description.Caption);
            // The 10 fills the R0 placeholder and is the maximum description length shown to the
            // user.
            hlpDescription.Text = TextHelper.Format(Str.Enter_a_short_description_maximum_R0_characters_to_identify_this_product_.Dflt, 10);
            lblValidateDescription.Text = "";
            lblDistance.Text = TextHelper.Format(Str.Distance.Offset);
            lblWidth.Text = TextHelper.Format(Str.Width.Rectangle);
            hlpDimensions.Text = TextHelper.Format(Str._R0_is_the_distance_between_receiving_the_signal_from_the_INTELLISPEC_and_the_product_arriving_at_the_.first_segment_.Dflt, (Name)lblDistance.Text)
                + "\n\n" + TextHelper.Format(Str._R0_is_the_width_of_the_product_i_e_the_distance_from_beginning_to_end_of_product_detected_.Dflt, (Name)lblWidth.Text);
            btnAutoMeasure.Text = GetText("@Start Measurement");
            lblExtension.Text = TextHelper.Format(Str.Extension.DiverterAppliesTo);
            lblRetraction.Text = TextHelper.Format(Str.Retraction.DiverterAppliesTo);
            hlpAnticipation.Text = TextHelper.Format(Str._R0_is_the_distance_of_the_bottle_to_the_first_segment_at_which_the_segments_start_extending_when_the_.bottle_is_being_diverted_.Dflt, (Name)lblExtension.Text)
                + "\n\n" + TextHelper.Format(Str._R0_is_the_distance_of_the_bottle_to_the_first_segment_at_which_the_segments_start_retracting_when_the_.bottle_is_not_being_diverted_.Dflt, (Name)lblRetraction.Text);
            lblCurrentSpeed.Text = TextHelper.Format(Str.Current_Speed.Transport);
            lblSegmentsExtended.Text = TextHelper.Format(Str.Segments_Out.DiverterCaption);
            // The help text shows the same two values, 9999 and 0, that GetMaxSpeedOption treats
            // as always used and never used.
            hlpMaxSpeeds.Text = TextHelper.Format(Str.Set_the_speeds_above_which_certain_segments_will_no_longer_be_used_to_divert_the_product_.Dflt)
                + "\n\n" + TextHelper.Format(Str._R0_indicates_the_segment_will_always_be_used_while_R1_indicates_the_segment_will_never_be_used_.Diverter, (Name)m_FDI.FormatMaxSpeed(9999), (Name)m_FDI.FormatMaxSpeed(0));
        }

        /// <summary>The line speed (tenths of a m/min) that "apply current speed" takes.</summary>
        public short CurrentSpeed_MPM
        {
            // The stored speed is narrowed to short when it is read.
            get { return (short)m_CurrentSpeed_MPM; }
            set
            {
                m_CurrentSpeed_MPM = value;
                // The label shows the speed in m/min with one decimal, so 1234 tenths shows as
                // 123.4.
                lblSpeedValue.Text = Misc.Text.Number.Format(value / 10.0, "F1");
            }
        }

        public void SetMeasurementStep(string text)
        {
            lblMeasurementStep.Text = text;
        }

        /// <summary>The measurement ended; zero values mean it gave no valid measurement.</summary>
        public void SetMeasuredValues(short distance, short width)
        {
            // The flag and the button text are reset whatever the result, and the pads keep their
            // old values when either number is zero.
            m_AutoMeasureInProgress = false;
            btnAutoMeasure.Text = GetText("@Start Measurement");
            if (distance != 0 && width != 0)
            {
                numDistance.Value = distance;
                numWidth.Value = width;
            }
        }

        private string GetText(string sKeyFormat, params object[] args)
        {
            return Msg.L(sKeyFormat, args).ToTranslatedString();
        }

        protected override void OnNext()
        {
            // ChangeStep ignores an index past either end, so Next on the last step and Back on
            // the first step do nothing.
            ChangeStep(CurrentStep + 1);
        }

        protected override void OnBack()
        {
            ChangeStep(CurrentStep - 1);
        }

        protected override void OnStepSelected(int iStep)
        {
            ChangeStep(iStep);
        }

        protected override void OnOK(object sender, EventArgs e)
        {
            // Closing the open step first moves its edits into the product fields before they are
            // saved. If OK is pressed on the select step, this loads the chosen product instead,
            // and a different product clears the modified flag, so nothing is written.
            CloseStep((WizardStep)CurrentStep);
            // A product number of 0 or less means no product has been loaded, and nothing is
            // written then.
            if (m_ConfigurationIsModified && m_ProductNumber > 0)
                SaveProduct();
            base.OnOK(sender, e);
        }

        private void ChangeStep(int iStep)
        {
            // An out-of-range request returns before the current step is closed, so no field is
            // updated and no product is loaded.
            if (iStep < 0 || iStep >= StepCount) return;
            // The step being left is closed while CurrentStep still names it.
            CloseStep((WizardStep)CurrentStep);
            CurrentStep = iStep;
            // The select step has no opening work; the anticipation step is also laid out each
            // time it opens.
            switch ((WizardStep)iStep)
            {
                case WizardStep.DescriptionStep: OpenDescriptionStep(); break;
                case WizardStep.DimensionsStep: OpenDimensionsStep(); break;
                case WizardStep.AnticipationStep: OpenAnticipationStep(); DoLayout_AnticipationStep(); break;
                case WizardStep.MaxSpeedsStep: OpenMaxSpeedsStep(); break;
                case WizardStep.FinishStep: OpenFinishStep(); break;
            }
        }

        private void CloseStep(WizardStep step)
        {
            switch (step)
            {
                // The product number is the list index plus one; with no selection, index -1 gives
                // 0, which LoadProduct ignores.
                case WizardStep.SelectProductStep: LoadProduct(cmbSelectProduct.SelectedIndex + 1); break;
                case WizardStep.DescriptionStep: CloseDescriptionStep(); break;
                case WizardStep.DimensionsStep: CloseDimensionsStep(); break;
                case WizardStep.AnticipationStep: CloseAnticipationStep(); break;
                case WizardStep.MaxSpeedsStep: CloseMaxSpeedsStep(); break;
                case WizardStep.FinishStep: CloseFinishStep(); break;
            }
        }

        /// <summary>Takes the product's settings from the PLC, unless it is the one being edited.</summary>
        private void LoadProduct(int productNumber)
        {
            // Returning early for the product already loaded keeps the edits from later steps when
            // the user goes back to the select step and forward again.
            if (productNumber < 1 || productNumber == m_ProductNumber) return;
            // m_ProductNumber must be set before the reads below, because ReadProductNumber takes
            // the product number from it.
            m_ProductNumber = productNumber;
            m_ProductDescription = m_FDI.GetProductDescription(productNumber);
            m_ProductDistance = ReadProductNumber(FormDiverterInterface.PII.Distance);
            m_ProductWidth = ReadProductNumber(FormDiverterInterface.PII.Width);
            m_ProductEarlyExtension = ReadProductNumber(FormDiverterInterface.PII.EarlyExtension);
            m_ProductEarlyRetraction = ReadProductNumber(FormDiverterInterface.PII.EarlyRetraction);
            // Each segment's PLC item comes from MaxSpeedItem and is stored in that segment's own
            // field.
            for (int segment = 3; segment <= 9; segment++)
                SetMaxSpeed(segment, (short)ReadProductNumber(MaxSpeedItem(segment)));
            // A newly loaded product starts unmodified, so OK writes nothing unless a later step
            // marks a change.
            m_SegmentsExtended = 0;
            m_ConfigurationIsModified = false;
            SetWizardName(GetText("@Setup Product #{0} '{1}'", m_ProductNumber, (Name)m_ProductDescription));
        }

        private int ReadProductNumber(FormDiverterInterface.PII pii)
        {
            // An item the interface returns as null reads as 0; any other value is converted to
            // int, so a boxed short becomes its number.
            return Convert.ToInt32(m_FDI.ReadProductItem(m_ProductNumber, pii) ?? 0);
        }

        private void SaveProduct()
        {
            // The description is written first, then the numeric fields, which are held as int and
            // written as short, then the max speeds for segments 3 to 9 in order.
            m_FDI.WriteProductItem(m_ProductNumber, FormDiverterInterface.PII.Description, m_ProductDescription);
            m_FDI.WriteProductItem(m_ProductNumber, FormDiverterInterface.PII.Distance, (short)m_ProductDistance);
            m_FDI.WriteProductItem(m_ProductNumber, FormDiverterInterface.PII.Width, (short)m_ProductWidth);
            m_FDI.WriteProductItem(m_ProductNumber, FormDiverterInterface.PII.EarlyExtension, (short)m_ProductEarlyExtension);
            m_FDI.WriteProductItem(m_ProductNumber, FormDiverterInterface.PII.EarlyRetraction, (short)m_ProductEarlyRetraction);
            for (int segment = 3; segment <= 9; segment++)
                m_FDI.WriteProductItem(m_ProductNumber, MaxSpeedItem(segment), GetMaxSpeed(segment));
        }

        private static FormDiverterInterface.PII MaxSpeedItem(int segment)
        {
            // Items are counted from MaxSpeed9: segment 9 gives MaxSpeed9 itself, segment 8 the
            // next item, and segment 3 the item six past MaxSpeed9.
            return FormDiverterInterface.PII.MaxSpeed9 + (9 - segment);
        }

        private short GetMaxSpeed(int segment)
        {
            switch (segment)
            {
                case 9: return m_ProductMaxSpeed9;
                case 8: return m_ProductMaxSpeed8;
                case 7: return m_ProductMaxSpeed7;
                case 6: return m_ProductMaxSpeed6;
                case 5: return m_ProductMaxSpeed5;
                case 4: return m_ProductMaxSpeed4;
                // Any segment other than 4 to 9 reads segment 3's field, so this method always
                // returns a value.
                default: return m_ProductMaxSpeed3;
            }
        }

        private void SetMaxSpeed(int segment, short speed10)
        {
            switch (segment)
            {
                case 9: m_ProductMaxSpeed9 = speed10; break;
                case 8: m_ProductMaxSpeed8 = speed10; break;
                case 7: m_ProductMaxSpeed7 = speed10; break;
                case 6: m_ProductMaxSpeed6 = speed10; break;
                case 5: m_ProductMaxSpeed5 = speed10; break;
                case 4: m_ProductMaxSpeed4 = speed10; break;
                // Any segment other than 4 to 9 writes segment 3's field.
                default: m_ProductMaxSpeed3 = speed10; break;
            }
        }

        /// <summary>0: never used; 999.9 (9999 tenths) or more: always used; else used below that speed.</summary>
        private MaxSpeedOption GetMaxSpeedOption(short speed10)
        {
            // For example, 1500 (150.0 m/min) gives UseBelowSpeed, and any value from 9999 up
            // gives UseAlways; negative values also fall to UseBelowSpeed.
            if (speed10 == 0) return MaxSpeedOption.UseNever;
            return (speed10 >= 9999) ? MaxSpeedOption.UseAlways : MaxSpeedOption.UseBelowSpeed;
        }
    }
}
