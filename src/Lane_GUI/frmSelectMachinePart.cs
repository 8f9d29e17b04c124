/*
 * A dialog for picking one machine part from a combo box and then a value for it. For parts
 * without a correlation label mapping the value is typed into a range-checked number entry, with
 * the keypad feeding the same text box; for mapped parts it comes from a FormBMIDSubsetSelector
 * opened by the Select button. Each combo item is a MachinePartInfoTag built from the lane
 * configuration. Changing the selection sets the allowed range, resets the entry to 1 and switches
 * which controls are visible. Entry changes and subset choices feed UpdateStatus_SingleMP, which
 * shows any error and sets _SelectionValid, so the value reads as 0 while it is false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Text;
using Misc.Intellispec;
using Misc.UtilityClasses;
using PopupDialogLib;

// ReSharper disable once CheckNamespace
namespace Lane_GUI
{
    public partial class frmSelectMachinePart : PShadowForm
    {
        /// <summary>
        /// Combo item for one machine part. Each tag keeps its own list of chosen correlation
        /// indices, so switching to another part and back shows the earlier choice again.
        /// </summary>
        private class MachinePartInfoTag
        {
            // ReSharper disable PrivateFieldCanBeConvertedToLocalVariable
            private readonly frmSelectMachinePart m_outer;
            /// <summary>
            /// Zero-based normal index, taken from the loop counter in SetupMachineParts.
            /// </summary>
            public readonly int _Index;
            public MPJoseIndex GetJoseIndex()
            {
                // Converts the normal index to the generic index and then to its Jose index.
                return ((MPIndex)(MPNormalIndex)_Index).JoseIndex;
            }
            public MPNormalIndex GetNormalIndex()
            {
                return (MPNormalIndex)_Index;
            }
            // ReSharper restore PrivateFieldCanBeConvertedToLocalVariable
            public readonly List<int> _CorrelationIndicesLastSelected = new List<int>();

            public MachinePartInfoTag(frmSelectMachinePart outer, int ndxMP)
            {
                m_outer = outer;
                _Index = ndxMP;
            }
            /// <summary>
            /// The combo shows this text: the configured name when the part's Jose index is valid,
            /// otherwise the numbered fallback, which counts from 1 (index 0 gives "Machine Part
            /// 1").
            /// </summary>
            public override string ToString()
            {
                LaneConfigurationLib.LaneConfiguration cfg = LaneConfigurationLib.LaneConfiguration.Instance();
                var sName = cfg.MachinePartName;
                MPJoseIndex ndxJmp = cfg.MPJoseIndex((MPNormalIndex)_Index);
                if (((MPIndex)ndxJmp).IsValid)
                    return cfg.GetMachinePartName((MPIndex)ndxJmp);
                return m_outer.GetText("@Machine Part {0}", 1 + _Index);
            }
        }

        private MPNormalIndex m_selectedMachinePart;
        /// <summary>
        /// The getter reads the combo's live index, not the stored field, so it follows user
        /// changes. The value setter checks the currently selected item, so set the part before the
        /// value.
        /// </summary>
        public MPNormalIndex _SelectedMachinePart { get { return (MPNormalIndex) cmbMachinePart.SelectedIndex; } set
        {
            m_selectedMachinePart = value;
            cmbMachinePart.SelectedIndex = (int) (MPIndex) m_selectedMachinePart;
        } }

        private int m_selectedMachinePartValue;
        /// <summary>
        /// For mapped parts this returns the first stored correlation index (stored [4, 7] gives
        /// 4); otherwise it returns the number entry's value cast to int.
        /// </summary>
        public int _SelectedMachinePartValue { get
        {
            if (!_SelectionValid) return 0;
            // ReSharper disable once CoVariantArrayConversion
            MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
            if (tag != null)
            {
                MPJoseIndex ndxJose = LaneConfigurationLib.LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)tag._Index);
                if (HasCorrelationLabelMapping(ndxJose) && tag._CorrelationIndicesLastSelected.Count > 0)
                    return tag._CorrelationIndicesLastSelected[0];
            }
            return (int)txtMachinePartNums._InputValue;
        } set
        {
            // A mapped part stores the value as its only correlation index; any other part writes
            // it into the number entry instead.
            bool bUsedLabels = false;
            // ReSharper disable once CoVariantArrayConversion
            MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
            if (tag != null)
            {
                MPJoseIndex ndxJose = LaneConfigurationLib.LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)tag._Index);
                if (HasCorrelationLabelMapping(ndxJose))
                {
                    tag._CorrelationIndicesLastSelected.Clear();
                    tag._CorrelationIndicesLastSelected.Add(value);
                    bUsedLabels = true;
                }
            }
            if (!bUsedLabels)
            {
                m_selectedMachinePartValue = value;
                // Clearing first means the next assignment changes the text even when the
                // formatted number is already there, the same trick the selection handler uses.
                txtMachinePartNums._InputText = "";
                txtMachinePartNums._InputText = Number.Format(m_selectedMachinePartValue);
            }

            // The label and status are refreshed afterwards so _SelectionValid matches the new
            // value.
            UpdateDisplayText();
            UpdateStatus_SingleMP();
        } }

        private bool m_selectionValid;
        /// <summary>
        /// Written by UpdateStatus_SingleMP after each check and cleared by OnCancel.
        /// </summary>
        public bool _SelectionValid { get { return m_selectionValid; } set { m_selectionValid = value; } }

        /// <summary>
        /// Maps "@" keys to localized strings; SetText fills it, and the keys passed to GetText
        /// must match those added there.
        /// </summary>
        readonly StrDict m_text = new StrDict();
        readonly LanguageListener m_languageListener = new LanguageListener();
        readonly MachinePartConfigurationListener m_machinePartConfigurationListener = new MachinePartConfigurationListener();

        public frmSelectMachinePart()
        {
            // The Suspender has to exist before any SuspendLayout call. InitializeComponent calls
            // this.SuspendLayout and ResumeLayout(false), which resolve to this class's methods
            // and use it.
            m_suspendLayout = new Suspender(DoLayout);
            SuspendLayout();

            // This call is required by the designer.
            InitializeComponent();
            // Fills the combo only after the designer has created it.
            SetupMachineParts();

            keypad._NumberStyle = BasicNumberStyle.UnsignedInteger;
            // The keypad types into the number entry's inner text box. The next key clears the
            // text instead of appending to it.
            keypad.TargetControl = txtMachinePartNums.GetTextInputBox();
            keypad.SetClearOnNextKey(true);
            var txtOut = txtMachinePartNums.GetTextInputBox();
            // Every edit, typed or from the keypad, re-runs validation and updates the status
            // label.
            txtOut.TextChanged += Event_TextInput_TextChanged;
            
            SetText();
            UpdateControlsVisible();
            ResumeLayout();

            new MoveHandle(lblTitle, System.Drawing.Color.Red);
        }

        private void SetupMachineParts()
        {
            // Builds one tag per configured machine part, indices 0 to count-1, and selects the
            // first when there is at least one. With no parts the combo stays empty.
            LaneConfigurationLib.LaneConfiguration cfg = LaneConfigurationLib.LaneConfiguration.Instance();
            var nMachineParts = cfg.NumberOfMachineParts;
            var nCorrelationParts = cfg.CorrelationNumber;

            cmbMachinePart.Items.Clear();
            var sName = cfg.MachinePartName;
            for (int n = 0; n < nMachineParts; ++n)
            {
                cmbMachinePart.Items.Add(new MachinePartInfoTag(this, n));
            }
            if (cmbMachinePart.Items.Count > 0)
                cmbMachinePart.SelectedIndex = 0;
        }

        private bool HasCorrelationLabelMapping(MPJoseIndex ndxMP0)
        {
            // Asks the CorrelationLabels singleton whether labels exist for this Jose index. This
            // decides between label selection and number entry throughout the form.
            return InspectionManagerLib.CorrelationLabels.Instance().HasCorrelationLabelMapping(ndxMP0);
        }

        private Dictionary<int, string> GetCorrelationLabelMapping(MPJoseIndex ndxMP0)
        {
            // The mapping's keys are the values stored as correlation indices, and its values are
            // the labels shown to the user.
            return InspectionManagerLib.CorrelationLabels.Instance().GetCorrelationLabelMapping(ndxMP0);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs the full layout once the base load is done.
            DoLayout();
        }
        
        // ReSharper disable once InconsistentNaming
        private void DoLayout()
        {
            // While layout is suspended this only marks the Suspender as hit. Otherwise it lays
            // out the inner table before the form, so the form's size is settled before
            // PlaceOnScreen positions it.
            if (m_suspendLayout.Suspended)
            {
                m_suspendLayout.MarkHit();
                return;
            }
            tlSingleMP.PerformLayout();
            base.PerformLayout();
            lblTitle.PerformLayoutAsTitleLabel();
            LayoutHelper.PlaceOnScreen(this, Width, Height);
            Refresh();
        }

        private readonly Suspender m_suspendLayout;
        /// <summary>
        /// Hides the base method so each suspend is also counted on the Suspender. ResumeLayout
        /// below undoes both, and the parameterless form passes false.
        /// </summary>
        public void SuspendLayout()
        {
            base.SuspendLayout();
            m_suspendLayout.Suspend();
        }
        public void ResumeLayout()
        {
            ResumeLayout(false);
        }
        public void ResumeLayout(bool forceLayout)
        {
            base.ResumeLayout(forceLayout);
            m_suspendLayout.Resume();
        }

        private void UpdateControlsVisible()
        {
            // The tag is dereferenced without a null check, so an item must be selected.
            MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
            MPJoseIndex ndxMP = tag.GetJoseIndex();
            // An index of -1 hides all four controls below.
            bool bMPSelected = tag._Index != -1;
            bool bCorrelationMapped = bMPSelected && HasCorrelationLabelMapping(ndxMP);
            bool bGeneralEntry = bMPSelected && !bCorrelationMapped;
            // Unmapped parts show the number entry and its range; mapped parts show the chosen
            // label and the Select button. The two sets are never visible together.
            txtMachinePartNums.Visible = bGeneralEntry;
            lblMPRange.Visible = bGeneralEntry;
            lblMPSet_Single.Visible = bCorrelationMapped;
            btnMPSingle.Visible = bCorrelationMapped;
        }

        private void Event_MachinePartConfigurationChanged(object sender, EventArgs e)
        {
            try
            {
                // Handlers here send exceptions to DefaultExceptionHandler and rethrow only when
                // it returns true.
                ReSetupMachineParts();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void ReSetupMachineParts()
        {
            // Configuration events may arrive on another thread, so the work is re-queued onto the
            // UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ReSetupMachineParts));
                return;
            }
            // DoLayout runs between the suspend and resume calls, so it only marks the Suspender
            // as hit rather than laying out directly.
            SuspendLayout();
            DoLayout();
            ResumeLayout();
        }

        private void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Re-posts this handler with the same arguments so the text update runs on the
                    // UI thread.
                    BeginInvoke(new EventHandler(Event_LanguageSettingsChanged), sender, e);
                    return;
                }
                ReSetText();
                DoLayout();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        void SetText()
        {
            // Clears the table before refilling it, so a second call does not add duplicate keys.
            m_text.Clear();
            m_text.Add("@{0}..{1}", Selmerix.Localization.Str.R0_R1.Dflt);
            m_text.Add("@Correlation", Selmerix.Localization.Str.Correlation.MachinePart);
            m_text.Add("@Empty", Selmerix.Localization.Str.Empty.Text);
            m_text.Add("@Example: type 1,3 or 5-12", Selmerix.Localization.Str.Example_type_1_3_or_5_minus_12.Dflt);
            m_text.Add("@Select Machine Part", Selmerix.Localization.Str.Select_Machine_Part.Dflt);
            m_text.Add("@Machine Part {0}", Selmerix.Localization.Str.Machine_Part_R0.Dflt);
            m_text.Add("@No Entries", Selmerix.Localization.Str.No_Entries.MachinePartSelection);
            m_text.Add("@Note: All machine parts must match to reject the part.",
                Selmerix.Localization.Str.Note_All_machine_parts_must_match_to_reject_the_part_.Dflt);
            m_text.Add("@Unknown", Selmerix.Localization.Str.Unknown.BodyMaker);
            m_text.Add("@Select", Selmerix.Localization.Str.Select.Command);
            // Applies the freshly registered strings to the controls right away.
            ReSetText();
        }

        void ReSetText()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ReSetText));
                return;
            }
            // The title label and the window caption get the same localized text.
            lblTitle.Text
                = Text
                = GetText("@Select Machine Part");
            btnMPSingle.Text = GetText("@Select");
            // Called after the button's text changes.
            btnMPSingle.ClearLayoutTexts();

            MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
            if (null == tag)
            {
                // With no selected item the label shows a space wrapped by SurroundWith_Parens,
                // keeping its height.
                lblMPSet_Single.Text = TextHelper.Space.SurroundWith_Parens();
                return;
            }

            MPJoseIndex ndxMP = LaneConfigurationLib.LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)tag._Index);
            LaneConfigurationLib.MachinePartCorrelationMapping mm = LaneConfigurationLib.LaneConfiguration.Instance().GetMPCorrelationMappingForIndex((int)(MPIndex)ndxMP);
            List<String> lstLabels = new List<string>();
            for (int n = 0; n < tag._CorrelationIndicesLastSelected.Count; ++n)
            {
                // Every stored index is turned into a label, but only the first is displayed:
                // stored [2] with label "B" for 2 gives "(B)".
                lstLabels.Add(mm.GetNameForIndex(tag._CorrelationIndicesLastSelected[n]));
            }
            if (lstLabels.Count > 0)
            {
                lblMPSet_Single.Text = lstLabels[0].SurroundWith_Parens();
            }
            else
            {
                lblMPSet_Single.Text = TextHelper.Space.SurroundWith_Parens();
            }
        }

        private String GetText(String sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        private Msg GetMsg(String sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetMsg(sKeyFormat, args);
        }

        /// <summary>
        /// Returns true when the current entry is acceptable and stores the same result in
        /// _SelectionValid. With no selected item it hides the status and returns false, leaving
        /// _SelectionValid unchanged.
        /// </summary>
        private bool UpdateStatus_SingleMP()
        {
            bool bError = false;
            // ReSharper disable once CoVariantArrayConversion
            MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
            if (tag == null)
            {
                lblStatusMP._ShowText = ShowMode.Hidden;
                return false;
            }
            MPJoseIndex ndxMP = LaneConfigurationLib.LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)tag._Index);
            // The status is hidden first, so an earlier error disappears once the input becomes
            // valid.
            lblStatusMP._ShowText = ShowMode.Hidden;
            bool bUseCorrelationLabelSelection = HasCorrelationLabelMapping(ndxMP);
            if (bUseCorrelationLabelSelection)
            {
                // A mapped part is an error only when no correlation index has been chosen yet.
                if (tag._CorrelationIndicesLastSelected.Count == 0)
                {
                    lblStatusMP.Text = GetText("@No Entries");
                    bError = true;
                    lblStatusMP._ShowText = ShowMode.Visible;
                }
            }
            else
            {
                // Unmapped parts reuse the number entry's own last validation result and show its
                // message.
                if (txtMachinePartNums._LastValidationResult.IsError())
                {
                    lblStatusMP.Text = txtMachinePartNums._LastValidationResult._Text;
                    lblStatusMP._ShowText = ShowMode.Visible;
                    bError = true;
                }
            }
            if (bError)
            {
                _SelectionValid = false;
            }
            else
            {
                _SelectionValid = true;
            }
            return !bError;
        }

        private void Event_TextInput_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on each change of the entry's inner text box, including the clear-then-set
                // resets.
                UpdateStatus_SingleMP();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void UpdateDisplayText()
        {
            // Shows the selected part's chosen correlation label, using the same rules as the end
            // of ReSetText.
            MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
            if (tag == null)
            {
                lblMPSet_Single.Text = TextHelper.Space.SurroundWith_Parens();
                return;
            }
            MPJoseIndex ndxMP = LaneConfigurationLib.LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)tag._Index);

            // Looks up the label names through the configuration's correlation mapping for this
            // part's Jose index.
            LaneConfigurationLib.MachinePartCorrelationMapping mm = LaneConfigurationLib.LaneConfiguration.Instance().GetMPCorrelationMappingForIndex((int)(MPIndex)ndxMP);
            List<String> lstLabels = new List<string>();
            for (int n = 0; n < tag._CorrelationIndicesLastSelected.Count; ++n)
            {
                lstLabels.Add(mm.GetNameForIndex(tag._CorrelationIndicesLastSelected[n]));
            }
            if (lstLabels.Count > 0)
            {
                lblMPSet_Single.Text = lstLabels[0].SurroundWith_Parens();
            }
            else
            {
                lblMPSet_Single.Text = TextHelper.Space.SurroundWith_Parens();
            }
        }

        private void Event_btnMPSingle_Click(object sender, EventArgs e)
        {
            try
            {
                MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
                if (tag == null) return;
                MPJoseIndex ndxMP = LaneConfigurationLib.LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)tag._Index);
                FormBMIDSubsetSelector.Settings settings = new FormBMIDSubsetSelector.Settings();
                // Copies the part's label mapping into the selector settings so the dialog can
                // list every label.
                foreach (KeyValuePair<int, string> kvp in GetCorrelationLabelMapping(ndxMP))
                    settings._BMIDLabelByMPValue.Add(kvp.Key, kvp.Value);
                using (FormBMIDSubsetSelector dlgBMIDSelect = new FormBMIDSubsetSelector(settings))
                {
                    DialogResult dres = dlgBMIDSelect.ShowDialog(this);

                    // Only OK replaces the stored indices; on cancel the earlier choice and status
                    // stay as they were.
                    if (dres == DialogResult.OK)
                    {
                        tag._CorrelationIndicesLastSelected.Clear();
                        var hs_IntInt = dlgBMIDSelect.GetSelection();
                        // The keys of the returned selection become the stored correlation
                        // indices, and the value getter returns the first of them.
                        tag._CorrelationIndicesLastSelected.AddRange(hs_IntInt.Keys);
                        UpdateDisplayText();
                        UpdateStatus_SingleMP();
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                // Only Cancel and the default button are handled. Any other button throws
                // IllegalDefaultCase, which goes to the catch below.
                switch (e.ButtonClicked)
                {
                    case ControlButton.btnCANCEL:
                        OnCancel();
                        break;

                    case ControlButton.btnDEFAULT:
                        OnOK();
                        break;

                    case ControlButton.btnMODE:
                    case ControlButton.btnEDIT:
                    case ControlButton.btnOPTIONS:
                    case ControlButton.btnFIRST:
                    case ControlButton.btnLAST:
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // ReSharper disable once InconsistentNaming
        protected virtual void OnOK()
        {
            // Validates again before closing, but still closes with OK when the entry is invalid;
            // callers see that as _SelectionValid false and a value of 0.
            UpdateStatus_SingleMP();
            DialogResult = DialogResult.OK;
        }

        // ReSharper disable once InconsistentNaming
        protected virtual void OnCancel()
        {
            // Marks the selection invalid so a cancelled dialog reads back a value of 0.
            _SelectionValid = false;
            DialogResult = DialogResult.Cancel;
        }

        private void Event_cmbMachinePart_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
                // Assumes a selected item; a null tag would be caught and passed to the handler
                // below.
                MPNormalIndex ndxMP = (MPNormalIndex) tag._Index;
                groupSingleMachinePart.SuspendLayout();
                if (((MPIndex)ndxMP).IsValid)
                {
                    LaneConfigurationLib.LaneConfiguration cfg = LaneConfigurationLib.LaneConfiguration.Instance();
                    MPJoseIndex ndxJose = cfg.MPJoseIndex(ndxMP);
                    // The range runs from 1 to the part's correlation count, for example 1..8 for
                    // a count of 8.
                    int nMax = cfg.GetCorrelationCount(ndxJose);
                    int nMin = 1;
                    // The limit on outfeed MPs2 which only appear in the data when sequential mode is enabled
                    if(3 == (int)(MPIndex)ndxJose && cfg.OutfeedTransferSequential)
                    {
                        // For Jose index 3 with sequential outfeed transfer, the range is shifted
                        // by the count of Jose index 2. Counts of 4 for index 3 and 6 for index 2
                        // give 7..10.
                        int nExtra = cfg.GetCorrelationCount((MPJoseIndex)2);
                        nMin += nExtra;
                        nMax += nExtra;
                    }
                    txtMachinePartNums._Min = nMin;
                    txtMachinePartNums._Max = nMax;
                    // Each selection change resets the entry to 1.
                    txtMachinePartNums._InputText = Misc.Text.Number.Format(1);
                    // This line is added because we want to trigger the text changed event.
                    String sValue = txtMachinePartNums._InputText;
                    txtMachinePartNums._InputText = "";
                    txtMachinePartNums._InputText =  sValue;
                    // The range label reads like "(1..8)" and follows the same min and max as the
                    // entry.
                    lblMPRange.Text = GetText("@{0}..{1}", nMin, nMax).SurroundWith_Parens();
                    UpdateDisplayText();
                    UpdateStatus_SingleMP();
                    // Runs last, once the range, label and status reflect the new part.
                    UpdateControlsVisible();
                    groupSingleMachinePart.ResumeLayout();
                }
                else
                {
                    // An invalid index empties both labels, and UpdateControlsVisible then decides
                    // which controls stay visible.
                    lblMPRange.Text = "";
                    lblMPSet_Single.Text = "";
                    UpdateControlsVisible();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // ReSharper disable once InconsistentNaming
        protected override void Dispose(bool disposing)
        {
            // The disposed flag keeps the controls from being disposed twice on repeated calls,
            // while the base Dispose still runs every time.
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (lblTitle != null) lblTitle.Dispose();
                    if (groupSingleMachinePart != null) groupSingleMachinePart.Dispose();
                    if (tlSingleMP != null) tlSingleMP.Dispose();
                    if (lblStatusMP != null) lblStatusMP.Dispose();
                    if (btnMPSingle != null) btnMPSingle.Dispose();
                    if (lblMPSet_Single != null) lblMPSet_Single.Dispose();
                    if (lblMPRange != null) lblMPRange.Dispose();
                    if (cmbMachinePart != null) cmbMachinePart.Dispose();
                    if (txtMachinePartNums != null) txtMachinePartNums.Dispose();
                    if (keypad != null) keypad.Dispose();
                    if (ucControlButtons != null) ucControlButtons.Dispose();
                }

                disposed = true;
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set once the first Dispose call has released the controls.
        /// </summary>
        private bool disposed;
        
        private PTransLabelV2 lblTitle;
        private PTransGroupBox groupSingleMachinePart;
        private PTransTableLayoutPanel tlSingleMP;
        private PTransLabelV2 lblStatusMP;
        private PTransTextButtonV2 btnMPSingle;
        private PTransLabelV2 lblMPSet_Single;
        private PTransLabelV2 lblMPRange;
        private PTransComboBox cmbMachinePart;
        private ucValidatedNumberEntry txtMachinePartNums;
        private KeypadControl keypad;
        private ucTransControlButtonStrip ucControlButtons;
    }
}
