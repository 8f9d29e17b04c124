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
    }
}
