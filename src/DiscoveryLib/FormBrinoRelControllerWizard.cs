/*
 * Runs a three-step wizard that names one sensor slot, picked by lane, inspection module and
 * sensor index, and binds it to a discovered device. The constructor takes that slot's
 * configuration object and snapshots its name, type and MAC address into a second object. The
 * wizard edits the live object in place, and cancelling copies the snapshot back. Moving between
 * steps always calls CloseStep on the step being left before OpenStep on the target, and each
 * close commits that panel's input. OK also returns the previous MAC to the unassigned-device pool
 * and takes the new one out when the address changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Misc.Exceptions;
using Misc.GUI;

using Selmerix.Localization;

using PopupDialogLib;

using GUIElementsLib;

namespace DiscoveryLib
{
    public partial class FormBrinoRelControllerWizard : PopupDialogLib.ResizableWizardBase
    {
        #region Class Interface
        /// <summary>
        /// Raised when the name step or the device step closes, after the wizard has written that
        /// step's changes into the configuration, so listeners can refresh their view.
        /// </summary>
        public event EventHandler UpdateTree;
        #endregion

        #region Class data

        #region Global
        /// <summary>
        /// Lookup of display strings keyed by "@..." names. SetText fills it and GetText reads it,
        /// so it must be filled before any GetText call.
        /// </summary>
        readonly StrDict m_text = new StrDict();
        #endregion

        #region Select BrinoRelController Device Step
        /// <summary>
        /// Step numbers must match the order of the AddStep calls in the constructor (name 0,
        /// device 1, finish 2), because OpenStep and CloseStep dispatch on these values.
        /// </summary>
        int SelectBrinoRelControllerDeviceStep = 1;
        /// <summary>
        /// The eight designer device buttons in slot order. Slot i is the button shown as device
        /// i+1.
        /// </summary>
        PTransDevice[] m_pTransDeviceBrinoRelControllerDevice;
        /// <summary>
        /// Maps each button slot to the device's position in DiscoveredDevices.Devices. Only the
        /// first m_BrinoRelControllerDeviceCount entries are filled on each open of the device
        /// step.
        /// </summary>
        int[] m_BrinoRelControllerDeviceIndex;
        /// <summary>
        /// Number of buttons filled on the last open of the device step. It ranges from 0 to 8.
        /// </summary>
        int m_BrinoRelControllerDeviceCount;
        #endregion

        #region Finish Step
        /// <summary>
        /// Last step. OnNext stops advancing once CurrentStep reaches it through m_LastStepNumber.
        /// </summary>
        int FinishStep = 2;
        #endregion

        #region General
        /// <summary>
        /// First step. The constructor opens it directly, and OnBack stops here because it refuses
        /// to go below 0.
        /// </summary>
        int BrinoRelControllerNameStep = 0;
        int m_LaneNumber;
        int m_InspectNumber;
        int m_SensorNumber;
        /// <summary>
        /// Gates the discard prompt in OnCancel. The constructor sets it false.
        /// </summary>
        bool m_ConfigurationIsModified;
        SensorDiscoveryConfiguration m_BrinoRelControllerConfig; // Current configuration
        SensorDiscoveryConfiguration m_SaveConfig; // Copy of configuration before it is modified
        /// <summary>
        /// Upper bound for OnNext.
        /// </summary>
        int m_LastStepNumber;
        #endregion
        #endregion Class data

        /// <summary>
        /// Builds the wizard for the sensor at the given lane, inspection module and sensor indices
        /// in the global DiscoveryConfiguration.
        /// </summary>
        public FormBrinoRelControllerWizard(int Lane, int Inspect, int Sensor)
            : base(DisplayMode.ResizableDialog)
        {
            // The three indices are kept so the device step can tell this slot apart from other
            // slots that use the same MAC.
            m_LaneNumber = Lane;
            m_InspectNumber = Inspect;
            m_SensorNumber = Sensor;
            // Taken before InitializeComponent and SetText, because ReSetText reads its Name for
            // the wizard title.
            m_BrinoRelControllerConfig = DiscoveryConfiguration.LaneConfiguration[Lane].InspectionModuleConfiguration[Inspect].SensorConfiguration[Sensor];

            // Creates the designer controls. The keyboard setup and Init* calls below need these
            // controls to exist.
            InitializeComponent();

            // *** Keyboard 0
            keyboardControl2._DisabledCharacters = "";
            // Hides the carriage-return key on the on-screen keyboard.
            keyboardControl2._HiddenCharacters = "\r";
            // Starting position only. DoLayout moves it again on load if it overflows the panel.
            keyboardControl2.Location = new Point(10, 174);
            // *** Keyboard 0


            /* Finalize Text */ SetText();

            // Init steps run once. The name step ties the keyboard to the text box, and the device
            // step builds the button array and index map that
            // OpenSelectBrinoRelControllerDeviceStep needs.
            InitBrinoRelControllerNameStep();
            InitSelectBrinoRelControllerDeviceStep();
            InitFinishStep();

            // The snapshot object is created before the save call, since
            // SaveBrinoRelControllerConfiguration writes into its fields and into its existing
            // MACAddress.
            m_SaveConfig = new SensorDiscoveryConfiguration();
            SaveBrinoRelControllerConfiguration();

            // Setup the "wizard" steps
            SetFunctionalArea(GetText("@Discovery"));
            // Panels are added in step-number order, so step 0 is the name panel, step 1 the
            // device panel and step 2 the finish panel.
            AddStep(panelBrinoRelControllerName, GetText("@Mass Sensor Name"));
            AddStep(panelSelectBrinoRelControllerDevice, GetText("@Mass Sensor"));
            AddStep(panelFinish, GetText("@Finished"));
            m_LastStepNumber = FinishStep;

            m_ConfigurationIsModified = false;

            // get things going
            OpenBrinoRelControllerNameStep();
            // The first step is opened by hand rather than through OnStepSelected, because no step
            // is open yet that would need closing.
            CurrentStep = BrinoRelControllerNameStep;
        }

        /// <summary>
        /// Keyboard layout runs at load, after the base form has finished its own load handling, so
        /// the parent panel's width is the one in use.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // DoLayout only changes the keyboard when its left edge plus its needed width passes
            // the parent's right edge.
            DoLayout();
        }

        /// <summary>
        /// Moves the keyboard so it fits inside its parent panel, shrinking its side padding first
        /// if it is wider than the panel.
        /// </summary>
        void DoLayout()
        {
            // *** Keyboard 0
            KeyboardControlV2 k = keyboardControl2;
            // Width of the keyboard's parent panel.
            int pw = k.Parent.Width;
            // The keyboard's own reported needed width, which can differ from its current Size.
            int w = k._NeedsSize.Width;
            // Example: with a 1000-wide parent, a 958 need and Left at 100, 1058 is past 1000, so
            // the block runs.
            if (k.Left + w > k.Parent.Width)
            {
                // Positive means the keyboard alone is wider than the parent. Zero or negative
                // means only its Left offset pushed it over.
                int over = w - k.Parent.Width;
                int fix;
                if (over > 0)
                {
                    // Width relationships break, so default to not so elegant static handling.
                    int h = (k.Padding.Left + k.Padding.Right - over) / 2;
                    if (h < 0) h = 0;
                    k.Padding = new Padding(h, k.Padding.Top, h, k.Padding.Bottom);
                    // _NeedsSize is read again after the padding change, and the new value decides
                    // whether any centering margin is left.
                    over = k._NeedsSize.Width - k.Parent.Width;
                    if (over >= 0)
                    {
                        // Still too wide, so pin it to the left edge.
                        fix = 0;
                    }
                    else
                    {
                        // Now narrower than the parent, so half the spare width goes on the left
                        // to center it.
                        fix = -over / 2;
                    }
                }
                else
                {
                    // full control not wider than parent, so center keyboard using fix left
                    fix = -over / 2;
                }
                k.Left = fix;
            }
            // *** Keyboard 0
        }

        /// <summary>
        /// Registers every key this form uses with its default text from Str, then pushes the
        /// strings onto the controls. Clear comes first so calling it again does not add the same
        /// keys twice.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();

            m_text.Add("@Select the device to use as this mass sensor.", Str.Select_the_device_to_use_as_this_mass_sensor_.Dflt);

            m_text.Add("@Discovery",Str.Discovery.Dflt);
            m_text.Add("@Finished",Str.Finished.Dflt);
            m_text.Add("@Mass Sensor Configuration", Str.Mass_Sensor_Configuration.Dflt);
            m_text.Add("@Mass Sensor",Str.Mass_Sensor.Dflt);
            m_text.Add("@Mass Sensor Name", Str.Mass_Sensor_Name.Dflt);
            m_text.Add("@Mass Sensor Wizard", Str.Mass_Sensor_Wizard.Dflt);

            m_text.Add("@Rename the mass sensor.", Str.Rename_the_mass_sensor_.Dflt);
            
            // The caption, help texts and finish label are set only here.
            ReSetText();
        }


        /// <summary>
        /// Applies the looked-up strings to the wizard title, form caption and help boxes. With the
        /// 6i theme it also switches three controls to the theme's blue text colour.
        /// </summary>
        private void ReSetText()
        {

            // The title shows the sensor's current name in parentheses.
            // CloseBrinoRelControllerNameStep rebuilds it the same way after a rename.
            this.SetWizardName(GetText("@Mass Sensor Configuration") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_BrinoRelControllerConfig.Name));

            this.Text = GetText("@Mass Sensor Wizard");

            helpBoxBrinoRelControllerName1.Text = GetText("@Rename the mass sensor.");

            helpBoxFinish1.Text = GetText("@Finished");
            pTransLabelFinished.Text = GetText("@Finished");

            if (ThemesHelper.Is6i)
            {
                helpBoxBrinoRelControllerName1.ForeColor = ThemesHelper.PelbezoBlueText;
                pTransLabelFinished.ForeColor = ThemesHelper.PelbezoBlueText;
                helpBoxFinish1.ForeColor = ThemesHelper.PelbezoBlueText;
            }
        }

        /// <summary>
        /// Thin wrapper so call sites can pass formatting arguments straight through to the StrDict
        /// lookup.
        /// </summary>
        private string GetText(string sKey, params ArgBase[] argMembers)
        {
            return m_text.GetText(sKey, argMembers);
        }


        /// <summary>
        /// Cancelling puts the snapshot back into the live configuration before the base closes the
        /// wizard.
        /// </summary>
        protected override void OnCancel(object sender, EventArgs e)
        {

            // With unsaved changes, the user must confirm. Any answer other than Yes or OK leaves
            // the wizard open and the edits in place.
            if (m_ConfigurationIsModified)
            {
                DialogResult Result = PMessageBox.DiscardChanges();
                if (Result == DialogResult.Yes || Result == DialogResult.OK)
                {
                    RestoreBrinoRelControllerConfiguration();
                    base.OnCancel(sender, e);
                }
            }
            else
            {
                RestoreBrinoRelControllerConfiguration();
                base.OnCancel(sender, e);
            }
        }

        /// <summary>
        /// CloseStep runs first so the current step's input, such as a typed name or pressed
        /// device, is in the configuration before the MAC comparison.
        /// </summary>
        protected override void OnOK(object sender, EventArgs e)
        {
            CloseStep(CurrentStep);
            // Only a changed MAC touches the pool. The old address goes back to the unassigned
            // devices and the new one is taken out.
            if (!m_BrinoRelControllerConfig.MACAddress.Compare(m_SaveConfig.MACAddress))
            {
                DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.MACAddress);
                DiscoveryConfiguration.RemoveUnassignedDevice(m_BrinoRelControllerConfig.MACAddress);
            }
            base.OnOK(sender, e);
        }

        /// <summary>
        /// Next runs only below the last step. It closes the current step to commit it, opens the
        /// following one, and only then updates CurrentStep, because both calls are given the step
        /// number directly.
        /// </summary>
        protected override void OnNext()
        {
            if (CurrentStep != m_LastStepNumber)
            {
                CloseStep(CurrentStep);
                OpenStep(CurrentStep + 1);
                CurrentStep++;
            }
        }

        /// <summary>
        /// Mirrors OnNext, with step 0 as the lower bound.
        /// </summary>
        protected override void OnBack()
        {
            if (CurrentStep != 0)
            {
                CloseStep(CurrentStep);
                OpenStep(CurrentStep - 1);
                CurrentStep--;
            }
        }

        /// <summary>
        /// Jumping to a step still closes the current one first, so its edits are not lost when the
        /// user skips ahead or back.
        /// </summary>
        protected override void OnStepSelected(int iStep)
        {

            CloseStep(CurrentStep);
            OpenStep(iStep);
            CurrentStep = iStep;
        }

        /// <summary>
        /// Any number that matches no step does nothing. The same holds for CloseStep.
        /// </summary>
        private void OpenStep(int StepNumber)
        {
            if (StepNumber == BrinoRelControllerNameStep)
                OpenBrinoRelControllerNameStep();
            else if (StepNumber == SelectBrinoRelControllerDeviceStep)
                OpenSelectBrinoRelControllerDeviceStep();
            else if (StepNumber == FinishStep)
                OpenFinishStep();
        }

        private void CloseStep(int StepNumber)
        {
            if (StepNumber == BrinoRelControllerNameStep)
                CloseBrinoRelControllerNameStep();
            else if (StepNumber == SelectBrinoRelControllerDeviceStep)
                CloseSelectBrinoRelControllerDeviceStep();
            else if (StepNumber == FinishStep)
                CloseFinishStep();
        }

        /// <summary>
        /// Copies name, sensor type and MAC from the live configuration into the snapshot. The MAC
        /// goes through Copy on the snapshot's own MACAddress object rather than by assigning the
        /// reference. An exception is rethrown only when DefaultExceptionHandler.Handle returns
        /// true, and is otherwise swallowed.
        /// </summary>
        private void SaveBrinoRelControllerConfiguration()
        {
            try
            {
                m_SaveConfig.Name = m_BrinoRelControllerConfig.Name;
                m_SaveConfig.SensorType = m_BrinoRelControllerConfig.SensorType;
                m_SaveConfig.MACAddress.Copy(m_BrinoRelControllerConfig.MACAddress);
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// Reverse of the save, covering the same three fields. Width, Height, Depth and Exposure
        /// set by the device step are not part of the snapshot.
        /// </summary>
        private void RestoreBrinoRelControllerConfiguration()
        {
            m_BrinoRelControllerConfig.Name = m_SaveConfig.Name;
            m_BrinoRelControllerConfig.SensorType = m_SaveConfig.SensorType;
            m_BrinoRelControllerConfig.MACAddress.Copy(m_SaveConfig.MACAddress);
        }

        private void InitBrinoRelControllerNameStep()
        {
            // Keys typed on the on-screen keyboard go to the name text box.
            keyboardControl2.TargetControl = textBoxBrinoRelControllerName;
        }

        private void OpenBrinoRelControllerNameStep()
        {
            // The text box is refilled from the configuration each time the step opens, so it
            // reflects any earlier rename.
            textBoxBrinoRelControllerName.Text = m_BrinoRelControllerConfig.Name;
        }

        private void CloseBrinoRelControllerNameStep()
        {
            // Commits the typed name, refreshes the wizard title with it, and notifies UpdateTree
            // listeners.
            m_BrinoRelControllerConfig.Name = textBoxBrinoRelControllerName.Text;
            SetWizardName(GetText("@Mass Sensor Configuration") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_BrinoRelControllerConfig.Name));
            if (UpdateTree != null)
                UpdateTree(this, new EventArgs());
        }

        private void InitSelectBrinoRelControllerDeviceStep()
        {
            // Order fixes the slot mapping: index 0 is device button 1 and index 7 is device
            // button 8, matching the indices passed by the eight press and double-click handlers.
            m_pTransDeviceBrinoRelControllerDevice = new PTransDevice[8] { pTransDeviceBrinoRelControllerDevice1, pTransDeviceBrinoRelControllerDevice2, pTransDeviceBrinoRelControllerDevice3, pTransDeviceBrinoRelControllerDevice4, pTransDeviceBrinoRelControllerDevice5, pTransDeviceBrinoRelControllerDevice6, pTransDeviceBrinoRelControllerDevice7, pTransDeviceBrinoRelControllerDevice8 };
            for (int i = 0; i < m_pTransDeviceBrinoRelControllerDevice.Length; i++)
            {
                m_pTransDeviceBrinoRelControllerDevice[i].Font = ProjectFonts.SelmerixDefaultFont14;
            }

            // Sized to match the eight buttons.
            m_BrinoRelControllerDeviceIndex = new int[8];
        }

        /// <summary>
        /// Rebuilds the device buttons from DiscoveredDevices each time the step opens. A device is
        /// listed only if its type matches and no other sensor slot in any lane or module already
        /// uses its MAC. A device already bound to this slot is still listed.
        /// </summary>
        private void OpenSelectBrinoRelControllerDeviceStep()
        {
            // Reset here so buttons are refilled from slot 0 every time.
            m_BrinoRelControllerDeviceCount = 0;

            pTransHelpBoxSelectBrinoRelControllerDevice1.Text = GetText("@Select the device to use as this mass sensor.") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_BrinoRelControllerConfig.Name);
            if (ThemesHelper.Is6i)
            {
                pTransHelpBoxSelectBrinoRelControllerDevice1.ForeColor = ThemesHelper.PelbezoBlueText;
            }

            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                if (IsBrinoRelController(DiscoveredDevices.Devices[i].DeviceType))
                {
                    bool bIsAssigned = false;
                    if (DiscoveryConfiguration.NumberOfLanes > 0)
                    {
                        for (int lane = 0; lane < DiscoveryConfiguration.NumberOfLanes; lane++)
                        {
                            if (DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules > 0)
                            {
                                for (int insp = 0; insp < DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules; insp++)
                                {
                                    if (DiscoveryConfiguration.LaneConfiguration[lane].InspectionModuleConfiguration[insp].NumberOfSensors > 0)
                                    {
                                        for (int sen = 0; sen < DiscoveryConfiguration.LaneConfiguration[lane].InspectionModuleConfiguration[insp].NumberOfSensors; sen++)
                                        {
                                            // A MAC match in this wizard's own lane, module and
                                            // sensor slot does not count as assigned.
                                            if (DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[lane].InspectionModuleConfiguration[insp].SensorConfiguration[sen].MACAddress))
                                                if (lane != m_LaneNumber || insp != m_InspectNumber || sen != m_SensorNumber)
                                                    bIsAssigned = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Free devices beyond the eighth are not shown.
                    if (!bIsAssigned && m_BrinoRelControllerDeviceCount < m_pTransDeviceBrinoRelControllerDevice.Length)
                    {
                        // Each free device fills the next of the eight buttons in discovery order.
                        // m_BrinoRelControllerDeviceIndex maps the button slot back to its position
                        // in DiscoveredDevices for the press handlers.
                        m_pTransDeviceBrinoRelControllerDevice[m_BrinoRelControllerDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDeviceBrinoRelControllerDevice[m_BrinoRelControllerDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                        m_pTransDeviceBrinoRelControllerDevice[m_BrinoRelControllerDeviceCount].Visible = true;
                        m_BrinoRelControllerDeviceIndex[m_BrinoRelControllerDeviceCount] = i;
                        // Starts pressed when it is the device this sensor is already bound to.
                        m_pTransDeviceBrinoRelControllerDevice[m_BrinoRelControllerDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_BrinoRelControllerConfig.MACAddress);
                        m_BrinoRelControllerDeviceCount++;
                    }
                }
            }
            // Slots with no device are hidden. CloseSelectBrinoRelControllerDeviceStep ignores
            // hidden buttons when checking for a selection.
            if (m_BrinoRelControllerDeviceCount < 8)
            {
                for (int i = m_BrinoRelControllerDeviceCount; i < 8; i++)
                {
                    m_pTransDeviceBrinoRelControllerDevice[i].Visible = false;
                }
            }
            // With exactly one candidate, it is selected automatically: its MAC is copied into the
            // configuration and its button is pressed.
            if (m_BrinoRelControllerDeviceCount == 1)
            {
                m_BrinoRelControllerConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[0]].MACAddress);
                m_pTransDeviceBrinoRelControllerDevice[0].IsPressed = true;
            }

            // Arranges the button array through the shared discovery layout helper after
            // visibility has been set.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceBrinoRelControllerDevice);
        }

        /// <summary>
        /// On leaving the device step, Width 640, Height 480, Depth 1 and Exposure 250 are written
        /// into the configuration every time.
        /// </summary>
        private void CloseSelectBrinoRelControllerDeviceStep()
        {
            m_BrinoRelControllerConfig.Width = 640;
            m_BrinoRelControllerConfig.Height = 480;
            m_BrinoRelControllerConfig.Depth = 1;
            m_BrinoRelControllerConfig.Exposure = 250;

            bool bIsPressed = false;
            for (int i = 0; i < 8; i++)
            {
                if (m_pTransDeviceBrinoRelControllerDevice[i].Visible && m_pTransDeviceBrinoRelControllerDevice[i].IsPressed)
                {
                    bIsPressed = true;
                    break;
                }
            }
            // When no visible button is pressed, the sensor's MAC is cleared, leaving it with no
            // bound device.
            if (!bIsPressed)
            {
                m_BrinoRelControllerConfig.MACAddress.Clear();
            }

            if (UpdateTree != null)
                UpdateTree(this, new EventArgs());
        }

        /// <summary>
        /// Called when the button of device 1 is pressed 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_ButtonPressed(0);
        }

        /// <summary>
        /// Called when the button of device 2 is pressed 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_ButtonPressed(1);
        }

        /// <summary>
        /// Called when the button of device 3 is pressed 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_ButtonPressed(2);
        }

        /// <summary>
        /// Called when the button of device 4 is pressed 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_ButtonPressed(3);
        }

        /// <summary>
        /// Called when the button of device 5 is pressed 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_ButtonPressed(4);
        }

        /// <summary>
        /// Called when the button of device 6 is pressed 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_ButtonPressed(5);
        }

        /// <summary>
        /// Called when the button of device 7 is pressed 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_ButtonPressed(6);
        }

        /// <summary>
        /// Called when the button of device 8 is pressed 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_ButtonPressed(7);
        }

        /// <summary>
        /// Makes the buttons act as a single choice. The chosen slot's device MAC goes into the
        /// configuration through the index map, and every other button is released. Index is 0 to
        /// 7, and the slot must have been filled on the last open for the map entry to point at
        /// that device.
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice_ButtonPressed(int Index)
        {
            m_BrinoRelControllerConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[Index]].MACAddress);

            for (int i = 0; i < 8; i++)
            {
                if (i != Index)
                {
                    m_pTransDeviceBrinoRelControllerDevice[i].IsPressed = false;
                }
            }
        }

        /// <summary>
        /// Called when the device 1 button is double clicked 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice1_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_DoubleClick(0);
        }

        /// <summary>
        /// Called when the device 2 button is double clicked 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice2_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_DoubleClick(1);
        }

        /// <summary>
        /// Called when the device 3 button is double clicked 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice3_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_DoubleClick(2);
        }

        /// <summary>
        /// Called when the device 4 button is double clicked 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice4_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_DoubleClick(3);
        }

        /// <summary>
        /// Called when the device 5 button is double clicked 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice5_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_DoubleClick(4);
        }

        /// <summary>
        /// Called when the device 6 button is double clicked 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice6_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_DoubleClick(5);
        }

        /// <summary>
        /// Called when the device 7 button is double clicked 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice7_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_DoubleClick(6);
        }

        /// <summary>
        /// Called when the device 8 button is double clicked 
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice8_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceBrinoRelControllerDevice_DoubleClick(7);
        }

        /// <summary>
        /// Selects the slot's device, marks its button pressed, then advances through OnNext. That
        /// closes the device step, which commits the choice, and opens the finish step.
        /// </summary>
        private void pTransDeviceBrinoRelControllerDevice_DoubleClick(int Index)
        {
            m_BrinoRelControllerConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[Index]].MACAddress);
            m_pTransDeviceBrinoRelControllerDevice[Index].IsPressed = true;
            OnNext();
        }

        /// <summary>
        /// The finish step needs no setup and keeps no state.
        /// </summary>
        private void InitFinishStep()
        {
        }

        private void OpenFinishStep()
        {
        }

        private void CloseFinishStep()
        {
        }

        /// <summary>
        /// Filter used by the device step to offer only devices of the matching type.
        /// </summary>
        private bool IsBrinoRelController(DeviceTypes DeviceType)
        {
            return (DeviceType == DeviceTypes.BrinoRelController);
        }
    }
}
