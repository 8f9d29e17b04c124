using System.Reflection;

namespace IntellispecResources
{
    /// <summary>
    /// The assembly that holds the theme images, icons and cursors: IntellispecResources.exe, where
    /// the program points the resource accessor (WelsaRia.PResources). The code of this part runs in
    /// the Intellispec library, so its executing assembly is not the one that holds them.
    /// </summary>
    static class ResourcesAssembly
    {
        static Assembly s_assembly;

        internal static Assembly Get()
        {
            if (s_assembly == null)
                s_assembly = WelsaRia.PResources.Accessor.LoadResourceAssembly();
            return s_assembly;
        }
    }
}
