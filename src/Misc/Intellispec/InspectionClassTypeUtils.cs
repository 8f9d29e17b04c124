using System;

namespace Misc.Intellispec
{
    /// <summary>
    /// Helpers for <see cref="InspectionClassType"/>.
    /// </summary>
    public static class InspectionClassTypeUtils
    {
        /// <summary>Self test: each inspection class type reads back from its name.</summary>
        public static bool Test(Selmerix.Localization.Msg.MsgList results)
        {
            foreach (InspectionClassType ict in Enum.GetValues(typeof(InspectionClassType)))
            {
                InspectionClassType back;
                if (!TryParse(ict.ToString(), out back) || back != ict)
                {
                    results.add(Selmerix.Localization.Msg.L("@Inspection class type {0} does not read back", ict.ToString()));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads an inspection class type from its name (as written by its ToString()).
        /// </summary>
        public static bool TryParse(string s, out InspectionClassType ict)
        {
            return Enum.TryParse(s, false, out ict) && Enum.IsDefined(typeof(InspectionClassType), ict);
        }

        /// <summary>
        /// The node type that a class of inspection is shown as in the tree (its InspectionNodeType
        /// attribute); null when it has none.
        /// </summary>
        public static InspectionNodeType? GetNodeType(InspectionClassType ict)
        {
            var fi = typeof(InspectionClassType).GetField(ict.ToString());
            var attr = fi == null ? null : (InspectionNodeTypeAttribute)Attribute.GetCustomAttribute(fi, typeof(InspectionNodeTypeAttribute));
            return attr == null ? (InspectionNodeType?)null : attr._NodeType;
        }
    }
}
