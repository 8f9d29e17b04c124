/*
 * Attribute naming the folder ThemeLocator uses for a Theme value.
 */
using System;

namespace IntellispecResources.Themes
{
    class ThemeFolderNameAttribute : Attribute
    {
        public readonly string Name;

        public ThemeFolderNameAttribute(string name)
        {
            this.Name = name;
        }
    }
}
