/*
 * Checks that SystemConfiguration saves and loads its settings together with the report language,
 * and that the snapshot report assembly finds that same language. The constructor points
 * ProjectFileLocations at a fresh temporary base drive. It makes the texts folder the working
 * directory before StrID.Initialize runs, and then remembers the process-wide report language.
 * Dispose undoes these in reverse order, so later tests in the same process start from the state
 * they had.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using GUIElementsLib;
using Misc.Intellispec;
using Selmerix.Localization;
using System_Overview;
using Xunit;

namespace Intellispec.Tests
{
    // The system configuration that System_Overview, the lanes and their tools share.
    public class SystemConfigurationTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this is the working directory
        /// from before the constructor changes it.
        /// </summary>
        readonly string m_cwd = Directory.GetCurrentDirectory();
        readonly LanguageSettings m_reportLanguage;

        public SystemConfigurationTests()
        {
            ProjectFileLocations.BaseDrive = Run.TempFolder();
            Directory.SetCurrentDirectory(LocalizationTests.Texts);
            StrID.Initialize();
            // Captured after StrID.Initialize, so Dispose restores whatever language
            // initialization left rather than the one this test sets.
            m_reportLanguage = CurrentLanguageSettings._ReportLanguageSettings;
        }

        public void Dispose()
        {
            CurrentLanguageSettings._ReportLanguageSettings = m_reportLanguage;
            ProjectFileLocations.ResetBaseDriveAndDirectory();
            Directory.SetCurrentDirectory(m_cwd);
        }

        // What is saved (the automatic logout, the image settings, the report language) is read
        // back by a later Load, and the snapshot reports (043) find the languages in the same file.
        [Fact]
        public void SavedSettingsAndLanguagesAreReadBack()
        {
            SystemConfiguration cfg = SystemConfiguration.Instance();
            CurrentLanguageSettings._ReportLanguageSettings = new LanguageSettings { _LanguageCode = "de-DE" };
            cfg.LogoutOnTimer = true;
            cfg.LogoutTimeInMinutes = 7;
            cfg.InvalidImage_Background_Color = Color.Red;
            Assert.True(cfg.Save());

            // Every field, and the report language below, gets a value different from the saved
            // one, so each assertion after Load can only pass if Load overwrote it from the file.
            cfg.LogoutOnTimer = false;
            cfg.LogoutTimeInMinutes = 10;
            cfg.InvalidImage_Background_Color = Color.Black;
            CurrentLanguageSettings._ReportLanguageSettings = new LanguageSettings { _LanguageCode = "en-US" };
            Assert.True(cfg.Load());

            Assert.True(cfg.LogoutOnTimer);
            Assert.Equal(7, cfg.LogoutTimeInMinutes);
            // Compared as ARGB values, because Color equality also compares whether a color is a
            // named one, and Color.Red would not equal the same red built from ARGB.
            Assert.Equal(Color.Red.ToArgb(), cfg.InvalidImage_Background_Color.ToArgb());
            Assert.Equal("de-DE", CurrentLanguageSettings._ReportLanguageSettings._LanguageCode);

            // ContextDiscovery is found by name in the assembly that holds
            // FormGenerateSnapshotReport; passing true lets Activator use a non-public
            // parameterless constructor.
            Type discoveryType = typeof(SnapshotSampling.FormGenerateSnapshotReport).Assembly.GetType("SnapshotSampling.ContextDiscovery");
            object discovery = Activator.CreateInstance(discoveryType, true);
            MethodInfo getLanguage = discoveryType.GetMethod("GetLanguage", new[] { typeof(LanguageTarget2) });
            // The language resolved for the Report target must be the code that was saved, de-DE.
            Assert.Equal("de-DE", getLanguage.Invoke(discovery, new object[] { LanguageTarget2.Report }));
        }
    }
}
