/*
 * Builds localized descriptions for defect-rate limit alarms by passing the measured percent, the
 * limit and, where used, a sample size into message templates through Msg.S.
 */
using Selmerix.Localization;

namespace Misc.Intellispec  { 
	static class StatisticsAlarms {
        /// <summary>
        /// The measured percent goes in as the first argument and the limit as the second, matching
        /// the R0 and R1 placeholders.
        /// </summary>
        public static LocalizableMsg GetPercentDefectsDescription(double percentDefects, double limitPercentDefects) {
            return Msg.S(Str.Percent_defects_of_R0_percent_exceeded_limit_of_R1_percent_, percentDefects, limitPercentDefects);
        }
        /// <summary>
        /// The sample size fills R2, the number of most recent parts that the rate covers.
        /// </summary>
        public static LocalizableMsg GetExcessiveDefectsDescription(double percentDefects, double limitPercentDefects, int sampleSize) {
            return Msg.S(Str.The_defect_rate_of_R0_percent_exceeded_the_limit_of_R1_percent_within_the_R2_most_recent_parts_.Dflt, percentDefects, limitPercentDefects, sampleSize);
        }
        public static LocalizableMsg GetExcessiveWarningsDescription(double percentDefects, double limitPercentDefects, int sampleSize) {
            return Msg.S(Str.The_defect_rate_of_R0_percent_exceeded_the_limit_of_R1_percent_within_the_R2_most_recent_parts_.Dflt, percentDefects, limitPercentDefects, sampleSize);
        }
    }
}
