/*
 * Supplies the metadata for one limited-number parameter: a display name, a one-paragraph
 * description and initial-setup visibility. These are built once in the static constructor, merged
 * with the base companion's maps and then inverted into a reference-to-property name lookup.
 * Instances share these maps and copy themselves through the copy constructor.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix;
using Selmerix.Localization;
using System.Collections.Generic;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_CandidateThreshold : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateThreshold>, Misc.Copying.ICopyable
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CandidateThreshold(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        /// <summary>
        /// Leaves all copying to the base copy constructor; this class adds no instance state.
        /// </summary>
        public PARCOMPANION_LRR_CandidateThreshold(PARCOMPANION_LRR_CandidateThreshold src)
            : base(src) { }
        public PARCOMPANION_LRR_CandidateThreshold()
            : base() { }

        static PARCOMPANION_LRR_CandidateThreshold()
        {
            s_maps = new CompanionBase.Maps();

            // Registers the reference name "INSTANCE" for this parameter's own entry, keyed by
            // s_name_INSTANCE; the display name, description and visibility below use the same
            // key.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Min_Jutting_Out.Neckring);
            s_maps.AddDefaultDescription (s_name_INSTANCE, Str.The_system_looks_for_a_neckring_that_juts_out_at_least_this_amount_from_the_bottle_.Dflt);
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// Reachable only through an ICopyable&lt;PARCOMPANION_LRR_CandidateThreshold&gt;
        /// reference, since it is an explicit interface implementation.
        /// </summary>
        PARCOMPANION_LRR_CandidateThreshold Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateThreshold>.getCopy() { return new PARCOMPANION_LRR_CandidateThreshold(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateThreshold>).getCopy(); }

    }

}
