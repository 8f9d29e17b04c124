using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix;
using Selmerix.Localization;
using System.Collections.Generic;

namespace ParameterLibrary
{
    /// <summary>Provides display names for the parameters whose names are the same as for the base classes.</summary>
    public class PARCOMPANION_LRR_TiltRange : ToleranceIntervalWithNominal2_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_TiltRange>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key under which every entry for the parameter as a whole is filed. The same constant
        /// must be used in each map so the entries line up.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// All instances share the one static map set, so per-instance changes would affect every
        /// tilt range.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_TiltRange(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_TiltRange(PARCOMPANION_LRR_TiltRange src)
            : base(src) { }
        public PARCOMPANION_LRR_TiltRange()
            : base() { }

        /// <summary>
        /// Runs once per type, before first use. An exception here makes the type unusable for the
        /// rest of the process.
        /// </summary>
        static PARCOMPANION_LRR_TiltRange()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Tilt_Limits.Dflt);
            s_maps.AddDefaultDescription (s_name_INSTANCE, Str.Specifies_the_allowed_range_of_tilt_or_angular_orientation_of_the_part_within_the_image_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // Base entries must be merged before the reverse map is built, or the inherited names
            // would have no reverse lookup.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);
            // Dictionary.Add throws on a duplicate key, so two property names that share one
            // reference name would stop the type from loading.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// A new object is built through the copy constructor, so the base decides what state is
        /// carried over.
        /// </summary>
        PARCOMPANION_LRR_TiltRange Misc.Copying.ICopyable<PARCOMPANION_LRR_TiltRange>.getCopy() { return new PARCOMPANION_LRR_TiltRange(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_TiltRange>).getCopy(); }

    }

}
