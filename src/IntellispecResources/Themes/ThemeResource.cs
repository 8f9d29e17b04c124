/*
 * Shared state of a themeable resource: its embedded name, the file name looked for on disk, the
 * located FullPath, and IsThemeStale, which marks a file still to be loaded.
 */
namespace IntellispecResources.Themes
{
    abstract class ThemeResource
    {
        public bool IsThemeStale;
        public string FullPath;
        public readonly string ResourceName;
        public readonly string FileName;

        protected ThemeResource(string sResourceName, string sFileName)
        {
            this.ResourceName = sResourceName;
            this.FileName = sFileName;
        }

        public override string ToString()
        {
            return this.ResourceName + " at " + (FullPath ?? FileName);
        }
    }
}
