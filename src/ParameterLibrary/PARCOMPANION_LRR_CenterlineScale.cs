using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix;
using Selmerix.Localization;
using System.Collections.Generic;

namespace ParameterLibrary
{
    /// <summary>Companion mapping properties of a LimitedNumber parameter.</summary>
    public class PARCOMPANION_LRR_CenterlineScale : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineScale>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key for the parameter as a whole, used by every entry below.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CenterlineScale(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CenterlineScale(PARCOMPANION_LRR_CenterlineScale src)
            : base(src) { }
        public PARCOMPANION_LRR_CenterlineScale()
            : base() { }

        /// <summary>
        /// Runs once per type: own entries, then base merge, then reverse lookup.
        /// </summary>
        static PARCOMPANION_LRR_CenterlineScale()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The display name takes the LinearHough variant of the string.
            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Centerline_Scale_Factor.LinearHough);
            s_maps.AddDefaultDescription (s_name_INSTANCE, Str.The_scale_factor_in_computing_the_best_line_A_larger_scale_value_takes_more_time_but_is_more_accurate_.Dflt);
           // Shown only in the initial-setup view.
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            // Merged before the loop so that inherited entries get reversed too.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Add throws if any reference name repeats, which would break type loading.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// Explicit implementation; callers must go through the interface.
        /// </summary>
        PARCOMPANION_LRR_CenterlineScale Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineScale>.getCopy() { return new PARCOMPANION_LRR_CenterlineScale(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineScale>).getCopy(); }

    }

}
