using System;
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
    public class PARCOMPANION_AR_RegionStyle : ParameterCompanionBase, ICopyable<PARCOMPANION_AR_RegionStyle>
    {

        /// <summary>
        /// The described type is the AR_RegionStyle enum, so there is only the instance entry.
        /// </summary>
        private const string s_name_INSTANCE = "";





        // Becomes a usable internal default map later
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();




        // Must change for each class
        private static readonly Type s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.AR_RegionStyle);




        // Not really needed for a more thorough organization
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        public override Type DescribesType
        {
            get { return s_describesType; }
        }



        static PARCOMPANION_AR_RegionStyle()
        {

            // Runs once per AppDomain, the first time the type is used, so the enum is linked to
            // this companion only after that.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AR_RegionStyle));




            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");





            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Region_Style.Dflt);





            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.What_type_of_region_do_you_want_to_create_from_the_registration_results_.Dflt);


            // Allow "show parameter" to use our custom defaults for visibility
            const DisplayableParameter.ShowStates ss_show = DisplayableParameter.ShowStates.ShowParameter;






            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ss_show);





            // Choosing a different region style can show or hide other parameters, so visibility
            // is refreshed after each change.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);






            // Registers the enum values as the choices offered in the editor.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.AR_RegionStyle));







        
            // Create reverse mapping table
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // Only the single INSTANCE reference name is reversed, so Add cannot collide.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }


        }



        //////////////////////////////////////////////////
        // Fulfill ICopyable contract and assist children
        //

        public PARCOMPANION_AR_RegionStyle(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public PARCOMPANION_AR_RegionStyle(PARCOMPANION_AR_RegionStyle src) : base(src)
        { }
        public PARCOMPANION_AR_RegionStyle() : base()
        { }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        PARCOMPANION_AR_RegionStyle ICopyable<PARCOMPANION_AR_RegionStyle>.getCopy()
        {
            return new PARCOMPANION_AR_RegionStyle(this);
        }


        /// <summary>
        /// ICopyable interface. Returns copy of this companion.
        /// </summary>
        /// <returns></returns>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_AR_RegionStyle>)this).getCopy();
        }



    } // End class






}
