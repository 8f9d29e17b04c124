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
    public class PARCOMPANION_LRR_CenterlineUncertainty : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineUncertainty>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key for the parameter-level entries used in every map below.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CenterlineUncertainty(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CenterlineUncertainty(PARCOMPANION_LRR_CenterlineUncertainty src)
            : base(src) { }
        public PARCOMPANION_LRR_CenterlineUncertainty()
            : base() { }

        /// <summary>
        /// Fills the shared maps once. A failure here makes the type unusable.
        /// </summary>
        static PARCOMPANION_LRR_CenterlineUncertainty()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Centerline_Uncertainty.Dflt);
            // The description uses the CenterlineUncertainty variant of the string, not Dflt.
            s_maps.AddDefaultDescription (s_name_INSTANCE, Str.The_number_of_pixels_the_line_is_allowed_to_vary_from_a_straight_line_Smaller_values_will_act_more_sensitive_.CenterlineUncertainty);
           // Visible only during initial setup.
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            // Base entries have to be present before the reverse map is built.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // A repeated reference name makes Add throw in the static constructor.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// Builds the copy through the copy constructor. The static maps stay shared.
        /// </summary>
        PARCOMPANION_LRR_CenterlineUncertainty Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineUncertainty>.getCopy() { return new PARCOMPANION_LRR_CenterlineUncertainty(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineUncertainty>).getCopy(); }

    }

}
