using System;
using System.ComponentModel;
using System.Windows.Forms;
using PopupDialogLib;
using Environment;
using Misc.UtilityClasses;
using ModelViewLib;
using GUIElementsLib;
using PermissionsLib;
using LaneConfigurationLib;

namespace Lane_GUI
{
    /// <summary>
    /// Summary description for frmForcedReject.
    /// </summary>
    public partial class frmForcedReject : PShadowForm, IView
    {
        private const int nMAX_RANGES = 10;
        private const int nMAX_STATUS_LINES = 10000;
        private const int m_nMachinePartArraySize = 4;

        private IContainer components;
        private PTransComboBox cmbRejectFrequency;
        private ucValidatedNumberEntry txtCount;
        private PTransCheckBoxV2 chkIntervalBetweenParts;
        private ucValidatedNumberEntry txtIntervalBetweenParts;
        private PTransGroupBox groupMachineParts;
        private ucValidatedNumberEntry txtMachinePart0;
        private PTransCheckBoxV2 chkMP0;
        private PTransGroupBox groupRejectors;
        private PTransRadioButton rbRejector3;
        private PTransRadioButton rbRejector2;
        private PTransRadioButton rbRejector1;
        private PTransRadioButton rbRejector0;
        private PTransLabelV2 lblRejector;
        private PTransTextButtonV2 btnStartStop;
        private PTransGroupBox groupStatus;
        private RichTextBox rtbStatus;
        private PTransTableLayoutPanel tlCombinedMachineParts;
        private PTransTableLayoutPanel tlRejectors;
        private PTransTableLayoutPanel tlMain;
        private PTransLabelV2 lblCaptStatus;
        private PTransLabelV2 lblMPRange0;
        private PTransTableLayoutPanel tlRight;
        private PTransPanel paneltxtIntervalBetweenParts;
        private PTransLabelV2 lblUnitsCount;
        private PTransLabelV2 lblUnitsInterval;
        private PTransLabelV2 lblInfo;
        private PTransCheckBoxV2 chkForcedRejectPartComplete;
        private PTransLabelV2 lblRejectWarning;
        private PTransComboBox cmbRejectMode;
        private PTransTextButtonV2 btnSelectSamplingInspections;
        private PTransGroupBox groupSingleMachinePart;
        private PTransComboBox cmbMachinePart;
        private PTransLabelV2 lblExampleMPEntry;
        private PTransLabelV2 lblMPRange;
        private ucValidatedNumberEntry txtMachinePartNums;
        private PTransLabelV2 lblCombinedMPWarning;
        private PTransTextButtonV2 btnMPSingle;
        private PTransTableLayoutPanel tlSingleMP;
        private PTransTextButtonV2 btnMPCombined0;
        private PTransLabelV2 lblTitle;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransTableLayoutPanel tlMPControls0;
        private PTransLabelV2 lblMPSet_Single;
        private PTransLabelV2 lblMPSet0;
        private PTransLabelV2 lblStatusMP0;
        private PTransLabelV2 lblStatusMP;
        private PTransLabelV2 lblInfoClickToEdit;
        private PTransLabelV2 lblStatusError;
        private PTransCheckBoxV2 chkEnableDiverter;

        private readonly PTransRadioButton[] m_rbRejectors;
        private readonly PTransCheckBoxV2[] m_chkMachineParts;
        private readonly ucValidatedNumberEntry[] m_txtMachineParts;
        private readonly PTransLabelV2[] m_lblMachinePartRanges;
        private readonly PTransTextButtonV2[] m_btnsMPCombined;
        private readonly PTransLabelV2[] m_lblMPSets;
        private readonly PTransLabelV2[] m_lblMPStatus0;

        private readonly Control[,] m_machinePartControls;

        private readonly int m_nRejectors;

        // This field records the whether or not sampling inspections were enabled before the user entered Force Reject.  If so, it disables the sampling inspections when
        // the user presses Start and enables them when the user presses Stop.
        private bool m_LastInspectionSamplingEnableState;

