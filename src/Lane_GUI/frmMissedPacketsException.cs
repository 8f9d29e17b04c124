/*
 * A popup dialog for choosing the missed-packets exception threshold. In Default mode the
 * threshold is computed by PartTrackerCommandsHelpers; in Explicit mode it is the number entered
 * in the spinner. The constructor fills the localized text, loads the stored threshold, then
 * selects a mode in the combo, and that combo's selection handler decides which controls show and
 * refreshes the effective-value label. OnLoad sizes the form and centers it. OK writes both
 * settings to the shared LaneConfiguration instance, saves it, calls
 * Lane_GUI_LaneRTSetup.UpdateMissedPacketsThreshold and closes; Cancel closes with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Misc.GUI;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmMissedPacketsException : PopupDialogLib.PShadowForm
	{
        /// <summary>
        /// Maps "@" keys to localized strings; filled once by SetText and read only through
        /// GetText.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
		public frmMissedPacketsException()
		{
			InitializeComponent();
            // Must follow InitializeComponent, because ReSetText writes into the labels it
            // creates.
            SetText();

            // The combo has no selection yet, so if this raises ValueChanged,
            // OnEffectiveValueChanged returns without touching lblEffective. The label is filled
            // once a mode is selected.
            numExceptionThreshold.Value = LaneConfigurationLib.LaneConfiguration.Instance().MissedPacketsThreshold;
            PopulateComboBoxes();

            MoveHandle moveHandle = new MoveHandle(lblTitle, System.Drawing.Color.Red);
        }

        private void PopulateComboBoxes()
        {
            cmbMode.Items.Clear();
            // The items are Mode values, so SelectedItem holds a boxed Mode, which later code
            // casts back.
            cmbMode.SetFromEnum(typeof(Mode));

            // The stored Explicit flag chooses the starting mode.
            if (LaneConfigurationLib.LaneConfiguration.Instance().MissedPacketsThresholdExplicit)
            {
                cmbMode.SelectedItem = Mode.Explicit;
            }
            else
            {
                cmbMode.SelectedItem = Mode.Default;
            }

        }

        /// <summary>
        /// Default mode hides the caption and spinner and shows the part-program label; Explicit
        /// does the reverse. The effective label is then refreshed because its value depends on the
        /// mode.
        /// </summary>
        private void OnModeChanged()
        {
            if(cmbMode.SelectedItem != null)
            {
                Mode mode = (Mode)cmbMode.SelectedItem;

                if (mode == Mode.Default)
                {
                    lblCaption._ShowText = PopupDialogLib.ShowMode.AlwaysHide;
                    numExceptionThreshold.Visible = false;
                    lblPartProgram._ShowText = PopupDialogLib.ShowMode.AlwaysShow;
                }
                else
                {
                    lblCaption._ShowText = PopupDialogLib.ShowMode.AlwaysShow;
                    numExceptionThreshold.Visible = true;
                    lblPartProgram._ShowText = PopupDialogLib.ShowMode.AlwaysHide;
                }

                OnEffectiveValueChanged();
            }
        }

        private void OnEffectiveValueChanged()
        {
            if (cmbMode.SelectedItem != null)
            {
                Mode mode = (Mode)cmbMode.SelectedItem;
                int value;

                if (mode == Mode.Default)
                {
                    // In Default mode the spinner is ignored. In Explicit mode, with the spinner
                    // at 12, the label shows the localized "Effective Threshold: 12".
                    value = PartTrackerCommandsHelpers.CalculateDefaultMissedPacketsThreshold();
                }
                else
                {
                    // The spinner has zero decimals, so the cast loses nothing.
                    value = (int)numExceptionThreshold.Value;
                }

                lblEffective.Text = GetText("@Effective Threshold").AppendColon() + TextHelper.Space + Misc.Text.Number.Format(value);
            }
        }

        private void Event_cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                OnModeChanged();
            }
            catch(Exception exc)
            {
                // The handler's result decides whether the exception is rethrown; otherwise it is
                // swallowed here. The other two event handlers follow the same pattern.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        private void Event_numExceptionThreshold_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                OnEffectiveValueChanged();
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        private void SetText()
        {
            m_text.Add("@Default", Str.Default.Dflt);
            m_text.Add("@Effective Threshold", Str.Effective_Threshold.MissedPackets);
            m_text.Add("@Exception Threshold (missed packets)", Str.Exception_Threshold_missed_packets_.Dflt);
            m_text.Add("@Explicit", Str.Explicit.Dflt);
            m_text.Add("@Missed Packets Exception", Str.Missed_Packets_Exception.Dflt);
            m_text.Add("@Part Program", Str.Part_Program.ColumnCaption);

            ReSetText();
        }

        private void ReSetText()
        {
            // The window caption and the title label share one string.
            this.Text = lblTitle.Text = GetText("@Missed Packets Exception");

            lblCaption.Text = GetText("@Exception Threshold (missed packets)");

            // Shows the name and ID of the current part program, or an empty label when none is
            // loaded.
            InspectionManagerLib.InspectionPartProgram pp = InspectionManagerLib.InspectionManager.Instance()._CurrentPartProgram;
            if (pp != null)
            {
                Misc.Intellispec.PartProgramDescriptor ppDesc = new Misc.Intellispec.PartProgramDescriptor(pp._PartProgramName, pp._PartProgramID, true);
                string sPartProgram = GetText("@Part Program").AppendColon() + TextHelper.Space + ppDesc;
                lblPartProgram.Text = sPartProgram;
            }
            else
            {
                lblPartProgram.Text = "";
            }
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        private void DoLayout()
        {
            // Forces layout first so that tlMain.Width and tlMain.Bottom reflect the auto-sized
            // rows before they are measured.
            tlMain.PerformLayout();

            // The width is the largest of three: the title's preferred width, tlMain's width (each
            // with its margins and the form padding), and the current width. The height is
            // likewise never below the current height, so the form can only grow.
            int w = Padding.Left + lblTitle.Margin.Left + lblTitle.GetPreferredSize().Width + lblTitle.Margin.Right + Padding.Right;
            int w2 = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;
            int h = tlMain.Bottom + tlMain.Margin.Bottom + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;
            if (w2 < w) w2 = w;
            if (w2 < this.Width) w2 = this.Width;
            if (h < this.Height) h = this.Height;
            LayoutHelper.PlaceOnScreen(this, w2, h);

            // Centers the table horizontally within the final width.
            tlMain.Left = (w2 - tlMain.Width) / 2;

            lblTitle.PerformLayoutAsTitleLabel();
        }

        protected virtual void OnOK()
        {
            LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();

            if (cmbMode.SelectedItem != null)
            {
                Mode mode = (Mode)cmbMode.SelectedItem;
                // The flag is left unchanged when no mode is selected.
                config.MissedPacketsThresholdExplicit = (mode == Mode.Explicit);
            }

            // The spinner value is saved in both modes, so an explicit number survives a switch to
            // Default. Its range of 1 to 1024 fits a ushort.
            ushort threshold = (ushort) numExceptionThreshold.Value;
            config.MissedPacketsThreshold = threshold;

            // The configuration is saved before the runtime setup is told to pick up the new
            // threshold.
            config.Save();

            Lane_GUI_LaneRTSetup.UpdateMissedPacketsThreshold();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected virtual void OnCancel()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, PopupDialogLib.ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case PopupDialogLib.ControlButton.Cancel:
                        OnCancel();
                        break;

                    case PopupDialogLib.ControlButton.OK:
                        OnOK();
                        break;

                    default:
                        // Only OK and Cancel are handled; any other button throws, and that
                        // exception goes to the catch below.
                        throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        private enum Mode
        {
            [Misc.Attributes.EnumItemDisplayName(3020, 1, "@Default")]
            Default,

            [Misc.Attributes.EnumItemDisplayName(5060, 0, "@Explicit")]
            Explicit
        }
    }
}
