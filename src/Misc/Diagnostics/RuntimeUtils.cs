/*
 * Reports facts about the running process: a fixed build label, a debug flag that is always false,
 * whether a debugger is attached, and a cached design-time guess based on the application base
 * directory.
 */
using System;
using Misc.TypeManipulation;
using Misc.UtilityClasses;
using Selmerix.Localization;
using Misc.Intellispec;
using Misc.Text;

namespace Misc.Diagnostics
{
    public static class RuntimeUtils
    {
        private static bool s_checkedDesignTime;

        private static bool s_isDesignTime;

        public static string BuildDefine()
        {
            string text = "(Undefined)";

            text = "INSTALL";

			return text;
        }

        public static bool IsDebug
        {
            get
            {
                return false;
            }
        }

        public static string ExecutionEnvironment()
        {
            return string.Format("{0} {1}",
                new object[]
                {
                    BuildDefine(),
                    System.Diagnostics.Debugger.IsAttached ? "(with debugger)" : "(without debugger)",
                });
        }

        public static bool IsDesignTime()
        {
            // The directory check runs once, and later calls return the cached result. The match
            // on "Microsoft" is case-sensitive.
            if (s_checkedDesignTime)
            {
                return s_isDesignTime;
            }
            s_isDesignTime = AppDomain.CurrentDomain.BaseDirectory.Contains("Microsoft");
            s_checkedDesignTime = true;
            return s_isDesignTime;
        }
    }
}
