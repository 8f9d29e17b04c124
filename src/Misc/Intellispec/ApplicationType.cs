/*
 * Lists ApplicationType values, optionally keeping only those marked with
 * IsProperApplicationAttribute, and fetches their display names through EnumGUITools.
 */
using System;
using System.Collections.Generic;
using Misc.Enumerations;
using Selmerix.Localization;

namespace Misc.Intellispec
{
    public class IsProperApplicationAttribute : Attribute
    {
        public IsProperApplicationAttribute()
        {
        }
    }

    public static class ApplicationTypeUtils
    {
        public static MsgF GetDisplayName(ApplicationType at)
        {
            return EnumGUITools.GetDisplayName(at);
        }

        public static List<ApplicationType> ToList(bool properApplicationsOnly)
        {
            List<ApplicationType> list = new List<ApplicationType>();

            foreach (ApplicationType at in Enum.GetValues(typeof(ApplicationType))) {
                bool isProper = (null != EnumGUITools.EnumGetItemAttribute<IsProperApplicationAttribute>(at));
                // With properApplicationsOnly false every value is kept; with true, only values
                // whose attribute lookup returns non-null are kept.
                bool bUseInResult = properApplicationsOnly ? isProper : true;
                if (bUseInResult) {
                    list.Add(at);
                }
            }
            return list;
        }
    }
}
