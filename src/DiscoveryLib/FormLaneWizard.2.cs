/*
 * Runs a six-page wizard that edits one lane's discovery settings: name, part tracker device, part
 * type, correlation and tracker size, and rejector count. Each page has Init (run once in the
 * constructor), Open (loads values from m_LaneConfig into controls) and Close (writes control
 * values back) methods. OnNext, OnBack and OnStepSelected always close the current page before
 * opening the target one, then update CurrentStep. A snapshot of the lane's fields taken at
 * construction lets Cancel restore them. OK keeps the edits and moves part trackers between the
 * assigned and unassigned device lists when the tracker changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PopupDialogLib;
using GUIElementsLib;
using LaneConfigurationLib;
using Selmerix.Localization;
using System.Diagnostics;

namespace DiscoveryLib
{
    public partial class FormLaneWizard : ResizableWizardBase
    {
        #region Public properties
        
        #endregion

        #region Private properties

        /// <summary>
        /// Cleared and refilled by SetText; every GetText call in this class reads from it, so
        /// SetText must run before any control text or wizard name is set.
        /// </summary>
        readonly StrDict m_text = new StrDict();  // The localized strings for this dialog

        #endregion

        #region Public events

        /// <summary>
        /// Raised with this form as sender when the lane name, part tracker or rejector page
        /// closes, so a listener can redraw the lane; with no subscribers nothing is raised.
        /// </summary>
        public event EventHandler UpdateTree;

        #endregion

        #region Initialize

        /// <summary>
        /// Lane is the index into DiscoveryConfiguration.LaneConfiguration; it is also the one lane
        /// skipped when deciding which part trackers are already taken.
        /// </summary>
        public FormLaneWizard(int Lane)
            : base(ResizableWizardBase.DisplayMode.Info)
        {
            m_LaneNumber = Lane;
            // Fetched before SetText, because ReSetText builds the wizard title from this lane's
            // Name.
            m_LaneConfig = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber];

            InitializeComponent();

            // Replaces the designer's keyboard location and list box size; this must follow
            // InitializeComponent, which creates both controls.
            keyboardControl1.Location = new Point(10, 200);
            listBoxPartType.Size = new Size(525, 452);

            SetText();

            // These set up controls that do not depend on the lane's values; the values themselves
            // are loaded by the Open methods each time a page is shown.
            InitLaneNameStep();
            InitSelectPartTrackerStep();
            InitPartTypeStep();
            InitCorrelationStep();
            InitRejectersStep();
            InitFinishStep();

            SetFunctionalArea(GetText("@Discovery"));

            // Steps are added in the same order as the WizardStep enum, because CurrentStep and
            // the selected step index are cast straight to WizardStep; a new page must be inserted
            // in both places at the same position.
            AddStep(panelLaneName, GetText("@Lane Name"));
            AddStep(panelSelectPartTracker, GetText("@Part Tracker"));
            AddStep(pTransPanelPartType, GetText("@Part Type"));
            AddStep(pTransPanelCorrelation, GetText("@Correlation"));
            AddStep(panelRejecters, GetText("@Rejectors"));
            AddStep(panelFinish, GetText("@Finished"));

            m_ConfigurationIsModified = false;
            // The snapshot is taken before any page opens or can write to m_LaneConfig, so Cancel
            // returns to the values the lane had when the wizard was built. OnOK also compares
            // against it.
            m_SaveConfig = new LaneDiscoveryConfiguration();
            SaveLaneConfiguration();

            // The first page is opened directly, without the Close call that navigation performs,
            // since no page was open yet.
            OpenLaneNameStep();
            CurrentStep = (int)WizardStep.LaneNameStep;

            this.LocationChanged += new EventHandler(FormLaneWizard_LocationChanged);
        }

        /// <summary>
        /// Writes each new form position to the trace listeners; nothing else depends on it.
        /// </summary>
        void FormLaneWizard_LocationChanged(object sender, EventArgs e)
        {
            Trace.WriteLine("FLW: Location: " + Location);
        }


        /// <summary>
        /// Set up all the localized strings for this dialog
        /// </summary>
        private void SetText()
        {
            // Clearing first lets SetText be called again to rebuild the table instead of adding
            // to it.
            m_text.Clear();

            // Each key must match exactly the string passed to GetText elsewhere in this class.
            m_text.Add("@2-Channel Part Tracker", Str._2_minus_Channel_Part_Tracker.Dflt);
            m_text.Add("@8-Channel Part Tracker", Str._8_minus_Channel_Part_Tracker.Dflt);
            m_text.Add("@Correlation", Str.Correlation.MachinePart);
            m_text.Add("@Discovery", Str.Discovery.Dflt);
            m_text.Add("@Enable Correlation", Str.Enable_Correlation.MachinePart);
            m_text.Add("@Rename the lane.", Str.Rename_the_lane_.Dflt);
            m_text.Add("@Finished", Str.Finished.Dflt);
            m_text.Add("@Lane Configuration", Str.Lane_Configuration.Dflt);
            m_text.Add("@Lane Name", Str.Lane_Name.Dflt);
            m_text.Add("@Lane Wizard", Str.Lane_Wizard.Dflt);
            m_text.Add("@Part Tracker", Str.Part_Tracker.Dflt);
            m_text.Add("@Part Type", Str.Part_Type.Dflt);
            m_text.Add("@Rejectors", Str.Rejectors.Setup);
            m_text.Add("@Select the device to use as this lane's part tracker.", Str.Select_the_device_to_use_as_this_lane_s_part_tracker_.Dflt);
            m_text.Add("@Select a part type for this lane.", Str.Select_a_part_type_for_this_lane_.Dflt);
            m_text.Add("@Select the number of rejectors for this lane.", Str.Select_the_number_of_rejectors_for_this_lane_.Dflt);
            m_text.Add("@Specify if this lane uses machine part correlation.", Str.Specify_if_this_lane_uses_machine_part_correlation_.Dflt);

            ReSetText();
        }
        /// <summary>
        /// Pushes the looked-up strings onto the controls. The title joins the localized "Lane
        /// Configuration" with the lane name in parentheses, e.g. a lane named North gives "Lane
        /// Configuration (North)". The part tracker help text is set in OpenSelectPartTrackerStep
        /// instead, because it includes the lane name, which can change while the wizard is open.
        /// </summary>
        private void ReSetText()
        {
            SetWizardName(GetText("@Lane Configuration") + " (" + (string)m_LaneConfig.Name + ")");

            pRadio2ChanPT.Text = GetText("@2-Channel Part Tracker");
            pRadio8ChanPT.Text = GetText("@8-Channel Part Tracker");

            Text = GetText("@Lane Wizard");

            pTransHelpBox1.Text = GetText("@Specify if this lane uses machine part correlation.");
            pTransCheckBoxEnableCorrelation.Text = GetText("@Enable Correlation");

            pTransHelpBoxPartType1.Text = GetText("@Select a part type for this lane.");

            helpBoxLaneName1.Text = GetText("@Rename the lane.");

            helpBoxRejecters1.Text = GetText("@Select the number of rejectors for this lane.");

            helpBoxFinish1.Text = GetText("@Finished");
            pTransLabelFinished.Text = GetText("@Finished");
        }

        /// <summary>
        /// Forwards the key and any format arguments to the StrDict lookup.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// When the modified flag is set, the user is asked first. Only an OK or Yes answer
        /// restores the snapshot and closes the wizard; any other answer leaves it open with its
        /// edits. Without the flag, the snapshot is restored unconditionally, which undoes values
        /// the pages write straight into m_LaneConfig, such as an auto-selected part tracker or a
        /// list box choice.
        /// </summary>
        protected override void OnCancel(object sender, EventArgs e)
        {
            if (m_ConfigurationIsModified)
            {
                DialogResult dr = PMessageBox.DiscardChanges();

                if ((dr == DialogResult.OK) || (dr == DialogResult.Yes))
                {
                    RestoreLaneConfiguration();
                    base.OnCancel(sender, e);
                }
            }
            else
            {
                RestoreLaneConfiguration();
                base.OnCancel(sender, e);
            }
        }

        #endregion

        #region General wizard behavior

        /// <summary>
        /// m_LaneNumber indexes the lane list; m_LaneConfig is the entry read from it, and
        /// m_SaveConfig holds the values it had when the wizard opened.
        /// </summary>
        readonly int m_LaneNumber;
        bool m_ConfigurationIsModified;

        LaneDiscoveryConfiguration m_LaneConfig;
        LaneDiscoveryConfiguration m_SaveConfig;

        /// <summary>
        /// Values 0 to 5 match the AddStep order in the constructor; the base class keeps the
        /// position as an int in CurrentStep.
        /// </summary>
        private enum WizardStep
        {
            LaneNameStep,
            SelectPartTrackerStep,
            SelectPartTypeStep,
            CorrelationStep,
            RejectersStep,
            FinishStep
        }

        /// <summary>
        /// The current page is closed first so values held only in controls, such as the typed lane
        /// name or the correlation check box, reach m_LaneConfig before the tracker comparison and
        /// before the base class closes the form.
        /// </summary>
        protected override void OnOK(object sender, EventArgs e)
        {
            switch ((WizardStep)CurrentStep)
            {
                case WizardStep.LaneNameStep:
                    CloseLaneNameStep();
                    break;

                case WizardStep.SelectPartTrackerStep:
                    CloseSelectPartTrackerStep();
                    break;

                case WizardStep.SelectPartTypeStep:
                    ClosePartTypeStep();
                    break;

                case WizardStep.CorrelationStep:
                    CloseCorrelationStep();
                    break;

                case WizardStep.RejectersStep:
                    CloseRejectersStep();
                    break;

                case WizardStep.FinishStep:
                    CloseFinishStep();
                    break;
            }

            // Compare is used as an equality test, so this runs only when the tracker changed.
            // Example: the lane started with tracker A and the user picked B; A goes back to the
            // unassigned list and B is taken off it.
            if (!m_LaneConfig.PartTracker_MACAddress.Compare(m_SaveConfig.PartTracker_MACAddress))
            {
                // Move the original from the Assigned list to the Unassigned list
                DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.PartTracker_MACAddress);
                // Move the new from the Unassigned list to the Assigned list
                DiscoveryConfiguration.RemoveUnassignedDevice(m_LaneConfig.PartTracker_MACAddress);
            }

            base.OnOK(sender, e);
        }

        /// <summary>
        /// Each case closes the current page, opens the next, then moves CurrentStep. On the finish
        /// page the step is only closed and the wizard stays where it is.
        /// </summary>
        protected override void OnNext()
        {
            switch ((WizardStep)CurrentStep)
            {
                case WizardStep.LaneNameStep:
                    CloseLaneNameStep();
                    OpenSelectPartTrackerStep();
                    CurrentStep = (int)WizardStep.SelectPartTrackerStep;
                    break;

                case WizardStep.SelectPartTrackerStep:
                    CloseSelectPartTrackerStep();
                    OpenPartTypeStep();
                    CurrentStep = (int)WizardStep.SelectPartTypeStep;
                    break;

                case WizardStep.SelectPartTypeStep:
                    ClosePartTypeStep();
                    OpenCorrelationStep();
                    CurrentStep = (int)WizardStep.CorrelationStep;
                    break;

                case WizardStep.CorrelationStep:
                    CloseCorrelationStep();
                    OpenRejectersStep();
                    CurrentStep = (int)WizardStep.RejectersStep;
                    break;

                case WizardStep.RejectersStep:
                    CloseRejectersStep();
                    OpenFinishStep();
                    CurrentStep = (int)WizardStep.FinishStep;
                    break;

                case WizardStep.FinishStep:
                    CloseFinishStep();
                    break;
            }
        }

        /// <summary>
        /// Mirrors OnNext in reverse. There is no case for the lane name page, so Back on the first
        /// page does nothing.
        /// </summary>
        protected override void OnBack()
        {
            switch ((WizardStep)CurrentStep)
            {
                case WizardStep.SelectPartTrackerStep:
                    CloseSelectPartTrackerStep();
                    OpenLaneNameStep();
                    CurrentStep = (int)WizardStep.LaneNameStep;
                    break;

                case WizardStep.SelectPartTypeStep:
                    OpenSelectPartTrackerStep();
                    CurrentStep = (int)WizardStep.SelectPartTrackerStep;
                    break;

                case WizardStep.CorrelationStep:
                    CloseCorrelationStep();
                    OpenPartTypeStep();
                    CurrentStep = (int)WizardStep.SelectPartTypeStep;
                    break;

                case WizardStep.RejectersStep:
                    CloseRejectersStep();
                    OpenCorrelationStep();
                    CurrentStep = (int)WizardStep.CorrelationStep;
                    break;

                case WizardStep.FinishStep:
                    CloseFinishStep();
                    OpenRejectersStep();
                    CurrentStep = (int)WizardStep.RejectersStep;
                    break;
            }
        }

        /// <summary>
        /// Jumps directly to any page. The current page is closed before the target opens, so its
        /// edits are kept. Picking the page already shown closes it and reopens it, reloading its
        /// controls from m_LaneConfig.
        /// </summary>
        protected override void OnStepSelected(int iStep)
        {

            // Captured before CurrentStep is reassigned at the end, so the Close call targets the
            // page being left.
            WizardStep currentStep = (WizardStep)CurrentStep;

            switch (currentStep)
            {
                case WizardStep.LaneNameStep:
                    CloseLaneNameStep();
                    break;

                case WizardStep.SelectPartTrackerStep:
                    CloseSelectPartTrackerStep();
                    break;

                case WizardStep.SelectPartTypeStep:
                    ClosePartTypeStep();
                    break;

                case WizardStep.CorrelationStep:
                    CloseCorrelationStep();
                    break;

                case WizardStep.RejectersStep:
                    CloseRejectersStep();
                    break;

                case WizardStep.FinishStep:
                    CloseFinishStep();
                    break;
            }

            switch ((WizardStep)iStep)
            {
                case WizardStep.LaneNameStep:
                    OpenLaneNameStep();
                    break;

                case WizardStep.SelectPartTrackerStep:
                    OpenSelectPartTrackerStep();
                    break;

                case WizardStep.SelectPartTypeStep:
                    OpenPartTypeStep();
                    break;

                case WizardStep.CorrelationStep:
                    OpenCorrelationStep();
                    break;

                case WizardStep.RejectersStep:
                    OpenRejectersStep();
                    break;

                case WizardStep.FinishStep:
                    OpenFinishStep();
                    break;
            }

            CurrentStep = iStep;
        }

        /// <summary>
        /// Copies the six edited fields into the snapshot. The MAC address goes through Copy on the
        /// existing object instead of a reference assignment, so each configuration keeps its own
        /// address object. A field added here must also be added to RestoreLaneConfiguration.
        /// </summary>
        private void SaveLaneConfiguration()
        {
            try
            {
                m_SaveConfig.Name = m_LaneConfig.Name;
                m_SaveConfig.PartTracker_MACAddress.Copy(m_LaneConfig.PartTracker_MACAddress);
                m_SaveConfig.NumberOfRejecters = m_LaneConfig.NumberOfRejecters;
                m_SaveConfig.ConfiguredPartType = m_LaneConfig.ConfiguredPartType;
                m_SaveConfig.EnableCorrelation = m_LaneConfig.EnableCorrelation;
                m_SaveConfig.PartTrackerType = m_LaneConfig.PartTrackerType;
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true; otherwise it is
                // swallowed and the fields copied before the failure stay in the snapshot.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// The inverse of SaveLaneConfiguration: writes the six snapshot fields back into the
        /// lane's configuration.
        /// </summary>
        private void RestoreLaneConfiguration()
        {
            m_LaneConfig.Name = m_SaveConfig.Name;
            m_LaneConfig.PartTracker_MACAddress.Copy(m_SaveConfig.PartTracker_MACAddress);
            m_LaneConfig.NumberOfRejecters = m_SaveConfig.NumberOfRejecters;
            m_LaneConfig.ConfiguredPartType = m_SaveConfig.ConfiguredPartType;
            m_LaneConfig.EnableCorrelation = m_SaveConfig.EnableCorrelation;
            m_LaneConfig.PartTrackerType = m_SaveConfig.PartTrackerType;
        }

        #endregion

        #region Lane Name

        private void InitLaneNameStep()
        {
            // The on-screen keyboard types into the lane name box, and its colour replaces the
            // designer's CHALK setting.
            keyboardControl1.TargetControl = textBoxLaneName;
            keyboardControl1.BackGroundColor = PTransGroupBox.BackColors.BROWN;
        }

        private void OpenLaneNameStep()
        {
            // Reloaded on every visit, so returning to this page shows the name as last committed.
            textBoxLaneName.Text = m_LaneConfig.Name;
        }

        private void CloseLaneNameStep()
        {
            // The typed name reaches the configuration only here, when the page closes, and the
            // wizard title is rebuilt to show it.
            m_LaneConfig.Name = textBoxLaneName.Text;
            SetWizardName(GetText("@Lane Configuration") + " (" + (string)m_LaneConfig.Name + ")");

            // Update tree in prior dialog to display the new name
            if (UpdateTree != null)
            {
                UpdateTree(this, new EventArgs());
            }
        }

        #endregion

        #region Part Tracker List

        /// <summary>
        /// m_pTransDevicePT holds the eight buttons in slot order; m_PTDeviceIndex maps a slot to
        /// its position in DiscoveredDevices.Devices; m_PTDeviceCount is how many slots are in use.
        /// </summary>
        PTransDevice[] m_pTransDevicePT;
        int[] m_PTDeviceIndex;
        int m_PTDeviceCount;

        /// <summary>
        /// The array order PT1 to PT8 defines slots 0 to 7, which the per-button handlers below
        /// pass as Index.
        /// </summary>
        private void InitSelectPartTrackerStep()
        {
            // Set up the array so it can be iterated through when setting up the part trackers to be displayed.
            m_pTransDevicePT = new PTransDevice[]
            {
                pTransDevicePT1,
                pTransDevicePT2,
                pTransDevicePT3,
                pTransDevicePT4,
                pTransDevicePT5,
                pTransDevicePT6,
                pTransDevicePT7,
                pTransDevicePT8
            };

            for (int i = 0; i < m_pTransDevicePT.Length; i++)
            {
                m_pTransDevicePT[i].Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
            }

            // One entry per button slot.
            m_PTDeviceIndex = new int[8];
        }

        /// <summary>
        /// Scans every discovered device and lists up to eight part trackers that no other lane
        /// uses. Example: this is lane 0, device 1 is a tracker used by lane 1, and devices 2 and 3
        /// are free trackers. Slot 0 then maps to device 2 and slot 1 to device 3; the count is 2
        /// and slots 2 to 7 are hidden.
        /// </summary>
        private void OpenSelectPartTrackerStep()
        {
            // find all the part trackers currently online
            // that have not already assigned to other lanes
            m_PTDeviceCount = 0;

            helpBoxSelectPartTracker1.Text = GetText("@Select the device to use as this lane's part tracker.") + " (" + (string)m_LaneConfig.Name + ")";

            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.PartTracker)
                {
                    bool PTIsAssigned = false;
                    if (DiscoveryConfiguration.NumberOfLanes > 0)
                    {
                        for (int j = 0; j < DiscoveryConfiguration.NumberOfLanes; j++)
                        {
                            // The loop skips this lane's own entry, so its current tracker stays
                            // in the list and can be kept.
                            if (j != m_LaneNumber && DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[j].PartTracker_MACAddress))
                                PTIsAssigned = true;
                        }
                    }

                    // Trackers beyond the eighth free one have no button and are not offered.
                    if (!PTIsAssigned && m_PTDeviceCount < 8)
                    {
                        m_pTransDevicePT[m_PTDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDevicePT[m_PTDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                        m_pTransDevicePT[m_PTDeviceCount].Visible = true;

                        m_PTDeviceIndex[m_PTDeviceCount] = i;
                        // Shows the lane's current tracker as pressed when the page is revisited.
                        m_pTransDevicePT[m_PTDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_LaneConfig.PartTracker_MACAddress);

                        m_PTDeviceCount++;
                    }
                }
            }

            // Hides leftover slots, which an earlier visit may have shown when more trackers were
            // free.
            if (m_PTDeviceCount < 8)
            {
                for (int i = m_PTDeviceCount; i < 8; i++)
                {
                    m_pTransDevicePT[i].Visible = false;
                }
            }

            // With exactly one candidate, it is written into m_LaneConfig at once, even if the
            // user never presses it. Cancel restores the snapshot and undoes this.
            if (m_PTDeviceCount == 1)
            {
                // if theres a single part tracker, go ahead and set the selection automatically
                m_LaneConfig.PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[0]].MACAddress);
                m_pTransDevicePT[0].IsPressed = true;
            }

            DiscoveryLayoutHelpers.DoLayout(m_pTransDevicePT);
        }

        /// <summary>
        /// The selection was already written by the button handlers, so closing only notifies
        /// listeners.
        /// </summary>
        private void CloseSelectPartTrackerStep()
        {
            // Update tree in prior dialog to display the new name
            if (UpdateTree != null)
            {
                UpdateTree(this, new EventArgs());
            }
        }

        /// <summary>
        /// Each button handler passes its own slot number, PT1 as 0 through PT8 as 7.
        /// </summary>
        private void pTransDevicePT1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(0);
        }

        private void pTransDevicePT2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(1);
        }

        private void pTransDevicePT3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(2);
        }

        private void pTransDevicePT4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(3);
        }

        private void pTransDevicePT5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(4);
        }

        private void pTransDevicePT6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(5);
        }

        private void pTransDevicePT7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(6);
        } 

        private void pTransDevicePT8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(7);
        }
        
        /// <summary>
        /// Index is a slot, translated through m_PTDeviceIndex. For example, slot 1 maps to device
        /// 3 in the example above, so that device's MAC address becomes the lane's tracker.
        /// Releasing every other button keeps a single selection.
        /// </summary>
        private void pTransDevicePT_ButtonPressed(int Index)
        {
            m_LaneConfig.PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress);

            for (int i = 0; i < 8; i++)
            {
                if (i != Index)
                    m_pTransDevicePT[i].IsPressed = false;
            }
        }


        private void pTransDevicePT1_DoubleClick(object sender, EventArgs e)
        {
            pTransDevicePT_DoubleClick(0);
        }

        private void pTransDevicePT2_DoubleClick(object sender, EventArgs e)
        {
            pTransDevicePT_DoubleClick(1);
        }

        private void pTransDevicePT3_DoubleClick(object sender, EventArgs e)
        {
            pTransDevicePT_DoubleClick(2);
        }

        private void pTransDevicePT4_DoubleClick(object sender, EventArgs e)
        {
            pTransDevicePT_DoubleClick(3);
        }

        private void pTransDevicePT5_DoubleClick(object sender, EventArgs e)
        {
            pTransDevicePT_DoubleClick(4);
        }

        private void pTransDevicePT6_DoubleClick(object sender, EventArgs e)
        {
            pTransDevicePT_DoubleClick(5);
        }

        private void pTransDevicePT7_DoubleClick(object sender, EventArgs e)
        {
            pTransDevicePT_DoubleClick(6);
        }

        private void pTransDevicePT8_DoubleClick(object sender, EventArgs e)
        {
            pTransDevicePT_DoubleClick(7);
        }

        /// <summary>
        /// Selects the tracker like a press, then advances through OnNext, which closes this page
        /// and opens the part type page.
        /// </summary>
        private void pTransDevicePT_DoubleClick(int Index)
        {
            m_LaneConfig.PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress);

            OnNext();
        }

        #endregion

        #region PartType

        private void InitPartTypeStep()
        {
            // The list position of each entry is the part type number stored in
            // ConfiguredPartType.
            ImageLib.WalkByBitmaps.FillListBox(listBoxPartType);
        }

        private void OpenPartTypeStep()
        {
            // ListBox throws if SelectedIndex is outside -1 to Count-1, so ConfiguredPartType must
            // be a valid list position. When the value differs from the current selection,
            // SelectedIndexChanged fires and writes it straight back.
            listBoxPartType.SelectedIndex = m_LaneConfig.ConfiguredPartType;
            partGraphic1._PartType = m_LaneConfig.ConfiguredPartType;
        }

        /// <summary>
        /// Nothing to commit here: the list handler stores every selection change immediately.
        /// </summary>
        private void ClosePartTypeStep()
        {
        }

        private void listBoxPartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each change is written to the configuration immediately, and the part graphic is
            // redrawn for it.
            m_LaneConfig.ConfiguredPartType = listBoxPartType.SelectedIndex;
            partGraphic1._PartType = m_LaneConfig.ConfiguredPartType;
        }

        #endregion

        #region Correlation

        private void InitCorrelationStep()
        {
        }

        private void OpenCorrelationStep()
        {
            // A Small tracker type selects the 2-channel button; any other value selects the
            // 8-channel one.
            pTransCheckBoxEnableCorrelation.Checked = m_LaneConfig.EnableCorrelation;
            if (m_LaneConfig.PartTrackerType == LaneConfiguration.PartTracker_t.Small)
            {
                pRadio2ChanPT.Checked = true;
            }
            else
            {
                pRadio8ChanPT.Checked = true;
            }
        }

        private void CloseCorrelationStep()
        {
            m_LaneConfig.EnableCorrelation = pTransCheckBoxEnableCorrelation.Checked;
            // The 2-channel button maps back to Small and anything else to Large, so only these
            // two values are written.
            m_LaneConfig.PartTrackerType = pRadio2ChanPT.Checked ? LaneConfiguration.PartTracker_t.Small : LaneConfiguration.PartTracker_t.Large;
        }

        #endregion

        #region Rejectors

        /// <summary>
        /// Four buttons labelled 1 to 4; a button's index is the rejector count minus one. The
        /// selection event is hooked here in code rather than in the designer.
        /// </summary>
        private void InitRejectersStep()
        {
            pTransPunchPanelNumberOfRejecters.NumberOfSelections = 4;
            pTransPunchPanelNumberOfRejecters.SetButtonText(0, Misc.Text.Number.Format(1));
            pTransPunchPanelNumberOfRejecters.SetButtonText(1, Misc.Text.Number.Format(2));
            pTransPunchPanelNumberOfRejecters.SetButtonText(2, Misc.Text.Number.Format(3));
            pTransPunchPanelNumberOfRejecters.SetButtonText(3, Misc.Text.Number.Format(4));
            pTransPunchPanelNumberOfRejecters.SelectionChanged += new EventHandler(pTransPunchPanelNumberOfRejecters_SelectionChanged);
        }

        private void OpenRejectersStep()
        {
            // A Small tracker has the buttons for 3 and 4 rejectors disabled; otherwise all four
            // are enabled.
            if (m_LaneConfig.PartTrackerType == LaneConfiguration.PartTracker_t.Small)
            {
                pTransPunchPanelNumberOfRejecters.SetButtonEnabled(2, false);
                pTransPunchPanelNumberOfRejecters.SetButtonEnabled(3, false);
            }
            else
            {
                pTransPunchPanelNumberOfRejecters.SetButtonEnabled(2, true);
                pTransPunchPanelNumberOfRejecters.SetButtonEnabled(3, true);
            }
            // The stored count maps to a button index; for example, 2 rejectors selects index 1.
            pTransPunchPanelNumberOfRejecters.SelectedIndex = m_LaneConfig.NumberOfRejecters - 1;

        }

        /// <summary>
        /// The count was already stored by the selection handler, so closing only notifies
        /// listeners.
        /// </summary>
        private void CloseRejectersStep()
        {
            // Update tree in prior dialog to display the new name
            if (UpdateTree != null)
            {
                UpdateTree(this, new EventArgs());
            }
        }


        private void pTransPunchPanelNumberOfRejecters_SelectionChanged(object sender, EventArgs e)
        {
            // Index 0 to 3 becomes a count of 1 to 4.
            m_LaneConfig.NumberOfRejecters = pTransPunchPanelNumberOfRejecters.SelectedIndex + 1;
        }

        #endregion

        #region Finish

        private void InitFinishStep()
        {
        }

        /// <summary>
        /// The finish page only shows fixed text, so its Init, Open and Close calls in the switches
        /// have nothing to load or save.
        /// </summary>
        private void OpenFinishStep()
        {
        }

        private void CloseFinishStep()
        {
        }

        #endregion


    }
}
