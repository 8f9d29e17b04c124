/*
 * Describes the distance-measure component enum for the property-grid companion framework. Its
 * static constructor runs once before first use. It registers this class with Provider as the
 * describer of that enum type. It also fills a shared Maps instance with the reference name,
 * default display name, description, visibility rule and enum defaults, all under one key.
 * Instances return those maps through _Maps and the enum type through DescribesType, and copying
 * goes through ICopyable to the copy constructor.
 */
using System;
using System.Drawing.Design;
using GUIElementsLib;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;

using AT = RemoteClassLib.InspectionUpdateCommands.DistanceMeasureComponent;

namespace ParameterLibrary
{    
    public class PARCOMPANION_DI_MeasureComponent : ParameterCompanionBase,  ICopyable<PARCOMPANION_DI_MeasureComponent>
    {
        private const string s_name_INSTANCE = "";  // used as keys into below maps

        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Set once in the static constructor to the enum type behind the AT alias and returned
        /// unchanged by DescribesType.
        /// </summary>
        private static readonly System.Type s_describesType;

//==================================================================================================================
//  Instance Methods
//==================================================================================================================

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override System.Type DescribesType { get { return s_describesType; } }

        public PARCOMPANION_DI_MeasureComponent(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

	    /// <summary>
        ///  copy constructor is used primarily by the Copy-method to deep copy the instance
	    /// </summary>
        public PARCOMPANION_DI_MeasureComponent(PARCOMPANION_DI_MeasureComponent src) : base(src) { }
	
        public PARCOMPANION_DI_MeasureComponent()
        {
        }

        PARCOMPANION_DI_MeasureComponent ICopyable<PARCOMPANION_DI_MeasureComponent>.getCopy()
        { 
            /// implementation invokes copy constructor, which should eventually invoke base copy constructor as well
            return new PARCOMPANION_DI_MeasureComponent(this);
        }
        
        object ICopyable.getCopy_()
        {
            // Non-generic entry point; it routes through the typed getCopy, so both interfaces
            // produce their copy through the copy constructor.
            return ((ICopyable<PARCOMPANION_DI_MeasureComponent>)this).getCopy();
        }

//==================================================================================================================
//  Static method
//==================================================================================================================
        static PARCOMPANION_DI_MeasureComponent()
        {                                 
            s_maps = new CompanionBase.Maps();
            s_describesType = typeof(AT);
            // The registration sits in the static constructor, so it only takes effect once this
            // class has been touched, for example by constructing an instance or reading a static
            // member.
            Provider.RegisterDescribedType(s_describesType, typeof( PARCOMPANION_DI_MeasureComponent) );
                        
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");            
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Distance_Component.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.What_component_of_the_distance_vector_do_you_want_to_use_It_is_possible_to_just_get_the_horizontal_or_.vertical_component_Please_note_that_the_distances_will_be_corrected_for_orientation_when_using_the_horizontal_.or_vertical_component_.Dflt);

            ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Fills defaults for each member of the AT enum under the same single key that the
            // other entries use.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(AT)); 

            /// required to finish up referenceName hash.
            foreach(var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Mirrors referenceNameFromPropertyName into the reverse map. It has to stay the
                // last step in the constructor so that every forward entry, here only INSTANCE,
                // gets its reverse pair.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }        
    }
}
