/*
 * Drives the discovery wizards and device selection dialogs without an operator, through
 * reflection. Each test fills the static DiscoveredDevices table and the one-lane, one-module,
 * one-sensor DiscoveryConfiguration that the constructor builds. It then calls a form's private
 * step, click, OK or Cancel handler and checks which name or MAC address landed in the
 * configuration. NameAndSave sends a wizard's result through Save and Load, so a name passes only
 * if it survives the saved file. Both tables are static and shared, so each test that fills the
 * device table clears it in a finally block, and Dispose replaces lane 0 and restores the project
 * file locations.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DiscoveryLib;
using GUIElementsLib;
using Xunit;

namespace Intellispec.Tests
{
    // The discovery window's wizards for a lane, an inspection module, a camera and a mass (BrinoRel)
    // controller: each
    // names its device, and the window's OK saves the discovery configuration.
    public class DiscoveryWizardTests : IDisposable
    {
        /// <summary>
        /// A folder from Run.TempFolder serves as both the localization text root and the project
        /// base drive, so the discovery files that Save writes land there.
        /// </summary>
        readonly string m_base = Run.TempFolder();

        /// <summary>
        /// xUnit builds a new instance for each fact, so this setup runs before every test.
        /// </summary>
        public DiscoveryWizardTests()
        {
            LocalizationTests.UseTexts(m_base);
            // Redirects the project's file locations to the temporary folder, and Dispose undoes
            // this with ResetBaseDriveAndDirectory.
            ProjectFileLocations.BaseDrive = m_base;
            // The shown forms ask for the program that shows them (an empty exe, as 047's tests make).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
            // Every test starts with one lane whose one inspection module has one sensor, and the
            // tests read their results from lane 0, module 0 and sensor 0.
            DiscoveryConfiguration.NumberOfLanes = 1;
            // The array is static, so a new LaneDiscoveryConfiguration replaces whatever an
            // earlier test left in slot 0.
            DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration();
            DiscoveryConfiguration.LaneConfiguration[0].NumberOfInspectionModules = 1;
            DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0].NumberOfSensors = 1;
        }

        public void Dispose()
        {
            // Replacing lane 0 drops the sensor settings, addresses and names a test wrote.
            // NumberOfLanes is not reset here, because the next constructor sets it to 1 again.
            DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration();
            ProjectFileLocations.ResetBaseDriveAndDirectory();
        }

        // The wizard's first step, its name, answered and confirmed; then the window's OK (its save), and the
        // configuration read back.
        static LaneDiscoveryConfiguration NameAndSave(Form wizard, string nameField, string name)
        {
            // Looks up the wizards' private designer fields and handlers. If a name is misspelled,
            // GetField or GetMethod returns null, and the next call throws NullReferenceException.
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            // The using disposes the wizard right after OK and before the save, so the result
            // depends only on what OnOK wrote into the static configuration.
            using (wizard)
            {
                ((TextBox)wizard.GetType().GetField(nameField, Private).GetValue(wizard)).Text = name;
                // OnOK has the event handler signature (sender, EventArgs), which the two-element
                // argument array matches. Invoke throws TargetParameterCountException if the count
                // differs.
                wizard.GetType().GetMethod("OnOK", Private).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
            }
            // Save must report success, because until then the wizard's changes exist only in
            // memory.
            Assert.True(DiscoveryConfiguration.Save());
            // Lane 0 is replaced before Load, so the returned lane comes from the file and not
            // from the object the wizard edited. A field that Save dropped would come back with
            // the new lane's default.
            DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration();
            Assert.True(DiscoveryConfiguration.Load());
            return DiscoveryConfiguration.LaneConfiguration[0];
        }

        [Fact]
        public void LaneWizardNamesTheLane()
        {
            // The lane wizard's name box is textBoxLaneName, and "Line A" must come back as the
            // reloaded lane's Name.
            Assert.Equal("Line A", NameAndSave(new FormLaneWizard(0), "textBoxLaneName", "Line A").Name);
        }

        // The station's one part tracker is the lane's (the wizard's part tracker step takes a lone one).
        [Fact]
        public void LaneWizardTakesThePartTracker()
        {
            // Clear empties the static table, and setting Count = 1 below makes the single filled
            // slot visible.
            DiscoveredDevices.Clear();
            DiscoveredDevices.Devices[0].DeviceType = DeviceTypes.PartTracker;
            // Copy writes the six bytes into the device's existing MACAddress, the same object the
            // final assertion compares against.
            DiscoveredDevices.Devices[0].MACAddress.Copy(new byte[] { 0x00, 0x50, 0xC2, 0x00, 0x00, 0x01 });
            DiscoveredDevices.Devices[0].Name = Selmerix.Localization.Msg.F("@Part Tracker");
            DiscoveredDevices.Count = 1;
            try
            {
                var wizard = new FormLaneWizard(0);
                // OnNext takes no parameters, hence the null argument array. It moves the wizard
                // on once before NameAndSave answers the name and presses OK.
                wizard.GetType().GetMethod("OnNext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null);
                LaneDiscoveryConfiguration lane = NameAndSave(wizard, "textBoxLaneName", "Line A");
                // The part tracker address is read from the reloaded lane, so it must survive the
                // file as well as the wizard.
                Assert.True(lane.PartTracker_MACAddress.Compare(DiscoveredDevices.Devices[0].MACAddress));
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
        }

        // The station's one lighting controller board is the module's first (its lighting step takes a lone one).
        [Fact]
        public void InspectionModuleWizardTakesTheLightingBoard()
        {
            DiscoveredDevices.Clear();
            DiscoveredDevices.Devices[0].DeviceType = DeviceTypes.LightingController;
            DiscoveredDevices.Devices[0].MACAddress.Copy(new byte[] { 0x00, 0x50, 0xC2, 0x00, 0x00, 0x02 });
            DiscoveredDevices.Devices[0].Name = Selmerix.Localization.Msg.F("@Lighting");
            DiscoveredDevices.Count = 1;
            // Setting one board gives the module a first lighting board slot, LCB1, which is the
            // slot the assertion reads.
            DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0].NumberOfLightingControllerBoards = 1;
            try
            {
                var wizard = new FormInspectionModuleWizard(0, 0);
                const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
                wizard.Show();   // the step reads which of its shown device buttons is pressed
                // The step number comes from the wizard's private SelectLightingDevice1Step field
                // rather than a literal, so a change in step order does not break the test.
                int lightingStep = (int)wizard.GetType().GetField("SelectLightingDevice1Step", Private).GetValue(wizard);
                wizard.GetType().GetMethod("OnStepSelected", Private).Invoke(wizard, new object[] { lightingStep });
                // The module wizard's name box is textBoxSensorName, and the wizard is disposed
                // inside NameAndSave even though it was shown.
                LaneDiscoveryConfiguration lane = NameAndSave(wizard, "textBoxSensorName", "Left");
                Assert.True(lane.InspectionModuleConfiguration[0].LCB1_MACAddress.Compare(DiscoveredDevices.Devices[0].MACAddress));
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
        }

        // More than eight free devices: each device dialog lists the first eight and opens.
        [Fact]
        public void DeviceDialogsOpenWithMoreThanEightDevices()
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            DiscoveredDevices.Clear();
            // Five types with nine devices each make 45 table entries, and every type has more
            // than eight.
            foreach (DeviceTypes type in new[] { DeviceTypes.PartTracker, DeviceTypes.T4000, DeviceTypes.SIM, DeviceTypes.MonochromeCamera, DeviceTypes.BrinoRelController })
                for (int i = 0; i < 9; i++)
                {
                    // Indexing by Count, which grows after each entry, fills consecutive slots
                    // starting at 0.
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = type;
                    // The fourth byte carries the type's value and the sixth the loop index, so
                    // the nine addresses of one type differ.
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Copy(new byte[] { 0x00, 0x50, 0xC2, (byte)type, 0x00, (byte)i });
                    DiscoveredDevices.Count++;
                }
            try
            {
                // Construction followed by disposal is the whole check for each dialog: the test
                // passes if no constructor or step throws.
                new FormSelectPartTracker(0).Dispose();
                new FormSelectT4KSensorInterface(0, 0, 0).Dispose();
                using (var wizard = new FormSimWizard(0, 0, 0))
                    wizard.GetType().GetMethod("OnStepSelected", Private).Invoke(wizard, new object[] { 1 });
                using (var wizard = new FormT4kInterfaceWizard(0, 0, 0))
                    wizard.GetType().GetMethod("OnNext", Private).Invoke(wizard, null);
                using (var wizard = new FormLaneWizard(0))
                    wizard.GetType().GetMethod("OnNext", Private).Invoke(wizard, null);
                new FormSelectCamera(0, 0, 0).Dispose();
                new FormSelectBrinoRelController(0, 0, 0).Dispose();
                using (var wizard = new FormCameraWizard(0, 0, 0))
                    OpenStep(wizard, "SelectCameraDeviceStep");
                using (var wizard = new FormBrinoRelControllerWizard(0, 0, 0))
                    OpenStep(wizard, "SelectBrinoRelControllerDeviceStep");
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
        }

        // The lone part tracker that the dialog takes leaves the unassigned devices.
        [Fact]
        public void SelectPartTrackerTakesTheLoneTrackerFromTheUnassignedDevices()
        {
            DiscoveredDevices.Clear();
            DiscoveredDevices.Devices[0].DeviceType = DeviceTypes.PartTracker;
            DiscoveredDevices.Devices[0].MACAddress.Copy(new byte[] { 0x00, 0x50, 0xC2, 0x00, 0x00, 0x01 });
            DiscoveredDevices.Count = 1;
            try
            {
                // The unassigned count reflects the table only after RebuildUnassignedDevices, so
                // it is 1 here with one tracker and nothing assigned.
                DiscoveryConfiguration.RebuildUnassignedDevices();
                Assert.Equal(1, DiscoveryConfiguration.NumberOfUnassignedDevices);
                // The dialog is disposed without OK, yet the count drops to 0, so the constructor
                // alone takes the tracker.
                new FormSelectPartTracker(0).Dispose();
                Assert.Equal(0, DiscoveryConfiguration.NumberOfUnassignedDevices);
            }
            finally
            {
                DiscoveredDevices.Clear();
                // Rebuilding from the now-empty table clears the unassigned list, so the taken
                // tracker does not carry into later tests.
                DiscoveryConfiguration.RebuildUnassignedDevices();
            }
        }

        [Fact]
        public void InspectionModuleWizardNamesItsSensor()
        {
            // The inspection module wizard's name lands on the module's first sensor, not on the
            // module.
            Assert.Equal("Left", NameAndSave(new FormInspectionModuleWizard(0, 0), "textBoxSensorName", "Left").InspectionModuleConfiguration[0].SensorConfiguration[0].Name);
        }

        [Fact]
        public void CameraWizardNamesTheCamera()
        {
            // The camera wizard's name also lands on sensor 0 of module 0.
            Assert.Equal("Top", NameAndSave(new FormCameraWizard(0, 0, 0), "textBoxCameraName", "Top").InspectionModuleConfiguration[0].SensorConfiguration[0].Name);
        }

        // The station has `count` discovered devices of one type, numbered from 1 in the last byte.
        static void Discover(DeviceTypes type, int count)
        {
            // Clear resets the table, and Count is set only after the loop, so exactly the first
            // count slots are visible.
            DiscoveredDevices.Clear();
            for (int i = 0; i < count; i++)
            {
                DiscoveredDevices.Devices[i].DeviceType = type;
                // The last byte is i + 1, so Devices[0] ends in 1, Devices[1] in 2, and so on.
                DiscoveredDevices.Devices[i].MACAddress.Copy(new byte[] { 0x00, 0x50, 0xC2, 0x00, 0x01, (byte)(i + 1) });
                DiscoveredDevices.Devices[i].Name = Selmerix.Localization.Msg.F("@Device");
            }
            DiscoveredDevices.Count = count;
        }

        /// <summary>
        /// Jumps straight to a named step: reads the step number from the wizard's private field of
        /// that name and passes it to OnStepSelected.
        /// </summary>
        static void OpenStep(Form wizard, string stepField)
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            int step = (int)wizard.GetType().GetField(stepField, Private).GetValue(wizard);
            wizard.GetType().GetMethod("OnStepSelected", Private).Invoke(wizard, new object[] { step });
        }

        // A click on a device button, as the operator gives it.
        static void Click(Form wizard, string buttonField)
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            var button = (Control)wizard.GetType().GetField(buttonField, Private).GetValue(wizard);
            // OnClick is protected on Control, so it is found through typeof(Control). Invoking it
            // dispatches to the button's override and raises Click, which runs the wizard's
            // handler.
            typeof(Control).GetMethod("OnClick", Private).Invoke(button, new object[] { EventArgs.Empty });
        }

        static SensorDiscoveryConfiguration Sensor0
        {
            // Reads the static configuration on every access, so the property always follows the
            // sensor object currently in lane 0.
            get { return DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0].SensorConfiguration[0]; }
        }

        // Two focus devices: the one the operator presses is the camera's.
        [Fact]
        public void CameraWizardTakesThePressedFocusDevice()
        {
            Discover(DeviceTypes.StepperController, 2);
            // With UseGateway set, the chosen focus device is checked through Gateway_MACAddress.
            Sensor0.UseGateway = true;
            try
            {
                using (var wizard = new FormCameraWizard(0, 0, 0))
                {
                    OpenStep(wizard, "SelectFocusDeviceStep");
                    // pTransDeviceFocus2 is the second focus button, and the expected address is
                    // that of Devices[1], the second discovered device.
                    Click(wizard, "pTransDeviceFocus2");
                    Assert.True(Sensor0.Gateway_MACAddress.Compare(DiscoveredDevices.Devices[1].MACAddress));
                }
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
        }

        // Another lane with a module of its own leaves the station's one focus device free for this camera.
        [Fact]
        public void CameraWizardOffersAFocusDeviceBesideAnotherLane()
        {
            Discover(DeviceTypes.StepperController, 1);
            Sensor0.UseGateway = true;
            // A second lane with one inspection module of its own exists beside lane 0, and the
            // single focus device must still go to lane 0's camera.
            DiscoveryConfiguration.NumberOfLanes = 2;
            DiscoveryConfiguration.LaneConfiguration[1] = new LaneDiscoveryConfiguration();
            DiscoveryConfiguration.LaneConfiguration[1].NumberOfInspectionModules = 1;
            try
            {
                using (var wizard = new FormCameraWizard(0, 0, 0))
                {
                    OpenStep(wizard, "SelectFocusDeviceStep");
                    // No click is made: opening the step with one free device assigns it at once.
                    Assert.True(Sensor0.Gateway_MACAddress.Compare(DiscoveredDevices.Devices[0].MACAddress));
                }
            }
            finally
            {
                // Lane 1 is reset here because Dispose resets only lane 0.
                DiscoveryConfiguration.LaneConfiguration[1] = new LaneDiscoveryConfiguration();
                DiscoveredDevices.Clear();
            }
        }

        // Cancel takes back the focus device that the focus step chose.
        [Fact]
        public void CameraWizardCancelKeepsTheFocusDevice()
        {
            Discover(DeviceTypes.StepperController, 1);
            Sensor0.UseGateway = true;
            try
            {
                using (var wizard = new FormCameraWizard(0, 0, 0))
                {
                    OpenStep(wizard, "SelectFocusDeviceStep");
                    // After OnCancel the using disposes the wizard, and the address is checked
                    // afterwards.
                    wizard.GetType().GetMethod("OnCancel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                }
                // IsNull holds only if Cancel undid the assignment the focus step made when it
                // opened.
                Assert.True(Sensor0.Gateway_MACAddress.IsNull());
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
        }

        // A width field cleared and left takes back the camera's width.
        [Fact]
        public void CameraWizardRefillsAClearedWidth()
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            // Both increments are set here, while the next test leaves them at a new sensor's
            // values.
            Sensor0.WidthInc = 16;
            Sensor0.CameraXOffsetInc = 8;
            using (var wizard = new FormCameraWizard(0, 0, 0))
            {
                OpenStep(wizard, "CameraParametersStep");
                var width = (TextBox)wizard.GetType().GetField("txtWidth", Private).GetValue(wizard);
                width.Text = "";
                // txtWidth_Leave is called directly with the box as sender, as when focus leaves
                // the box.
                wizard.GetType().GetMethod("txtWidth_Leave", Private).Invoke(wizard, new object[] { width, EventArgs.Empty });
                // The emptied box is not kept: after leaving, it shows "640" again.
                Assert.Equal("640", width.Text);
            }
        }

        // A camera not discovered this run has no size steps (they are not saved): a typed width stays as typed.
        [Fact]
        public void CameraWizardTakesAWidthWithoutSizeSteps()
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            using (var wizard = new FormCameraWizard(0, 0, 0))
            {
                OpenStep(wizard, "CameraParametersStep");
                var width = (TextBox)wizard.GetType().GetField("txtWidth", Private).GetValue(wizard);
                // "500" is typed into the box; with no size steps it is neither replaced nor
                // changed.
                width.Text = "500";
                wizard.GetType().GetMethod("txtWidth_Leave", Private).Invoke(wizard, new object[] { width, EventArgs.Empty });
                Assert.Equal("500", width.Text);
            }
        }

        // A muxed module's camera that reports no camera data can still be pressed.
        [Fact]
        public void InspectionModuleWizardTakesAMuxedCameraWithoutCameraData()
        {
            Discover(DeviceTypes.MonochromeCamera, 2);
            // The sensor's type is set to MuxedColorCameras, while the two discovered devices are
            // monochrome cameras whose camera data is left unset.
            Sensor0.SensorType = DeviceTypes.MuxedColorCameras;
            try
            {
                using (var wizard = new FormInspectionModuleWizard(0, 0))
                {
                    OpenStep(wizard, "SelectSensorDevice1Step");
                    Click(wizard, "pTransDeviceSensorDevice1");
                    // The first sensor button maps to Devices[0], whose address must now be sensor
                    // 0's.
                    Assert.True(Sensor0.MACAddress.Compare(DiscoveredDevices.Devices[0].MACAddress));
                }
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
        }

        [Fact]
        public void BrinoRelWizardNamesTheMassController()
        {
            // The mass controller wizard's name box is textBoxBrinoRelControllerName, and the name
            // lands on sensor 0.
            Assert.Equal("Scale", NameAndSave(new FormBrinoRelControllerWizard(0, 0, 0), "textBoxBrinoRelControllerName", "Scale").InspectionModuleConfiguration[0].SensorConfiguration[0].Name);
        }

        // A servo profile picked in the wizard and then cancelled leaves the lane's profile as it was.
        [Fact]
        public void LaneWizardCancelKeepsTheServoProfile()
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            // The profile is captured before the wizard opens and compared with Assert.Equal after
            // Cancel.
            LaneConfigurationLib.ServoProfiles before = DiscoveryConfiguration.LaneConfiguration[0].ServoProfile;
            using (var wizard = new FormLaneWizard(0))
            {
                ((PopupDialogLib.PTransPunchPanel)wizard.GetType().GetField("punchPanelServoProfiles", Private).GetValue(wizard)).SelectedIndex = 0;
                // Index 0 picks the panel's first profile, and the selection-changed handler is
                // called directly to apply it before Cancel.
                wizard.GetType().GetMethod("Event_punchPanelServoProfiles_SelectionChanged", Private).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                wizard.GetType().GetMethod("OnCancel", Private).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
            }
            Assert.Equal(before, DiscoveryConfiguration.LaneConfiguration[0].ServoProfile);
        }

        // The station's one camera is taken at once; Cancel then puts the sensor's settings back.
        [Fact]
        public void SelectCameraCancelPutsTheSensorBack()
        {
            // The sensor reference is taken first, and the non-default ImageFlip 1 and Depth 3
            // must survive the dialog taking and then releasing the camera.
            var sensor = DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0].SensorConfiguration[0];
            sensor.ImageFlip = 1;
            sensor.Depth = 3;
            Discover(DeviceTypes.MonochromeCamera, 1);
            try
            {
                using (var dialog = new FormSelectCamera(0, 0, 0))
                    dialog.GetType().GetMethod("OnCancel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
            // The values are checked after the finally block, so the device table is already
            // cleared when the sensor is read.
            Assert.Equal(1, sensor.ImageFlip);
            Assert.Equal(3, sensor.Depth);
        }

        // The station's one lighting board goes to the module's second board, the one being chosen.
        [Fact]
        public void SelectLightingBoardFillsTheChosenBoard()
        {
            var module = DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0];
            // With two boards, the third constructor argument 1 below addresses the second board,
            // LCB2.
            module.NumberOfLightingControllerBoards = 2;
            Discover(DeviceTypes.LightingController, 1);
            try
            {
                // Construction alone assigns the lone board to the slot given by the third
                // argument.
                new FormSelectLightingControllerBoard(0, 0, 1).Dispose();
                Assert.True(module.LCB2_MACAddress.Compare(DiscoveredDevices.Devices[0].MACAddress));
                // LCB1 must not hold the address, so the board fills only the chosen slot.
                Assert.False(module.LCB1_MACAddress.Compare(DiscoveredDevices.Devices[0].MACAddress));
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
        }
    }
}
