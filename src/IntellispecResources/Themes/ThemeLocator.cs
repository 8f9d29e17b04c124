/*
 * Finds the disk file for a theme resource under a base folder, for the current lane. The
 * constructor builds one branch per theme layer, each BaseDir, then the folder from
 * ThemeFolderNameAttribute, then "Lane <LaneID>", ordered default theme, selected theme, Custom.
 * LocateThemedResource searches the branches from last to first, so Custom overrides the selected
 * theme, which overrides the default. After that, BaseDir itself is tried.
 */
using System;
using System.IO;
using Misc.Enumerations;
using Misc.Intellispec;

namespace IntellispecResources.Themes
{
    class ThemeLocator
    {
        public readonly Theme Theme;
        public readonly string BaseDir;
        private readonly string[] m_branches;

        public ThemeLocator(string sBaseDir, Theme theme)
        {
            Theme = theme;
            BaseDir = sBaseDir;

            var sFolderName = "Lane " + GlobalSettings.LaneID;

            // With Default_Selmerix or Custom selected there are two branches, since the selection
            // is already one of them; any other theme, e.g. Default_Pelbezo, gives three.
            Theme[] themes = theme == Theme.Default_Selmerix || theme == Theme.Custom
                             ? new Theme[] { Theme.Default_Selmerix, Theme.Custom }
                             : new Theme[] { Theme.Default_Selmerix, theme, Theme.Custom };

            m_branches = new string[themes.Length];
            for (int i = 0; i < themes.Length; i++)
            {
                m_branches[i] = Path.Combine(Path.Combine(sBaseDir, GetFolderName(themes[i])), sFolderName);
            }
        }

        private static string GetFolderName(Theme theme)
        {
            ThemeFolderNameAttribute info = EnumGUITools.EnumGetItemAttribute<ThemeFolderNameAttribute>(theme);
            if (info == null)
            {
                throw new InvalidOperationException("Theme " + theme + " is missing an attribute of type " +
                                                    typeof(ThemeFolderNameAttribute).Name);
            }

            return info.Name;
        }

        private string LocateResourceInBranch(string sBranch, ThemeResource themeResource)
        {
            string sPath = null;

            var folderPath = sBranch;

            var iBreakSafe = 0;
            // Checks the lane folder, then its parent theme folder, stopping on reaching BaseDir,
            // at the first file found, or after ten steps if the parent chain never matches
            // BaseDir exactly.
            while (folderPath != this.BaseDir && sPath == null && iBreakSafe++ < 10)
            {
                if (Directory.Exists(folderPath))
                {
                    string sFile = Path.Combine(folderPath, themeResource.FileName);
                    if (File.Exists(sFile))
                    {
                        sPath = sFile;
                    }
                }

                folderPath = Path.GetDirectoryName(folderPath);
            }

            return sPath;
        }

        public string LocateThemedResource(ThemeResource themeResource)
        {
            string sPath = null;

            for (int j = m_branches.Length - 1; j >= 0; j--)
            {
                string sBranch = m_branches[j];
                sPath = LocateResourceInBranch(sBranch, themeResource);
                if (sPath != null)
                {
                    break;
                }
            }

            if (sPath == null)
            {
                if (Directory.Exists(BaseDir))
                {
                    string sFile = Path.Combine(BaseDir, themeResource.FileName);
                    if (File.Exists(sFile))
                    {
                        sPath = sFile;
                    }
                }
            }

            // When no file is found the bare FileName is returned, which ThemesManagerV2 compares
            // against to tell that no themed file exists.
            return sPath ?? themeResource.FileName;
        }
    }
}
