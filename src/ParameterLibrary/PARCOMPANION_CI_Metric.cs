using System;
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
    public class PARCOMPANION_CI_Metric : ParameterCompanionBase, ICopyable<PARCOMPANION_CI_Metric>
    {

        /// <summary>
        /// The described type is an enum, so the companion has only the instance entry and no
        /// per-property names.
        /// </summary>
        private const string s_name_INSTANCE = "";


        /// <summary>
        /// Becomes a usable internal default map.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();



        // Must change for each class
        private static readonly Type s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_METRIC);


        // Not really needed for a more thorough organization
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        public override Type DescribesType
        {
            get { return s_describesType; }
        }




        static PARCOMPANION_CI_Metric()
        {

            // Registering links E_CI_METRIC to this companion for the provider; it runs once, from
            // the static constructor.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CI_Metric));


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            



            // The display name comes from a localized string, not from a Dflt entry as in the
            // other companions.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Sizing.Contrast);
            


            s_maps.AddDefaultDescription(s_name_INSTANCE, 
                Str.Select_how_to_measure_the_overall_defect_feature_size_within_segments_which_is_compared_with_the_acceptable_size_.Dflt);
            


            // Allow "show parameter" to use our custom defaults for visibility
            const DisplayableParameter.ShowStates ss_show = DisplayableParameter.ShowStates.ShowParameter;


            // Shown by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ss_show);





            // Changing the metric can change which other parameters should be visible, so the
            // editor is asked to re-evaluate visibility after an edit.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);






            // Registers the enum's values as the selectable choices, so keep this type in step
            // with s_describesType.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_METRIC));








            // Create reverse mapping table
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // Reference names are unique here because there is only one entry, so Add cannot
                // collide.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }


        }



        //////////////////////////////////////////////////
        // Fulfill ICopyable contract and assist children
        //

        public PARCOMPANION_CI_Metric(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public PARCOMPANION_CI_Metric(PARCOMPANION_CI_Metric src) : base(src)
        { }
        public PARCOMPANION_CI_Metric() : base()
        { }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        PARCOMPANION_CI_Metric ICopyable<PARCOMPANION_CI_Metric>.getCopy()
        {
            return new PARCOMPANION_CI_Metric(this);
        }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CI_Metric>)this).getCopy();
        }



    } // End class






}