        // This field indicates whether or not the user's save state (for checked machine parts, sample rates etc) should be saved when the mainform's end part program
        // delegate is triggered.  This avoids the problem where the user, after stopping the forced reject, restarts the program which causes the part program to end --> start but
        // fails to restore checked machine parts etc.  Under most circumstances, the user will want to restore these forced rejecting states when the program ends-restarts, but there
        // is a "Force [Reject] Part Complete" check box on this form that circumvents this restoring.  This ensures that forced rejecting stops when the program restarts.
        private bool m_restoreForcedRejectingOnEndPartProgramChange;

        // This field has been implemented to allow a machine part that's been forced-rejected to run through, if necessary, so that the part can pass
        // sampling inspections despite the fact that it is being forced rejected.  Distinct from this field is the dynamically calculated bool IsPartRejectable
        // which automatically does not return false when sampling inspections are turned off.  (Forced rejecting relies on the fact that sampling inspections
        // prevent parts that would otherwise pass from passing while the forced rejecting is in effect, therefore, sampling inspections must cause IsPartRejectable
        // to keep returning false if the sampling frequency has been reached.)
        private bool m_forcedRejectPartComplete;

        // This field indicates whether the live part initialization delegate should perform forced rejecting.  It is initially set to true when forced rejecting
        // is initiated and is clearly reset on each new part start
        private bool m_forcedRejectNeeded;

        /// <summary>
        /// This field keeps track of whether or not RestoreForcedRejectingStates() has been called.  If the settings/states were saved (SaveForcedRejectingStates() was called) and not restored
        /// (RestoreForcedRejectingStates() was not called),  SaveForcedRejectingStatesPermanently() will throw an exception since the user's actual saved states have already been overwritten
        /// by the forced rejecting states and the original states are lost.  If this form is closed without the user pressing stop, this field will be false, which will allow
        /// SaveForcedRejectingStatesPermanently() to execute without exception.
        /// </summary>
        private bool m_loadStatesWasCalled;

        // These suspenders are used to defer calling their respective functions until their TryResume() is called. (At that point, the function will
        // be called if Suspend() was called more times than TryResume().) These functions should only be called at certain times, as described for
        // each function below. These functions should *not* be called if Standalone mode is used on the LaneGUI.
        
        // Method calls are not deferred when not using suspenders.

        // This suspender calls layout-related function calls.
        // It should be resumed in SystemReferenceSet().
        private readonly Suspender m_suspendLayout;

        // This suspender calls LoadRestoreImplicitStates().
        // It should be resumed in SystemReferenceSet().
        private readonly Suspender m_suspendRestoreImplicitStates;

        // This suspender calls SetForcedRejectingImplicitStates().
        // It should be resumed when this form is opened up, and suspended when this form is closed.
        private readonly Suspender m_suspendSetImplicitStates;

        // This suspender calls SaveLoadCheckedMachineParts(Save).
        // It should be resumed when this form is closed.
        private readonly Suspender m_suspendSaveStates;

        // This suspender calls UpdateControlsEnabled().
        // It should be resumed in SystemReferenceSet().
        private readonly Suspender m_suspendUpdateControlsEnabled;

        // This suspender calls UpdateControlsVisible().
        // It should be resumed in SystemReferenceSet().
        private readonly Suspender m_suspendUpdateControlsVisible;

        // This suspender calls UpdateSamplingRejectableStatus().
        // It should be resumed in TryUpdateSamplingRejectableStatus().
        private readonly Suspender m_suspendUpdateSamplingRejectableStatus;

        // This suspender calls RedisplayStatus().
        // It should be resumed in TryUpdateStatus().
        private readonly Suspender m_suspendRedisplayStatus;

        private int m_ctrUpdate;


        //This field holds the keypad popup object.
        private readonly KeypadPopup.Manager m_popupManager;
        //This field holds the checkbox menu popup object.
        private readonly FormCheckedList.Manager m_checkedListManager;

        private readonly RejectorBeforeSensor m_rejectorBeforeSensor;

        private int m_nSubstituteDigitCountForUnknown;

        private bool disposed;

        #region Constructor / Destructor

