/*
 * Names the five ways a fill height check can treat its high and low limits. Each member carries a
 * localized display name and a description through attributes.
 */
using Misc.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Which of the fill height limits a fill height inspection checks and rejects on.
    /// </summary>
    public enum CheckedFillLimits
    {
        /// <summary>
        /// Members take the implicit values 0 to 4 in the order declared, so inserting or
        /// reordering members changes the numbers of the ones after them.
        /// </summary>
        [EnumItemDisplayName(5813, 1, "@High and Low Fill")]
        [LocalizedDescription(5814, 0, "@Checks both if the fill level is too high or too low.")]
        HighAndLowFill,
        [EnumItemDisplayName(5815, 1, "@Low Fill Only")]
        [LocalizedDescription(5816, 0, "@Checks only if the fill level is too low. The fill level can be arbitrary high without failing.")]
        LowFillOnly,
        [EnumItemDisplayName(5817, 1, "@High Fill Only")]
        [LocalizedDescription(5818, 0, "@Checks only if the fill level is too high. The fill level can be arbitrary low without failing.")]
        HighFillOnly,
        /// <summary>
        /// Unlike LowFillOnly, this mode still checks and counts a high fill; only the reject
        /// decision is limited to low fill.
        /// </summary>
        [EnumItemDisplayName(5819, 1, "@Low Fill Reject Only")]
        [LocalizedDescription(5820, 0, "@Checks both if the fill level is too high or too low, counting each as defect, but only rejects if the fill level is too low.")]
        LowFillRejectOnly,
        [EnumItemDisplayName(5821, 1, "@High Fill Reject Only")]
        [LocalizedDescription(5822, 0, "@Checks both if the fill level is too high or too low, but only rejects if the fill level is too high.")]
        HighFillRejectOnly,
    }
}
