using System.Reflection;

namespace IntellispecResources
{
    /// <summary>
    /// The assembly that holds the theme images, icons and cursors: IntellispecResources.exe, the
    /// running program itself or, in any other program, the one where it points the resource
    /// accessor (WelsaRia.PResources). The code of this part runs in the Intellispec library, so its
    /// executing assembly is not the one that holds them.
    /// </summary>
    static class ResourcesAssembly
    {
        static Assembly s_assembly;

        internal static Assembly Get()
        {
            if (s_assembly == null)
            {
                Assembly entry = Assembly.GetEntryAssembly();
                if (entry != null && entry.GetName().Name == "IntellispecResources")
                    s_assembly = entry;
                else
                    s_assembly = WelsaRia.PResources.Accessor.LoadResourceAssembly();
            }
            return s_assembly;
        }
    }
}
