using System.Collections.Generic;
using Misc.Reflection;
using Misc.Copying;
using Misc.Attributes;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;
using PopupDialogLib;


using InspectionManagerLib.Limits;


namespace ParameterLibrary
{
    /// <summary>
    /// Companion is needed to support detail editors.
    /// This companion makes it easier to change the defaults by not have to find the
    /// INSTANCE entry in s_maps. This also makes that process consistent with PARCOMPANION
    /// which is very simple to modify.
    /// All you need to do is change the translations and rules. ((Translations only matter
    /// for non-readonly items. readonly ones append/edit existing values.))
    /// The s_name_XX fields could also be removed from this class, since the only
    /// place where they are used are preset at the name-value pairs, and
    /// either the var s_maps could be used or the initialization values reference
    /// constants defined in the other class.
    /// </summary>
    public class PARCOMPANION_MinimumCenterStrength : LimitedNumberWithRetroSpec_Companion, ICopyable<PARCOMPANION_MinimumCenterStrength>
    {

        /// <summary>
        /// This is the key for the limited number as a whole. Its defaults replace the generic ones
        /// merged in from the base below.
        /// </summary>
        private const string s_name_INSTANCE    = "";





        // Becomes a usable internal default map later
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();


        // Not really needed for a more thorough organization
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        /// <summary>
        /// Only the instance entry is customised here; the rest of the limited-number entries come
        /// from the base maps.
        /// </summary>
        static PARCOMPANION_MinimumCenterStrength()
        {

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");





            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Minimum_Center_Strength.Dflt);





            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_minimum_strength_or_quality_you_require_for_the_circle_fit_When_the_quality_of_the_fit_is_less_than_.this_value_the_inspection_fails_.Dflt);


            // Allow "show parameter" to use our custom defaults for visibility
            const DisplayableParameter.ShowStates ss_show = DisplayableParameter.ShowStates.ShowParameter;






            // Unlike the polygon limits, this value is shown by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ss_show);



            // Merging runs after the instance entries are added. That order lets this class's
            // display name, description and visibility take precedence, assuming AddFromBase does
            // not overwrite existing keys.
            s_maps.AddFromBase(LimitedNumberWithRetroSpec_Companion.s_maps);


        

            // Create reverse mapping table
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // This must run after the merge so that reference names which came from the base
                // can also be looked up in reverse.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }


        }




        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        PARCOMPANION_MinimumCenterStrength ICopyable<PARCOMPANION_MinimumCenterStrength>.getCopy()
        {
            // Uses the copy constructor, which copies only base state because this class declares
            // no instance fields.
            return new PARCOMPANION_MinimumCenterStrength(this);
        }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_MinimumCenterStrength>)this).getCopy();
        }






        //////////////////////////////////////////////////
        // Fulfill ICopyable contract and assist children
        //

        public PARCOMPANION_MinimumCenterStrength(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public PARCOMPANION_MinimumCenterStrength(PARCOMPANION_MinimumCenterStrength src) : base(src)
        { }
        public PARCOMPANION_MinimumCenterStrength() : base()
        { }



    } // End class






}
