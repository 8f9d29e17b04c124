using System;
using System.Diagnostics.CodeAnalysis;
using Misc.Attributes;

namespace RestoreSupportPackage
{
    /// <summary>
    /// Display names come from localized text ids, with a default label for each.
    /// </summary>
    internal enum ContentType
    {
        [EnumItemDisplayName(5609, 1, "@System")]
        Main,
        [EnumItemDisplayName(5608, 1, "@BMID")]
        BMID,
        [EnumItemDisplayName(5606, 1, "@Images")]
        Images,
        [EnumItemDisplayName(5607, 1, "@Templates")]
        Templates
    }


    /// <summary>
    /// Breaks up the package into chucks of partial processing.
    /// The decomposition of the package, occurs piecemeal  because if the decomposition is large indeterminate, and the application's installed
    /// model is ProgramData (user space), it is quite possible not to have space in that file system. 
    /// </summary>
    [Flags]
    internal enum ContentTypes { None = 0, Main = 1, BMID = 2, Images = 4, Templates = 8 };
}