        /// <summary>
        /// Class constructor
        /// </summary>
#if false // the constructor of the other version (suspenders registered by name, the keypad attached by validity range);
          // frmForcedReject.State.cs's constructor, which sets up what the rest of the class reads (m_machinePartControls, the saved states), is built
        public frmForcedReject()
        {
            InitializeComponent();
            disposed = false;

            m_restoreForcedRejectingOnEndPartProgramChange = true;

            // Clamps the configured rejector count to between one and the number of radio buttons.
            // With four buttons, a configured value of 7 becomes 4 and a value of -2 becomes 1,
            // so at least one rejector is always shown and the loops below never index past
            // m_rbRejectors.
            m_nRejectors = Misc.UtilityClasses.Misc.Constrain(1,
                                                Misc.UtilityClasses.Misc.GetEnvironmentConfiguration().NumRejectors,
                                                                      m_rbRejectors.Length);

            for (int i = 0; i < m_nRejectors; i++)
                m_rbRejectors[i].Visible = true;

            // Rejectors beyond the configured count are both hidden and disabled. Any code that
            // decides whether a rejector is usable can then rely on Enabled alone.
            for (int i = m_nRejectors; i < m_rbRejectors.Length; i++)
            {
                m_rbRejectors[i].Visible = false;
                m_rbRejectors[i].Enabled = false;//Hidden & Disabled = not rejectable
            }

            // Tab stops are reset only after visibility has been settled, so the hidden rejector
            // buttons drop out of the tab order.
            groupRejectors.Controls.ResetEntireControlTabStops();

            CenterToParentAlignedRight();

            m_LastInspectionSamplingEnableState = false;
            m_forcedRejectPartComplete = false;
            m_forcedRejectNeeded = false;
            m_loadStatesWasCalled = false;

            // block alias
            ucValidatedNumberEntry ctrl;

            // Create the Key Pad Popup
            m_popupManager = new KeypadPopup.Manager();
            ctrl = txtCount;
            // Count and interval share the same accepted range, from 1 to the maximum possible
            // image count. Zero is rejected both by the validity type and by the lower limit.
            m_popupManager.Attach(ctrl, 7, (int)ValidType.PositiveIntNonZero, PShadowForm.DescriptionType.USER_ACCESS, ControlValueValidityRange.FromSpecifiedLimits(1, Constants.Images.ImageCount.MaxPossible));
            ctrl = txtIntervalBetweenParts;
            m_popupManager.Attach(ctrl, 7, (int)ValidType.PositiveIntNonZero, PShadowForm.DescriptionType.USER_ACCESS, ControlValueValidityRange.FromSpecifiedLimits(1, Constants.Images.ImageCount.MaxPossible));
            foreach(ucValidatedNumberEntry validatedNumberEntry in m_txtMachineParts)
                m_popupManager.Attach(validatedNumberEntry);
            m_popupManager.AddClickableLabel(lblMPRange0);
            m_popupManager.AddClickableLabel(lblMPSet0);

            // Create the Machine Part Checklist Popup
            m_checkedListManager = new FormCheckedList.Manager(AttachButton);
            foreach(PTransCheckBoxV2 checkBox in m_chkMachineParts)
                m_checkedListManager.AddCheckBox(checkBox);
            m_checkedListManager.AddControlMasterSelectorButton(btnMPSingle.RegisterExtender());
            m_checkedListManager.AddControlMasterSelectorButton(btnMPCombined0.RegisterExtender());
            // The loop starts at 1 because the combined button for rejector 0 was already
            // registered on the line above through btnMPCombined0. Only rejectors within the
            // configured count get a selector button.
            for(int i = 1; i < m_nRejectors; i++)
                m_checkedListManager.AddControlMasterSelectorButton(m_btnsMPCombined[i].CreateReferenceToThisInstance());

            // Entries of m_btnsMPCombined may be null, so the click handler is wired only to the
            // buttons that exist.
            for(int i = 0; i < m_btnsMPCombined.Length; i++)
                if(null != m_btnsMPCombined[i])
                    m_btnsMPCombined[i].Click += OnBtnMPCombinedClick;

            InitializeRejectableHandlingUICache();

            m_rejectorBeforeSensor = new RejectorBeforeSensor(this);

            #region Suspenders
            const string LAYOUT_SUSPENDER_NAME = "Forced Reject GUI CreateLayout()";
            const string RESTORE_SUSPENDER_NAME = "Forced Reject GUI RestoreForcedRejectingImplicitStates()";
            const string SET_SUSPENDER_NAME = "Forced Reject GUI SetForcedRejectingImplicitStates()";
            const string SAVE_SUSPENDER_NAME = "Forced Reject GUI Save LoadCheckedMachineParts()";
            const string CTRLS_ENABLED_SUSPENDER_NAME = "Forced Reject GUI UpdateControlsEnabled()";
            const string CTRLS_VISIBLE_SUSPENDER_NAME = "Forced Reject GUI UpdateControlsVisible()";
            const string REJECT_INDIC_SUSPENDER_NAME = "Forced Reject GUI UpdateSamplingRejectableStatus()";
            const string DISPLAY_SUSPENDER_NAME = "Forced Reject GUI RedisplayStatus()";
            // Every suspender starts with one pending suspension. Its deferred call therefore does
            // not run until a matching TryResume, which happens in SystemReferenceSet or when the
            // form opens or closes, as the field comments describe.
            const int INIT_COUNT = 1;
            // All suspenders share ForceAttemptToResume as their callback. Forcing any one of them
            // unregisters it and resumes it immediately.
            m_suspendLayout =
                Suspender.Register(LAYOUT_SUSPENDER_NAME, INIT_COUNT, ForceAttemptToResume);
            m_suspendRestoreImplicitStates =
                Suspender.Register(RESTORE_SUSPENDER_NAME, INIT_COUNT, ForceAttemptToResume);
            m_suspendSetImplicitStates =
                Suspender.Register(SET_SUSPENDER_NAME, INIT_COUNT, ForceAttemptToResume);
            m_suspendSaveStates =
                Suspender.Register(SAVE_SUSPENDER_NAME, INIT_COUNT, ForceAttemptToResume);
            m_suspendUpdateControlsEnabled =
                Suspender.Register(CTRLS_ENABLED_SUSPENDER_NAME, INIT_COUNT, ForceAttemptToResume);
            m_suspendUpdateControlsVisible =
                Suspender.Register(CTRLS_VISIBLE_SUSPENDER_NAME, INIT_COUNT, ForceAttemptToResume);
            m_suspendUpdateSamplingRejectableStatus =
                Suspender.Register(REJECT_INDIC_SUSPENDER_NAME, INIT_COUNT, ForceAttemptToResume);
            m_suspendRedisplayStatus =
                Suspender.Register(DISPLAY_SUSPENDER_NAME, INIT_COUNT, ForceAttemptToResume);
            #endregion
        }

#endif

