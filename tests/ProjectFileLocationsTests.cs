using System.IO;
using GUIElementsLib;
using Xunit;

namespace Intellispec.Tests
{
    // Every path a program builds comes from ProjectFileLocations and lands under BaseDrive\BaseDirectory
    // (test.sh runs under MONO_IOMAP=all, so the backslashes of the built paths are separators).
    public class ProjectFileLocationsTests
    {
        static string Native(string built)
        {
            return Path.GetFullPath(built.Replace('\\', '/'));
        }

        [Fact]
        public void PathsAreBuiltUnderTheChosenBaseFolder()
        {
            string baseFolder = Run.TempFolder();
            ProjectFileLocations.BaseDrive = baseFolder;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            try
            {
                string root = Path.Combine(baseFolder, "Selmerix");
                Assert.Equal(Path.Combine(root, "Logs"), Native(ProjectFileLocations.SystemLogDirectory));
                Assert.Equal(Path.Combine(root, "bin/LaneGUI/Lane_GUI.exe"), Native(ProjectFileLocations.LaneGUIApp));
                Assert.Equal(Path.Combine(root, "Lane 2/Images"), Native(ProjectFileLocations.BuildLaneDirectoryPath(2, "Images")));

                // The change log's folder is created under the base folder, and the file lands there.
                string changeLog = ProjectFileLocations.BuildParametersChangeLogFilePath("Changes", 1);
                File.WriteAllText(changeLog, "x");
                Assert.True(File.Exists(Native(changeLog)));
                Assert.StartsWith(root + "/Lane 1/", Native(changeLog));
            }
            finally
            {
                ProjectFileLocations.ResetBaseDriveAndDirectory();
            }
        }
    }
}
