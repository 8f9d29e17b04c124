using System.IO;
using DiscoveryLib;
using Xunit;

namespace Intellispec.Tests
{
    // Camera.FindCameras lists the cameras of the Sapera servers (the corapi stand-in reports the
    // cameras CORAPI_CAMERAS gives it) with their model, MAC and IP addresses, size and colour.
    public class CameraDiscoveryTests
    {
        // The stand-in reads its list once a process: every test of the run gives the same one.
        internal const string Cameras = "Genie_M1024,00:01:0D:C2:00:01,127.0.0.3,1024,768;Genie_C1280,00:01:0D:C2:00:02,127.0.0.4,1280,1024,color";

        [Fact]
        public void FindCamerasListsEachCameraOfTheSaperaServers()
        {
            // As the programs have it: corapi's stand-in (libcorapi.so) beside the library.
            string library = Path.GetDirectoryName(typeof(Camera).Assembly.Location);
            if (!File.Exists(Path.Combine(library, "libcorapi.so")))
                File.Copy(Path.Combine(Run.Bin, "libcorapi.so"), Path.Combine(library, "libcorapi.so"));
            System.Environment.SetEnvironmentVariable("CORAPI_CAMERAS", Cameras);
            var cameras = new Camera.DiscoveredCameras();
            try { Camera.FindCameras(cameras); }
            finally { System.Environment.SetEnvironmentVariable("CORAPI_CAMERAS", null); }

            Assert.Equal(2, cameras.NumberOfCameras);
            Camera.CameraData mono = cameras.Data[0], color = cameras.Data[1];
            Assert.Equal("Genie_M1024", mono.DeviceModelName);
            Assert.Equal(new byte[] { 0x00, 0x01, 0x0D, 0xC2, 0x00, 0x01 }, mono.MACAddress);
            Assert.Equal("127.0.0.3", DiscoveredDevices.IPAddressToString(mono.IPAddress));
            Assert.Equal(1024, mono.SensorWidth);
            Assert.Equal(768, mono.FOVHeight);
            Assert.False(mono.IsColor);
            Assert.True(color.IsColor);
            Assert.Equal(Misc.Intellispec.PixelEncodingTypes.Color, color.PixelEncodingType);
        }
    }
}