        /// <summary>
        /// Class destructor
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes a second Dispose call skip the cleanup. The managers,
            // progress bars and suspenders are then never disposed or unregistered twice.
            if(false == disposed)
            {
                if(disposing)
                {
                    { var copy = components; if(null != copy) copy.Dispose(); }
                    { var copy = m_popupManager; if(null != copy) copy.Dispose(); }
#if false // the other version's managers, progress bars and registered suspenders (its constructor above is out)
                    { var copy = m_checkedListManager; if(null != copy) copy.Dispose(); }

                    // Each rejector button is unsubscribed from the paint handler so the disposed
                    // form is not kept alive by the buttons' events.
                    foreach(PTransRadioButton button in m_rbRejectors)
                        button.PaintTransparentBackground -= OnRbRejectorsPaintTransparentBackground;

                    // Progress bars are only used in Force Rejecting, unload them here to be safe
                    // Get rid of the local variables created by the argument of this method.
                    // Otherwise they could still have events subscribed to them and get already disposed of objects
                    m_restoreImplicitStatesProgressBar.Dispose();
                    m_loadCheckedMPsProgressBar.Dispose();
                    m_setForcingRejectImplicitStatesProgressBar.Dispose();

                    // Each suspender is unregistered so that no deferred call can reach this form
                    // after it is disposed.
                    foreach(var suspender in new[] {
                            m_suspendLayout,
                            m_suspendRestoreImplicitStates,
                            m_suspendSetImplicitStates,
                            m_suspendSaveStates,
                            m_suspendUpdateControlsEnabled,
                            m_suspendUpdateControlsVisible,
                            m_suspendUpdateSamplingRejectableStatus,
                            m_suspendRedisplayStatus })
                        suspender.Unregister();
#endif

                    // Detaches from remote commands so no more notifications reach a disposed
                    // form.
                    RemoteClassLib.RemoteCommands.Instance().Detach(this);
                }

                disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion

#if false // the other version's resume, system reference and Start/Stop handler; nothing of the built version calls them
          // (frmForcedReject.Status.cs's Event_btnStartStop_Click is the one wired)
        /// <summary>
        /// Unregistering comes before TryResume, and only while the suspender is still registered.
        /// A forced resume on an already unregistered suspender then just attempts the resume.
        /// </summary>
        private void ForceAttemptToResume(Suspender suspender)
        {
            if(suspender.IsRegistered)
                suspender.UnregisterForcefully();
            suspender.TryResume();
        }

        #region IView Members
        /// <summary>
        /// This method sets the references to the remote Lane and InspectionMgr objects.  It is only done after all system objects are
        /// instantiated and set.
        /// </summary>
        public void SystemReferenceSet()
        {
            // The range, status and example labels are refreshed before any suspender is resumed.
            // The deferred layout and enable/visible updates then work from current machine part
            // data.
            UpdateMachinePartRangeLabels();
            UpdateMachinePartNumRangesStatus();
            UpdateExampleMachinePartEntry();

            // Implicit states are restored only when forced rejecting is allowed. Otherwise the
            // saved sampling and rejection settings are left untouched.
            if(LibSys34.SystemReferenceSet.IsForcedRejectingAllowed)
                LoadRestoreImplicitStates();

            { var copy = m_suspendLayout; if(null != copy) copy.TryResume(); }
            { var copy = m_suspendRestoreImplicitStates; if(null != copy) copy.TryResume(); }
            { var copy = m_suspendUpdateControlsEnabled; if(null != copy) copy.TryResume(); }
            { var copy = m_suspendUpdateControlsVisible; if(null != copy) copy.TryResume(); }
        }
        #endregion

        #region Event Methods

        /// <summary>
        /// This method is called when the user clicks Start or Stop
        /// </summary>
        /// <param name="sender">Source object that sent the event</param>
        /// <param name="e">Event information</param>
        private void btnStartStop_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Toggle the variable so that based on its value we instantiate forced rejecting or not
                bool bClickedStart = btnStartStop.Tag.ToInteger() == (int)BtnStartStopChoice.Start;

                if(bClickedStart)
                {
                    if(LibSys34.SystemReferenceSet.IsForcedRejectingAllowed)
                    {
                        // Only the four rejector buttons are checked here. Hidden rejectors are
                        // never checked, so at least one visible rejector must be selected.
                        if(rbRejector0.Checked == false && rbRejector1.Checked == false && rbRejector2.Checked == false && rbRejector3.Checked == false)
                        {
                            MessageBox.Show(Strings.ThrowOutMode + " not checked");
                            return;
                        }
                    }

                    // ensure at least 1 machine part is enabled
                    if(!AtLeastOneMachinePartIsEnabled())
                    {
                        MessageBox.Show(Strings.PlsEnbMachPart);
                        return;
                    }

                    //note: txtCount is already checked
                    if(LibSys34.SystemReferenceSet.IsForcedRejectingAllowed)
                    {
                        // An empty interval is refused only while its entry box is enabled. When
                        // the box is disabled, an empty interval is allowed through.
                        if(txtIntervalBetweenParts.Enabled && txtIntervalBetweenParts.Text.Length == 0)//If Units Interval is Enabled & the entry box is empty
                        {
                            MessageBox.Show("Units Interval must be Entered");
                            return;
                        }

                        // This parse only validates the interval, and the value is discarded. A
                        // parse failure on empty text is ignored, which matches the enabled/empty
                        // rule above.
                        try
                        {
                            int value_check = txtIntervalBetweenParts.GetValidatedInt32();
                        }
                        catch(ValidatedNumberEntry.BadInputString)
                        {
                            if(txtIntervalBetweenParts.Text.Length > 0)
                            {
                                MessageBox.Show("Invalid  Units Interval");
                                return;
                            }
                        }

                        //In case something weird happened when restoring implicit states:
                        //Make sure what was restored was not of form 1/2, 2/3, 6/7, 7/7, etc.
                        if(RejectFrequencyIsFractionallyMalformed(cmbRejectFrequency.Text))
                        {
                            MessageBox.Show("The Current " + Strings.RejectFreq + " is invalid.  Manually select a " + Strings.RejectFreq +
                                " other than Fractional Sampling");
                            return;
                        }
                    }

                    // SetForcedRejectingImplicitStates backs up the user's settings before
                    // changing them, and the Stop branch restores them. The two branches must
                    // therefore stay paired on the same IsForcedRejectingAllowed test.
                    if(LibSys34.SystemReferenceSet.IsForcedRejectingAllowed)
                        // The user is starting the forced reject
                        // Back up all the user's settings from all implicitly set places to temporary holders
                        // The user's settings will be restored when they press Stop
                        SetForcedRejectingImplicitStates();
                    else
                        StartForcedRejectingAsNeeded();

                    // Mark button so that next click means stop
                    btnStartStop.Tag = (int)BtnStartStopChoice.Stop;

                    // First LS_EnableForcedRejectUIControls() disables the txtCount box, then RefreshMachinePartsSetSingleAndCombinedOverviews()
                    // reinserts the current txtCount display which prevents the field from being disabled when the user clicks Start to apply
                    // changes.  The same is done for lblMPSet0, which displays checked machine parts.  We'll disable it here to satisfy SRS
                    // requirements for GUI functionality, but upon the next instantiation of frmForcedReject, UpdateControlsEnable() will determine
                    // whether or not these labels, which are clicable to check machine parts, etc, can be edited.
                    lblMPSet0.Enabled = false;

                    // Force another update
                    m_ctrUpdate++;

                    //If done at the end of this handler, and the r,g,b values are forced, for only 1 color, then the forced rejecting button's text label appears off-center.
                    //Doing it at the beginning or end seems to fix this.
                    btnStartStop.Text = bClickedStart ? Strings.Stop : Strings.Start;

                    //Only set the field if the system supports that field
                    if(m_chkEnableCPBits != null)
                        chkEnableDiverter.Checked = m_chkEnableCPBits.Checked; //Copy the value seen
                }// If the user clicked Start
                else// if(!bClickedStart)
                {
                    if(LibSys34.SystemReferenceSet.IsForcedRejectingAllowed)
                    {
                        //If the system mode is anything besides forced rejecting (automatic part detection, manual part detection),
                        //then the YRS will use the rs232 to restore the originally implicitly changed machine states
                        bool useRs232 = SystemStatus.SampleSystemMode != SystemModeInformation.SystemMode.ForcedRejecting;

                        // The user is stopping the forced reject
                        // Back up the user's settings from temporary holders into their intended places
                        // The user's settings were temporarily changed when they made clicked Start
                        // Last parameter = false means Implicit instead of Explicit
                        RestoreForcedRejectingStates(false, useRs232);
                    }
                    else
                        FinishForcedRejectingAsNeeded();

                    // Mark button so that next click means start
                    btnStartStop.Tag = (int)BtnStartStopChoice.Start;

                    // Force another update
                    m_ctrUpdate++;

                    //If done at the end of this handler, and the r,g,b values are forced, for only 1 color, then the forced rejecting button's text label appears off-center.
                    //Doing it at the beginning or end seems to fix this.
                    btnStartStop.Text = bClickedStart ? Strings.Stop : Strings.Start;

                    // When sampling inspections aren't explicitly enabled, the sampling inspections will not be disabled when the user presses start.  We'll disable
                    // the Sample Overview popup menu items here so that when the user looks at the forced reject form next, the Learn and Sample buttons are
                    // disabled with the appropriate warning message without forced rejecting having ever been activated.  (If sampling inspections were enabled,
                    // they will be re-enabled like they were before the user ever entered Force Reject, at the time the user presses Stop.)
                    if(m_LastInspectionSamplingEnableState == false)
                        Inspection.SamplingInspectionHandler.EnableSamplingInspections(false);

                    // The rejector-before-sensor handling is switched off on every Stop, whether
                    // or not forced rejecting is allowed.
                    m_rejectorBeforeSensor.SetEnabled(false);
                }// else if(!bClickedStart)
            }
            catch(Exception exception)
            {
                // Any failure in Start or Stop is shown and logged instead of propagating out of
                // the click handler. Steps already done are not rolled back.
                PopupDialogLib.PShadowForm.DisplayAndLogError(Strings.Exception, exception);
            }

        }

        #endregion
#endif
    }
}
