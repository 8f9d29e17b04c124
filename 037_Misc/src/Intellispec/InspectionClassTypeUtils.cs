using System;

namespace Misc.Intellispec
{
    /// <summary>
    /// Helpers for <see cref="InspectionClassType"/>.
    /// </summary>
    public static class InspectionClassTypeUtils
    {
        /// <summary>
        /// Reads an inspection class type from its name (as written by its ToString()).
        /// </summary>
        public static bool TryParse(string s, out InspectionClassType ict)
        {
            return Enum.TryParse(s, false, out ict) && Enum.IsDefined(typeof(InspectionClassType), ict);
        }
    }
}
