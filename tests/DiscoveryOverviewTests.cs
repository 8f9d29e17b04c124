/*
 * Each test builds a station under a temporary base folder and points the discovery at a local
 * address through an environment variable. It also copies the camera library next to the Camera
 * assembly and names the cameras through a second variable. A PdnDevice.Device answering at that
 * address with one tracker lets the start-up check find and count new devices, and the discovery
 * window's private tree is then read through reflection. Dispose empties the static device lists
 * and the variables and resets the file locations, so the next test starts from a station with no
 * devices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DiscoveryLib;
using GUIElementsLib;
using Xunit;

namespace Intellispec.Tests
{
    // System_Overview --discovery: the start-up check discovers a new station's devices (the
    // PdnDevice and corapi stand-ins) and the discovery window shows them as unassigned devices.
    public class DiscoveryOverviewTests : IDisposable
    {
        /// <summary>
        /// The PdnDevice.Device listens on this address and the discovery is told to search it, so
        /// both must agree or nothing is found.
        /// </summary>
        const string DeviceAddress = "127.0.0.2";
        readonly string m_base = Run.TempFolder();

        public DiscoveryOverviewTests()
        {
            LocalizationTests.UseTexts(m_base);
            ProjectFileLocations.BaseDrive = m_base;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            System.Environment.SetEnvironmentVariable("SELMERIX_DISCOVERY_ADDRESS", DeviceAddress);
            // The camera library is copied beside the Camera assembly only when it is not already
            // there, so a copy from an earlier test is kept.
            string library = Path.GetDirectoryName(typeof(Camera).Assembly.Location);
            if (!File.Exists(Path.Combine(library, "libcorapi.so")))
                File.Copy(Path.Combine(Run.Bin, "libcorapi.so"), Path.Combine(library, "libcorapi.so"));
            // CameraDiscoveryTests.Cameras names the cameras that the library reports during
            // discovery.
            System.Environment.SetEnvironmentVariable("CORAPI_CAMERAS", CameraDiscoveryTests.Cameras);
        }

        public void Dispose()
        {
            // The discovery's lists are static: the next test starts from a station with none.
            DiscoveredDevices.Clear();
            // Rebuilt after Clear so the unassigned list is built again from the now empty
            // discovered list.
            DiscoveryConfiguration.RebuildUnassignedDevices();
            foreach (string variable in new[] { "SELMERIX_DISCOVERY_ADDRESS", "CORAPI_CAMERAS" })
                System.Environment.SetEnvironmentVariable(variable, null);
            ProjectFileLocations.ResetBaseDriveAndDirectory();
        }

        [Fact]
        public void WindowShowsTheDiscoveredDevicesAsATree()
        {
            var tracker = PdnDevice.Device.Parse("1,00-50-C2-00-00-01,Tracker");
            // The device stays alive through the whole block, so it still answers while the window
            // is built and read.
            using (new PdnDevice.Device(IPAddress.Parse(DeviceAddress), new[] { tracker }))
            {
                Camera.DiscoveredCameras cameras;
                bool isNewSystem, cancelled, cancelledByUser;
                int newDevices;
                Discovery.CheckConfiguration(out cameras, out isNewSystem, out newDevices, out cancelled, out cancelledByUser);
                Assert.True(isNewSystem);
                // Three new devices are expected from the one tracker together with the cameras
                // named in CORAPI_CAMERAS.
                Assert.Equal(3, newDevices);

                using (var form = new FormDiscoveryOverview())
                {
                    form.Show();
                    // DoEvents runs the shown form's pending messages before the tree is read.
                    Application.DoEvents();
                    // treeViewSystem is a private field of the form, so renaming it breaks this
                    // lookup at run time.
                    var tree = (TreeView)typeof(FormDiscoveryOverview).GetField("treeViewSystem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    var texts = new List<string>();
                    Collect(tree.Nodes, texts);
                    // Node texts end with the device's MAC address, so the test matches the
                    // endings and not whole texts.
                    Assert.Contains(texts, t => t.EndsWith("00-50-C2-00-00-01"));
                    Assert.Contains(texts, t => t.EndsWith("00-01-0D-C2-00-01"));
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first and adds each node's text before the texts of its children,
        /// so nested nodes are found at any level.
        /// </summary>
        static void Collect(TreeNodeCollection nodes, List<string> texts)
        {
            foreach (TreeNode node in nodes)
            {
                texts.Add(node.Text);
                Collect(node.Nodes, texts);
            }
        }
    }
}
