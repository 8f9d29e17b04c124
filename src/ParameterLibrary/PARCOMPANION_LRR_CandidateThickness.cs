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
    public class PARCOMPANION_LRR_CandidateThickness : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateThickness>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key for the parameter-level entries. It must match in every map call below.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CandidateThickness(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CandidateThickness(PARCOMPANION_LRR_CandidateThickness src)
            : base(src) { }
        public PARCOMPANION_LRR_CandidateThickness()
            : base() { }

        /// <summary>
        /// Runs once per type. The population order is own entries, then base entries, then the
        /// reverse lookup.
        /// </summary>
        static PARCOMPANION_LRR_CandidateThickness()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The display name uses the Neckring variant of the string, which is different from
            // the Dflt variant used for the description.
            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Min_Thickness.Neckring);
            s_maps.AddDefaultDescription (s_name_INSTANCE, Str.The_system_looks_for_the_neckring_as_a_jutting_out_piece_of_at_least_this_thickness_.Dflt);
           // Shown only in the initial-setup view.
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            // Must run before the loop, or the inherited properties would lack a reverse mapping.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Add rejects duplicate keys, so each reference name may appear only once across own
            // and base entries.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// Reached only through the interface, since it is implemented explicitly.
        /// </summary>
        PARCOMPANION_LRR_CandidateThickness Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateThickness>.getCopy() { return new PARCOMPANION_LRR_CandidateThickness(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CandidateThickness>).getCopy(); }

    }

}
