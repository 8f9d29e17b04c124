using System.Runtime.InteropServices;
using ModelViewLib;
namespace RemoteClassLib
{
    /// <summary>
    /// Has to be marked as public otherwise
    ///  command derivations from base can't use the
    ///  structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AutoLearnDetectPartChange
    {
        /// <summary>
        /// Sequential layout with Pack 1 fixes field order and leaves no padding, so reordering or
        /// adding fields changes the byte image.
        /// </summary>
        public int CheckedParts;            // Number of parts checked after learning
        public int MinFailedCountForPartChange;   // Total rejects on all checked parts to create a new learn
        public int MaxConsecutiveTramps;    // Consecutive tramp parts
    };
    /// <summary>The auto learn modes offered to the user.</summary>
    public enum AutoLearnMode
    {
        NoAutoLearn, AugmentFull, Overwrite, AugmentTemplateOnly, AugmentFullPart, Past, Future, Manual,
        AutoAugment, AutoReplace, Advice_AugmentOrReplace, Advice_Augment, Advice_Replace,
        FastLearnOrDetectPartChange, PreciseLearnOrDetectPartChange, DetectPartChange, Screening, Review,
        LearnNextAcceptedPart, FlagNextPartForLaterLearn, ParameterQueueAcceptedFlaggedParts,
    }

    /// <summary>Whether an auto learn first checks for a part change.</summary>
    public enum AutoLearnDetectPartChangeMode { AugmentOnNoPartChange, JustAugmentNow }

    /// <summary>The auto learn mode as the real-time process takes it: a learn kind combined with flags.</summary>
    [System.Flags]
    public enum AutoLearnModeInternal
    {
        NoNone = 0, NoAutoLearn = 1, FullAugment = 2, Overwrite = 4, PartAugment = 8, TemplateAugment = 16,
        NoDetectPartChange = 32, ReLearnOnModify = 64,
    }

    /// <summary>Which learned data an auto learn trigger applies to.</summary>
    public enum AutoLearnTriggerTarget { NoTarget, Both, ApplyToAllTeachVolumes }

}
