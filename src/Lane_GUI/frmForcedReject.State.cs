/*
 * Keeps the forced-reject dialog's controls in step with the shared ForcedRejectConfiguration.
 * LoadStates picks one ForcedRejectSaveState by the selected reject mode and copies it into the
 * combos, check boxes and number entries, and SaveStates copies the controls back into the state
 * for that mode. The constructor fills the mode combo before the frequency combo, wires handlers,
 * then loads the saved state. Several refresh methods are wrapped by Suspender fields; while
 * suspended they only mark a hit and return. Correlation machine parts store their values as an
 * "L"-prefixed label list, and other parts store the raw entry text.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using RemoteClassLib;
using ModelViewLib;

using InspectionManagerLib;
using ImageLib;
using LimitsLib;

using GUIElementsLib;
using BackgroundProgressHandling;
using ISpecSharedMemory_GUI;
using Selmerix.Localization;
using Misc.UtilityClasses;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Enumerations;
using PopupDialogLib;
using IntellispecResources.Themes;

using System.Linq;
using static LidorSystems.IntegralUI.Lists.TreeView;
using LaneConfigurationLib;

namespace Lane_GUI
{
    public partial class frmForcedReject : PopupDialogLib.PShadowForm, IView
	{
        /// <summary>
        /// Null when no valid machine part is selected; otherwise indexes
        /// SingleMachinePartSaveState by the selected part's Jose index cast to int through
        /// MPIndex.
        /// </summary>
        private ForcedRejectSaveState _SelectedSingleMachinePartSaveState
        {
            get
            {
                MPJoseIndex ndx = _SelectedSingleMachinePart;
                if (!((MPIndex)ndx).IsValid) return null;
                else return this.forcedRejectConfiguration.SingleMachinePartSaveState[(int)(MPIndex)ndx];
            }
        }
        private MPJoseIndex _SelectedSingleMachinePart
        {
            get
            {
                // An empty selection, or an item that is not a MachinePartInfoTag, yields
                // InvalidIndex, which makes _SelectedSingleMachinePartSaveState return null.
                MachinePartInfoTag tag = cmbMachinePart.SelectedItem as MachinePartInfoTag;
                if (tag == null) return MPJoseIndex.InvalidIndex;
                return tag._JoseIndex;
            }
        }

        private RejectFrequency _SelectedRejectFrequency
        {
            get
            {
                // With no selection this falls back to EveryPointOnThisMachinePart, so callers
                // always get a usable frequency.
                if (cmbRejectFrequency.SelectedIndex < 0) return RejectFrequency.EveryPointOnThisMachinePart;
                return (RejectFrequency)cmbRejectFrequency.SelectedItem;
            }
        }

        private RejectMode _SelectedRejectMode
        {
            get
            {
                // Same fallback pattern: no selection is treated as AnyMachinePart.
                if (cmbRejectMode.SelectedIndex < 0) return RejectMode.AnyMachinePart;
                return (RejectMode)cmbRejectMode.SelectedItem;
            }
        }

        private static int _NumberOfMachineParts
        {
            get
            {
                // Read from the lane configuration on every access, so a configuration change is
                // seen without caching.
                return LaneConfiguration.Instance().NumberOfMachineParts;
            }
        }
        #region to private colors
        private Color WarningForeColor
        {
            get
            {
                Theme selected = ThemesManagerV2.Instance().SelectedTheme;
                // Dark gets a brighter amber; Classic, Default and any other theme share the
                // darker one. The constructor reads this once and applies it as a forced fore
                // color.
                switch (selected)
                {
                    case Theme.Dark:
                        return Color.FromArgb(212, 167, 0);
                    case Theme.Classic:
                    case Theme.Default:
                    default:
                        return Color.FromArgb(206, 134, 0);
                }
            }
        }
        private Color ErrorForeColor
        {
            get
            {
                Theme selected = ThemesManagerV2.Instance().SelectedTheme;
                // Dark uses the themed critical red; every other theme gets plain red.
                switch (selected)
                {
                    case Theme.Dark:
                        return Misc.GUI.ThemesHelper.PelbezoCriticalDefaultsRed;
                    case Theme.Classic:
                    case Theme.Default:
                    default:
                        return Color.Red;
                }
            }
        }
        #endregion

        private bool _RejectionIsStarted
        {
            // There is no separate started flag: rejection counts as started exactly while the
            // Start/Stop toggle button is pressed.
            get { return this.btnStartStop._IsPressed; }
        }

        readonly StrDict m_text = new StrDict();

        readonly LanguageListener m_languageListener = new LanguageListener();
        readonly MachinePartConfigurationListener m_machinePartConfigurationListener = new MachinePartConfigurationListener();
        readonly OnlineStateListener m_onlineStateListener = new OnlineStateListener();

        /// <summary>
        /// 500 is only the initial capacity; the queue grows past it if more messages are enqueued.
        /// </summary>
        System.Collections.Generic.Queue<LineMsg> m_recordedLineMessages = new System.Collections.Generic.Queue<LineMsg>(500);
        readonly List<SamplingInspectionInfo> m_SamplingInspectionList = new List<SamplingInspectionInfo>();

        /// <summary>
        /// Captured once when the form is built; every load and save in this class goes through
        /// this configuration object.
        /// </summary>
        private ForcedRejectConfiguration forcedRejectConfiguration = LaneConfiguration.Instance().ForcedRejectConfiguration;
        /// <summary>
        /// Starts true and is cleared at the start of LoadStates.
        /// </summary>
        private bool m_mustLoadStates = true;
        private MPJoseIndex m_maxMPToSubstituteForUnknown = MPJoseIndex.InvalidIndex;

		#region Constructor


		public frmForcedReject()
		{

            this.m_popupManager = new PopupDialogLib.KeypadPopup.Manager(this);
            this.m_checkedListManager = new PopupDialogLib.FormCheckedList.Manager(this, null);
			m_nRejectors = LaneConfiguration.Instance().NumberOfRejecters;

            m_rejectorBeforeSensor = new RejectorBeforeSensor(this);

            // The suspenders must exist before any wrapped method runs, since LoadStates and the
            // UpdateControls calls below already go through them.
            m_suspendLayout = new Misc.UtilityClasses.Suspender(DoLayout);
            m_suspendSaveStates = new Misc.UtilityClasses.Suspender(SaveStates);
            m_suspendUpdateControlsEnabled = new Misc.UtilityClasses.Suspender(UpdateControlsEnabled);
            m_suspendUpdateControlsVisible = new Misc.UtilityClasses.Suspender(UpdateControlsVisible);
            m_suspendUpdateSamplingRejectableStatus = new Misc.UtilityClasses.Suspender(UpdateSamplingRejectableStatus);
            m_suspendRedisplayStatus = new Misc.UtilityClasses.Suspender(RedisplayStatus);
            m_suspendRestoreImplicitStates = new Misc.UtilityClasses.Suspender(RestoreStatesThatWereImplicit);
            m_suspendSetImplicitStates = new Misc.UtilityClasses.Suspender(SetImpliedStates);
            this.SuspendLayout();
            // Paired with EndUpdate and ResumeLayout at the end of the constructor so the many
            // control changes in between are applied as one update.
            BeginUpdate();

            InitializeComponent();

            // The table has three rows per machine part: row 3i holds the check box, number entry
            // and range label, row 3i+1 the sets label and combined button, row 3i+2 the status
            // label. For part 2 that is rows 6, 7 and 8.
            this.m_machinePartControls = this.InitializeMachinePartTable();

            m_chkMachineParts = new PopupDialogLib.PTransCheckBoxV2[4];
            m_txtMachineParts = new PopupDialogLib.ucValidatedNumberEntry[4];
            m_lblMachinePartRanges = new PopupDialogLib.PTransLabelV2[4];
            m_btnsMPCombined = new PopupDialogLib.PTransTextButtonV2[4];
            m_lblMPSets = new PopupDialogLib.PTransLabelV2[4];
            m_lblMPStatus0 = new PopupDialogLib.PTransLabelV2[4];
            // Four parts are assumed here; every per-part array in this class has exactly four
            // entries.
            for (int i = 0; i < 4; i++)
            {
                m_chkMachineParts[i] = (PopupDialogLib.PTransCheckBoxV2)m_machinePartControls[3 * i, 0];
                m_txtMachineParts[i] = (PopupDialogLib.ucValidatedNumberEntry)m_machinePartControls[3 * i, 1];
                m_lblMachinePartRanges[i] = (PopupDialogLib.PTransLabelV2)m_machinePartControls[3 * i, 2];
                m_lblMPSets[i] = (PopupDialogLib.PTransLabelV2)m_machinePartControls[3 * i + 1, 1];
                m_btnsMPCombined[i] = (PopupDialogLib.PTransTextButtonV2)m_machinePartControls[3 * i + 1, 2];
                m_lblMPStatus0[i] = (PopupDialogLib.PTransLabelV2)m_machinePartControls[3 * i + 2, 0];
            }

			//Attach to keypads
            m_popupManager.SetKeypadSettingsForControls(BasicNumberStyle.FormatWholeNumberString, this.txtMachinePartNums);
            // Count and interval entries get the zero-or-unsigned keypad format, matching the
            // FormatString those entries receive in InitializeComponent.
            m_popupManager.SetKeypadSettingsForControls(BasicNumberStyle.FormatZeroOrUnsignedIntegerString, this.txtCount, this.txtIntervalBetweenParts);
            m_popupManager.SetKeypadSettingsForControls(BasicNumberStyle.FormatZeroOrUnsignedIntegerString, this.m_txtMachineParts);
            this.m_popupManager.Register(null, this.m_txtMachineParts);
			this.m_popupManager.Register(null, this.txtMachinePartNums, this.txtCount, this.txtIntervalBetweenParts);

            m_rbRejectors = new PopupDialogLib.PTransRadioButton[] { this.rbRejector0,this.rbRejector1,this.rbRejector2,this.rbRejector3};


			//Initialize defaults coming from the Current configuration...
            InitTags();
            txtCount.Enabled = true;
			chkIntervalBetweenParts.Checked = false;
            this.txtIntervalBetweenParts.Enabled = false;
            // Seeded from configuration; SaveStates writes the check box back to
            // RejectAtPartComplete.
            this.chkForcedRejectPartComplete.Checked = this.forcedRejectConfiguration.RejectAtPartComplete;

            ReSetupMachineParts();
			// The mode combo must be filled first: SetupFrequencyCombo casts
			// cmbRejectMode.SelectedItem, and unboxing a null selection to RejectMode would throw.
			SetupModeCombo();
			SetupFrequencyCombo();
			ReSetupRejectors();

            InitTabStops();
            ConfigureForcedRejectPartComplete(); // This method must be after InitTabStops

            // Read once here, so the colors follow the theme that is active when the form is
            // constructed.
            Color warningForeColor = this.WarningForeColor;
            Color errorForeColor = this.ErrorForeColor;

            this.lblRejectWarning.SetForcedForeColor(warningForeColor);
            this.lblCombinedMPWarning.SetForcedForeColor(warningForeColor);
            this.lblInfo.SetForcedForeColor(warningForeColor);
            this.lblStatusMP.SetForcedForeColor(errorForeColor);
            for (int i = 0; i < m_lblMPStatus0.Length; i++)
            {
                m_lblMPStatus0[i].SetForcedForeColor(errorForeColor);
            }

            UpdateControlsEnabled();
			UpdateControlsVisible();

            // Handlers attached here do not see the defaults set above, but they do fire for the
            // values LoadStates writes below.
            InitEventHandlers();

			//Attach to remote commands
            RemoteClassLib.RemoteCommands.Instance().Attach(this);

            m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
            m_machinePartConfigurationListener.MachinePartConfigurationChanged += this.Event_MachinePartConfigurationChanged;
            m_onlineStateListener.OnLineStateChanged += Event_OnLineStateChanged;

            // Runs after all handlers and listeners are attached, so restoring the saved state
            // drives the same update paths as user edits.
            this.LoadStates();

            this.EndUpdate();
            SetText();
            this.ResumeLayout();
            new Misc.GUI.MoveHandle(this.lblTitle, System.Drawing.Color.Red);
        }
        #endregion

        /// <summary>
        /// Rebuilds the frequency list: EveryPointOnThisMachinePart and EveryXPoints are always
        /// offered, EveryXMachineParts only when the mode is not SamplingInspections, and values
        /// marked NotDisplayedAsUserSelectable never. The selection is always reset to
        /// EveryPointOnThisMachinePart.
        /// </summary>
        private void SetupFrequencyCombo()
        {
            this.cmbRejectFrequency.Items.Clear();
            // Detached for the refill and default selection below, then reattached at the end, so
            // rebuilding does not run the frequency-change handler.
            this.cmbRejectFrequency.SelectedIndexChanged -= Event_cmbRejectFrequency_SelectedIndexChanged;

            bool allow;
            foreach (Enum item in System.Enum.GetValues(typeof(RejectFrequency)))
            {
                if (item.EnumGetItemAttribute<NotDisplayedAsUserSelectableAttribute>() == null)
                {
                    allow = false;
                    if ((RejectFrequency) item == RejectFrequency.EveryPointOnThisMachinePart) allow = true;
                    else if ((RejectFrequency) item == RejectFrequency.EveryXPoints) allow = true;
                    else if ((RejectFrequency) item == RejectFrequency.EveryXMachineParts && (RejectMode)this.cmbRejectMode.SelectedItem != RejectMode.SamplingInspections) allow = true;
                    if (allow) this.cmbRejectFrequency.Items.Add(item);
                }
            }

            this.cmbRejectFrequency.SelectedItem = RejectFrequency.EveryPointOnThisMachinePart;
            this.cmbRejectFrequency.SelectedIndexChanged += Event_cmbRejectFrequency_SelectedIndexChanged;
        }

        /// <summary>
        /// Rebuilds the mode list: AnyMachinePart always, SingleMachinePart with correlation,
        /// CombinedMachineParts with correlation and more than one machine part,
        /// SamplingInspections when sampling logic and inspection sampling are both enabled.
        /// </summary>
        private void SetupModeCombo()
        {
            this.cmbRejectMode.SelectedIndexChanged -= Event_cmbRejectMode_SelectedIndexChanged;

            bool hasCorrelation = HasCorrelation();
            bool hasMultipleMP = frmForcedReject._NumberOfMachineParts > 1;
            bool hasSamplingInspections; hasSamplingInspections = LaneConfigurationLib.LaneConfiguration.Instance().IsSamplingLogicEnabled() && LaneConfigurationLib.LaneConfiguration.Instance().InspectionSamplingEnabled;

            this.cmbRejectMode.Items.Clear();

            bool allow;
            foreach (Enum item in System.Enum.GetValues(typeof(RejectMode)))
            {
                if (item.EnumGetItemAttribute<NotDisplayedAsUserSelectableAttribute>() == null)
                {
                    allow = false;
                    if ((RejectMode)item == RejectMode.CombinedMachineParts && hasCorrelation && hasMultipleMP) allow = true;
                    else if ((RejectMode)item == RejectMode.SingleMachinePart && hasCorrelation) allow = true;
                    else if ((RejectMode)item == RejectMode.SamplingInspections && hasSamplingInspections) allow = true;
                    else if ((RejectMode)item == RejectMode.AnyMachinePart) allow = true;
                    if (allow && !this.cmbRejectMode.Items.Contains(item)) this.cmbRejectMode.Items.Add(item);   // once a mode: its other names give it again
                }                
            }

            if (this.cmbRejectMode._AutoSizeMode != ComboBoxSizeMode._DoNotResize)
            {
                this.cmbRejectMode.SizeToContent(this.cmbRejectMode._AutoSizeMode);
            }

            // A saved SamplingInspections mode that is no longer available is downgraded in the
            // configuration itself, not just in the combo.
            if (this.forcedRejectConfiguration.CurrentRejectMode == RejectMode.SamplingInspections && !hasSamplingInspections)
            {
                forcedRejectConfiguration.CurrentRejectMode = RejectMode.AnyMachinePart;
            }
            this.cmbRejectMode.SelectedItem = forcedRejectConfiguration.CurrentRejectMode;
            // Any other saved mode missing from the list shows as AnyMachinePart, but the
            // configuration keeps the old mode until SaveStates runs. Example:
            // CombinedMachineParts saved on a lane that now has one machine part.
            if (this.cmbRejectMode.SelectedIndex < 0)
            {
                this.cmbRejectMode.SelectedItem = RejectMode.AnyMachinePart;
            }

            this.cmbRejectMode.SelectedIndexChanged += Event_cmbRejectMode_SelectedIndexChanged;
        }


        /// <summary>
        /// Copies one save state into the controls: the machine part, then frequency, count and
        /// interval, then the four per-part values, then the single-part values, and finally
        /// SetImpliedStates so correlation modes can override the interval just loaded.
        /// </summary>
        private void LoadSavedState(ForcedRejectSaveState State)
        {
            #region select the settings

            // Selects the combo row whose Jose index equals the saved SelectedMachinePart; if none
            // matches, the current selection is left unchanged.
            for (int i = 0; i < this.cmbMachinePart.Items.Count; i++ )
            {
                MPJoseIndex ndxJose = LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)i);
                if ((int)(MPIndex) ndxJose == forcedRejectConfiguration.SelectedMachinePart)
                {
                    this.cmbMachinePart.SelectedIndex = i;
                }
            }

            this.cmbRejectFrequency.SelectedItem = State._RejectFrequency;
            // A saved frequency that is no longer listed, such as EveryXMachineParts in sampling
            // mode, falls back to the first listed item.
            if (this.cmbRejectFrequency.SelectedIndex < 0) this.cmbRejectFrequency.SelectedIndex = 0;
            this.txtCount._InputText = Misc.Text.Number.Format(State._RejectCount);
            

            this.chkIntervalBetweenParts.Checked = State._UseIntervalBetweenParts;
            this.txtIntervalBetweenParts.Text = Misc.Text.Number.Format(State._IntervalBetweenParts);

            // The loop walks Jose indices from FirstIndex up to but not including EndIndex and
            // uses each as an array index, so that range must fit the four-entry arrays.
            for (MPJoseIndex ndxMPJose = MPJoseIndex.FirstIndex; (MPIndex)ndxMPJose < (MPIndex)MPJoseIndex.EndIndex; ndxMPJose++)
            {
                // Each combined button's Tag carries the MachinePartInfoTag that decides whether
                // the part is restored as a correlation label list or as plain text.
                MachinePartInfoTag tagTemp = (MachinePartInfoTag)this.m_btnsMPCombined[(int)(MPIndex)ndxMPJose].Tag;
                this.ApplySavedStateToMP(tagTemp, State.GetMPValue(ndxMPJose), m_txtMachineParts[(int)(MPIndex)ndxMPJose]);
                m_chkMachineParts[(int)(MPIndex)ndxMPJose].Checked = State.GetUseMPValue(ndxMPJose);
            }            

            MachinePartInfoTag tag = (MachinePartInfoTag)this.cmbMachinePart.SelectedItem;
            this.ApplySavedStateToMP(tag, State._SingleMPValues, this.txtMachinePartNums);
            this.SetImpliedStates();
            #endregion
        }

        /// <summary>
        /// Counterpart of SetImpliedStates: for the discrete frequencies EveryXMachineParts and
        /// EveryXPoints it reloads the interval check and value from the saved state for the
        /// current mode and part, and re-enables the interval entry.
        /// </summary>
        private void RestoreStatesThatWereImplicit()
        {
            if (m_suspendRestoreImplicitStates.Suspended)
            {
                m_suspendRestoreImplicitStates.MarkHit();
                return;
            }

            bool isDiscrete = (this._SelectedRejectFrequency == RejectFrequency.EveryXMachineParts || this._SelectedRejectFrequency == RejectFrequency.EveryXPoints);
            
            if (isDiscrete)
            {
                // GetState takes the mode plus the selected part's index; a null result leaves the
                // interval controls as they are.
                ForcedRejectSaveState state = forcedRejectConfiguration.GetState(_SelectedRejectMode, (int)(MPIndex)_SelectedSingleMachinePart);
                if (state != null)
                {
                    chkIntervalBetweenParts.Checked = state._UseIntervalBetweenParts;
                    txtIntervalBetweenParts.Text = Misc.Text.Number.Format(state._IntervalBetweenParts);
                    this.txtIntervalBetweenParts.Enabled = true;
                }
            }
        }

        /// <summary>
        /// When the selected filter contains at least one correlation inspection and the mode is
        /// CombinedMachineParts or SingleMachinePart, the interval option is forced off, zeroed and
        /// disabled.
        /// </summary>
        private void SetImpliedStates()
        {
            if (m_suspendSetImplicitStates.Suspended)
            {
                m_suspendSetImplicitStates.MarkHit();
                return;
            }

            int countCorrelation = this.CountCorrelationInspectionsInSelectedFilter();
            if (countCorrelation > 0)
            {
                if (this._SelectedRejectMode == RejectMode.CombinedMachineParts || this._SelectedRejectMode == RejectMode.SingleMachinePart)
                {
                    this.chkIntervalBetweenParts.Checked = false;
                    this.chkIntervalBetweenParts.Enabled = false;
                    this.txtIntervalBetweenParts.Text = Misc.Text.Number.Format(0);
                    this.txtIntervalBetweenParts.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns null unless the part has a non-empty correlation mapping and the saved text
        /// starts with "L(" and parses. Only the leading "L" is removed, so the parser receives the
        /// text from "(" onward. Parsed values are reduced to live, distinct ones.
        /// </summary>
        private List<int> GetInitialCorrelationValuesForSavedState(MPJoseIndex ndxMP, string sSaved)
        {
            List<int> aValues = null;
            Misc.Intellispec.CorrelationLabelUseMapping.SingleMapping mapping = InspectionManager.Instance().GetCorrelationLabelUseMapping(ndxMP);
            if (mapping != null && !mapping.IsEmpty && sSaved != null && sSaved.StartsWith("L("))
            {
                // Here, we have a correlation machine part
                sSaved = sSaved.Substring(1);
                List<int> aTry;
                if (mapping.TryParseLabelList(sSaved, "Unknown", out aTry))
                {
                    mapping.Filter_KeepOnlyLiveValuesRemoveDuplicates(aTry);
                    aValues = aTry;
                }
            }
            return aValues;
        }

        /// <summary>
        /// Produces the string stored per machine part: correlation parts give "L" followed by the
        /// label list of the last selected indices, and other parts give the entry's raw text. The
        /// loaders accept only text starting with "L(", so the round trip relies on the label list
        /// beginning with "(".
        /// </summary>
        private string ApplyMPToSavedState(MachinePartInfoTag tagMP, PopupDialogLib.ucValidatedNumberEntry txtEntry)
        {
            bool isCorrelation = (tagMP != null && HasCorrelationLabelMapping(tagMP._JoseIndex));
            if (isCorrelation)
            {
                // Here, we have a correlation machine part
                Misc.Intellispec.CorrelationLabelUseMapping.SingleMapping mapping = InspectionManagerLib.InspectionManager.Instance().GetCorrelationLabelUseMapping(tagMP._JoseIndex);

                return "L" + mapping.ValuesToLabelList(tagMP._CorrelationIndicesLastSelected, "Unknown");
            }
            return txtEntry._InputText;
        }

        /// <summary>
        /// Inverse of ApplyMPToSavedState. For a correlation part, parsed values are filtered into
        /// tag._CorrelationIndicesLastSelected and the text entry is not touched. Text without the
        /// "L(" prefix, or text that fails to parse, leaves the tag unchanged.
        /// </summary>
        private void ApplySavedStateToMP( MachinePartInfoTag tagMP, string sSerializedMPValues, PopupDialogLib.ucValidatedNumberEntry txtEntry)
        {
            bool isCorrelation = (tagMP != null && HasCorrelationLabelMapping(tagMP._JoseIndex));
            if (isCorrelation)
            {
                // Here, we have a correlation machine part
                string S = sSerializedMPValues;
                if (S != null && S.StartsWith("L("))
                {
                    S = S.Substring(1);
                    Misc.Intellispec.CorrelationLabelUseMapping.SingleMapping mapping = InspectionManagerLib.InspectionManager.Instance().GetCorrelationLabelUseMapping(tagMP._JoseIndex);

                    List<int> aTry;
                    if (mapping.TryParseLabelList(S, "Unknown", out aTry))
                    {
                        mapping.Filter_KeepOnlyLiveValuesRemoveDuplicates(aTry, tagMP._CorrelationIndicesLastSelected);
                    }
                }
            }
            else
            {
                // For a non-correlation part the saved text goes straight into the entry, which
                // then validates it like user input.
                txtEntry._InputText = sSerializedMPValues;
            }
        }

        /// <summary>
        /// Copies the controls into one save state, the reverse of LoadSavedState. The frequency is
        /// written only when one is selected, so a cleared combo keeps the previously saved value.
        /// </summary>
        private void SaveState(ForcedRejectSaveState State)
        {
            if (this.cmbRejectFrequency != null && this.cmbRejectFrequency.SelectedItem != null)
                State._RejectFrequency = (RejectFrequency) this.cmbRejectFrequency.SelectedItem;
            State._RejectCount = this.txtCount.GetValidInputAsInt(1);
            // The interval is saved only while its check box is visible and enabled. Values forced
            // by SetImpliedStates leave it disabled, so they never overwrite the user's own choice
            // that RestoreStatesThatWereImplicit later reloads.
            if (this.chkIntervalBetweenParts.Visible && this.chkIntervalBetweenParts.Enabled)
            {
                State._UseIntervalBetweenParts = this.chkIntervalBetweenParts.Checked;
                State._IntervalBetweenParts = this.txtIntervalBetweenParts.GetValidInputAsInt(1);
            }

            for (MPJoseIndex ndxMPJose = MPJoseIndex.FirstIndex; (MPIndex)ndxMPJose < (MPIndex)MPJoseIndex.EndIndex; ndxMPJose++)
            {
                MachinePartInfoTag tagTemp = (MachinePartInfoTag)this.m_btnsMPCombined[(int)(MPIndex)ndxMPJose].Tag;
                State.SetMPValue(ndxMPJose, ApplyMPToSavedState(tagTemp, m_txtMachineParts[(int)(MPIndex)ndxMPJose]));
                State.SetUseMPValue(ndxMPJose, m_chkMachineParts[(int)(MPIndex)ndxMPJose].Checked);
            }
            MachinePartInfoTag tag = (MachinePartInfoTag)this.cmbMachinePart.SelectedItem;
            State._SingleMPValues = this.ApplyMPToSavedState(tag, this.txtMachinePartNums);

        }

        /// <summary>
        /// Writes the current mode, rejector and part-complete flag into the configuration, then
        /// the controls into the save state belonging to that mode. While suspended it only records
        /// the hit, so the save can be replayed when the suspension ends.
        /// </summary>
        private void SaveStates()
        {
            if (m_suspendSaveStates.Suspended)
            {
                m_suspendSaveStates.MarkHit();
                return;
            }

            // With no mode selected nothing is saved at all, including the rejector and
            // part-complete flag.
            if (this.cmbRejectMode.SelectedItem == null) return;
            RejectMode mode = (this.cmbRejectMode.SelectedIndex >= 0) ? (RejectMode)this.cmbRejectMode.SelectedItem : RejectMode.AnyMachinePart;

            this.forcedRejectConfiguration.CurrentRejectMode = mode;
            this.forcedRejectConfiguration.SelectedRejector = GetCheckedRejector();
            this.forcedRejectConfiguration.RejectAtPartComplete = this.chkForcedRejectPartComplete.Checked;

            ForcedRejectSaveState state;
            switch (mode)
            {
                default:
                    break;
                case RejectMode.AnyMachinePart:
                    this.SaveState(this.forcedRejectConfiguration.AnyPartSaveState);
                    break;
                case RejectMode.SingleMachinePart:
                    // Converts the combo position, read as a normal index, to its Jose index
                    // before storing it. Example: combo row 1 becomes MPNormalIndex 1, and its
                    // JoseIndex is stored as an int.
                    this.forcedRejectConfiguration.SelectedMachinePart = (int)(MPIndex)((MPIndex)(MPNormalIndex)this.cmbMachinePart.SelectedIndex).JoseIndex;
                    state = this._SelectedSingleMachinePartSaveState;
                    if (state != null) this.SaveState(state);
                    break;
                case RejectMode.CombinedMachineParts:
                    this.SaveState(this.forcedRejectConfiguration.CombinedMachinePartsSaveState);
                    break;
                case RejectMode.SamplingInspections:
                    this.SaveState(this.forcedRejectConfiguration.InspectionSamplingSaveState);
                    break;
            }
        }

        /// <summary>
        /// Picks the save state for the selected mode and loads it into the controls. Both flags
        /// are updated before the null check, so they change even when nothing is loaded.
        /// </summary>
        private void LoadStates()
        {
            m_mustLoadStates = false;
            m_loadStatesWasCalled = true;
            if (this.cmbRejectMode.SelectedItem == null) return;
            RejectMode mode = (RejectMode)this.cmbRejectMode.SelectedItem;
            switch (mode)
            {
                default:
                    break;
                case RejectMode.AnyMachinePart:
                    this.LoadSavedState(this.forcedRejectConfiguration.AnyPartSaveState);
                    break;
                case RejectMode.SingleMachinePart:

                    // The stored Jose index is turned back into a combo position; a position
                    // outside the list, for example part 3 on a lane listing two parts, falls back
                    // to row 0.
                    int i = (int)(MPIndex)((MPIndex)(MPJoseIndex)this.forcedRejectConfiguration.SelectedMachinePart).NormalIndex;
                    if (i < 0 || i >= this.cmbMachinePart.Items.Count) i = 0;

                    this.cmbMachinePart.SelectedIndex = i;
                    ForcedRejectSaveState state = this._SelectedSingleMachinePartSaveState;
                    if (state != null) this.LoadSavedState(state);
                    break;
                case RejectMode.CombinedMachineParts:
                    this.LoadSavedState(this.forcedRejectConfiguration.CombinedMachinePartsSaveState);
                    break;
                case RejectMode.SamplingInspections:
                    this.LoadSavedState(this.forcedRejectConfiguration.InspectionSamplingSaveState);
                    
                    // Sampling mode also rebuilds the cached inspection list and hands it to the
                    // checked-list popup with its column names.
                    this.m_SamplingInspectionList.Clear();
                    this.m_SamplingInspectionList.AddRange(this.UpdateSamplingInspections());
                    this.m_checkedListManager.ChangeList(this.m_SamplingInspectionList, "Checked", "Special", "ItemA");

                    break;
            }
        }
        private void Event_OnLineStateChanged(object sender, EventArgs e)
        {
            try
            {
                // The info label is shown only while the system is online and hidden while
                // offline.
                this.lblInfo._ShowText = (GlobalSettings.IsOnLine)? PopupDialogLib.ShowMode.Show  : PopupDialogLib.ShowMode.Hide;
            }
            catch (System.Exception x)
            {
                // The default handler decides whether the exception is rethrown; when it returns
                // true the exception propagates to the caller.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        
        /// <summary>
        /// Hooks one shared text-changed handler to the inner text box of every validated number
        /// entry found on the form, and the per-part check box and combined-button handlers for all
        /// four parts.
        /// </summary>
        private void InitEventHandlers()
        {
            this.m_checkedListManager.RowCheckedChanged += Event_CheckedListManager_RowCheckedChanged;
            var aControls = Misc.GUI.ControlHelper.GetAllControls(this);
            foreach( Control ct in aControls) 
            {
                if(ct is PopupDialogLib.ucValidatedNumberEntry) 
                {
                    PopupDialogLib.ucValidatedNumberEntry txt = (PopupDialogLib.ucValidatedNumberEntry) ct;
                    TextBox ctByTextBox = txt.GetTextInputBox();
                    ctByTextBox.TextChanged += this.Event_TextInput_TextChanged;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                m_chkMachineParts[i].CheckedChanged += Event_chkMachinePart_CheckedChanged;
                m_btnsMPCombined[i].Click += Event_btnMPCombined_Click;
            }
        }

        #region panel Events stuff
        /// <summary>
        /// A toggled row updates the configuration's unselected sampling IDs (the first argument is
        /// true when the row is now unchecked), rebuilds the cached list, refreshes rejectable
        /// status and enabled controls, and clears the status.
        /// </summary>
        private void Event_CheckedListManager_RowCheckedChanged(object sender, CheckedRowEventArgs e)
        {
            try
            {
                this.BeginUpdate();

                SamplingInspectionInfo info = (SamplingInspectionInfo)e.AffectedRow;
                this.forcedRejectConfiguration.SetUnselectedSamplingIDs(!info.Checked, info._UniqueID.ID);
                
                this.m_SamplingInspectionList.Clear();
                this.m_SamplingInspectionList.AddRange(this.UpdateSamplingInspections());

                this.UpdateSamplingRejectableStatus();

                int countSelected = this.NumberOfSamplingInspectionsSelectedInMenu();
                this.UpdateControlsEnabled();
                this.ClearStatus();

                // With no sampling inspection selected a red status line is written, since there
                // is nothing to reject.
                if (countSelected < 1)
                {
                    this.WriteStatusLine(Msg.S(Str.No_sampling_inspections_are_selected_.Dflt), Color.Red);
                }

                this.EndUpdate();
            }
            catch (System.Exception x)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x)) throw;
            }
        }
        #endregion

        #region RefreshScreen

        /// <summary>
        /// Counts the ranges entered for the selected single part. The range lists hold two ints
        /// per range, so the count is halved; for example [1,3,5,5] gives 2. A missing part or an
        /// entry that failed validation gives 0.
        /// </summary>
        private int GetRangeCount_SingleMP()
        {
            MachinePartInfoTag tag = (MachinePartInfoTag)this.cmbMachinePart.SelectedItem;
            if (tag == null) return 0;
            MPJoseIndex ndxMP = LaneConfiguration.Instance().MPJoseIndex(tag._Index);
            
            List<int> aRanges;
            if (this.HasCorrelationLabelMapping(ndxMP))
            {
                // Correlation parts count ranges of the last selected label indices instead of
                // parsing the text entry.
                aRanges = CoalesceToRanges(tag._CorrelationIndicesLastSelected);
            }
            else
            {
                if (this.txtMachinePartNums._LastValidationResult.IsError()) return 0;
                aRanges = ParseToRanges(this.txtMachinePartNums._InputText);
            }


            return aRanges.Count / 2;
        }
        /// <summary>
        /// Lists match only when they have the same length and the same _Name at each position, so
        /// order matters. Any exception, such as a null list, makes the result false.
        /// </summary>
        private bool ListsAreTheSame(List<SamplingInspectionInfo> list1, List<SamplingInspectionInfo> list2)
        {
            bool bResult = false;
            try
            {
                if (list1.Count != list2.Count) return false;
                int index;
                for (index = 0; index < list1.Count; index++)
                {
                    if (list1[index]._Name != list2[index]._Name) return false;
                }

                bResult = true;
            }
            catch
            {
            }
            return bResult;
        }




        /// <summary>
        /// Pushes a freshly built list to the checked-list popup without storing it in
        /// m_SamplingInspectionList.
        /// </summary>
        private void RePopulateDisplayedSamplingInspectionsSelection() 
        {
            BeginUpdate();
            var samplingInspections = this.UpdateSamplingInspections();
            this.m_checkedListManager.ChangeList(samplingInspections, "Checked", "Special", "ItemA");

            EndUpdate();
        }
        /// <summary>
        /// Only while the select-inspections button is pressed, the checked list is shown again
        /// docked to that button's current screen rectangle, so the popup lines up with where the
        /// button now is.
        /// </summary>
        private void RepositionPopups()
        {
            if (this.btnSelectSamplingInspections._IsPressed)
            {
                var settings = new PopupDialogLib.FormCheckedList.Settings();
                settings.RectangleToDockTo = this.btnSelectSamplingInspections.RectangleToScreen(new Rectangle(Point.Empty, this.btnSelectSamplingInspections.Size));

                m_checkedListManager.Show(settings);
            }
        }
        #endregion
    }
}
