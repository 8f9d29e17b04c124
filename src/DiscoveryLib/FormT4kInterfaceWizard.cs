/*
 * Edits one sensor slot of one inspection module through five wizard pages, reading from and
 * writing into the shared static DiscoveryConfiguration. The constructor resolves the lane, module
 * and slot and snapshots the slot's name, type and MAC. It then fills the count, channel and type
 * selectors from the stored values and opens the name page. Next, Back and direct step jumps each
 * close the page being left before opening the target, and the close handlers write the interface
 * name, device MAC, fixed image settings and sensor names straight into the live configuration,
 * raising UpdateTree after the name and device pages. OK closes the open page, writes count,
 * types, names and input numbers, moves the MAC between the unassigned pool entries and saves.
 * Cancel writes the snapshot and captured module name back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Misc.Exceptions;
using PopupDialogLib;

using Const = GUIElementsLib.ProjectFonts;
using Selmerix.Localization;

namespace DiscoveryLib {
    /// <summary>
    /// Five-step touch wizard that edits one sensor slot of one inspection module in the global
    /// DiscoveryConfiguration; OK writes and saves, Cancel puts back the snapshot taken at
    /// construction.
    /// </summary>
    public class FormT4kInterfaceWizard : ResizableWizardBase {
        #region Data Members

        // Event declaration
        public event EventHandler UpdateTree {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                h += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                h -= value;
            }
        }
        /// <summary>
        /// Sizes m_originalDeviceTypes and bounds the per-slot loops; those loops index fixed
        /// four-element control arrays (selectors, channels, name boxes), so the value has to match
        /// the four controls of each kind.
        /// </summary>
        private const int MAX_SENSORS_PER_INTERFACE = 4;

        /// <summary>
        /// Backing delegate for UpdateTree; add and remove are synchronized on this instance.
        /// </summary>
        private System.EventHandler h;

        /// <summary>
        /// Keyed text table that GetText resolves against; SetText empties and refills it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Step numbers must match the order of the AddStep calls in the constructor: 0 name, 1
        /// device, 2 sensor types, 3 sensor names, 4 finish.
        /// </summary>
        int SelectT4kInterfaceDeviceStep = 1;
        int SelectSensorsStep = 2;
        int RenameSensorStep = 3;
        int FinishStep = 4;
        /// <summary>
        /// Tile controls in display order, built by InitSelectT4kInterfaceDeviceStep; position i
        /// here is the Index passed to the tile press and double-click handlers.
        /// </summary>
        PTransDevice[] m_pTransDeviceT4kInterfaceDevices;

        /// <summary>
        /// Maps a tile position to its index in DiscoveredDevices.Devices; rebuilt each time the
        /// device page opens, and entries at or past m_T4kInterfaceDeviceCount keep values from an
        /// earlier visit.
        /// </summary>
        int[] m_T4kInterfaceDeviceIndices;
        /// <summary>
        /// Number of tiles filled on the most recent opening of the device page, from 0 to 8.
        /// </summary>
        int m_T4kInterfaceDeviceCount;
        /// <summary>
        /// The name page must stay at 0, because OnBack stops at the literal 0 rather than at this
        /// field.
        /// </summary>
        int T4kInterfaceNameStep = 0;

        /// <summary>
        /// These three values index DiscoveryConfiguration directly in every step; they are set
        /// once in the constructor.
        /// </summary>
        int m_LaneNumber;
        int m_InspectNumber;
        /// <summary>
        /// Negative means slot 0, both in the constructor and in the Math.Max check of the device
        /// filter.
        /// </summary>
        int m_SensorNumber;

        /// <summary>
        /// Module name as it was at construction; the name page reloads it on every opening and
        /// RestoreT4kInterfaceConfiguration writes it back on Cancel.
        /// </summary>
        string m_InspectionModuleConfigurationName;
        /// <summary>
        /// OnCancel asks the user to confirm only when this is true; the constructor sets it to
        /// false.
        /// </summary>
        bool m_ConfigurationIsModified;

        /// <summary>
        /// Live entry inside the global DiscoveryConfiguration, so edits to it take effect at once;
        /// m_SaveConfig holds the copy used to put it back.
        /// </summary>
        SensorDiscoveryConfiguration m_T4kInterfaceConfig;
        /// <summary>
        /// Snapshot of Name, SensorType and MACAddress only, taken once in the constructor.
        /// </summary>
        SensorDiscoveryConfiguration m_SaveConfig;

        /// <summary>
        /// Upper limit for OnNext; set to FinishStep after the steps are added.
        /// </summary>
        int m_LastStepNumber;

        /// <summary>
        /// Stored NumberOfSensors read at construction; used only to preselect the count selector.
        /// </summary>
        int m_originalSensorCount;
        /// <summary>
        /// Sensor types per slot as they were when the wizard opened, one entry for each of the
        /// four slots.
        /// </summary>
        DeviceTypes[] m_originalDeviceTypes = new DeviceTypes[MAX_SENSORS_PER_INTERFACE];

        /// <summary>
        /// Dispose disposes this container when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PTransPanel panelSelectT4kInterfaceDevice;
        private PTransPanel panelSelectSensors;
        private PTransPanel panelSensorNames;
        private PTransHelpBox pTransHelpBoxSelectT4kInterfaceDevice1;
        private PTransHelpBox pTransHelpBoxSelectT4kInterfaceDevice2;
        private PTransHelpBox pTransHelpBoxSelectT4kInterfaceDevice3;
        private PTransComboBox pTransComboBoxSensorCount;
        private PTransComboBox pTransComboBoxSensorChannel1;
        private PTransComboBox pTransComboBoxSensorChannel2;
        private PTransComboBox pTransComboBoxSensorChannel3;
        private PTransComboBox pTransComboBoxSensorChannel4;
        private PTransComboBox pTransComboBoxSensorSelect1;
        private PTransComboBox pTransComboBoxSensorSelect2;
        private PTransComboBox pTransComboBoxSensorSelect3;
        private PTransComboBox pTransComboBoxSensorSelect4;
        private PTransDevice pTransDeviceT4kInterfaceDevice8;
        private PTransDevice pTransDeviceT4kInterfaceDevice7;
        private PTransDevice pTransDeviceT4kInterfaceDevice6;
        private PTransDevice pTransDeviceT4kInterfaceDevice5;
        private PTransDevice pTransDeviceT4kInterfaceDevice4;
        private PTransDevice pTransDeviceT4kInterfaceDevice3;
        private PTransDevice pTransDeviceT4kInterfaceDevice2;
        private PTransDevice pTransDeviceT4kInterfaceDevice1;
        private PTransPanel panelFinish;
        private PTransLabel pTransLabelFinished;
        private PTransHelpBox helpBoxFinish1;
        private PTransPanel panelT4kInterfaceName;
        private KeyboardControlV2 keyboardControl2;
        private KeyboardControlV2 keyboardControlSensorNames;
        private PTransHelpBox helpBoxT4kInterfaceName1;
        private TextBox textBoxT4kInterfaceName;
        private TextBox textBoxSensorName1;
        private TextBox textBoxSensorName2;
        private TextBox textBoxSensorName3;
        private TextBox textBoxSensorName4;
        private PTransHelpBox pTransHelpBox1;
        private PTransHelpBox pTransHelpBoxRename;
        #endregion Data Members

        #region Constructors (1)

        /// <summary>
        /// Lane, Inspect and Sensor index the configuration arrays with no range check, so they
        /// must name an existing lane and module, and Sensor must be an existing slot or negative.
        /// </summary>
        public FormT4kInterfaceWizard(int Lane, int Inspect, int Sensor)
            : base(DisplayMode.Standalone) {
            m_LaneNumber = Lane;
            m_InspectNumber = Inspect;
            m_SensorNumber = Sensor;
            // A negative sensor number edits slot 0.
            m_originalSensorCount = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].NumberOfSensors;
            if (Sensor >= 0) {
                m_T4kInterfaceConfig = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber];
            } else {
                m_T4kInterfaceConfig = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[0];
            }
            // Captured before any page can write a new name, so Cancel and the name page have the
            // value from before the wizard.
            m_InspectionModuleConfigurationName = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].Name;
            // Must run before any control is touched below.
            InitializeComponent();

            // Overrides the designer position of the name keyboard.
            keyboardControl2.Location = new Point(10, 174);

            // Has to follow InitializeComponent, because ReSetText writes into the help boxes and
            // labels it creates.
            SetText();

            InitT4kInterfaceNameStep();
            // Builds the tile array that OpenSelectT4kInterfaceDeviceStep and the tile handlers
            // index; it has to run before the device page can open.
            InitSelectT4kInterfaceDeviceStep();
            // Fills the name boxes from the stored count; OpenRenameSensorStep refreshes them
            // later from the selector.
            InitRenameStep();
            InitFinishStep();

            // The snapshot object must exist before SaveT4kInterfaceConfiguration copies into it.
            m_SaveConfig = new SensorDiscoveryConfiguration();
            SaveT4kInterfaceConfiguration();

            SetFunctionalArea(GetText("@Discovery"));

            // The AddStep order fixes the step numbers, so it has to match the five step fields (0
            // name through 4 finish).
            AddStep(panelT4kInterfaceName, GetText("@Sensor Interface Name"));
            AddStep(panelSelectT4kInterfaceDevice, GetText("@Sensor Interface"));
            AddStep(panelSelectSensors, GetText("Select Sensors"));
            AddStep(panelSensorNames, GetText("Name Sensors"));
            AddStep(panelFinish, GetText("@Finished"));

            // OnNext doesn't advance past this step.
            m_LastStepNumber = FinishStep;
            m_ConfigurationIsModified = false;

            // Items "1".."4" make the selected index equal the count minus one, which OnOK relies
            // on when it stores NumberOfSensors.
            pTransComboBoxSensorCount.Items.Clear();
            for (int i = 1; i < 5; i++) {
                pTransComboBoxSensorCount.Items.Add(i.ToString());
            }
            // Start on "1"; the stored count, if any, replaces it further down.
            pTransComboBoxSensorCount.SelectedIndex = 0;

            // Each channel selector gets items "1".."4" and is preselected from its slot's stored
            // input number.
            PTransComboBox[] cmbSensorChannels = new PTransComboBox[] { pTransComboBoxSensorChannel1, pTransComboBoxSensorChannel2, pTransComboBoxSensorChannel3, pTransComboBoxSensorChannel4 };
            for (int x = 0; x < MAX_SENSORS_PER_INTERFACE; x++) {
                cmbSensorChannels[x].Items.Clear();
                for (int y = 1; y <= MAX_SENSORS_PER_INTERFACE; y++) {
                    cmbSensorChannels[x].Items.Add(y.ToString());
                }
                // T4KAnalogInputNumber is used directly as a 0-based index into items "1".."4", so
                // it has to lie in 0..3.
                cmbSensorChannels[x].SelectedIndex = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].T4KAnalogInputNumber;
            }

            // A stored count of 0 leaves the selector on "1".
            if (m_originalSensorCount > 0) {
                // A stored count of 3, for example, selects index 2, whose item is "3".
                pTransComboBoxSensorCount.SelectedIndex = m_originalSensorCount - 1;
            }

            // All four type selectors are filled and preselected, including slots beyond the
            // stored count, so raising the count later shows a type at once.
            PTransComboBox[] cmbSensors = new PTransComboBox[] { pTransComboBoxSensorSelect1, pTransComboBoxSensorSelect2, pTransComboBoxSensorSelect3, pTransComboBoxSensorSelect4 };
            // The item order here, both switches that map DeviceTypes to an index, and
            // GetSensorType must stay aligned; index 0 is DSC through index 6 CockedCrown.
            for (int x = 0; x < cmbSensors.Count(); x++) {
                cmbSensors[x].Items.Clear();
                cmbSensors[x].Items.Add("Dual Sensor Compression");
                cmbSensors[x].Items.Add("Single Compression");
                cmbSensors[x].Items.Add("X Ray");
                cmbSensors[x].Items.Add("High Frequency");
                cmbSensors[x].Items.Add("Proximity Detector");
                cmbSensors[x].Items.Add("Acoustic");
                cmbSensors[x].Items.Add("Cocked Crown");

                switch (DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].SensorType) {
                    case DeviceTypes.DSC: cmbSensors[x].SelectedIndex = 0; break;
                    case DeviceTypes.Force: cmbSensors[x].SelectedIndex = 1; break;
                    case DeviceTypes.XRay: cmbSensors[x].SelectedIndex = 2; break;
                    case DeviceTypes.HighFrequency: cmbSensors[x].SelectedIndex = 3; break;
                    case DeviceTypes.Proximity: cmbSensors[x].SelectedIndex = 4; break;
                    case DeviceTypes.Accoustic: cmbSensors[x].SelectedIndex = 5; break;
                    case DeviceTypes.CockedCrown: cmbSensors[x].SelectedIndex = 6; break;
                    // A type missing from this list is shown as index 0, DSC.
                    default: cmbSensors[x].SelectedIndex = 0; break;
                }

                // Read for every slot whatever its type, including types the switch maps to the
                // default.
                m_originalDeviceTypes[x] = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].SensorType;
            }

            // Opened directly because no step is open yet, so there is nothing to close first.
            OpenT4kInterfaceNameStep();
            // Set after the name page is opened, so the base class and the navigation overrides
            // see the page that is shown.
            CurrentStep = T4kInterfaceNameStep;
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Brings the name keyboard back inside its parent when its needed width plus its left edge
        /// pass the parent's right edge: when it is wider than the parent it first shrinks the side
        /// padding and centers or left-aligns it, otherwise it centers it.
        /// </summary>
        private void DoLayout() {
            KeyboardControlV2 kwp = keyboardControl2;
            Size NeedsSize = kwp._NeedsSize;
            int Width = NeedsSize.Width;
            int PanelWidth = kwp.Parent.Width;
            // Only runs when the keyboard's right edge, Left plus its needed width, lies past the
            // parent's width.
            if (kwp.Left + Width > kwp.Parent.Width) {
                int Overshoot = Width - kwp.Parent.Width;
                int Left;
                if (Overshoot > 0) {
                    // Splits what is left of the combined side padding after taking away the
                    // overshoot; left 30 and right 30 with an overshoot of 40 gives (60 - 40) / 2
                    // = 10 per side, and a negative result is held at 0.
                    int MarginMargin = (kwp.Padding.Left + kwp.Padding.Right - Overshoot) / 2;
                    if (MarginMargin < 0)
                        MarginMargin = 0;
                    kwp.Padding = new Padding(MarginMargin, kwp.Padding.Top, MarginMargin, kwp.Padding.Bottom);
                    // _NeedsSize is read again after the padding change, and the new overshoot
                    // decides the position.
                    Overshoot = kwp._NeedsSize.Width - kwp.Parent.Width;
                    if (Overshoot >= 0) {
                        Left = 0;
                    } else {
                        // Negative overshoot is spare room, so half of it centers the keyboard; a
                        // needed width of 900 in a parent of 1000 gives Left = 50.
                        Left = -Overshoot / 2;
                    }
                } else {
                    // Reached when the keyboard is no wider than the parent but its left edge
                    // pushes it past the right side; it is centered the same way.
                    Left = -Overshoot / 2;
                }
                kwp.Left = Left;
            }
        }

        /// <summary>
        /// Clears first so a repeated call doesn't add the same keys twice.
        /// </summary>
        private void SetText() {
            m_text.Clear();
            // Only these two keys are added here; every other text passes through GetText with a
            // key that SetText did not add.
            m_text.Add("@Discovery", Str.Discovery.Dflt);
            m_text.Add("@Finished", Str.Finished.Dflt);
            ReSetText();
        }

        private void ReSetText() {
            // Uses the name captured at construction; CloseT4kInterfaceNameStep later rebuilds
            // this title from the typed name.
            SetWizardName(GetText("@Sensor Interface Configuration") + " (" + (string)(Selmerix.Localization.Name)m_InspectionModuleConfigurationName + ")");
            this.Text = GetText("@Sensor Interface Wizard");

            helpBoxT4kInterfaceName1.Text = GetText("@Rename the Interface.");

            helpBoxFinish1.Text = GetText("@Finished");
            pTransLabelFinished.Text = GetText("@Finished");

            // These three help texts are assigned directly rather than through GetText.
            pTransHelpBoxSelectT4kInterfaceDevice1.Text = "Click on the device at the right that corresponds to this Sensor Interface.";
            pTransHelpBoxSelectT4kInterfaceDevice2.Text = "Select the number of sensors attached to the interface";            
            pTransHelpBox1.Text = "Select the sensor type for each interface channel.";
        }

        /// <summary>
        /// Forwards the key and any format arguments to m_text.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args) {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Runs when the count selector changes and also when the sensor type page opens, through
        /// OpenSelectSensorsStep; it shows one type selector per counted slot and reloads each from
        /// the configuration.
        /// </summary>
        private void Event_cmbSensorCount_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                PTransComboBox[] cmbSensors = new PTransComboBox[] { pTransComboBoxSensorSelect1, pTransComboBoxSensorSelect2, pTransComboBoxSensorSelect3, pTransComboBoxSensorSelect4 };
                PTransComboBox[] cmbSensorChannels = new PTransComboBox[] { pTransComboBoxSensorChannel1, pTransComboBoxSensorChannel2, pTransComboBoxSensorChannel3, pTransComboBoxSensorChannel4 };
                int SensorCount = 1;
                // If the text doesn't parse, TryParse writes 0 over the initial 1 and every type
                // selector is hidden.
                int.TryParse(pTransComboBoxSensorCount.Text, out SensorCount);

                // Declared outside the loop, so a slot whose type is not listed keeps the index
                // from the slot before it (0 for the first slot).
                int iSensorType = 0;
                for (int x = 0; x < MAX_SENSORS_PER_INTERFACE; x++) {
                    // Slot x is shown when x + 1 is at most the count; a count of 2 shows
                    // selectors 1 and 2 and hides 3 and 4.
                    cmbSensors[x].Visible = ((x + 1) <= SensorCount);
                    // Channel selectors are always hidden.
                    cmbSensorChannels[x].Visible = false;

                    if ((x + 1) <= SensorCount) {
                        // Reloads each visible selector from the stored configuration, so
                        // reopening the step or changing the count drops type choices not yet
                        // saved by OK.
                        switch (DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].SensorType) {
                            case DeviceTypes.DSC: iSensorType = 0; break;
                            case DeviceTypes.Force: iSensorType = 1; break;
                            case DeviceTypes.XRay: iSensorType = 2; break;
                            case DeviceTypes.HighFrequency: iSensorType = 3; break;
                            case DeviceTypes.Proximity: iSensorType = 4; break;
                            case DeviceTypes.Accoustic: iSensorType = 5; break;
                            case DeviceTypes.CockedCrown: iSensorType = 6; break;
                            default: break;
                        }                        

                        // Only visible selectors are written; hidden ones keep their current
                        // selection, which OnOK ignores because it writes only the counted slots.
                        cmbSensors[x].SelectedIndex = iSensorType;
                    }
                }
            } catch (Exception exc) {
                // Rethrows only when the default handler asks for it; otherwise the error is
                // swallowed and the selectors stay as they were.
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// When changes are flagged the user must confirm; any answer other than Yes or OK keeps
        /// the wizard open and restores nothing.
        /// </summary>
        protected override void OnCancel(object sender, EventArgs e) {
            if (m_ConfigurationIsModified) {
                DialogResult result = PMessageBox.DiscardChanges();
                if (result == DialogResult.Yes || result == DialogResult.OK) {
                    // The restore runs before the base handler closes the wizard, so the live
                    // configuration is back to its old values by the time it closes.
                    RestoreT4kInterfaceConfiguration();
                    base.OnCancel(sender, e);
                }
            } else {
                RestoreT4kInterfaceConfiguration();
                base.OnCancel(sender, e);
            }
        }

        /// <summary>
        /// Closes the open step first so its edits (interface name, device choice, sensor names)
        /// reach the live configuration before the values below are written and saved.
        /// </summary>
        protected override void OnOK(object sender, EventArgs e) {
            CloseStep(CurrentStep);

            // Written again from the text box, which holds the captured name or whatever the user
            // typed on the name page.
            DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].Name = textBoxT4kInterfaceName.Text;
            // Stored count is the selector index plus one ("1" at index 0).
            DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].NumberOfSensors = pTransComboBoxSensorCount.SelectedIndex + 1;

            TextBox[] textBoxSensorNames = new TextBox[] { textBoxSensorName1, textBoxSensorName2, textBoxSensorName3, textBoxSensorName4 };
            // Only the first N slots are written, where N is the chosen count (SelectedIndex 2
            // gives 3 slots); slots beyond N keep whatever they held before.
            for (int x = 0; x < (pTransComboBoxSensorCount.SelectedIndex + 1); x++) {                
                // GetSensorType turns the selector index for slot x back into a DeviceTypes value.
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].SensorType = GetSensorType(x);
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].Name = textBoxSensorNames[x].Text;
                // The channel number is always the slot index (slot 0 gets input 0), whatever the
                // hidden channel selectors show.
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].T4KAnalogInputNumber = x;
            }

            // A changed MAC hands the device from the snapshot back to the unassigned pool and
            // takes the newly chosen one out of it; nothing moves when both addresses compare
            // equal.
            if (!m_T4kInterfaceConfig.MACAddress.Compare(m_SaveConfig.MACAddress)) {
                // The old device goes back into the pool before the new one is taken out of it.
                DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.MACAddress);
                DiscoveryConfiguration.RemoveUnassignedDevice(m_T4kInterfaceConfig.MACAddress);
            }

            // Saves the whole global configuration, including values the step close handlers wrote
            // earlier.
            DiscoveryConfiguration.Save();

            base.OnOK(sender, e);
        }

        /// <summary>
        /// Any index outside 0..6, such as -1 for no selection, yields Accoustic.
        /// </summary>
        private DeviceTypes GetSensorType(int SensorConfig) {
            // SensorConfig indexes this four-element array, so it has to lie in 0..3.
            PTransComboBox[] cmbSensors = new PTransComboBox[] { pTransComboBoxSensorSelect1, pTransComboBoxSensorSelect2, pTransComboBoxSensorSelect3, pTransComboBoxSensorSelect4 };
            DeviceTypes type = DeviceTypes.Accoustic;

            // Index 0 through 6 follow the item order added in the constructor.
            switch (cmbSensors[SensorConfig].SelectedIndex) {
                case 0: type = DeviceTypes.DSC; break;
                case 1: type = DeviceTypes.Force; break;
                case 2: type = DeviceTypes.XRay; break;
                case 3: type = DeviceTypes.HighFrequency; break;
                case 4: type = DeviceTypes.Proximity; break;
                case 5: type = DeviceTypes.Accoustic; break;
                case 6: type = DeviceTypes.CockedCrown; break;
            }

            return type;
        }

        /// <summary>
        /// Close runs before Open so the leaving step commits its edits; stepping stops at the
        /// finish step.
        /// </summary>
        protected override void OnNext() {
            if (CurrentStep != m_LastStepNumber) {
                CloseStep(CurrentStep);
                // The target page is opened before CurrentStep moves on, so OpenStep receives the
                // new number explicitly.
                OpenStep(CurrentStep + 1);
                CurrentStep++;
            }
        }

        /// <summary>
        /// Stops at step 0, the name step.
        /// </summary>
        protected override void OnBack() {
            // Step 0 is the name page, so Back does nothing there.
            if (CurrentStep != 0) {
                CloseStep(CurrentStep);
                // Opened before the decrement, as in OnNext.
                OpenStep(CurrentStep - 1);
                CurrentStep--;
            }
        }

        /// <summary>
        /// A direct jump still closes the current step, so its edits are committed the same way as
        /// with Next or Back.
        /// </summary>
        protected override void OnStepSelected(int iStep) {
            // Choosing the current step closes and reopens it, which commits its edits and then
            // reloads it from the configuration.
            CloseStep(CurrentStep);
            OpenStep(iStep);
            CurrentStep = iStep;
        }

        #endregion Overrides

        #region Background

        /// <summary>
        /// A number that matches no step field opens nothing.
        /// </summary>
        private void OpenStep(int StepNumber) {
            if (StepNumber == T4kInterfaceNameStep) {
                OpenT4kInterfaceNameStep();
            } else if (StepNumber == SelectT4kInterfaceDeviceStep) {
                OpenSelectT4kInterfaceDeviceStep();
            } else if (StepNumber == SelectSensorsStep) {
                OpenSelectSensorsStep();
            } else if (StepNumber == RenameSensorStep) {
                OpenRenameSensorStep();
            } else if (StepNumber == FinishStep) {
                OpenFinishStep();
            }
        }

        /// <summary>
        /// The sensor type step has no close action; its selections are read only when OK is
        /// pressed.
        /// </summary>
        private void CloseStep(int StepNumber) {
            // The sensor type page and any unknown number fall through with no action.
            if (StepNumber == T4kInterfaceNameStep) {
                CloseT4kInterfaceNameStep();
            } else if (StepNumber == SelectT4kInterfaceDeviceStep) {
                CloseSelectT4kInterfaceDeviceStep();
            } else if (StepNumber == RenameSensorStep) {
                CloseRenameSensorStep();
            } else if (StepNumber == FinishStep) {
                CloseFinishStep();
            }
        }

        /// <summary>
        /// m_SaveConfig.MACAddress must already exist for Copy to write into it; any exception goes
        /// to the default handler, which decides whether to rethrow.
        /// </summary>
        private void SaveT4kInterfaceConfiguration() {
            try {
                m_SaveConfig.Name = m_T4kInterfaceConfig.Name;
                m_SaveConfig.SensorType = m_T4kInterfaceConfig.SensorType;
                m_SaveConfig.MACAddress.Copy(m_T4kInterfaceConfig.MACAddress);
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>
        /// Puts back the three snapshot fields and the module name captured at construction.
        /// </summary>
        private void RestoreT4kInterfaceConfiguration() {
            // The module name is restored from the constructor capture, not from the snapshot
            // object, which holds slot fields only.
            DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].Name = m_InspectionModuleConfigurationName;
            m_T4kInterfaceConfig.Name = m_SaveConfig.Name;
            m_T4kInterfaceConfig.SensorType = m_SaveConfig.SensorType;
            m_T4kInterfaceConfig.MACAddress.Copy(m_SaveConfig.MACAddress);
        }

        private void InitT4kInterfaceNameStep() {
            // The name keyboard types into the interface name box only; the sensor name page has
            // its own keyboard.
            keyboardControl2.TargetControl = textBoxT4kInterfaceName;
        }

        /// <summary>
        /// Reloads the name captured at construction, so returning to this step replaces whatever
        /// was typed before.
        /// </summary>
        private void OpenT4kInterfaceNameStep() {
            textBoxT4kInterfaceName.Text = m_InspectionModuleConfigurationName;
        }

        /// <summary>
        /// Writes the inspection module name straight into the live configuration and raises
        /// UpdateTree so listeners can show the new name.
        /// </summary>
        private void CloseT4kInterfaceNameStep() {
            // This writes into the live configuration before OK; Cancel undoes it through
            // RestoreT4kInterfaceConfiguration.
            DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].Name = textBoxT4kInterfaceName.Text;

            // The title now shows the typed name instead of the one captured at construction.
            SetWizardName(GetText("@Sensor Interface Configuration") + " (" + (string)(Selmerix.Localization.Name)textBoxT4kInterfaceName.Text + ")");
            // Listeners get this wizard as sender and empty event args.
            if (h != null) {
                h(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Eight tiles in display order; m_T4kInterfaceDeviceIndices gets one slot per tile.
        /// </summary>
        private void InitSelectT4kInterfaceDeviceStep() {
            // Tile 1 is position 0 and tile 8 is position 7, matching the numbers the tile
            // handlers pass.
            m_pTransDeviceT4kInterfaceDevices = new PTransDevice[] { pTransDeviceT4kInterfaceDevice1, pTransDeviceT4kInterfaceDevice2, pTransDeviceT4kInterfaceDevice3, pTransDeviceT4kInterfaceDevice4, pTransDeviceT4kInterfaceDevice5, pTransDeviceT4kInterfaceDevice6, pTransDeviceT4kInterfaceDevice7, pTransDeviceT4kInterfaceDevice8 };
            for (int i = 0; i < m_pTransDeviceT4kInterfaceDevices.Length; i++) {
                m_pTransDeviceT4kInterfaceDevices[i].Font = Const.SelmerixDefaultFont14;
            }
            // One entry per tile, so its length matches the tile array.
            m_T4kInterfaceDeviceIndices = new int[8];
        }

        private void OpenSelectSensorsStep() {
            // Reuses the count handler with a placeholder sender to refresh visibility and types
            // whenever the page opens.
            Event_cmbSensorCount_SelectedIndexChanged(new object(), new EventArgs());
        }

        /// <summary>
        /// Uses the stored sensor count; OpenRenameSensorStep later uses the count chosen in the
        /// selector.
        /// </summary>
        private void InitRenameStep() {
            TextBox[] textBoxSensorNames = new TextBox[] { textBoxSensorName1, textBoxSensorName2, textBoxSensorName3, textBoxSensorName4 };
            // Counts slots from the stored value; a stored 0 hides all four name boxes.
            int SensorCount = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].NumberOfSensors;
            for (int x = 0; x < MAX_SENSORS_PER_INTERFACE; x++) {
                textBoxSensorNames[x].Visible = ((x + 1) <= SensorCount);
                if ((x + 1) <= SensorCount) {
                    textBoxSensorNames[x].Text = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].Name;
                }
            }
        }

        /// <summary>
        /// Shows one name box per slot counted in the selector and reloads those boxes from the
        /// stored names.
        /// </summary>
        private void OpenRenameSensorStep() {
            TextBox[] textBoxSensorNames = new TextBox[] { textBoxSensorName1, textBoxSensorName2, textBoxSensorName3, textBoxSensorName4 };
            int SensorCount = 1;
            // Parse failure gives 0, which hides every name box.
            int.TryParse(pTransComboBoxSensorCount.Text, out SensorCount);

            for (int x = 0; x < MAX_SENSORS_PER_INTERFACE; x++) {
                textBoxSensorNames[x].Visible = ((x + 1) <= SensorCount);
                if ((x + 1) <= SensorCount) {
                    // Stored names are used here; names typed earlier have already reached the
                    // configuration through CloseRenameSensorStep when the page was left.
                    textBoxSensorNames[x].Text = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].Name;
                }
            }
        }

        /// <summary>
        /// Whichever name box gains focus becomes the keyboard's target.
        /// </summary>
        private void textBoxSensorName_Enter(object sender, EventArgs e) {
            // The cast expects sender to be a TextBox; only the four name boxes have this handler
            // wired.
            keyboardControlSensorNames.TargetControl = (TextBox)sender;
        }

        /// <summary>
        /// Lists only T4000 devices not used by any other lane, module and sensor slot; the slot
        /// being edited doesn't count as a user, so its current device stays selectable.
        /// </summary>
        private void OpenSelectT4kInterfaceDeviceStep() {
            // Restarts tile filling from position 0 each time the page opens.
            m_T4kInterfaceDeviceCount = 0;

            pTransHelpBoxSelectT4kInterfaceDevice1.Text = GetText("@Select the device to use as this sensor interface.") + " (" + (string)(Selmerix.Localization.Name)textBoxT4kInterfaceName.Text + ")";
            // Checks every discovered device; only T4000 devices go on to the assignment check.
            for (int x = 0; x < DiscoveredDevices.Count; x++) {
                if (IsT4kInterface(DiscoveredDevices.Devices[x].DeviceType)) {
                    bool DeviceAssigned = false;
                    // Walks every lane, module and counted sensor slot looking for another slot
                    // that holds the same MAC.
                    if (DiscoveryConfiguration.NumberOfLanes > 0) {
                        for (int i = 0; i < DiscoveryConfiguration.NumberOfLanes; i++) {
                            if (DiscoveryConfiguration.LaneConfiguration[i].NumberOfInspectionModules > 0) {
                                for (int j = 0; j < DiscoveryConfiguration.LaneConfiguration[i].NumberOfInspectionModules; j++) {
                                    InspectionModuleDiscoveryConfiguration CurrInspect = DiscoveryConfiguration.LaneConfiguration[i].InspectionModuleConfiguration[j];
                                    if (CurrInspect.NumberOfSensors > 0) {
                                        for (int k = 0; k < CurrInspect.NumberOfSensors; k++) {
                                            if (DiscoveredDevices.Devices[x].MACAddress.Compare(CurrInspect.SensorConfiguration[k].MACAddress)) {
                                                // Math.Max maps a negative slot number to 0, as the
                                                // constructor does; editing slot -1 of lane 0,
                                                // module 1 leaves a device held by slot 0 there
                                                // selectable, while one held by slot 1 is marked
                                                // assigned.
                                                if ((i != m_LaneNumber) || (j != m_InspectNumber) || (k != Math.Max(m_SensorNumber, 0)))
                                                    DeviceAssigned = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // At most eight tiles are filled; any further free devices are not shown.
                    if (!DeviceAssigned && m_T4kInterfaceDeviceCount < m_pTransDeviceT4kInterfaceDevices.Length) {
                        m_pTransDeviceT4kInterfaceDevices[m_T4kInterfaceDeviceCount].Address = DiscoveredDevices.Devices[x].MACAddress.MACToString();
                        m_pTransDeviceT4kInterfaceDevices[m_T4kInterfaceDeviceCount].DeviceName = DiscoveredDevices.Devices[x].Name;
                        m_pTransDeviceT4kInterfaceDevices[m_T4kInterfaceDeviceCount].Visible = true;
                        // Records which discovered device this tile stands for, so a tap can fetch
                        // its MAC.
                        m_T4kInterfaceDeviceIndices[m_T4kInterfaceDeviceCount] = x;
                        // A tile starts pressed when its device is the one currently configured.
                        m_pTransDeviceT4kInterfaceDevices[m_T4kInterfaceDeviceCount].IsPressed = (DiscoveredDevices.Devices[x].MACAddress.Compare(m_T4kInterfaceConfig.MACAddress));
                        m_T4kInterfaceDeviceCount++;
                    }
                }
            }
            // Tiles past the last filled one are hidden so stale entries from an earlier visit
            // don't show.
            if (m_T4kInterfaceDeviceCount < 8) {
                for (int i = m_T4kInterfaceDeviceCount; i < 8; i++) {
                    m_pTransDeviceT4kInterfaceDevices[i].Visible = false;
                }
            }
            // With exactly one candidate it is selected without a tap.
            if (m_T4kInterfaceDeviceCount == 1) {
                // Auto-selection writes the MAC into the live configuration right away, without a
                // tap.
                m_T4kInterfaceConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_T4kInterfaceDeviceIndices[0]].MACAddress);
                m_pTransDeviceT4kInterfaceDevices[0].IsPressed = true;
            }
            // Lays the tiles out once their visibility is settled.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceT4kInterfaceDevices);
        }

        /// <summary>
        /// These fixed image settings are written every time this step closes.
        /// </summary>
        private void CloseSelectT4kInterfaceDeviceStep() {
            // Set a few stock items
            m_T4kInterfaceConfig.Width = 640;
            m_T4kInterfaceConfig.Height = 480;
            m_T4kInterfaceConfig.Depth = 1;
            m_T4kInterfaceConfig.Exposure = 250;

            // Only a visible pressed tile counts; a hidden tile still pressed from an earlier
            // visit is ignored.
            bool Pressed = false;
            for (int x = 0; x < 8; x++) {
                if (m_pTransDeviceT4kInterfaceDevices[x].Visible && m_pTransDeviceT4kInterfaceDevices[x].IsPressed) {
                    Pressed = true;
                    break;
                }
            }
            // With no visible tile pressed the MAC is cleared, leaving the interface without a
            // device.
            if (!Pressed)
                m_T4kInterfaceConfig.MACAddress.Clear();
            // Raised whether or not a device is selected, so listeners refresh after the MAC
            // change or clear.
            if (h != null) {
                h(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Each of the eight press handlers passes its tile number minus one as the position.
        /// </summary>
        private void pTransDeviceT4kInterfaceDevice1_ButtonPressed(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_ButtonPressed(0);
        }

        private void pTransDeviceT4kInterfaceDevice2_ButtonPressed(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_ButtonPressed(1);
        }

        private void pTransDeviceT4kInterfaceDevice3_ButtonPressed(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_ButtonPressed(2);
        }

        private void pTransDeviceT4kInterfaceDevice4_ButtonPressed(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_ButtonPressed(3);
        }

        private void pTransDeviceT4kInterfaceDevice5_ButtonPressed(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_ButtonPressed(4);
        }

        private void pTransDeviceT4kInterfaceDevice6_ButtonPressed(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_ButtonPressed(5);
        }

        private void pTransDeviceT4kInterfaceDevice7_ButtonPressed(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_ButtonPressed(6);
        }

        private void pTransDeviceT4kInterfaceDevice8_ButtonPressed(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_ButtonPressed(7);
        }

        /// <summary>
        /// Index is a tile position; m_T4kInterfaceDeviceIndices maps it back to its entry in
        /// DiscoveredDevices.
        /// </summary>
        private void pTransDeviceT4kInterfaceDevice_ButtonPressed(int Index) {
            // The MAC is copied into the live slot at once, before the page closes.
            m_T4kInterfaceConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_T4kInterfaceDeviceIndices[Index]].MACAddress);
            // Only one tile may stay pressed, so all the others are released.
            for (int i = 0; i < 8; i++) {
                // Releases every other tile; the tapped tile's own pressed state is left as the
                // control set it.
                if (i != Index) m_pTransDeviceT4kInterfaceDevices[i].IsPressed = false;
            }
        }

        /// <summary>
        /// Each of the eight double-click handlers passes its tile number minus one as the
        /// position.
        /// </summary>
        private void pTransDeviceT4kInterfaceDevice1_DoubleClick(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_DoubleClick(0);
        }

        private void pTransDeviceT4kInterfaceDevice2_DoubleClick(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_DoubleClick(1);
        }

        private void pTransDeviceT4kInterfaceDevice3_DoubleClick(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_DoubleClick(2);
        }

        private void pTransDeviceT4kInterfaceDevice4_DoubleClick(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_DoubleClick(3);
        }

        private void pTransDeviceT4kInterfaceDevice5_DoubleClick(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_DoubleClick(4);
        }

        private void pTransDeviceT4kInterfaceDevice6_DoubleClick(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_DoubleClick(5);
        }

        private void pTransDeviceT4kInterfaceDevice7_DoubleClick(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_DoubleClick(6);
        }

        private void pTransDeviceT4kInterfaceDevice8_DoubleClick(object sender, EventArgs e) {
            pTransDeviceT4kInterfaceDevice_DoubleClick(7);
        }

        /// <summary>
        /// Selects the device and moves on to the next step in one gesture.
        /// </summary>
        private void pTransDeviceT4kInterfaceDevice_DoubleClick(int Index) {
            m_T4kInterfaceConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_T4kInterfaceDeviceIndices[Index]].MACAddress);
            // The tile is marked pressed so that the close of the device page, run by OnNext,
            // finds a pressed tile and keeps the MAC instead of clearing it.
            m_pTransDeviceT4kInterfaceDevices[Index].IsPressed = true;
            OnNext();
        }

        /// <summary>
        /// The finish page's init, open and close hooks are empty, so entering or leaving it
        /// changes nothing.
        /// </summary>
        private void InitFinishStep() {
        }

        private void OpenFinishStep() {
        }

        private void CloseFinishStep() {
        }

        /// <summary>
        /// Only names for the first N slots are written, N being the count selected.
        /// </summary>
        private void CloseRenameSensorStep() {
            TextBox[] textBoxSensorNames = new TextBox[] { textBoxSensorName1, textBoxSensorName2, textBoxSensorName3, textBoxSensorName4 };
            int SensorCount = 1;
            // A failed parse gives 0 and no name is written; the count "2" writes slots 0 and 1.
            int.TryParse(pTransComboBoxSensorCount.Text, out SensorCount);

            for (int x = 0; x < 4; x++) {
                if ((x + 1) <= SensorCount) {
                    // Names go straight into the live configuration; slots beyond the count keep
                    // their stored names.
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[x].Name = textBoxSensorNames[x].Text;
                }
            }

        }

        #endregion Background

        /// <summary>
        /// Only T4000 devices count as sensor interfaces.
        /// </summary>
        bool IsT4kInterface(DeviceTypes DeviceType) {
            return DeviceType == DeviceTypes.T4000;
        }

        /// <summary>
        /// Wired to tile 1's Paint event and draws nothing extra.
        /// </summary>
        private void pTransDeviceT4kInterfaceDevice1_Paint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// The base class is disposed after the container, in both the disposing and non-disposing
        /// paths.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the five page panels, wires the tile, name box and count events, puts the sensor
        /// name panel inside the sensor type panel and adds the other four panels to the form; each
        /// SetChildIndex(…, 0) call brings its control to the front, so the sensor type panel,
        /// moved last, ends up frontmost.
        /// </summary>
        private void InitializeComponent() {
            panelSelectT4kInterfaceDevice = new PopupDialogLib.PTransPanel();
            pTransHelpBoxSelectT4kInterfaceDevice1 = new PopupDialogLib.PTransHelpBox();
            pTransDeviceT4kInterfaceDevice8 = new PopupDialogLib.PTransDevice();
            pTransDeviceT4kInterfaceDevice7 = new PopupDialogLib.PTransDevice();
            pTransDeviceT4kInterfaceDevice6 = new PopupDialogLib.PTransDevice();
            pTransDeviceT4kInterfaceDevice5 = new PopupDialogLib.PTransDevice();
            pTransDeviceT4kInterfaceDevice4 = new PopupDialogLib.PTransDevice();
            pTransDeviceT4kInterfaceDevice3 = new PopupDialogLib.PTransDevice();
            pTransDeviceT4kInterfaceDevice2 = new PopupDialogLib.PTransDevice();
            pTransDeviceT4kInterfaceDevice1 = new PopupDialogLib.PTransDevice();
            panelSelectSensors = new PopupDialogLib.PTransPanel();
            pTransHelpBox1 = new PopupDialogLib.PTransHelpBox();
            pTransHelpBoxSelectT4kInterfaceDevice2 = new PopupDialogLib.PTransHelpBox();
            panelSensorNames = new PopupDialogLib.PTransPanel();
            pTransHelpBoxRename = new PopupDialogLib.PTransHelpBox();
            keyboardControlSensorNames = new PopupDialogLib.KeyboardControlV2();
            textBoxSensorName1 = new System.Windows.Forms.TextBox();
            textBoxSensorName2 = new System.Windows.Forms.TextBox();
            textBoxSensorName3 = new System.Windows.Forms.TextBox();
            textBoxSensorName4 = new System.Windows.Forms.TextBox();
            pTransComboBoxSensorCount = new PopupDialogLib.PTransComboBox();
            pTransComboBoxSensorChannel1 = new PopupDialogLib.PTransComboBox();
            pTransComboBoxSensorChannel2 = new PopupDialogLib.PTransComboBox();
            pTransComboBoxSensorChannel3 = new PopupDialogLib.PTransComboBox();
            pTransComboBoxSensorChannel4 = new PopupDialogLib.PTransComboBox();
            pTransComboBoxSensorSelect1 = new PopupDialogLib.PTransComboBox();
            pTransComboBoxSensorSelect2 = new PopupDialogLib.PTransComboBox();
            pTransComboBoxSensorSelect3 = new PopupDialogLib.PTransComboBox();
            pTransComboBoxSensorSelect4 = new PopupDialogLib.PTransComboBox();
            pTransHelpBoxSelectT4kInterfaceDevice3 = new PopupDialogLib.PTransHelpBox();
            panelFinish = new PopupDialogLib.PTransPanel();
            pTransLabelFinished = new PopupDialogLib.PTransLabel();
            helpBoxFinish1 = new PopupDialogLib.PTransHelpBox();
            panelT4kInterfaceName = new PopupDialogLib.PTransPanel();
            keyboardControl2 = new PopupDialogLib.KeyboardControlV2();
            helpBoxT4kInterfaceName1 = new PopupDialogLib.PTransHelpBox();
            textBoxT4kInterfaceName = new System.Windows.Forms.TextBox();
            panelSelectT4kInterfaceDevice.SuspendLayout();
            panelSelectSensors.SuspendLayout();
            panelSensorNames.SuspendLayout();
            panelFinish.SuspendLayout();
            panelT4kInterfaceName.SuspendLayout();
            SuspendLayout();
            // 
            // panelSelectT4kInterfaceDevice
            // 
            this.panelSelectT4kInterfaceDevice._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.panelSelectT4kInterfaceDevice.BackColor = System.Drawing.Color.White;
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransHelpBoxSelectT4kInterfaceDevice1);
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransDeviceT4kInterfaceDevice8);
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransDeviceT4kInterfaceDevice7);
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransDeviceT4kInterfaceDevice6);
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransDeviceT4kInterfaceDevice5);
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransDeviceT4kInterfaceDevice4);
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransDeviceT4kInterfaceDevice3);
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransDeviceT4kInterfaceDevice2);
            this.panelSelectT4kInterfaceDevice.Controls.Add(this.pTransDeviceT4kInterfaceDevice1);
            this.panelSelectT4kInterfaceDevice.Location = new System.Drawing.Point(229, 173);
            this.panelSelectT4kInterfaceDevice.Name = "panelSelectT4kInterfaceDevice";
            this.panelSelectT4kInterfaceDevice.Size = new System.Drawing.Size(1043, 700);
            this.panelSelectT4kInterfaceDevice.TabIndex = 6;
            // 
            // pTransHelpBoxSelectT4kInterfaceDevice1
            // 
            this.pTransHelpBoxSelectT4kInterfaceDevice1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectT4kInterfaceDevice1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectT4kInterfaceDevice1.Location = new System.Drawing.Point(16, 9);
            this.pTransHelpBoxSelectT4kInterfaceDevice1.Name = "pTransHelpBoxSelectT4kInterfaceDevice1";
            this.pTransHelpBoxSelectT4kInterfaceDevice1.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxSelectT4kInterfaceDevice1.TabIndex = 59;
            this.pTransHelpBoxSelectT4kInterfaceDevice1.Text = "`Click on the device at the right that corresponds to this Mass Controller.";
            this.pTransHelpBoxSelectT4kInterfaceDevice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransDeviceT4kInterfaceDevice8
            // 
            this.pTransDeviceT4kInterfaceDevice8.Address = "";
            this.pTransDeviceT4kInterfaceDevice8.DeviceName = null;
            this.pTransDeviceT4kInterfaceDevice8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Controller;
            this.pTransDeviceT4kInterfaceDevice8.IsPressed = false;
            this.pTransDeviceT4kInterfaceDevice8.Location = new System.Drawing.Point(567, 623);
            this.pTransDeviceT4kInterfaceDevice8.Name = "pTransDeviceT4kInterfaceDevice8";
            this.pTransDeviceT4kInterfaceDevice8.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4kInterfaceDevice8.TabIndex = 58;
            this.pTransDeviceT4kInterfaceDevice8.Text = "\r\n";
            this.pTransDeviceT4kInterfaceDevice8.DoubleClick += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice8_DoubleClick);
            this.pTransDeviceT4kInterfaceDevice8.ButtonPressed += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice8_ButtonPressed);
            // 
            // pTransDeviceT4kInterfaceDevice7
            // 
            this.pTransDeviceT4kInterfaceDevice7.Address = "";
            this.pTransDeviceT4kInterfaceDevice7.DeviceName = null;
            this.pTransDeviceT4kInterfaceDevice7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Controller;
            this.pTransDeviceT4kInterfaceDevice7.IsPressed = false;
            this.pTransDeviceT4kInterfaceDevice7.Location = new System.Drawing.Point(567, 535);
            this.pTransDeviceT4kInterfaceDevice7.Name = "pTransDeviceT4kInterfaceDevice7";
            this.pTransDeviceT4kInterfaceDevice7.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4kInterfaceDevice7.TabIndex = 57;
            this.pTransDeviceT4kInterfaceDevice7.Text = "\r\n";
            this.pTransDeviceT4kInterfaceDevice7.DoubleClick += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice7_DoubleClick);
            this.pTransDeviceT4kInterfaceDevice7.ButtonPressed += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice7_ButtonPressed);
            // 
            // pTransDeviceT4kInterfaceDevice6
            // 
            this.pTransDeviceT4kInterfaceDevice6.Address = "";
            this.pTransDeviceT4kInterfaceDevice6.DeviceName = null;
            this.pTransDeviceT4kInterfaceDevice6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Controller;
            this.pTransDeviceT4kInterfaceDevice6.IsPressed = false;
            this.pTransDeviceT4kInterfaceDevice6.Location = new System.Drawing.Point(567, 447);
            this.pTransDeviceT4kInterfaceDevice6.Name = "pTransDeviceT4kInterfaceDevice6";
            this.pTransDeviceT4kInterfaceDevice6.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4kInterfaceDevice6.TabIndex = 56;
            this.pTransDeviceT4kInterfaceDevice6.Text = "\r\n";
            this.pTransDeviceT4kInterfaceDevice6.DoubleClick += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice6_DoubleClick);
            this.pTransDeviceT4kInterfaceDevice6.ButtonPressed += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice6_ButtonPressed);
            // 
            // pTransDeviceT4kInterfaceDevice5
            // 
            this.pTransDeviceT4kInterfaceDevice5.Address = "";
            this.pTransDeviceT4kInterfaceDevice5.DeviceName = null;
            this.pTransDeviceT4kInterfaceDevice5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Controller;
            this.pTransDeviceT4kInterfaceDevice5.IsPressed = false;
            this.pTransDeviceT4kInterfaceDevice5.Location = new System.Drawing.Point(567, 359);
            this.pTransDeviceT4kInterfaceDevice5.Name = "pTransDeviceT4kInterfaceDevice5";
            this.pTransDeviceT4kInterfaceDevice5.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4kInterfaceDevice5.TabIndex = 55;
            this.pTransDeviceT4kInterfaceDevice5.Text = "\r\n";
            this.pTransDeviceT4kInterfaceDevice5.DoubleClick += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice5_DoubleClick);
            this.pTransDeviceT4kInterfaceDevice5.ButtonPressed += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice5_ButtonPressed);
            // 
            // pTransDeviceT4kInterfaceDevice4
            // 
            this.pTransDeviceT4kInterfaceDevice4.Address = "";
            this.pTransDeviceT4kInterfaceDevice4.DeviceName = null;
            this.pTransDeviceT4kInterfaceDevice4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Controller;
            this.pTransDeviceT4kInterfaceDevice4.IsPressed = false;
            this.pTransDeviceT4kInterfaceDevice4.Location = new System.Drawing.Point(567, 271);
            this.pTransDeviceT4kInterfaceDevice4.Name = "pTransDeviceT4kInterfaceDevice4";
            this.pTransDeviceT4kInterfaceDevice4.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4kInterfaceDevice4.TabIndex = 54;
            this.pTransDeviceT4kInterfaceDevice4.Text = "\r\n";
            this.pTransDeviceT4kInterfaceDevice4.DoubleClick += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice4_DoubleClick);
            this.pTransDeviceT4kInterfaceDevice4.ButtonPressed += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice4_ButtonPressed);
            // 
            // pTransDeviceT4kInterfaceDevice3
            // 
            this.pTransDeviceT4kInterfaceDevice3.Address = "";
            this.pTransDeviceT4kInterfaceDevice3.DeviceName = null;
            this.pTransDeviceT4kInterfaceDevice3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Controller;
            this.pTransDeviceT4kInterfaceDevice3.IsPressed = false;
            this.pTransDeviceT4kInterfaceDevice3.Location = new System.Drawing.Point(567, 183);
            this.pTransDeviceT4kInterfaceDevice3.Name = "pTransDeviceT4kInterfaceDevice3";
            this.pTransDeviceT4kInterfaceDevice3.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4kInterfaceDevice3.TabIndex = 53;
            this.pTransDeviceT4kInterfaceDevice3.Text = "\r\n";
            this.pTransDeviceT4kInterfaceDevice3.DoubleClick += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice3_DoubleClick);
            this.pTransDeviceT4kInterfaceDevice3.ButtonPressed += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice3_ButtonPressed);
            // 
            // pTransDeviceT4kInterfaceDevice2
            // 
            this.pTransDeviceT4kInterfaceDevice2.Address = "";
            this.pTransDeviceT4kInterfaceDevice2.DeviceName = null;
            this.pTransDeviceT4kInterfaceDevice2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Controller;
            this.pTransDeviceT4kInterfaceDevice2.IsPressed = false;
            this.pTransDeviceT4kInterfaceDevice2.Location = new System.Drawing.Point(567, 95);
            this.pTransDeviceT4kInterfaceDevice2.Name = "pTransDeviceT4kInterfaceDevice2";
            this.pTransDeviceT4kInterfaceDevice2.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4kInterfaceDevice2.TabIndex = 52;
            this.pTransDeviceT4kInterfaceDevice2.Text = "\r\n";
            this.pTransDeviceT4kInterfaceDevice2.DoubleClick += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice2_DoubleClick);
            this.pTransDeviceT4kInterfaceDevice2.ButtonPressed += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice2_ButtonPressed);
            // 
            // pTransDeviceT4kInterfaceDevice1
            // 
            this.pTransDeviceT4kInterfaceDevice1.Address = "";
            this.pTransDeviceT4kInterfaceDevice1.DeviceName = null;
            this.pTransDeviceT4kInterfaceDevice1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Controller;
            this.pTransDeviceT4kInterfaceDevice1.IsPressed = false;
            this.pTransDeviceT4kInterfaceDevice1.Location = new System.Drawing.Point(567, 7);
            this.pTransDeviceT4kInterfaceDevice1.Name = "pTransDeviceT4kInterfaceDevice1";
            this.pTransDeviceT4kInterfaceDevice1.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4kInterfaceDevice1.TabIndex = 51;
            this.pTransDeviceT4kInterfaceDevice1.Text = "\r\n";
            this.pTransDeviceT4kInterfaceDevice1.DoubleClick += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice1_DoubleClick);
            this.pTransDeviceT4kInterfaceDevice1.Paint += new System.Windows.Forms.PaintEventHandler(this.pTransDeviceT4kInterfaceDevice1_Paint);
            this.pTransDeviceT4kInterfaceDevice1.ButtonPressed += new System.EventHandler(this.pTransDeviceT4kInterfaceDevice1_ButtonPressed);
            // 
            // panelSelectSensors
            // 
            this.panelSelectSensors._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.panelSelectSensors.BackColor = System.Drawing.Color.White;
            this.panelSelectSensors.Controls.Add(this.pTransHelpBox1);
            this.panelSelectSensors.Controls.Add(this.pTransHelpBoxSelectT4kInterfaceDevice2);
            this.panelSelectSensors.Controls.Add(this.panelSensorNames);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorCount);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorChannel1);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorChannel2);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorChannel3);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorChannel4);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorSelect1);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorSelect2);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorSelect3);
            this.panelSelectSensors.Controls.Add(this.pTransComboBoxSensorSelect4);
            this.panelSelectSensors.Location = new System.Drawing.Point(245, 126);
            this.panelSelectSensors.Name = "panelSelectSensors";
            this.panelSelectSensors.Size = new System.Drawing.Size(1043, 700);
            this.panelSelectSensors.TabIndex = 6;
            // 
            // pTransHelpBox1
            // 
            this.pTransHelpBox1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBox1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBox1.Location = new System.Drawing.Point(11, 250);
            this.pTransHelpBox1.Name = "pTransHelpBox1";
            this.pTransHelpBox1.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBox1.TabIndex = 60;
            this.pTransHelpBox1.Text = "`Select the sensor type for each interface channel and then the channel that the " +
    "sensor is wired to on the interface.";
            this.pTransHelpBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransHelpBoxSelectT4kInterfaceDevice2
            // 
            this.pTransHelpBoxSelectT4kInterfaceDevice2.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectT4kInterfaceDevice2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectT4kInterfaceDevice2.Location = new System.Drawing.Point(11, 112);
            this.pTransHelpBoxSelectT4kInterfaceDevice2.Name = "pTransHelpBoxSelectT4kInterfaceDevice2";
            this.pTransHelpBoxSelectT4kInterfaceDevice2.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxSelectT4kInterfaceDevice2.TabIndex = 59;
            this.pTransHelpBoxSelectT4kInterfaceDevice2.Text = "`Click on the device at the right that corresponds to this Mass Controller.";
            this.pTransHelpBoxSelectT4kInterfaceDevice2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSensorNames
            // 
            this.panelSensorNames._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.panelSensorNames.BackColor = System.Drawing.Color.White;
            this.panelSensorNames.Controls.Add(this.pTransHelpBoxRename);
            this.panelSensorNames.Controls.Add(this.keyboardControlSensorNames);
            this.panelSensorNames.Controls.Add(this.textBoxSensorName1);
            this.panelSensorNames.Controls.Add(this.textBoxSensorName2);
            this.panelSensorNames.Controls.Add(this.textBoxSensorName3);
            this.panelSensorNames.Controls.Add(this.textBoxSensorName4);
            this.panelSensorNames.Location = new System.Drawing.Point(181, 126);
            this.panelSensorNames.Name = "panelSensorNames";
            this.panelSensorNames.Size = new System.Drawing.Size(1274, 836);
            this.panelSensorNames.TabIndex = 6;
            // 
            // pTransHelpBoxRename
            // 
            this.pTransHelpBoxRename.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxRename.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxRename.Location = new System.Drawing.Point(16, 35);
            this.pTransHelpBoxRename.Name = "pTransHelpBoxRename";
            this.pTransHelpBoxRename.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxRename.TabIndex = 60;
            this.pTransHelpBoxRename.Text = "`Rename the sensor(s).";
            this.pTransHelpBoxRename.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // keyboardControlSensorNames
            // 
            this.keyboardControlSensorNames._BackColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.keyboardControlSensorNames.Location = new System.Drawing.Point(15, 271);
            this.keyboardControlSensorNames.Name = "keyboardControlSensorNames";
            this.keyboardControlSensorNames.Size = new System.Drawing.Size(958, 411);
            this.keyboardControlSensorNames.TabIndex = 45;
            // 
            // textBoxSensorName1
            // 
            this.textBoxSensorName1.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSensorName1.Location = new System.Drawing.Point(506, 38);
            this.textBoxSensorName1.Name = "textBoxSensorName1";
            this.textBoxSensorName1.Size = new System.Drawing.Size(280, 33);
            this.textBoxSensorName1.TabIndex = 61;
            this.textBoxSensorName1.Enter += new System.EventHandler(this.textBoxSensorName_Enter);
            // 
            // textBoxSensorName2
            // 
            this.textBoxSensorName2.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSensorName2.Location = new System.Drawing.Point(506, 96);
            this.textBoxSensorName2.Name = "textBoxSensorName2";
            this.textBoxSensorName2.Size = new System.Drawing.Size(280, 33);
            this.textBoxSensorName2.TabIndex = 62;
            this.textBoxSensorName2.Enter += new System.EventHandler(this.textBoxSensorName_Enter);
            // 
            // textBoxSensorName3
            // 
            this.textBoxSensorName3.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSensorName3.Location = new System.Drawing.Point(506, 154);
            this.textBoxSensorName3.Name = "textBoxSensorName3";
            this.textBoxSensorName3.Size = new System.Drawing.Size(280, 33);
            this.textBoxSensorName3.TabIndex = 63;
            this.textBoxSensorName3.Enter += new System.EventHandler(this.textBoxSensorName_Enter);
            // 
            // textBoxSensorName4
            // 
            this.textBoxSensorName4.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSensorName4.Location = new System.Drawing.Point(506, 212);
            this.textBoxSensorName4.Name = "textBoxSensorName4";
            this.textBoxSensorName4.Size = new System.Drawing.Size(280, 33);
            this.textBoxSensorName4.TabIndex = 64;
            this.textBoxSensorName4.Enter += new System.EventHandler(this.textBoxSensorName_Enter);
            // 
            // pTransComboBoxSensorCount
            // 
            this.pTransComboBoxSensorCount._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Standard;
            this.pTransComboBoxSensorCount._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorCount._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorCount.Location = new System.Drawing.Point(447, 158);
            this.pTransComboBoxSensorCount.Name = "pTransComboBoxSensorCount";
            this.pTransComboBoxSensorCount.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorCount.SelectedIndex = -1;
            this.pTransComboBoxSensorCount.SelectedItem = null;
            this.pTransComboBoxSensorCount.Size = new System.Drawing.Size(73, 36);
            this.pTransComboBoxSensorCount.TabIndex = 3;
            this.pTransComboBoxSensorCount.Text = "4";
            this.pTransComboBoxSensorCount.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSensorCount_SelectedIndexChanged);
            // 
            // pTransComboBoxSensorChannel1
            // 
            this.pTransComboBoxSensorChannel1._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Standard;
            this.pTransComboBoxSensorChannel1._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorChannel1._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorChannel1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorChannel1.Location = new System.Drawing.Point(840, 296);
            this.pTransComboBoxSensorChannel1.Name = "pTransComboBoxSensorChannel1";
            this.pTransComboBoxSensorChannel1.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorChannel1.SelectedIndex = -1;
            this.pTransComboBoxSensorChannel1.SelectedItem = null;
            this.pTransComboBoxSensorChannel1.Size = new System.Drawing.Size(73, 36);
            this.pTransComboBoxSensorChannel1.TabIndex = 3;
            this.pTransComboBoxSensorChannel1.Text = "4";
            // 
            // pTransComboBoxSensorChannel2
            // 
            this.pTransComboBoxSensorChannel2._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Standard;
            this.pTransComboBoxSensorChannel2._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorChannel2._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorChannel2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorChannel2.Location = new System.Drawing.Point(840, 380);
            this.pTransComboBoxSensorChannel2.Name = "pTransComboBoxSensorChannel2";
            this.pTransComboBoxSensorChannel2.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorChannel2.SelectedIndex = -1;
            this.pTransComboBoxSensorChannel2.SelectedItem = null;
            this.pTransComboBoxSensorChannel2.Size = new System.Drawing.Size(73, 36);
            this.pTransComboBoxSensorChannel2.TabIndex = 3;
            this.pTransComboBoxSensorChannel2.Text = "4";
            // 
            // pTransComboBoxSensorChannel3
            // 
            this.pTransComboBoxSensorChannel3._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Standard;
            this.pTransComboBoxSensorChannel3._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorChannel3._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorChannel3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorChannel3.Location = new System.Drawing.Point(840, 380);
            this.pTransComboBoxSensorChannel3.Name = "pTransComboBoxSensorChannel3";
            this.pTransComboBoxSensorChannel3.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorChannel3.SelectedIndex = -1;
            this.pTransComboBoxSensorChannel3.SelectedItem = null;
            this.pTransComboBoxSensorChannel3.Size = new System.Drawing.Size(73, 36);
            this.pTransComboBoxSensorChannel3.TabIndex = 3;
            this.pTransComboBoxSensorChannel3.Text = "4";
            // 
            // pTransComboBoxSensorChannel4
            // 
            this.pTransComboBoxSensorChannel4._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Standard;
            this.pTransComboBoxSensorChannel4._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorChannel4._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorChannel4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorChannel4.Location = new System.Drawing.Point(840, 380);
            this.pTransComboBoxSensorChannel4.Name = "pTransComboBoxSensorChannel4";
            this.pTransComboBoxSensorChannel4.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorChannel4.SelectedIndex = -1;
            this.pTransComboBoxSensorChannel4.SelectedItem = null;
            this.pTransComboBoxSensorChannel4.Size = new System.Drawing.Size(73, 36);
            this.pTransComboBoxSensorChannel4.TabIndex = 3;
            this.pTransComboBoxSensorChannel4.Text = "4";
            // 
            // pTransComboBoxSensorSelect1
            // 
            this.pTransComboBoxSensorSelect1._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Automatic;
            this.pTransComboBoxSensorSelect1._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorSelect1._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorSelect1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorSelect1.Location = new System.Drawing.Point(447, 296);
            this.pTransComboBoxSensorSelect1.Name = "pTransComboBoxSensorSelect1";
            this.pTransComboBoxSensorSelect1.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorSelect1.SelectedIndex = -1;
            this.pTransComboBoxSensorSelect1.SelectedItem = null;
            this.pTransComboBoxSensorSelect1.Size = new System.Drawing.Size(414, 42);
            this.pTransComboBoxSensorSelect1.TabIndex = 3;
            this.pTransComboBoxSensorSelect1.Text = "pTransComboBoxSensorSelect1";
            // 
            // pTransComboBoxSensorSelect2
            // 
            this.pTransComboBoxSensorSelect2._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Automatic;
            this.pTransComboBoxSensorSelect2._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorSelect2._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorSelect2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorSelect2.Location = new System.Drawing.Point(447, 380);
            this.pTransComboBoxSensorSelect2.Name = "pTransComboBoxSensorSelect2";
            this.pTransComboBoxSensorSelect2.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorSelect2.SelectedIndex = -1;
            this.pTransComboBoxSensorSelect2.SelectedItem = null;
            this.pTransComboBoxSensorSelect2.Size = new System.Drawing.Size(414, 42);
            this.pTransComboBoxSensorSelect2.TabIndex = 3;
            this.pTransComboBoxSensorSelect2.Text = "pTransComboBoxSensorSelect2";
            // 
            // pTransComboBoxSensorSelect3
            // 
            this.pTransComboBoxSensorSelect3._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Automatic;
            this.pTransComboBoxSensorSelect3._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorSelect3._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorSelect3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorSelect3.Location = new System.Drawing.Point(447, 464);
            this.pTransComboBoxSensorSelect3.Name = "pTransComboBoxSensorSelect3";
            this.pTransComboBoxSensorSelect3.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorSelect3.SelectedIndex = -1;
            this.pTransComboBoxSensorSelect3.SelectedItem = null;
            this.pTransComboBoxSensorSelect3.Size = new System.Drawing.Size(413, 42);
            this.pTransComboBoxSensorSelect3.TabIndex = 3;
            this.pTransComboBoxSensorSelect3.Text = "pTransComboBoxSensorSelect3";
            // 
            // pTransComboBoxSensorSelect4
            // 
            this.pTransComboBoxSensorSelect4._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Automatic;
            this.pTransComboBoxSensorSelect4._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransComboBoxSensorSelect4._ShowText = PopupDialogLib.ShowMode.ShowSelectedItem;
            this.pTransComboBoxSensorSelect4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransComboBoxSensorSelect4.Location = new System.Drawing.Point(447, 548);
            this.pTransComboBoxSensorSelect4.Name = "pTransComboBoxSensorSelect4";
            this.pTransComboBoxSensorSelect4.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.pTransComboBoxSensorSelect4.SelectedIndex = -1;
            this.pTransComboBoxSensorSelect4.SelectedItem = null;
            this.pTransComboBoxSensorSelect4.Size = new System.Drawing.Size(414, 42);
            this.pTransComboBoxSensorSelect4.TabIndex = 3;
            this.pTransComboBoxSensorSelect4.Text = "pTransComboBoxSensorSelect4";
            // 
            // pTransHelpBoxSelectT4kInterfaceDevice3
            // 
            this.pTransHelpBoxSelectT4kInterfaceDevice3.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectT4kInterfaceDevice3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectT4kInterfaceDevice3.Location = new System.Drawing.Point(11, 112);
            this.pTransHelpBoxSelectT4kInterfaceDevice3.Name = "pTransHelpBoxSelectT4kInterfaceDevice3";
            this.pTransHelpBoxSelectT4kInterfaceDevice3.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxSelectT4kInterfaceDevice3.TabIndex = 59;
            this.pTransHelpBoxSelectT4kInterfaceDevice3.Text = "`Click on the device at the right that corresponds to this Mass Controller.";
            this.pTransHelpBoxSelectT4kInterfaceDevice3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelFinish
            // 
            this.panelFinish._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.panelFinish.BackColor = System.Drawing.Color.White;
            this.panelFinish.Controls.Add(this.pTransLabelFinished);
            this.panelFinish.Controls.Add(this.helpBoxFinish1);
            this.panelFinish.Location = new System.Drawing.Point(237, 181);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new System.Drawing.Size(1043, 700);
            this.panelFinish.TabIndex = 7;
            // 
            // pTransLabelFinished
            // 
            this.pTransLabelFinished._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.pTransLabelFinished.AutoSize = true;
            this.pTransLabelFinished.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelFinished.Location = new System.Drawing.Point(411, 314);
            this.pTransLabelFinished.Name = "pTransLabelFinished";
            this.pTransLabelFinished.Size = new System.Drawing.Size(236, 64);
            this.pTransLabelFinished.TabIndex = 31;
            this.pTransLabelFinished.Text = "`Finished";
            // 
            // helpBoxFinish1
            // 
            this.helpBoxFinish1.BackColor = System.Drawing.Color.White;
            this.helpBoxFinish1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.helpBoxFinish1.Location = new System.Drawing.Point(11, 21);
            this.helpBoxFinish1.Name = "helpBoxFinish1";
            this.helpBoxFinish1.Size = new System.Drawing.Size(364, 94);
            this.helpBoxFinish1.TabIndex = 30;
            this.helpBoxFinish1.Text = "`Finish.";
            this.helpBoxFinish1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelT4kInterfaceName
            // 
            this.panelT4kInterfaceName._BackgroundMode = PopupDialogLib.BackgroundMode.Standard;
            this.panelT4kInterfaceName.BackColor = System.Drawing.Color.White;
            this.panelT4kInterfaceName.Controls.Add(this.keyboardControl2);
            this.panelT4kInterfaceName.Controls.Add(this.helpBoxT4kInterfaceName1);
            this.panelT4kInterfaceName.Controls.Add(this.textBoxT4kInterfaceName);
            this.panelT4kInterfaceName.Location = new System.Drawing.Point(261, 205);
            this.panelT4kInterfaceName.Name = "panelT4kInterfaceName";
            this.panelT4kInterfaceName.Size = new System.Drawing.Size(1043, 700);
            this.panelT4kInterfaceName.TabIndex = 60;
            // 
            // keyboardControl2
            // 
            this.keyboardControl2._BackColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.keyboardControl2.Location = new System.Drawing.Point(42, 174);
            this.keyboardControl2.Name = "keyboardControl2";
            this.keyboardControl2.Size = new System.Drawing.Size(958, 411);
            this.keyboardControl2.TabIndex = 45;
            // 
            // helpBoxT4kInterfaceName1
            // 
            this.helpBoxT4kInterfaceName1.BackColor = System.Drawing.Color.White;
            this.helpBoxT4kInterfaceName1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxT4kInterfaceName1.Location = new System.Drawing.Point(6, 14);
            this.helpBoxT4kInterfaceName1.Name = "helpBoxT4kInterfaceName1";
            this.helpBoxT4kInterfaceName1.Size = new System.Drawing.Size(429, 63);
            this.helpBoxT4kInterfaceName1.TabIndex = 30;
            this.helpBoxT4kInterfaceName1.Text = "`Enter or edit the camera name.";
            this.helpBoxT4kInterfaceName1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxT4kInterfaceName
            // 
            this.textBoxT4kInterfaceName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxT4kInterfaceName.Location = new System.Drawing.Point(157, 110);
            this.textBoxT4kInterfaceName.Name = "textBoxT4kInterfaceName";
            this.textBoxT4kInterfaceName.Size = new System.Drawing.Size(728, 36);
            this.textBoxT4kInterfaceName.TabIndex = 0;
            // 
            // FormT4kInterfaceWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1843, 1047);
            this.Controls.Add(this.panelSelectSensors);
            this.Controls.Add(this.panelSelectT4kInterfaceDevice);
            this.Controls.Add(this.panelT4kInterfaceName);
            this.Controls.Add(this.panelFinish);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, FontStyle.Bold);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormT4kInterfaceWizard";
            this.Text = "`FormT4kInterfaceWizard";
            this.Controls.SetChildIndex(this.panelFinish, 0);
            this.Controls.SetChildIndex(this.panelT4kInterfaceName, 0);
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            this.Controls.SetChildIndex(this.panelSelectT4kInterfaceDevice, 0);
            this.Controls.SetChildIndex(this.panelSelectSensors, 0);
            this.panelSelectT4kInterfaceDevice.ResumeLayout(false);
            this.panelSelectSensors.ResumeLayout(false);
            this.panelSensorNames.ResumeLayout(false);
            this.panelSensorNames.PerformLayout();
            this.panelFinish.ResumeLayout(false);
            this.panelFinish.PerformLayout();
            this.panelT4kInterfaceName.ResumeLayout(false);
            this.panelT4kInterfaceName.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
