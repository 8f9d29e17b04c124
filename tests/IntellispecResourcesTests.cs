/*
 * Checks the resource program in two ways. Run as a process, it must exit with 0 and leave the
 * theme images and icons under the base folder. Used as a library, it must load its images, icons
 * and texts by ID. Each test points the base drive or working folder at test folders and puts the
 * old setting back in a finally block.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using GUIElementsLib;
using IntellispecResources;
using IntellispecResources.Themes;
using Selmerix.Localization;
using WelsaRia;
using Xunit;

namespace Intellispec.Tests
{
    // IntellispecResources.exe: the program that extracts the themes, and the resource assembly that
    // every program reads its texts, images, icons and cursors from (through WelsaRia.PResources).
    public class IntellispecResourcesTests
    {
        [Fact]
        public void TheProgramExtractsTheThemesIntoTheThemesFolderAndEndsWithZero()
        {
            string baseFolder = Run.TempFolder();
            // The base-drive variable sends the extraction into a fresh temporary folder and is
            // cleared afterwards, so later tests do not inherit it.
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", baseFolder);
            int code;
            string output;
            try
            {
                code = Run.Program("IntellispecResources.exe", "", Run.Bin, out output);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", null);
            }

            // The program's output is the failure message, so a non-zero exit shows why it failed.
            Assert.True(code == 0, output);
            string themes = Path.Combine(baseFolder, "Selmerix", "Themes");
            using (Image image = Image.FromFile(Path.Combine(themes, "_64x64_help.png")))
                Assert.Equal(new Size(64, 64), image.Size);
            Assert.True(File.Exists(Path.Combine(themes, "MonoCamera.ico")));
        }

        [Fact]
        public void AnImageAndAnIconAreReadFromTheResourceAssembly()
        {
            LocalizationTests.Texts.ToString();
            // The pools load relative to the base drive, which is reset in finally even when an
            // assertion fails.
            ProjectFileLocations.BaseDrive = Run.TempFolder();
            try
            {
                IconPool.EnsureLoaded();
                Assert.Equal(new Size(64, 64), IconPool.GetImage(PoolIcon.HelpMenuIcon_64).Size);
                Assert.Equal(new Size(32, 32), ThemesManagerV2.Instance().GetIcon(DeviceIcon.MonoCamera).Size);
            }
            finally
            {
                ProjectFileLocations.ResetBaseDriveAndDirectory();
            }
        }

        [Fact]
        public void ATextIsReadByItsIDFromTheResourceAssembly()
        {
            string folder = Directory.GetCurrentDirectory();
            // The text resources are found from the working folder, so it is switched to the texts
            // folder and restored afterwards.
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            try
            {
                using (var texts = PResources.Accessor.GetStringResourceSet(CultureInfo.GetCultureInfo("en")))
                    Assert.Equal("Defects", texts.GetString(Str.Defects.Dflt.IDName));
            }
            finally
            {
                Directory.SetCurrentDirectory(folder);
            }
        }
    }
}
