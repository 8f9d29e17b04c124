// Added: the build information that Lane_GUI and System_Overview show and log: the version of the program
// that runs (its file version) and whether it is an experimental build.
using System.Diagnostics;
using System.Reflection;
using Logging;
using Selmerix.Localization;

namespace Misc.Intellispec
{
    public static class BuildInfoAccess
    {
        private static FileVersionInfo VersionInfo()
        {
            Assembly program = Assembly.GetEntryAssembly() ?? typeof(BuildInfoAccess).Assembly;
            return FileVersionInfo.GetVersionInfo(program.Location);
        }

        /// <summary>The running program's file version, e.g. "5.3.16.0".</summary>
        public static string GetVersionString()
        {
            return VersionInfo().FileVersion ?? "";
        }

        /// <summary>True for a build whose product version names it experimental.</summary>
        public static bool IsExperimentalVersion()
        {
            string product = VersionInfo().ProductVersion ?? "";
            return product.ToLowerInvariant().Contains("experimental");
        }

        /// <summary>Writes the program's name and version to the main log as entries of the given type.</summary>
        public static void LogInfo(Log.LogType type)
        {
            FileVersionInfo info = VersionInfo();
            Log.LogEntryList entries = new Log.LogEntryList(type);
            entries.add(0, Msg.L("@Build information:"));
            entries.add(1, Msg.L("@" + System.IO.Path.GetFileName(info.FileName) + " " + GetVersionString() + " (" + (info.ProductVersion ?? "") + ")"));
            Log.writeInfo(ISpecLog.Main, entries.Entries);
        }
    }
}
