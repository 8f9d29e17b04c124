/*
 * Lets the user pick two part programs from the list supplied by the inspection manager and stores
 * the pair in the lane configuration. The constructor fills the localized text, loads the program
 * list, builds both combo boxes from the stored IDs, then refreshes the display. Each selection
 * change re-runs UpdateDisplay: Undo is enabled when a selection differs from the stored
 * configuration, OK only when it also passes SettingsOK, and the status label shows while the pair
 * is invalid. Undo rebuilds the boxes from the configuration; OK logs and saves any change, then
 * calls Configure on Lane_GUI_ExtendedIO.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LaneConfigurationLib;
using static Logging.Log;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmRemotePartProgramSwitching : PopupDialogLib.PShadowForm
    {
        #region fields

        /// <summary>
        /// Localized strings keyed by "@" names; SetText fills it and GetText reads it, so a key
        /// must be added before ReSetText or ApplyLaneConfig look it up.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Combo box index equals list index plus one, because index 0 in both boxes holds the "no
        /// part program" entry.
        /// </summary>
        private List<PartProgramDescriptor> PartPrograms = new List<PartProgramDescriptor>();

        #endregion fields

        /// <summary>
        /// constructor
        /// </summary>
        public frmRemotePartProgramSwitching()
        {
            // The order matters: SetText must run before ApplyLaneConfig, whose unselected entry
            // is named through GetText, and getPartPrograms must fill the list before the boxes
            // are built. UpdateDisplay comes last because it reads SelectedItem, which is set only
            // by ApplyLaneConfig.
            try
            {
                InitializeComponent();

                SetText();

                getPartPrograms();
                ApplyLaneConfig();

                UpdateDisplay();

                new MoveHandle(lblTitle, System.Drawing.Color.Red);
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true; otherwise
                // construction ends with whatever steps had completed.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Placement runs after base.OnLoad so it uses the form's final width and height.
            DoLayout();
        }

        private void DoLayout()
        {
            LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
        }

        /// <summary>
        /// do stuff here to take lane config values and place in all gui components
        /// </summary>
        private void ApplyLaneConfig()
        {
            // Handlers are detached so that clearing and refilling the boxes does not call
            // UpdateDisplay while SelectedItem is null, which would throw when the selected
            // descriptor is read.
            cmbPartProgramOne.SelectedIndexChanged -= new EventHandler(Event_cmbPartProgramOne_SelectedIndexChanged);
            cmbPartProgramTwo.SelectedIndexChanged -= new EventHandler(Event_cmbPartProgramTwo_SelectedIndexChanged);

            try
            {
                var P1 = LaneConfiguration.Instance().ProgramOnePartID;
                var P2 = LaneConfiguration.Instance().ProgramTwoPartID;

                // Entry with an undefined ID; it sits at index 0 and stays selected whenever the
                // stored ID matches no listed program.
                var unselected = new PartProgramDescriptor(GetText("@No Part Program Selected"), PartProgramID.Undefined);

                cmbPartProgramOne.Items.Clear();
                cmbPartProgramTwo.Items.Clear();

                cmbPartProgramOne.Items.Add(new SelectionItem(this, unselected));
                cmbPartProgramTwo.Items.Add(new SelectionItem(this, unselected));

                var sel1 = 0;
                var sel2 = 0;

                // Both boxes get every program in the same order. Example: list [A, B, C] with P1
                // equal to B's ID gives sel1 = 1 + 1 = 2. If several programs share an ID, the
                // last match wins.
                for (var i = 0; i < PartPrograms.Count; i++)
                {
                    cmbPartProgramOne.Items.Add(new SelectionItem(this, PartPrograms[i]));
                    cmbPartProgramTwo.Items.Add(new SelectionItem(this, PartPrograms[i]));

                    if (PartPrograms[i]._ID.Value == P1)
                    {
                        sel1 = i + 1;
                    }
                    if (PartPrograms[i]._ID.Value == P2)
                    {
                        sel2 = i + 1;
                    }
                }

                cmbPartProgramOne.SelectedIndex = sel1;
                cmbPartProgramTwo.SelectedIndex = sel2;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }

            // Reattached after the try/catch so the boxes react to user changes again even when
            // filling failed and the exception was swallowed.
            cmbPartProgramOne.SelectedIndexChanged += new EventHandler(Event_cmbPartProgramOne_SelectedIndexChanged);
            cmbPartProgramTwo.SelectedIndexChanged += new EventHandler(Event_cmbPartProgramTwo_SelectedIndexChanged);
        }

        /// <summary>
        /// Combo box item wrapping one descriptor; the box shows its ToString. The same descriptor
        /// objects are shared by both boxes.
        /// </summary>
        class SelectionItem
        {
            public readonly PartProgramDescriptor _PPD;

            private readonly frmRemotePartProgramSwitching _Owner;

            public SelectionItem(frmRemotePartProgramSwitching owner, PartProgramDescriptor ppd)
            {
                _Owner = owner;
                _PPD = ppd;
            }

            public override string ToString()
            {
                // The undefined entry shows only its name; real programs use the descriptor's own
                // ToString.
                return _PPD._ID.IsUndefined() ? _PPD._Name : _PPD.ToString();
            }
        }

        private void getPartPrograms()
        {
            try
            {
                // Replaces the list; if the call fails and the exception is swallowed, the list
                // stays empty and each box holds only the unselected entry.
                PartPrograms = InspectionManagerLib.InspectionManager.Instance().ListPartProgramDescriptors();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        #region text

        /// <summary>
        /// the custome text is defined here
        /// </summary>
        private void SetText()
        {
            m_text.Add("@No Part Program Selected", Str.No_Part_Program_Selected.Dflt);
            m_text.Add("@Part Program {0}", Str.Part_Program_R0.Index);
            m_text.Add("@Please select two different part programs.", Str.Please_select_two_different_part_programs_.Dflt);
            m_text.Add("@Remote Part Program Switching Setup", Str.Remote_Part_Program_Switching_Setup.Dflt);
            m_text.Add("@Select Part Program", Str.Select_Part_Program.Dflt);

            // Applies the strings just registered to the controls.
            ReSetText();
        }

        /// <summary>
        /// re set all of the text so laguages can be changed dynamically
        /// </summary>
        private void ReSetText()
        {
            // Chained assignment sets both the title label and the form caption.
            lblTitle.Text = Text = GetText("@Remote Part Program Switching Setup");
            cmbPartProgramOne.Text = GetText("@Select Part Program");
            cmbPartProgramTwo.Text = GetText("@Select Part Program");

            // The {0} placeholder receives 1 or 2 so each caption names its slot.
            lblCaptPP1.Text = GetText("@Part Program {0}", Selmerix.Localization.Arg.N(1));
            lblCaptPP2.Text = GetText("@Part Program {0}", Selmerix.Localization.Arg.N(2));

            // The text never changes here; UpdateStatusDisplay only toggles its visibility.
            lblStatus.Text = GetText("@Please select two different part programs.");
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        #endregion text

        /// <summary>
        /// enable or disable the undo button based on change and the ok button
        /// based on the changes being ok, ie correct
        /// </summary>
        private void SetUndoAndOkEnable()
        {
            try
            {
                // Undo depends only on a difference from the stored IDs, OK also needs SettingsOK.
                // Example: two valid, distinct programs that already match the configuration leave
                // both buttons disabled.
                var chgOk = changesMade();
                ucControlButtons.EnableButton(ControlButton.Undo, chgOk);
                ucControlButtons.EnableButton(ControlButton.OK, chgOk && SettingsOK());
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        protected virtual void OnCancel()
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        protected virtual void OnUndo()
        {
            try
            {
                // Restores the selections from the stored IDs; UpdateDisplay is called explicitly
                // because the change handlers are detached while the boxes are rebuilt.
                ApplyLaneConfig();
                UpdateDisplay();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// These properties cast SelectedItem to SelectionItem, so they require an item to be
        /// selected; a null SelectedItem throws here.
        /// </summary>
        private PartProgramDescriptor _SelectedPartProgram1
        {
            get
            {
                return (((SelectionItem)(cmbPartProgramOne.SelectedItem))._PPD);
            }
        }
        private PartProgramDescriptor _SelectedPartProgram2
        {
            get
            {
                return (((SelectionItem)(cmbPartProgramTwo.SelectedItem))._PPD);
            }
        }
        private PartProgramID _ProgramOnePartID
        {
            get
            {
                return (_SelectedPartProgram1._ID);
            }
        }
        private PartProgramID _ProgramTwoPartID
        {
            get
            {
                return (_SelectedPartProgram2._ID);
            }
        }
        /// <summary>
        /// save data in lane config if ok
        /// </summary>
        protected virtual void OnOK()
        {
            try
            {
                // Entries are collected first so the configuration is written only when at least
                // one slot changed.
                var logList = new LogEntryList(LogType.Change);

                if (LaneConfiguration.Instance().ProgramOnePartID != _ProgramOnePartID.Value)
                {
                    var Msg = Selmerix.Localization.Msg.S(Str.Remote_Part_Switching_Program_R0_changed_to_R1_.Dflt, Selmerix.Localization.Arg.N(1), (Name)_SelectedPartProgram1._Name);
                    logList.add(0, Msg);
                    TraceLine(Msg.ToEnglishString());
                }

                if (LaneConfiguration.Instance().ProgramTwoPartID != _ProgramTwoPartID.Value)
                {
                    var Msg = Selmerix.Localization.Msg.S(Str.Remote_Part_Switching_Program_R0_changed_to_R1_.Dflt, Selmerix.Localization.Arg.N(2), (Name)_SelectedPartProgram2._Name);
                    logList.add(0, Msg);
                    TraceLine(Msg.ToEnglishString());
                }

                // The log is written, then both IDs are set and saved together; with no change the
                // configuration is left untouched.
                if (logList.Entries.Count > 0)
                {
                    Logging.Log.write(logList);
                    LaneConfiguration.Instance().ProgramOnePartID = _ProgramOnePartID.Value;
                    LaneConfiguration.Instance().ProgramTwoPartID = _ProgramTwoPartID.Value;
                    LaneConfiguration.Instance().Save();
                }

                // Configure runs whether or not anything was saved, before the form closes with
                // OK.
                Lane_GUI_ExtendedIO.Instance().Configure();

                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// update the display to account for changes in the state of things
        /// </summary>
        private void UpdateDisplay()
        {
            // SetEnable first, then the status label, then the buttons, which both read the
            // current selections.
            SetEnable();
            UpdateStatusDisplay();
            SetUndoAndOkEnable();
        }

        /// <summary>
        /// enable or disable the selection ctrls
        /// </summary>
        private void SetEnable()
        {
            // The selection controls are always enabled here.
            var enable = true;

            cmbPartProgramOne.Enabled = enable;
            cmbPartProgramTwo.Enabled = enable;
            lblCaptPP1.Enabled = enable;
            lblCaptPP2.Enabled = enable;
        }

        /// <summary>
        /// see if the current settings reflect any changes
        /// in the cmb boxes
        /// </summary>
        /// <returns></returns>
        private bool changesMade()
        {
            // Compares each stored ID with the Value of the selected ID; either slot differing
            // counts as a change.
            if (LaneConfiguration.Instance().ProgramOnePartID != _ProgramOnePartID.Value)
                return true;
            if (LaneConfiguration.Instance().ProgramTwoPartID != _ProgramTwoPartID.Value)
                return true;
            return false;
        }

        private void UpdateStatusDisplay()
        {
            //if the settings are not ok, show the status line
            lblStatus.Visible = !SettingsOK();
        }

        private bool SettingsOK()
        {
            try
            {
                // Both boxes hold items wrapping the same descriptor objects, including the shared
                // unselected entry, so choosing the same row in each makes the two selections
                // equal.
                var same = _SelectedPartProgram1 == _SelectedPartProgram2;
                var twoGoodPrograms = _SelectedPartProgram1._ID.IsProperPartProgram()
                    && _SelectedPartProgram2._ID.IsProperPartProgram();

                // Valid only for two proper programs that differ. Example: both boxes at index 0
                // gives same = true and fails; programs A and B in the two slots passes.
                return !same && twoGoodPrograms;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
                // A handled exception counts as invalid, so OK stays disabled and the status label
                // shows.
                return false;
            }
        }

        private void Event_cmbPartProgramOne_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every selection change refreshes the status label and both buttons.
                UpdateDisplay();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_cmbPartProgramTwo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateDisplay();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private static void TraceLine(string fmt, params object[] args)
        {
            // Prints only when the part program switching trace flag is set.
            TraceLine(TracingFlags.PART_PROGRAM_SWITCHING, fmt, args);
        }

        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            // Passing ALL always prints because of the check below.
            TraceLine(TracingFlags.ALL, fmt, args);
        }

        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // Output is tagged "RPPS" and written when the given flags are set or the flags equal
            // ALL.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ALL)
                DebugOut.TraceLine("RPPS", fmt, args);
        }

        /// <summary>
        /// handler for the ok, cancel and undo buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;
                    case ControlButton.OK:
                        OnOK();
                        break;
                    case ControlButton.Undo:
                        OnUndo();
                        break;
                    default:
                        // Any other button value throws, and the catch below hands it to the
                        // default handler.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
    }
}
