/*
 * Describes the allowed-dots range parameter of a color dot pattern to the property grid. A static
 * constructor fills one Maps table shared by all instances. The table gives the instance entry its
 * localized name and description, makes it visible by default and merges in the range companion's
 * entries. The reverse name map is built last.
 */
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_CD_CountTolerance : InspectionManagerLib.Limits.RangeWithRetroSpec_Companion, ICopyable<PARCOMPANION_CD_CountTolerance>
    {
         private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Returns the static table, so every instance reads the same entries and none keeps its
        /// own copy.
        /// </summary>
        override protected CompanionBase.Maps _Maps => s_maps;

        public PARCOMPANION_CD_CountTolerance(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CD_CountTolerance(PARCOMPANION_CD_CountTolerance src)
         : base(src)
        {
        }
        public PARCOMPANION_CD_CountTolerance()
        {
        }

        static PARCOMPANION_CD_CountTolerance()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Allowed_Dots.ColorDot);
            s_maps.AddDefaultDescription("", Str.The_range_of_single_dots_allowed_for_this_color_dot_pattern_This_is_typically_one_or_two_.Dflt);
            var vis = DisplayableParameter.ShowStates.ShowParameter;
                  s_maps.defaultVisibilityRuleFromName.Add("", vis);
            // Merging here, before the reverse loop, lets the loop also invert whatever the base
            // table adds to referenceNameFromPropertyName.
            s_maps.AddFromBase(RangeWithRetroSpec_Companion.s_maps);
            // Builds the reverse lookup from the finished forward map, so it must stay the last
            // step; entries added after it would have no reverse name.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        /// <summary>
        /// Copies through the copy constructor, which hands all copying to the base class.
        /// </summary>
        PARCOMPANION_CD_CountTolerance ICopyable<PARCOMPANION_CD_CountTolerance>.getCopy()
        {
            return new PARCOMPANION_CD_CountTolerance(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CD_CountTolerance>)this).getCopy();
        }

    }
}
