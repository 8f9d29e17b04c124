/*
 * Describes the enum that chooses where the distance orientation comes from, for the property-grid
 * companion framework. The static constructor runs once and registers this class with Provider as
 * the describer of that enum. It also fills this class's own Maps with the reference name, display
 * name, a multi-part description, visibility rule and enum defaults under a single key. Instances
 * expose those maps through _Maps and the enum type through DescribesType. getCopy_ and getCopy
 * both end in the copy constructor.
 */
using System;
using System.Drawing.Design;
using GUIElementsLib;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;

using AT = RemoteClassLib.InspectionUpdateCommands.DistanceOrientationFrom;

namespace ParameterLibrary
{    
    public class PARCOMPANION_DI_UseOrientationFrom : ParameterCompanionBase,  ICopyable<PARCOMPANION_DI_UseOrientationFrom>
    {
        private const string s_name_INSTANCE = "";  // used as keys into below maps

        /// <summary>
        /// The new modifier hides an inherited static member of the same name. _Maps returns this
        /// field, so instance lookups use these maps and not the inherited one.
        /// </summary>
        protected static new readonly CompanionBase.Maps s_maps;

        private static readonly System.Type s_describesType;

//==================================================================================================================
//  Instance Methods
//==================================================================================================================

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override System.Type DescribesType { get { return s_describesType; } }

        public PARCOMPANION_DI_UseOrientationFrom(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

	    /// <summary>
        ///  copy constructor is used primarily by the Copy-method to deep copy the instance
	    /// </summary>
        public PARCOMPANION_DI_UseOrientationFrom(PARCOMPANION_DI_UseOrientationFrom src) : base(src) { }
	
        public PARCOMPANION_DI_UseOrientationFrom()
        {
        }

        PARCOMPANION_DI_UseOrientationFrom ICopyable<PARCOMPANION_DI_UseOrientationFrom>.getCopy()
        { 
            /// implementation invokes copy constructor, which should eventually invoke base copy constructor as well
            return new PARCOMPANION_DI_UseOrientationFrom(this);
        }
        
        object ICopyable.getCopy_()
        {
            // Non-generic entry point; it delegates to the typed getCopy, so both copy paths
            // behave the same.
            return ((ICopyable<PARCOMPANION_DI_UseOrientationFrom>)this).getCopy();
        }

//==================================================================================================================
//  Static method
//==================================================================================================================
        static PARCOMPANION_DI_UseOrientationFrom()
        {                                 
            s_maps = new CompanionBase.Maps();
            s_describesType = typeof(AT);
            // Ties the AT enum type to this companion type. Because it sits in the static
            // constructor, it only happens once the class has been used.
            Provider.RegisterDescribedType(s_describesType, typeof( PARCOMPANION_DI_UseOrientationFrom) );
                        
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");            
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Use_Orientation_From.DistanceComponent);
            
            // The description is assembled from several messages rather than one string. First
            // comes the orientation sentence, built together with the Distance Component text.
            // Then two line breaks produce a blank line, followed by the note on where the
            // orientation is taken from.
            RecursiveMsgList rmsgs = new RecursiveMsgList();
            rmsgs.Add( Msg.S(Str.Selects_which_inspection_provides_the_orientation_for_the_R0_parameter_.DistanceComponent
            								,Msg.F(Str.Distance_Component.Dflt)) );
            rmsgs.Add( SpacingMsg.NewLine );
            rmsgs.Add( SpacingMsg.NewLine );
            rmsgs.Add( Msg.S(Str.The_actual_orientation_may_be_provided_by_the_extraction_s_parent_or_by_the_extraction_itself_if_the_.parent_is_not_oriented_.DistanceComponent));

            s_maps.AddDefaultDescription(s_name_INSTANCE,  rmsgs);


            ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Supplies defaults for each AT member under the same key as the entries above.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(AT)); 

            /// required to finish up referenceName hash.
            foreach(var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Fills the reverse map from reference name to property name. It must follow every
                // forward Add, so keep it the last step if further keys are added.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }        
    }
}
