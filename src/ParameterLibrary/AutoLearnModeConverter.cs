/*
 * Maps the AutoLearnMode values that callers use onto AutoLearnModeInternal. The one-argument
 * overload converts only NoAutoLearn, AugmentFull and Overwrite. The two-argument overload also
 * converts the part and template augment modes, combining them with a part-change detection flag.
 * Past is rejected by both overloads, so callers must first resolve it, for example through a
 * trigger's GetMode.
 */
using System; 
using System.Linq; 
using Misc.Attributes; 
using Misc.Collections; 
using Misc.Exceptions; 
using Misc.GUI; 
using Misc.Serialization; 
using Misc.StateManagement; 
using PSerialization; 
using PSerialization.Attributes; 
using Selmerix.Localization; 
using RemoteClassLib; 
using SmartPropertyGridExtendedLib; 
using SmartPropertyGridExtendedLib.Attributes; 

namespace ParameterLibrary
{
    public static class AutoLearnModeConverter
    {
        /// <summary>
        /// AugmentFullPart and AugmentTemplateOnly have no case here and fall to the default, which
        /// throws IllegalDefaultCase.
        /// </summary>
        public static AutoLearnModeInternal ToInternalMode(AutoLearnMode mode)
        {
            switch (mode)
            {
                case AutoLearnMode.NoAutoLearn:
                    return AutoLearnModeInternal.NoAutoLearn;
                case AutoLearnMode.AugmentFull:
                    return AutoLearnModeInternal.FullAugment;
                case AutoLearnMode.Overwrite:
                    return AutoLearnModeInternal.Overwrite;
                case AutoLearnMode.Future:
                case AutoLearnMode.Past:
                    throw new ArgumentException("Can't convert from mode: " + mode);
                default:
                    throw new IllegalDefaultCase(mode);
            }
        }

        public static AutoLearnModeInternal ToInternalMode(AutoLearnMode mode, AutoLearnDetectPartChangeMode detectMode)
        {
            // JustAugmentNow selects NoDetectPartChange, and any other detect mode selects NoNone.
            // For example, AugmentTemplateOnly with JustAugmentNow yields NoDetectPartChange |
            // TemplateAugment.
            AutoLearnModeInternal detectModePart = (detectMode == AutoLearnDetectPartChangeMode.JustAugmentNow)
                    ? AutoLearnModeInternal.NoDetectPartChange
                    : AutoLearnModeInternal.NoNone;
            switch (mode)
            {
                // Unlike the one-argument overload, Future maps to NoNone here instead of
                // throwing.
                case AutoLearnMode.Future:
                    return AutoLearnModeInternal.NoNone;
                case AutoLearnMode.NoAutoLearn:
                    return AutoLearnModeInternal.NoAutoLearn;
                case AutoLearnMode.AugmentFull:
                    return AutoLearnModeInternal.FullAugment;
                case AutoLearnMode.Overwrite:
                    return AutoLearnModeInternal.Overwrite;
                case AutoLearnMode.AugmentFullPart:
                    return detectModePart | AutoLearnModeInternal.PartAugment;
                case AutoLearnMode.AugmentTemplateOnly:
                    return detectModePart | AutoLearnModeInternal.TemplateAugment;
                // Only Past reaches this case, even though the message also names Future.
                case AutoLearnMode.Past:
                    throw new InvalidOperationException("Future or Past must already be resolved for this call.");
                default:
                    throw new IllegalDefaultCase(mode);
            }
        }
    }
}
