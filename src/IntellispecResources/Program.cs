using System;
using System.Windows.Forms;
using IntellispecResources.Themes;

namespace IntellispecResources
{
    /// <summary>
    /// Running this assembly directly loads all resources once, which checks that they load, and
    /// extracts the theme images and icons to the themes folder.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ThemesManagerV2.Instance().Initialize();
            ThemesManagerV2.ExtractResourcesToThemesDirectory();
            CursorPool.Load();
        }
    }
}
