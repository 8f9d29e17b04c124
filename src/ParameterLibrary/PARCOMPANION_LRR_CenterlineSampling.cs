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
    public class PARCOMPANION_LRR_CenterlineSampling : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineSampling>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key for the parameter itself, shared by all the map entries below.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CenterlineSampling(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CenterlineSampling(PARCOMPANION_LRR_CenterlineSampling src)
            : base(src) { }
        public PARCOMPANION_LRR_CenterlineSampling()
            : base() { }

        /// <summary>
        /// Runs once per type. The order is own entries, base merge, then reverse lookup.
        /// </summary>
        static PARCOMPANION_LRR_CenterlineSampling()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // A plain string with a leading marker, not a localized Str resource.
            s_maps.AddDefaultDisplayName (s_name_INSTANCE, "@TRANSLATION-POSTPONED `Centerline Sample Spacing");
            // The description says a larger spacing samples fewer edges and so shortens inspection
            // time.
            s_maps.AddDefaultDescription (s_name_INSTANCE, "@TRANSLATION-POSTPONED `To compute the centerline we do not need every edge to get a good line.  This value allows us to increase the spacing between sampling to reduce the inspection time.");
           // Shown only in the initial-setup view.
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            // Merged before the loop so the reverse map covers the base entries too.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Add rejects duplicate keys, so each reference name must be unique.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// Reached only through the interface, since it is an explicit implementation.
        /// </summary>
        PARCOMPANION_LRR_CenterlineSampling Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineSampling>.getCopy() { return new PARCOMPANION_LRR_CenterlineSampling(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineSampling>).getCopy(); }

    }

}
