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
    public class PARCOMPANION_LRR_PercentEdgesUsed : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_PercentEdgesUsed>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key for the parameter as a whole; every map below is filed under it.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_PercentEdgesUsed(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_PercentEdgesUsed(PARCOMPANION_LRR_PercentEdgesUsed src)
            : base(src) { }
        public PARCOMPANION_LRR_PercentEdgesUsed()
            : base() { }

        /// <summary>
        /// Fills the shared maps once per type. A throw here makes the class unusable for the rest
        /// of the process.
        /// </summary>
        static PARCOMPANION_LRR_PercentEdgesUsed()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Neckring_Qualifying_Edges.Dflt);
            // The help text says edges toward the closure are kept first and those nearest the
            // bottom are dropped. For example, at 80 percent of 10 edges, the 2 lowest are
            // discarded.
            s_maps.AddDefaultDescription (s_name_INSTANCE, Str.Use_only_this_percentage_of_edges_found_by_the_neckring_search_vectors_when_applying_the_neckring_search_.Edges_located_further_towards_the_closure_are_considered_first_those_farthest_toward_the_bottom_are_discarded_.Helps_ignoring_water_droplets_.Dflt);
           // Shown only while doing initial setup.
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            // The base entries are added before the reverse map is built so it covers them.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Duplicate reference names cause Add to throw in the static constructor.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        PARCOMPANION_LRR_PercentEdgesUsed Misc.Copying.ICopyable<PARCOMPANION_LRR_PercentEdgesUsed>.getCopy() { return new PARCOMPANION_LRR_PercentEdgesUsed(this); }

        /// <summary>
        /// The untyped copy forwards to the typed one, so both return the same kind of object.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_PercentEdgesUsed>).getCopy(); }

    }
}
