/*
 * Drives the discovery window's set-up forms against a temporary base folder: private fields are
 * set and private handlers are invoked as if clicked. The results are then read back from the
 * discovery configuration, the preset database or a written lane configuration file. The discovery
 * configuration, the discovered devices and lane 0 are static and shared by all tests, so Dispose
 * clears the devices, resets lane 0 and the environment variables, and restores the file
 * locations. The last test runs a real discovery against a local device and writes the lane files
 * under a fixed culture.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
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
            LocalizationTests.UseTexts(m_base);
            ProjectFileLocations.BaseDrive = m_base;
            ProjectFileLocations.BaseDirectory = "Selmerix";
        }

        public void Dispose()
        {
            // The discovery's lists are static: the next test starts from a station with none.
            DiscoveredDevices.Clear();
            DiscoveryConfiguration.RebuildUnassignedDevices();
            DiscoveryConfiguration.LaneConfiguration[0] = new LaneDiscoveryConfiguration();
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            foreach (string variable in new[] { "SELMERIX_DISCOVERY_ADDRESS", "CORAPI_CAMERAS" })
                System.Environment.SetEnvironmentVariable(variable, null);
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name gives a null FieldInfo and so a
        /// NullReferenceException instead of a clear failure.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Invokes a private instance method; args must match its parameters, which for event
        /// handlers are the sender and EventArgs.
        /// </summary>
        static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        [Fact]
        public void SensorInterfaceWizardSavesIntoTheDiscoveryConfiguration()
        {
            // One lane with one module, so the wizard built for indexes 0, 0, 0 has a module to
            // write into.
            DiscoveryConfiguration.NumberOfLanes = 1;
            var lane = DiscoveryConfiguration.LaneConfiguration[0];
            lane.NumberOfInspectionModules = 1;
            using (var wizard = new FormT4kInterfaceWizard(0, 0, 0))
            {
                Field<TextBox>(wizard, "textBoxT4kInterfaceName").Text = "Crown check";
                // Index 1 of the sensor count list is expected to give two sensors.
                Field<PopupDialogLib.PTransComboBox>(wizard, "pTransComboBoxSensorCount").SelectedIndex = 1;
                Field<TextBox>(wizard, "textBoxSensorName1").Text = "Left";
                Field<TextBox>(wizard, "textBoxSensorName2").Text = "Right";
                // Index 6 for the second sensor is expected to read back as CockedCrown with
                // analog input 1.
                Field<PopupDialogLib.PTransComboBox>(wizard, "pTransComboBoxSensorSelect2").SelectedIndex = 6;
                // OnOK, called with the wizard as sender, writes the wizard's values and saves the
                // discovery configuration.
                Call(wizard, "OnOK", wizard, EventArgs.Empty);
            }

            // The module in memory is replaced before Load, so the values asserted below can only
            // come from the saved file.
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
        public void SensorInterfaceWizardCancelKeepsTheModuleName()
        {
            DiscoveryConfiguration.NumberOfLanes = 1;
            DiscoveryConfiguration.LaneConfiguration[0].NumberOfInspectionModules = 1;
            var module = DiscoveryConfiguration.LaneConfiguration[0].InspectionModuleConfiguration[0];
            module.Name = "Crown check";
            using (var wizard = new FormT4kInterfaceWizard(0, 0, 0))
            {
                Field<TextBox>(wizard, "textBoxT4kInterfaceName").Text = "Other";
                // The name is changed and the wizard moved on a step before Cancel, and the module
                // must still have its earlier name afterwards.
                Call(wizard, "OnNext");
                Call(wizard, "OnCancel", wizard, EventArgs.Empty);
            }
            Assert.Equal("Crown check", module.Name);
        }

        // The preset index as the station has it: a hidden preset for the system's own use.
        static string WriteIndex(string count)
        {
            // The index is written where the preset database reads it, under the presets path of
            // the current base folder.
            string folder = ProjectFileLocations.BuildInspectionModulePresetsPath();
            Directory.CreateDirectory(folder);
            string index = folder + "\\ConfigurationPresets.xml";
            // count is written as given, so a non-number such as "two" gives an index the database
            // cannot parse; next_id 102 lies past both preset numbers, 100 and 101.
            File.WriteAllText(index, "<?xml version=\"1.0\" encoding=\"utf-8\"?><preset_record><count>" + count + "</count><next_id>102</next_id>" +
                "<preset><name>Shown</name><number>100</number></preset>" +
                "<preset><name>System</name><NoDisplay>true</NoDisplay><number>101</number></preset></preset_record>");
            return index;
        }

        [Fact]
        public void SavingANewPresetKeepsHiddenPresetsHidden()
        {
            // An index whose count, 2, matches its two presets.
            WriteIndex("2");
            PresetDatabase.SaveNewPreset(new InspectionModuleDiscoveryConfiguration { Name = "New" });

            var list = new ListBox();
            // The list box gets only the displayed presets: the NoDisplay preset is left out,
            // while GetExistingPresetNames returns all three in stored order, the new one last.
            PresetDatabase.FillConfigurationPresetListBox(list, new int[10]);
            Assert.Equal(new[] { "Shown", "New" }, list.Items.Cast<string>());
            Assert.Equal(new[] { "Shown", "System", "New" }, PresetDatabase.GetExistingPresetNames());
        }

        [Fact]
        public void SavingANewPresetLeavesAnIndexThatCannotBeRead()
        {
            // An index whose count is not a number: saving must leave the file text exactly as it
            // was.
            string index = WriteIndex("two");
            string text = File.ReadAllText(index);
            PresetDatabase.SaveNewPreset(new InspectionModuleDiscoveryConfiguration { Name = "New" });
            Assert.Equal(text, File.ReadAllText(index));
        }

        [Fact]
        public void SensorCopyKeepsTheSecondMuxChannel()
        {
            // Only the second mux channel's values are set, so the copy constructor is checked on
            // exactly those fields.
            var sensor = new SensorDiscoveryConfiguration { ExposureMux2 = 700, ImageFlipMux2 = 1 };
            var copy = new SensorDiscoveryConfiguration(sensor, sensor.CameraLighting);
            Assert.Equal(700, copy.ExposureMux2);
            Assert.Equal(1, copy.ImageFlipMux2);
        }

        [Fact]
        public void PresetEditorSavesANewPreset()
        {
            int number;
            using (var editor = new FormPresetEditor())
            {
                // The editor may ask to discard the changes of a preset an earlier test left: yes.
                using (var answer = new Timer { Interval = 100 })
                {
                    // Every 100 ms the tick answers Yes to each visible message box; ToList takes
                    // a snapshot first, because setting DialogResult closes a box while OpenForms
                    // is being enumerated.
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form box in Application.OpenForms.OfType<PopupDialogLib.PMessageBoxDlg>().Where(f => f.Visible).ToList())
                            box.DialogResult = DialogResult.Yes;
                    };
                    answer.Start();
                    // The click runs on this thread, and a modal box's message loop is what lets
                    // the timer's Tick run and close it.
                    Call(editor, "Event_btnNewPreset_ButtonPressed", editor, EventArgs.Empty);
                }
                Field<TextBox>(editor, "txtConfigurationName").Text = "Two cameras";
                Call(editor, "Event_btnSavePreset_ButtonPressed", editor, EventArgs.Empty);
                // The number the save gave is read before the editor is disposed, then used to
                // load the preset back.
                number = Field<InspectionModuleDiscoveryConfiguration>(editor, "m_InspectionModule").ConfigurationNumber;
            }

            Assert.Contains("Two cameras", PresetDatabase.GetExistingPresetNames());
            var loaded = new InspectionModuleDiscoveryConfiguration();
            PresetDatabase.LoadPreset(number, loaded);
            Assert.Equal("Two cameras", loaded.Name);
        }

        // Base picked as the second array's type gives that array (not the first) Base's eight zones.
        [Fact]
        public void PresetEditorArrayTypeSetsThatArraysZones()
        {
            using (var editor = new FormPresetEditor())
            {
                // Index 7 of the second array's combo, at [1], picks Base for that array only.
                Field<PopupDialogLib.PTransComboBox[]>(editor, "m_cmbsArrayType")[1].SelectedIndex = 7;
                var lighting = Field<ChromaPulseLib.CameraLightingModule>(editor, "m_CameraLighting");
                Assert.Equal(8, lighting.Arrays[1].NumberOfActiveZones);
                Assert.Equal(4, lighting.Arrays[1].ZoneColor[1]);
                // The first array must keep its own zone count, so the change is shown to reach
                // one array only.
                Assert.NotEqual(8, lighting.Arrays[0].NumberOfActiveZones);
            }
        }

        // Reset while editing a stored preset shows that preset again.
        [Fact]
        public void PresetEditorResetReloadsTheStoredPreset()
        {
            var stored = new InspectionModuleDiscoveryConfiguration();
            stored.Name = "Neck check";
            stored.NumberOfSensors = 2;
            // SaveNewPreset gives stored its ConfigurationNumber, which the editor then opens for
            // editing.
            PresetDatabase.SaveNewPreset(stored);
            using (var editor = new FormPresetEditor())
            {
                Call(editor, "BeginEditExistingPreset", stored.ConfigurationNumber);
                // Reset must reload both the two sensors and the same configuration number from
                // the database.
                Call(editor, "Event_btnReset_Click", editor, EventArgs.Empty);
                var module = Field<InspectionModuleDiscoveryConfiguration>(editor, "m_InspectionModule");
                Assert.Equal(2, module.NumberOfSensors);
                Assert.Equal(stored.ConfigurationNumber, module.ConfigurationNumber);
            }
        }

        [Fact]
        public void DiscoveryWritesEachLaneItsCameraAndAddresses()
        {
            System.Environment.SetEnvironmentVariable("SELMERIX_DISCOVERY_ADDRESS", "127.0.0.2");
            string library = Path.GetDirectoryName(typeof(Camera).Assembly.Location);
            if (!File.Exists(Path.Combine(library, "libcorapi.so")))
                File.Copy(Path.Combine(Run.Bin, "libcorapi.so"), Path.Combine(library, "libcorapi.so"));
            System.Environment.SetEnvironmentVariable("CORAPI_CAMERAS", CameraDiscoveryTests.Cameras);
            var tracker = PdnDevice.Device.Parse("1,00-50-C2-00-00-01,Tracker");
            // The device is disposed right after DiscoverHardwareDevices; the discovered list
            // stays in the static DiscoveredDevices.
            using (new PdnDevice.Device(IPAddress.Parse("127.0.0.2"), new[] { tracker }))
                Discovery.DiscoverHardwareDevices();

            // The configuration is built after discovery, so the sensor's MAC address can be
            // matched against a discovered camera.
            DiscoveryConfiguration.NumberOfLanes = 1;
            var lane = DiscoveryConfiguration.LaneConfiguration[0];
            lane.NumberOfInspectionModules = 1;
            lane.InspectionModuleConfiguration[0] = new InspectionModuleDiscoveryConfiguration();
            var module = lane.InspectionModuleConfiguration[0];
            module.NumberOfSensors = 1;
            module.SensorConfiguration[0].Name = "Base";
            module.SensorConfiguration[0].SensorType = DeviceTypes.MonochromeCamera;
            // The same MAC ending that the overview test finds among the discovered cameras, so
            // UpdateLaneConfigurationFiles can pair this sensor with a discovered device.
            module.SensorConfiguration[0].MACAddress = new MACAddress(new byte[] { 0x00, 0x01, 0x0D, 0xC2, 0x00, 0x01 });
            module.SensorConfiguration[0].Exposure = 420;
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The files are written under en-US so that numbers have one fixed format; finally
            // restores the thread's culture even if the write throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                Discovery.UpdateLaneConfigurationFiles();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // The discovery's lane 0 is read back from file as lane 1.
            var lc = new LaneConfigurationLib.LaneConfiguration(1);
            Assert.True(lc.Load(1));
            Assert.Equal(1, lc.NumberOfSensors);
            var sensor = lc.SensorConfiguration[0];
            Assert.Equal("Base", sensor.Name);
            // The discovery's MonochromeCamera is written as the lane library's GrayscaleCamera.
            Assert.Equal(Misc.Intellispec.SensorTypes.GrayscaleCamera, sensor.SensorType);
            // The address and the model name were never set on the sensor above, so they must come
            // from the discovered device.
            Assert.Equal("127.0.0.3", DiscoveredDevices.IPAddressToString(sensor.SensorIPAddress));
            Assert.Equal(new byte[] { 0x00, 0x01, 0x0D, 0xC2, 0x00, 0x01 }, sensor.Sensor_MACAddress);
            Assert.Equal(420, sensor.Exposure);
            Assert.Equal("Genie_M1024", sensor._SensorModelName);
        }
    }
}
