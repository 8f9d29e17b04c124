using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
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

        // The firmware check asks a gateway for its version: a reply too short to hold one gives none,
        // and five decimal digits at offset 22 give the version (8204 is 0x200C).
        [Theory]
        [InlineData("OK", "", 0u)]
        [InlineData("Versions Gateway rev: 08204\r\n", "20.00C", 0x200Cu)]
        public void GatewayVersionIsReadFromItsReply(string reply, string text, uint expected)
        {
            var gateway = new TcpListener(IPAddress.Parse("127.0.0.5"), 3828);
            gateway.Start();
            try
            {
                gateway.BeginAcceptTcpClient(r =>
                {
                    NetworkStream stream = gateway.EndAcceptTcpClient(r).GetStream();
                    stream.Read(new byte[64], 0, 64);
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(reply);
                    stream.Write(bytes, 0, bytes.Length);
                }, null);
                var access = new HardwareAccess();
                access.Connect(BitConverter.ToUInt32(IPAddress.Parse("127.0.0.5").GetAddressBytes(), 0), HardwareAccess.DeviceAcessType.Gateway);
                Assert.True(access.Connected);
                uint version = 0;
                Assert.Equal(text, access.GetVersion(ref version));
                Assert.Equal(expected, version);
                access.Dispose();
            }
            finally
            {
                gateway.Stop();
            }
        }
    }
}
