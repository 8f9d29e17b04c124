using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace ExtensibilityLib
{
    /// <summary>
    /// Works on the solution open in the running Visual Studio, reached as SolutionStructureDiscoverer
    /// reaches it: names the kinds of its items and adds generated files to its projects.
    /// </summary>
    public static class ExtensibilityUtilities
    {
        /// <summary>
        /// The name of a project or project item kind; "Project" for an item that holds a nested
        /// project (SubProject). An unknown kind gives the GUID itself.
        /// </summary>
        public static string KindNameFromGuid(string kind)
        {
            switch (kind.ToUpperInvariant())
            {
                case "{EA6618E8-6E24-4528-94BE-6889FE16485C}": return "Project";
                case "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}": return "SolutionFolder";
                case "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}": return "CSharpProject";
                case "{6BB5F8EE-4483-11D3-8BCF-00C04F8EC28C}": return "PhysicalFile";
                case "{6BB5F8EF-4483-11D3-8BCF-00C04F8EC28C}": return "PhysicalFolder";
                case "{6BB5F8F0-4483-11D3-8BCF-00C04F8EC28C}": return "VirtualFolder";
                default: return kind;
            }
        }

        /// <summary>
        /// Writes fileName with content into the folder that projectPath names (the solution's name,
        /// then its solution folders, the project and the project's folders) and adds it to the
        /// project. On failure errors holds what went wrong; it stays as it was on success.
        /// </summary>
        public static void AddFileToProjectFolder(string fileName, string content, List<string> projectPath, ref List<string> errors)
        {
            try
            {
                EnvDTE80.DTE2 dte = (EnvDTE80.DTE2)Marshal.GetActiveObject("VisualStudio.DTE.9.0");
                EnvDTE90.Solution3 solution = (EnvDTE90.Solution3)dte.Solution;
                if (Path.GetFileNameWithoutExtension(solution.FullName) != projectPath[0])
                    throw new InvalidOperationException(string.Format("The open solution is not {0}", projectPath[0]));

                EnvDTE.ProjectItems items = null;
                EnvDTE.Properties props = null;
                foreach (EnvDTE.Project proj in solution.Projects)
                    if (proj.Name == projectPath[1])
                    {
                        items = proj.ProjectItems;
                        props = proj.Properties;
                    }

                for (int i = 2; items != null && i < projectPath.Count; i++)
                {
                    EnvDTE.ProjectItems next = null;
                    foreach (EnvDTE.ProjectItem item in items)
                    {
                        if (item.Name != projectPath[i])
                            continue;
                        if (KindNameFromGuid(item.Kind) == "Project")
                        {
                            next = item.SubProject.ProjectItems;
                            props = item.SubProject.Properties;
                        }
                        else
                        {
                            next = item.ProjectItems;
                            props = item.Properties;
                        }
                    }
                    items = next;
                }
                if (items == null)
                    throw new InvalidOperationException(string.Format("{0} is not in the solution", string.Join("/", projectPath)));

                string folder = null;
                foreach (EnvDTE.Property prop in props)
                    if (prop.Name == "FullPath")
                        folder = (string)prop.Value;
                if (folder == null)
                    throw new InvalidOperationException(string.Format("{0} has no folder on disk", string.Join("/", projectPath)));

                string path = Path.Combine(folder, fileName);
                File.WriteAllText(path, content);
                items.AddFromFile(path);
            }
            catch (Exception ex)
            {
                if (errors == null)
                    errors = new List<string>();
                errors.Add(ex.Message);
            }
        }

        /// <summary>The errors of AddFileToProjectFolder, one a line.</summary>
        public static string GetError(List<string> errors)
        {
            return string.Join(global::System.Environment.NewLine, errors.ToArray());
        }
    }
}
