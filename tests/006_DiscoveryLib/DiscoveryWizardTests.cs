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
        readonly string m_base = Run.TempFolder();

        public DiscoveryWizardTests()
        {
            LocalizationTests.UseTexts(m_base);
            ProjectFileLocations.BaseDrive = m_base;
            // The shown forms ask for the program that shows them (an empty exe, as 047's tests make).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
            DiscoveryConfiguration.NumberOfLanes = 1;
            DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration();
            DiscoveryConfiguration.LaneConfiguration[0].NumberOfInspectionModules = 1;
            DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0].NumberOfSensors = 1;
        }

        public void Dispose()
        {
            DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration();
            ProjectFileLocations.ResetBaseDriveAndDirectory();
        }

        // The wizard's first step, its name, answered and confirmed; then the window's OK (its save), and the
        // configuration read back.
        static LaneDiscoveryConfiguration NameAndSave(Form wizard, string nameField, string name)
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            using (wizard)
            {
                ((TextBox)wizard.GetType().GetField(nameField, Private).GetValue(wizard)).Text = name;
                wizard.GetType().GetMethod("OnOK", Private).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
            }
            Assert.True(DiscoveryConfiguration.Save());
            DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration();
            Assert.True(DiscoveryConfiguration.Load());
            return DiscoveryConfiguration.LaneConfiguration[0];
        }

        [Fact]
        public void LaneWizardNamesTheLane()
        {
            Assert.Equal("Line A", NameAndSave(new FormLaneWizard(0), "textBoxLaneName", "Line A").Name);
        }

        // The station's one part tracker is the lane's (the wizard's part tracker step takes a lone one).
        [Fact]
        public void LaneWizardTakesThePartTracker()
        {
            DiscoveredDevices.Clear();
            DiscoveredDevices.Devices[0].DeviceType = DeviceTypes.PartTracker;
            DiscoveredDevices.Devices[0].MACAddress.Copy(new byte[] { 0x00, 0x50, 0xC2, 0x00, 0x00, 0x01 });
            DiscoveredDevices.Devices[0].Name = Selmerix.Localization.Msg.F("@Part Tracker");
            DiscoveredDevices.Count = 1;
            try
            {
                var wizard = new FormLaneWizard(0);
                wizard.GetType().GetMethod("OnNext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null);
                LaneDiscoveryConfiguration lane = NameAndSave(wizard, "textBoxLaneName", "Line A");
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
            DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0].NumberOfLightingControllerBoards = 1;
            try
            {
                var wizard = new FormInspectionModuleWizard(0, 0);
                const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
                wizard.Show();   // the step reads which of its shown device buttons is pressed
                int lightingStep = (int)wizard.GetType().GetField("SelectLightingDevice1Step", Private).GetValue(wizard);
                wizard.GetType().GetMethod("OnStepSelected", Private).Invoke(wizard, new object[] { lightingStep });
                LaneDiscoveryConfiguration lane = NameAndSave(wizard, "textBoxSensorName", "Left");
                Assert.True(lane.InspectionModuleConfiguration[0].LCB1_MACAddress.Compare(DiscoveredDevices.Devices[0].MACAddress));
            }
            finally
            {
                DiscoveredDevices.Clear();
            }
        }

        [Fact]
        public void InspectionModuleWizardNamesItsSensor()
        {
            Assert.Equal("Left", NameAndSave(new FormInspectionModuleWizard(0, 0), "textBoxSensorName", "Left").InspectionModuleConfiguration[0].SensorConfiguration[0].Name);
        }

        [Fact]
        public void CameraWizardNamesTheCamera()
        {
            Assert.Equal("Top", NameAndSave(new FormCameraWizard(0, 0, 0), "textBoxCameraName", "Top").InspectionModuleConfiguration[0].SensorConfiguration[0].Name);
        }

        [Fact]
        public void BrinoRelWizardNamesTheMassController()
        {
            Assert.Equal("Scale", NameAndSave(new FormBrinoRelControllerWizard(0, 0, 0), "textBoxBrinoRelControllerName", "Scale").InspectionModuleConfiguration[0].SensorConfiguration[0].Name);
        }
    }
}
