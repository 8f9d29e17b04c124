/*
 * Runs ReadVersion.exe in a fresh temporary folder and checks its exit code. A copied, versioned
 * Lane_GUI.exe gives 0, and its file version must then appear in the output and in the Version
 * value of HKLM\LaneGui. A missing file gives 1, and a file that is not an assembly gives 2.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Intellispec.Tests
{
    public class ReadVersionTests
    {
        [Fact]
        public void StoresTheFileVersionOfLaneGuiInTheRegistry()
        {
            string dir = Run.TempFolder();
            // Any file carrying a version resource will do, and the assembly holding Assert is
            // always at hand.
            string versioned = typeof(Assert).Assembly.Location;
            File.Copy(versioned, Path.Combine(dir, "Lane_GUI.exe"));

            Assert.Equal(0, Run.Program("ReadVersion.exe", "", dir, out string output));

            string expected = FileVersionInfo.GetVersionInfo(versioned).FileVersion;
            Assert.Contains(expected, output);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("LaneGui"))
                Assert.Equal(expected, key.GetValue("Version"));
        }

        [Fact]
        public void MissingLaneGuiExitsWithOne()
        {
            Assert.Equal(1, Run.Program("ReadVersion.exe", "", Run.TempFolder(), out string output));
            Assert.Contains("Can't locate file Lane_GUI.exe", output);
        }

        [Fact]
        public void AFileThatIsNoAssemblyExitsWithTwo()
        {
            string dir = Run.TempFolder();
            File.WriteAllText(Path.Combine(dir, "Lane_GUI.exe"), "not an assembly");
            Assert.Equal(2, Run.Program("ReadVersion.exe", "", dir, out string output));
        }
    }
}
