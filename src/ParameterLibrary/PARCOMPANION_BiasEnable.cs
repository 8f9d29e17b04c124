using System.Collections.Generic;
using Misc.Reflection;
using Misc.Copying;
using Misc.Attributes;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;

using ParameterLib;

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
    public class PARCOMPANION_BiasEnable : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_BiasEnable>
    {

        /// <summary>
        /// The value is a simple bool, so the companion describes only this instance entry.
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
        /// No base maps are merged here, so everything the editor shows for this flag comes from
        /// these entries.
        /// </summary>
        static PARCOMPANION_BiasEnable()
        {

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");





            // The display name comes from a localized string, not from a Dflt entry as in the
            // other companions.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Use_Bias.BlackLevel);





            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_subtracting_the_bias_black_level_from_the_region_.Dflt);


            // Allow "show parameter" to use our custom defaults for visibility
            const DisplayableParameter.ShowStates ss_show = DisplayableParameter.ShowStates.ShowParameter;






            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ss_show);





            // Turning bias subtraction on or off can change which related parameters are shown, so
            // visibility is refreshed after an edit.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);





            



        

            // Create reverse mapping table
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // This is built last so it covers every reference name added above.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }


        }





        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        PARCOMPANION_BiasEnable ICopyable<PARCOMPANION_BiasEnable>.getCopy()
        {
            return new PARCOMPANION_BiasEnable(this);
        }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BiasEnable>)this).getCopy();
        }






        //////////////////////////////////////////////////
        // Fulfill ICopyable contract and assist children
        //

        public PARCOMPANION_BiasEnable(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public PARCOMPANION_BiasEnable(PARCOMPANION_BiasEnable src) : base(src)
        { }
        public PARCOMPANION_BiasEnable() : base()
        { }



    } // End class






}
