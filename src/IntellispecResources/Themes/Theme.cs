namespace IntellispecResources.Themes
{
    /// <summary>
    /// Different names of themes used in the Intellispec software. This determines resources are pulled in to change the look of the UI.
    /// </summary>
    public enum Theme
    {
        /// <summary>
        /// Each member's ThemeFolderName attribute names the resource folder loaded for that theme,
        /// so renaming a folder requires updating its attribute.
        /// </summary>
        [ThemeFolderName("Selmerix")]
        Default_Selmerix,
        [ThemeFolderName("Pelbezo")]
        Default_Pelbezo,
        [ThemeFolderName("Custom")]
        Custom,
        // The names Lane_GUI selects its theme by, for the 6i and the 3i screens: both the default theme.
        [ThemeFolderName("Selmerix")]
        _6i = Default_Selmerix,
        [ThemeFolderName("Selmerix")]
        _3i = Default_Selmerix,
        // The names the forced reject screen tells its colours apart by.
        [ThemeFolderName("Pelbezo")]
        Dark = Default_Pelbezo,
        [ThemeFolderName("Selmerix")]
        Default = Default_Selmerix,
        [ThemeFolderName("Custom")]
        Classic = Custom,
    }
}
