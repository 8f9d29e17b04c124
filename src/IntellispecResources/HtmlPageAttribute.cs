/*
 * Attribute holding a base help path and a file name, both fixed by its constructor.
 */
using System;

namespace IntellispecResources
{
    class HtmlPageAttribute : Attribute
    {
        public readonly string FileName;
        public readonly string BaseHelpPath;

        public HtmlPageAttribute(string baseHelpPath, string fileName)
        {
            BaseHelpPath = baseHelpPath;
            FileName = fileName;
        }
    }
}
