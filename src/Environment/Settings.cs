using Microsoft.Win32;

namespace Environment
{
    /// <summary>
    /// The registry hives under which the settings tree lies: the current one in HKEY_LOCAL_MACHINE,
    /// the legacy one, read when the current key is missing, in HKEY_CURRENT_USER (as the root
    /// node's RegistryPath and ObsoleteRegistryPath name them).
    /// </summary>
    internal static class Settings
    {
        internal static RegistryKey RootRegistryKey { get { return Microsoft.Win32.Registry.LocalMachine; } }
        internal static RegistryKey ObsoleteRootRegistryKey { get { return Microsoft.Win32.Registry.CurrentUser; } }

        internal static RegistryKey GetRootRegistryKey(bool obsolete) { return obsolete ? ObsoleteRootRegistryKey : RootRegistryKey; }
    }
}
