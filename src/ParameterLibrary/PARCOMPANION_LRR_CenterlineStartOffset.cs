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
    public class PARCOMPANION_LRR_CenterlineStartOffset : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineStartOffset>, Misc.Copying.ICopyable
    {
        /// <summary>
        /// Key for the parameter-level entries; the display name, description and visibility rule
        /// all use it.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        //We don't need to have multiple constructors.  We could get by with only one with those arguments in that order.  
        //However, that extra ordering makes it very clear which is which when we get the cut & paste wrong.
        public PARCOMPANION_LRR_CenterlineStartOffset(PropertyItem prop, bool isRoot)
            : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CenterlineStartOffset(PARCOMPANION_LRR_CenterlineStartOffset src)
            : base(src) { }
        public PARCOMPANION_LRR_CenterlineStartOffset()
            : base() { }

        /// <summary>
        /// Builds the shared maps once. Base entries are merged before the reverse map is filled.
        /// </summary>
        static PARCOMPANION_LRR_CenterlineStartOffset()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Centerline_Start_Offset.Dflt);
            // The description is wrapped in a message list, so more localized parts can be
            // appended without changing the AddDefaultDescription call.
            RecursiveMsgList description = new RecursiveMsgList();
            description.Add(Msg.S(Str.The_distance_below_the_neckring_at_which_the_centerline_starts_continuing_down_towards_the_bottom_of_.the_bottle_until_the_end_of_the_ROI_.NeckringRegistration));
            // The cast selects the IMsg overload rather than a string one.
            s_maps.AddDefaultDescription (s_name_INSTANCE, description);
           // Visible only in the initial-setup view.
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Add throws if two property names share a reference name, which would break type
            // initialization.
            foreach (KeyValuePair<string, string> oneAssoc in s_maps.referenceNameFromPropertyName)  //Oopsie!  we're reversing them!
                s_maps.propertyNameFromReferenceName.Add(oneAssoc.Value, oneAssoc.Key);
        }

        /// <summary>
        /// The copy constructor decides which instance state the copy carries; the maps are always
        /// shared.
        /// </summary>
        PARCOMPANION_LRR_CenterlineStartOffset Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineStartOffset>.getCopy() { return new PARCOMPANION_LRR_CenterlineStartOffset(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as Misc.Copying.ICopyable<PARCOMPANION_LRR_CenterlineStartOffset>).getCopy(); }

    }

}
