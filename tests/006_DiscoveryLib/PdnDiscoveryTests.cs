using System;
using System.IO;
using System.Net;
using DiscoveryLib;
using GUIElementsLib;
using Xunit;

namespace Intellispec.Tests
{
    // PDN_Discovery broadcasts its requests to SELMERIX_DISCOVERY_ADDRESS and lists each device
    // that answers (the PdnDevice stand-in). The devices answer on a loopback address of this
    // machine: on 127.0.0.1 itself their port would be the discovery's own.
    public class PdnDiscoveryTests : IDisposable
    {
        const string DeviceAddress = "127.0.0.2";
        readonly string m_base = Run.TempFolder();

        public PdnDiscoveryTests()
        {
            LocalizationTests.UseTexts(m_base);
            ProjectFileLocations.BaseDrive = m_base;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            System.Environment.SetEnvironmentVariable("SELMERIX_DISCOVERY_ADDRESS", DeviceAddress);
        }

        public void Dispose()
        {
            DiscoveredDevices.Clear();
            System.Environment.SetEnvironmentVariable("SELMERIX_DISCOVERY_ADDRESS", null);
            ProjectFileLocations.ResetBaseDriveAndDirectory();
        }

        [Fact]
        public void DiscoverListsEachDeviceThatAnswersOnce()
        {
            var tracker = PdnDevice.Device.Parse("1,00-50-C2-00-00-01,Tracker");
            var lighting = PdnDevice.Device.Parse("2,00-50-C2-00-00-02,Lighting");
            using (var devices = new PdnDevice.Device(IPAddress.Parse(DeviceAddress), new[] { tracker, lighting }))
            using (var discovery = new PDN_Discovery())
            {
                // Each device answers every one of the discovery's requests; it is listed once.
                Assert.Equal(2, discovery.DiscoverAllPDN());
                Assert.True(devices.Requests > 1);

                DeviceDescription found = DiscoveredDevices.GetDescriptionForDeviceAt(new MACAddress(tracker.Mac));
                Assert.Equal(DeviceTypes.PartTracker, found.DeviceType);
                Assert.Equal(DeviceAddress, DiscoveredDevices.IPAddressToString(found.IPAddress));
                Assert.Contains("Tracker", found.Name.ToEnglishString());
                found = DiscoveredDevices.GetDescriptionForDeviceAt(new MACAddress(lighting.Mac));
                Assert.Equal(DeviceTypes.LightingController, found.DeviceType);
            }
            // A device outside the station's subnet is a fault: the storm of answers is dumped.
            Assert.NotEmpty(Directory.GetFiles(ProjectFileLocations.DiscoveryLogDirectory.Replace('\\', '/'), "DiscoveryStormLog*.dat"));
        }
    }
}
