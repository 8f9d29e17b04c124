using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DiscoveryLib;
using GUIElementsLib;
using Xunit;

namespace Intellispec.Tests
{
    // The discovery window's set-up jobs: a wizard saves into the discovery configuration, the
    // preset editor saves its presets, and the discovery hands each lane its hardware.
    public class DiscoverySetupTests : IDisposable
    {
        readonly string m_base = Run.TempFolder();

        public DiscoverySetupTests()
        {
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            try
            {
                Selmerix.Localization.StrID.Initialize();
                Selmerix.Localization.ResStr.Recreate(m_base);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            ProjectFileLocations.BaseDrive = m_base;
            ProjectFileLocations.BaseDirectory = "Selmerix";
        }

        public void Dispose()
        {
            ProjectFileLocations.ResetBaseDriveAndDirectory();
        }

        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        [Fact]
        public void SensorInterfaceWizardSavesIntoTheDiscoveryConfiguration()
        {
            DiscoveryConfiguration.NumberOfLanes = 1;
            var lane = DiscoveryConfiguration.LaneConfiguration[0];
            lane.NumberOfInspectionModules = 1;
            using (var wizard = new FormT4kInterfaceWizard(0, 0, 0))
            {
                Field<TextBox>(wizard, "textBoxT4kInterfaceName").Text = "Crown check";
                Field<PopupDialogLib.PTransComboBox>(wizard, "pTransComboBoxSensorCount").SelectedIndex = 1;
                Field<TextBox>(wizard, "textBoxSensorName1").Text = "Left";
                Field<TextBox>(wizard, "textBoxSensorName2").Text = "Right";
                Field<PopupDialogLib.PTransComboBox>(wizard, "pTransComboBoxSensorSelect2").SelectedIndex = 6;
                Call(wizard, "OnOK", wizard, EventArgs.Empty);
            }

            lane.InspectionModuleConfiguration[0] = new InspectionModuleDiscoveryConfiguration();
            Assert.True(DiscoveryConfiguration.Load());
            var module = DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0];
            Assert.Equal("Crown check", module.Name);
            Assert.Equal(2, module.NumberOfSensors);
            Assert.Equal("Right", module.SensorConfiguration[1].Name);
            Assert.Equal(DeviceTypes.CockedCrown, module.SensorConfiguration[1].SensorType);
            Assert.Equal(1, module.SensorConfiguration[1].T4KAnalogInputNumber);
        }

        [Fact]
        public void PresetEditorSavesANewPreset()
        {
            int number;
            using (var editor = new FormPresetEditor())
            {
                Call(editor, "Event_btnNewPreset_ButtonPressed", editor, EventArgs.Empty);
                Field<TextBox>(editor, "txtConfigurationName").Text = "Two cameras";
                Call(editor, "Event_btnSavePreset_ButtonPressed", editor, EventArgs.Empty);
                number = Field<InspectionModuleDiscoveryConfiguration>(editor, "m_InspectionModule").ConfigurationNumber;
            }

            Assert.Contains("Two cameras", PresetDatabase.GetExistingPresetNames());
            var loaded = new InspectionModuleDiscoveryConfiguration();
            PresetDatabase.LoadPreset(number, loaded);
            Assert.Equal("Two cameras", loaded.Name);
        }
    }
}
