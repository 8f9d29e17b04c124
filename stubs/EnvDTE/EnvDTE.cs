// Stand-in for Visual Studio's automation interfaces (EnvDTE, EnvDTE80, EnvDTE90 interop
// assemblies): the members that ExtensibilityLib (007) calls. Visual Studio, which implements them
// and is reached through Marshal.GetActiveObject, does not run here.
using System.Collections;

namespace EnvDTE
{
    public interface Property
    {
        string Name { get; }
        object Value { get; set; }
    }

    public interface Properties : IEnumerable
    {
    }

    public interface ProjectItem
    {
        string Name { get; }
        string Kind { get; }
        Project SubProject { get; }
        Properties Properties { get; }
        ProjectItems ProjectItems { get; }
    }

    public interface ProjectItems : IEnumerable
    {
        ProjectItem AddFromFile(string FileName);
    }

    public interface Project
    {
        string Name { get; }
        string Kind { get; }
        Properties Properties { get; }
        ProjectItems ProjectItems { get; }
    }

    public interface Projects : IEnumerable
    {
    }

    public interface Solution
    {
        string FullName { get; }
        Projects Projects { get; }
    }
}

namespace EnvDTE80
{
    public interface DTE2
    {
        EnvDTE.Solution Solution { get; }
    }
}

namespace EnvDTE90
{
    public interface Solution3 : EnvDTE.Solution
    {
    }
}
