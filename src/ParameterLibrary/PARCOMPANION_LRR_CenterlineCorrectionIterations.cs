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
    public class PARCOMPANION_LRR_CenterlineCorrectionIterations : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineCorrectionIterations>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key for the parameter itself, and it must match across all map entries.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CenterlineCorrectionIterations(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CenterlineCorrectionIterations(PARCOMPANION_LRR_CenterlineCorrectionIterations src)
            : base(src) { }
        public PARCOMPANION_LRR_CenterlineCorrectionIterations()
            : base() { }

        /// <summary>
        /// Runs once per type; the order is own entries, base merge, then reverse lookup.
        /// </summary>
        static PARCOMPANION_LRR_CenterlineCorrectionIterations()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Centerline_Correction_Iterations.Dflt);
            // The value 0 fills the R0 placeholder, so the text states that zero passes means no
            // correction.
            s_maps.AddDefaultDescription (s_name_INSTANCE, Msg.S(Str.The_number_of_additional_passes_to_improve_the_centerline_s_reported_angle_A_value_of_R0_does_no_correction_.Dflt, 0));
           // Shown only in the initial-setup view.
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            // Merged before the loop so the inherited names also get reverse entries.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Each reference name must be unique, because Add throws on a duplicate key.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// Explicit interface member, so it is reachable only through ICopyable.
        /// </summary>
        PARCOMPANION_LRR_CenterlineCorrectionIterations Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineCorrectionIterations>.getCopy() { return new PARCOMPANION_LRR_CenterlineCorrectionIterations(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineCorrectionIterations>).getCopy(); }

    }

}
