/*
 * Singleton that turns the embedded images and icons of the resources assembly into themeable
 * resources and swaps them for files found in theme folders. Initialize reorganises the themes
 * folder once, loads every embedded image and icon into name-keyed ThemeImage and ThemeIcon
 * objects, links PoolIcon and AllThemedIcons values to them, then selects the default theme with a
 * forced lookup. Selecting a theme asks a ThemeLocator for every resource's path. Resources with a
 * new file are marked stale so they load lazily, and resources left without a file get their
 * embedded default back. Getters fall back to a caller default or an IconNotFound image or icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using GUIElementsLib;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Imaging;
using Misc.Intellispec;
using Misc.Intellispec.ColorSchemes;

namespace IntellispecResources.Themes
{
    using ImageFormatEnum = Misc.Imaging.ImageFormatEnum;
    using ImageFormatEnumHelper = Misc.Imaging.ImageFormatEnumHelper;

    public class ThemesManagerV2
    {
        //Instance
        static ThemesManagerV2 s_instance;

        //State
        bool s_isInitialized;

        /// <summary>
        /// Fallback for image getters without a caller default: the IconNotFound pool image, else a
        /// blank 16x16 bitmap, set by LoadDefaultResources.
        /// </summary>
        Image m_defaultImage;
        /// <summary>
        /// Fallback for DeviceIcon icon lookups: the IconNotFound themed icon, else a small
        /// application icon, set by LoadDefaultResources.
        /// </summary>
        Icon m_defaultIcon;

        /// <summary>
        /// Translates DeviceIcon values into AllThemedIcons for the DeviceIcon getters.
        /// </summary>
        readonly DeviceIcons m_deviceIcons = new DeviceIcons();

        /// <summary>
        /// These enum-keyed maps point at the same ThemeImage and ThemeIcon objects as the
        /// name-keyed maps, so a path change made through the names also shows in enum lookups.
        /// </summary>
        readonly Dictionary<PoolIcon, ThemeImage> m_imageResourceByPoolIcon = new Dictionary<PoolIcon, ThemeImage>();
        readonly Dictionary<AllThemedIcons, ThemeIcon> m_iconResourceByThemedIcon = new Dictionary<AllThemedIcons, ThemeIcon>();

        readonly Dictionary<string, ThemeImage> m_imageResourceByResourceName = new Dictionary<string, ThemeImage>();
        readonly Dictionary<string, ThemeIcon> m_iconResourceByResourceName = new Dictionary<string, ThemeIcon>();
        /// <summary>
        /// Holds every image and icon together. FindThemeResourceLocations walks this map to update
        /// paths, while the typed maps serve the getters and resets.
        /// </summary>
        readonly Dictionary<string, ThemeResource> m_themeResourceByResourceName = new Dictionary<string, ThemeResource>();

        private ThemesManagerV2()
        {
        }

        /// <summary>
        /// Created on first call; the constructor is private, so this is the only way to obtain a
        /// manager.
        /// </summary>
        public static ThemesManagerV2 Instance()
        {
            if (s_instance == null)
            {
                s_instance = new ThemesManagerV2();
            }

            return s_instance;
        }

        /// <summary>
        /// Gets the selected theme.
        /// </summary>
        /// <value>The selected theme.</value>
        public Theme SelectedTheme { get; private set; }

        /// <summary>
        /// Gets the selected base directory.
        /// </summary>
        /// <value>The selected base directory.</value>
        public string SelectedBaseDir { get; private set; }
        #region Loading

        /// <summary>
        /// Order matters: resources must be loaded before SelectTheme walks them. forceUpdate makes
        /// the lookup run even when SelectedTheme already equals Default_Selmerix. The flag is set
        /// only after every step has succeeded.
        /// </summary>
        internal void Initialize()
        {
            CleanThemesBaseDirectoryOnce();

            LoadDefaultResources();
            SelectTheme(Theme.Default_Selmerix, ProjectFileLocations.BuildThemesPath(), true);

            s_isInitialized = true;
        }

        /// <summary>
        /// Runs Initialize at most once per instance; the name maps are not cleared on reload, so a
        /// second load would hit duplicate keys.
        /// </summary>
        public void EnsureInitialized()
        {
            if (!s_isInitialized)
            {
                Initialize();
            }
        }
        #endregion
        #region Public Methods polymorphs

        public Image GetImage(PoolIcon poolIcon)
        {
            return GetImage(poolIcon, m_defaultImage);
        }

        /// <summary>
        /// A known pool icon yields its ThemeImage, which may be a themed file; a null image or an
        /// unknown pool icon gives defaultImage.
        /// </summary>
        public Image GetImage(PoolIcon poolIcon, Image defaultImage)
        {
            Image img = null;

            if (m_imageResourceByPoolIcon.ContainsKey(poolIcon))
            {
                ThemeImage resource = m_imageResourceByPoolIcon[poolIcon];
                img = resource.Image;
            }

            return img ?? defaultImage;
        }


        public Image GetImage(string sResourceName)
        {
            return GetImage(sResourceName, m_defaultImage);
        }

        /// <summary>
        /// Names that are not embedded images go to ThemesHelper.GetSixiImage with the same
        /// default, and a null from it still falls back to defaultImage.
        /// </summary>
        public Image GetImage(string sResourceName, Image defaultImage)
        {
            Image img = null;

            if (m_imageResourceByResourceName.ContainsKey(sResourceName))
            {
                ThemeImage resource = m_imageResourceByResourceName[sResourceName];
                img = resource.Image;
            }
            else
            {
                img = ThemesHelper.GetSixiImage(sResourceName, defaultImage);
            }

            return img ?? defaultImage;
        }

        /// <summary>
        /// Only embedded icon names are searched; unknown names return defaultIcon directly.
        /// </summary>
        public Icon GetIcon(string sResourceName, Icon defaultIcon)
        {
            Icon icon = null;

            if (m_iconResourceByResourceName.ContainsKey(sResourceName))
            {
                ThemeIcon resource = m_iconResourceByResourceName[sResourceName];
                icon = resource.Icon;
            }

            return icon ?? defaultIcon;
        }

        internal Icon GetIcon(AllThemedIcons icon, Icon defaultIcon)
        {
            Icon img = null;

            if (m_iconResourceByThemedIcon.ContainsKey(icon))
            {
                ThemeIcon resource = m_iconResourceByThemedIcon[icon];
                img = resource.Icon;
            }

            return img ?? defaultIcon;
        }

        /// <summary>
        /// Gives the icon's cached bitmap, rebuilt after a themed icon loads or the default is
        /// restored.
        /// </summary>
        internal Image GetImage(AllThemedIcons icon, Image defaultImage)
        {
            Image img = null;

            if (m_iconResourceByThemedIcon.ContainsKey(icon))
            {
                ThemeIcon resource = m_iconResourceByThemedIcon[icon];
                img = resource.Bitmap;
            }

            return img ?? defaultImage;
        }

        #endregion
        #region Public Methods special

        public Icon GetIcon(DeviceIcon icon)
        {
            // Both DeviceIcon getters depend on LoadDefaultResources having set the fallbacks;
            // before that they fall back to null.
            AllThemedIcons themedIcon = m_deviceIcons.GetThemedIcon(icon);
            return GetIcon(themedIcon, m_defaultIcon);
        }

        public Image GetImage(DeviceIcon icon)
        {
            AllThemedIcons themedIcon = m_deviceIcons.GetThemedIcon(icon);
            return GetImage(themedIcon, m_defaultImage);
        }
        #endregion
        #region Color Schemes
        /// <summary>
        /// Gets the color scheme corresponding to the specified <see cref="item"/> for the
        ///  the current <see cref="SelectedTheme"/>.
        /// </summary>
        /// <param name="item">The item whose color scheme will be obtained.</param>
        /// <returns></returns>
        public ColorScheme GetColorScheme(ColorSchemeElement item)
        {
            return GetColorScheme(SelectedTheme, item);
        }

        /// <summary>
        /// Gets the color scheme corresponding to the specified <see cref="item"/> for the
        ///  the specified <see cref="Theme"/>.
        /// </summary>
        /// <param name="theme">The <see cref="Theme"/> for which the color
        /// scheme will be obtained.</param>
        /// <param name="item">The item whose color scheme will be obtained.</param>
        /// <returns></returns>
        public static ColorScheme GetColorScheme(Theme theme, ColorSchemeElement item)
        {
            switch (theme)
            {
                case Theme.Default_Selmerix:
                // Unknown themes share the default palette; the case labels placed together make
                // Default_Selmerix and default one branch.
                default:
                    switch (item)
                    {
                        case ColorSchemeElement.Button:
                            return ColorScheme.Basic3D;
                        case ColorSchemeElement.Control:
                            return ColorScheme.Basic3DPale;
                        case ColorSchemeElement.TreeViewItem:
                            return ColorScheme.GreyGradient;
                        default:
                            return ColorScheme.Default;
                    }
                // Only Default_Pelbezo has its own palette, the magenta variants of the default
                // schemes.
                case Theme.Default_Pelbezo:
                    switch (item)
                    {
                        case ColorSchemeElement.Button:
                            return ColorScheme.Basic3DMagenta;
                        case ColorSchemeElement.Control:
                            return ColorScheme.Basic3DMagentaPale;
                        case ColorSchemeElement.TreeViewItem:
                            return ColorScheme.GreyBrownGradient;
                        default:
                            return ColorScheme.DefaultMagenta;
                    }
            }
        }

        public Color? GetForeColor_(ColorSchemeElement item, ColorSchemeElementState state)
        {
            // Uses the scheme of the current SelectedTheme, so the colour follows theme changes.
            ColorScheme scheme = GetColorScheme(item);
            return ControlColors.GetForeColor_(scheme, state);
        }
        #endregion
        #region Public Methods - Selection of theme

        /// <summary>
        /// Selects the theme.
        /// </summary>
        /// <param name="theme">The theme.</param>
        public void SelectTheme(Theme theme)
        {
            SelectTheme(theme, ProjectFileLocations.BuildThemesPath(), false);
        }

        /// <summary>
        /// Only a theme change triggers a lookup: calling again with the same theme and another
        /// base directory changes nothing.
        /// </summary>
        public void SelectTheme(Theme theme, string sBaseDir)
        {
            SelectTheme(theme, sBaseDir, false);
        }


        /// <summary>
        /// SelectedBaseDir is recorded only when a lookup actually runs.
        /// </summary>
        private void SelectTheme(Theme theme, string sBaseDir, bool forceUpdate)
        {
            if (theme != SelectedTheme || forceUpdate)
            {
                SelectedTheme = theme;
                SelectedBaseDir = sBaseDir;

                FindThemeResourceLocations(sBaseDir, theme);
            }
        }

        private void FindThemeResourceLocations(string sBaseDir, Theme theme)
        {
            // A new locator per selection, since its branches depend on the theme and the lane at
            // the time of the call.
            var themeLocator = new ThemeLocator(sBaseDir, theme);

            var resourcesToReset = new Dictionary<string, ThemeResource>();
            foreach (string resourceName in m_themeResourceByResourceName.Keys)
            {
                var themeResource = m_themeResourceByResourceName[resourceName];
                // The previous path, or the file name for a resource never located, is used to
                // detect an unchanged location.
                string sOldPath = themeResource.FullPath ?? themeResource.FileName;
                themeResource.FullPath = themeLocator.LocateThemedResource(themeResource);
                // Example with FileName Save.ico: if the lookup finds a Custom lane file, that
                // path differs from both Save.ico and the old path, so the resource turns stale
                // and loads on its next read. If it was still stale and the new lookup returns
                // plain Save.ico, it is queued to get its embedded default back.
                if (!themeResource.IsThemeStale)
                {
                    bool bSameAsDefault = themeResource.FullPath == themeResource.FileName || sOldPath == themeResource.FullPath;
                    themeResource.IsThemeStale = !bSameAsDefault;
                }
                else if (themeResource.FileName == themeResource.FullPath)
                {
                    resourcesToReset.Add(themeResource.ResourceName, themeResource);
                }
            }

            // Queued resources were never read from their file, so resetting them drops the
            // pending load and clears their stale flag.
            ReloadDefaultResources(resourcesToReset);
        }

        /// <summary>
        /// Reads every .resources stream again to get the embedded objects for the queued names.
        /// Each key is reset through the image or icon map matching its value type, so a queued key
        /// must exist in that map. An empty queue returns before the assembly is opened.
        /// </summary>
        private void ReloadDefaultResources(Dictionary<string, ThemeResource> themeResourcesByResourceName)
        {
            if (themeResourcesByResourceName.Count == 0)
            {
                return;
            }

            Assembly a = ResourcesAssembly.Get();
            string[] names = a.GetManifestResourceNames();
            foreach (string name in names)
            {
                a.GetManifestResourceInfo(name);
                if (name.EndsWith(".resources"))
                {
                    using (Stream stream = a.GetManifestResourceStream(name))
                    {
                        var resourceSet = new ResourceSet(stream);
                        foreach (DictionaryEntry entry in resourceSet)
                        {
                            string key = (string)entry.Key;
                            if (themeResourcesByResourceName.ContainsKey(key))
                            {
                                var image = entry.Value as Image;
                                if (image != null)
                                {
                                    m_imageResourceByResourceName[key].ResetToDefault(image);
                                }

                                var icon = entry.Value as Icon;
                                if (icon != null)
                                {
                                    m_iconResourceByResourceName[key].ResetToDefault(icon);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds one themeable resource per embedded image or icon, then the enum maps and
        /// fallbacks. Only the PoolIcon map is cleared here; the name maps and the AllThemedIcons
        /// map are not.
        /// </summary>
        private void LoadDefaultResources()
        {
            m_imageResourceByPoolIcon.Clear();

            Assembly asm = ResourcesAssembly.Get();
            string[] names = asm.GetManifestResourceNames();
            foreach (string sResourceFileName in names)
            {
                asm.GetManifestResourceInfo(sResourceFileName);
                if (sResourceFileName.EndsWith(".resources"))
                {
                    using (Stream rs = asm.GetManifestResourceStream(sResourceFileName))
                    {
                        var rm = new ResourceSet(rs);
                        foreach (DictionaryEntry def in rm)
                        {
                            var img = def.Value as Image;
                            if (img != null)
                            {
                                string sName = (string)def.Key;
                                string extension = ImageFormatEnumHelper.GetExtension(img);
                                // The disk file name replaces any extension in the key with the
                                // one for the image's format, and icons always get ".ico":
                                // Path.ChangeExtension turns key "a.b" into "a.ico".
                                string sFileName = Path.ChangeExtension(sName, extension);

                                var themeImage = new ThemeImage(sName, sFileName, img);
                                // Dictionary.Add throws if a name repeats in another .resources
                                // file, or is both an image and an icon in the combined map.
                                m_imageResourceByResourceName.Add(sName, themeImage);
                                m_themeResourceByResourceName.Add(sName, themeImage);
                            }

                            var icon = def.Value as Icon;
                            if (icon != null)
                            {
                                string sName = (string)def.Key;
                                string extension = ".ico";
                                string sFileName = Path.ChangeExtension(sName, extension);

                                var themeIcon = new ThemeIcon(sName, sFileName, icon);
                                m_iconResourceByResourceName.Add(sName, themeIcon);
                                m_themeResourceByResourceName.Add(sName, themeIcon);
                            }
                        }
                    }
                }
            }

            {
                var notFound = new List<PoolIcon>();
                // Links each PoolIcon to the image IconPool names for it; values without an
                // embedded image get no entry, so GetImage(PoolIcon) returns its default for them.
                foreach (PoolIcon icon in Enum.GetValues(typeof(PoolIcon)))
                {
                    string sImageName = IconPool.GetResourceName(icon);
                    if (m_imageResourceByResourceName.ContainsKey(sImageName))
                    {
                        m_imageResourceByPoolIcon.Add(icon, m_imageResourceByResourceName[sImageName]);
                    }
                    else
                    {
                        notFound.Add(icon);
                    }
                }

                if (m_imageResourceByPoolIcon.ContainsKey(PoolIcon.IconNotFound))
                {
                    // No theme is selected yet and new resources are not stale, so this reads the
                    // embedded image; later theme changes do not update m_defaultImage.
                    m_defaultImage = m_imageResourceByPoolIcon[PoolIcon.IconNotFound].Image;
                }
                else
                {
                    m_defaultImage = new Bitmap(16, 16, PixelFormat.Format32bppRgb);
                }
            }

            {
                var notFound = new List<AllThemedIcons>();
                // Same linking for AllThemedIcons, using the names from IconResource and the icon
                // map.
                foreach (AllThemedIcons icon in Enum.GetValues(typeof(AllThemedIcons)))
                {
                    string sImageName = IconResource.GetResourceName(icon);
                    if (m_iconResourceByResourceName.ContainsKey(sImageName))
                    {
                        m_iconResourceByThemedIcon.Add(icon, m_iconResourceByResourceName[sImageName]);
                    }
                    else
                    {
                        notFound.Add(icon);
                    }
                }

                if (m_iconResourceByThemedIcon.ContainsKey(AllThemedIcons.IconNotFound))
                {
                    m_defaultIcon = m_iconResourceByThemedIcon[AllThemedIcons.IconNotFound].Icon;
                }
                else
                {
                    // A 16x16 version of the system application icon is used when no IconNotFound
                    // icon is embedded.
                    m_defaultIcon = new Icon(SystemIcons.Application, 16, 16);
                }
            }
        }


        #region Extraction of Resources

        /// <summary>
        /// Writes the image to the themes base folder as name plus the extension of its format,
        /// using PNG when the format is not recognised. An existing file is never overwritten.
        /// </summary>
        private static void ExtractImageToThemesDirectory(string name, Image image)
        {
            string sFullPath = ProjectFileLocations.BuildThemesPath();
            if (!Directory.Exists(sFullPath))
            {
                Directory.CreateDirectory(sFullPath);
            }

            var formatEnum = ImageFormatEnumHelper.GetFormatEnum_(image) ?? ImageFormatEnum.Png;
            ImageFormatEnumHelper.IMFInfo info = ImageFormatEnumHelper.GetInfo(formatEnum);

            string sPath = Path.Combine(sFullPath, name + "." + info.Extension);
            if (!File.Exists(sPath))
            {
                // Through a file stream, as the icons below: a path that GDI+ opens itself is not
                // mapped under Mono (backslashes, drive letters).
                using (var filestr = new FileStream(sPath, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    image.Save(filestr, info.ImageFormat);
                }
            }
        }

        /// <summary>
        /// Saves the icon to the themes base folder as name.ico, creating the folder if needed and
        /// never overwriting an existing file.
        /// </summary>
        private static void ExtractIconToThemesDirectory(string name, Icon icon)
        {
            string sFullPath = ProjectFileLocations.BuildThemesPath();
            if (!Directory.Exists(sFullPath))
            {
                Directory.CreateDirectory(sFullPath);
            }

            string sPath = Path.Combine(sFullPath, name + ".ico");
            if (!File.Exists(sPath))
            {
                using (var filestr = new FileStream(sPath, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    icon.Save(filestr);
                }
            }
        }

        /// <summary>
        /// Every manifest resource except .cur ones is tried as a ResourceSet; streams that are not
        /// in resource format throw ArgumentException and are skipped. Files land directly in the
        /// themes base folder, which ThemeLocator tries last.
        /// </summary>
        internal static void ExtractResourcesToThemesDirectory()
        {
            Assembly a = ResourcesAssembly.Get();
            string[] names = a.GetManifestResourceNames();
            for (int i = 0; i < names.Length; i++)
            {
                if (!names[i].EndsWith(".cur"))
                {
                    a.GetManifestResourceInfo(names[i]);
                    using (Stream s = a.GetManifestResourceStream(names[i]))
                    {
                        ResourceSet rs = null;
                        try
                        {
                            rs = new ResourceSet(s);
                        }
                        catch (ArgumentException)
                        {
                        }

                        if (rs == null)
                        {
                            continue;
                        }

                        foreach (DictionaryEntry o in rs)
                        {
                            // Entries with non-string keys are skipped, since the key becomes the
                            // file name.
                            if (o.Key is string)
                            {
                                string name = (string)o.Key;

                                var image = o.Value as Image;
                                if (image != null)
                                {
                                    ExtractImageToThemesDirectory(name, image);
                                }

                                var icon = o.Value as Icon;
                                if (icon != null)
                                {
                                    ExtractIconToThemesDirectory(name, icon);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Moves every file lying directly in the themes folder into a Bak subfolder. It returns
        /// early when the folder is missing or has no files, or when it already holds the
        /// ThemesAreClean.txt marker. Subfolders are left alone because GetFiles lists only
        /// top-level files.
        /// </summary>
        internal static void CleanThemesBaseDirectoryOnce()
        {
            try
            {
                string sThemesPath = ProjectFileLocations.BuildThemesPath();
                if (!Directory.Exists(sThemesPath))
                {
                    return;
                }

                var extractedFiles = Directory.GetFiles(sThemesPath);
                if (extractedFiles.Length == 0)
                {
                    return; //already empty
                }

                //Only reorganize the files extracted in previous version
                string sStateFile = Path.Combine(sThemesPath, "ThemesAreClean.txt");
                if (File.Exists(sStateFile))
                {
                    return;    //It's the new file structure
                }

                string sOldThemesPath = Path.Combine(sThemesPath, "Bak");

                if (!Directory.Exists(sOldThemesPath))
                {
                    Directory.CreateDirectory(sOldThemesPath);
                }

                //backup
                for (int i = 0; i < extractedFiles.Length; i++)
                {
                    try
                    {
                        string oldFileName = extractedFiles[i];
                        string backupFileName = Path.Combine(sOldThemesPath, Path.GetFileName(oldFileName));

                        // A read-only backup is made writable first because File.Delete refuses
                        // read-only files; File.Move would fail on an existing target.
                        if (File.Exists(backupFileName))
                        {
                            FileAttributes attrib = File.GetAttributes(backupFileName);
                            if ((attrib & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                attrib = attrib & ~FileAttributes.ReadOnly;
                                File.SetAttributes(backupFileName, attrib);
                            }

                            File.Delete(backupFileName);
                        }

                        File.Move(oldFileName, backupFileName);
                    }
                    catch (Exception exc)
                    {
                        // A failed move goes to the handler, and unless it rethrows the loop
                        // continues with the next file.
                        if (DefaultExceptionHandler.Handle(exc))
                            throw;
                    }
                }

                //If successful then create the marker file
                extractedFiles = Directory.GetFiles(sThemesPath);
                // The marker is written only when no file remains in the folder, so a partly
                // failed backup is retried on the next run.
                if (extractedFiles.Length == 0)
                {
                    // Dispose closes the handle from File.Create at once, leaving an empty marker
                    // file.
                    File.Create(sStateFile).Dispose();
                }
            }
            catch (Exception exc)
            {
                // Other failures, such as listing the folder, go to the handler; unless it
                // rethrows, loading continues without the reorganisation.
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }
    }
}
