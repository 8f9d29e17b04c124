/*
 * Describes a single button-style property for the property-grid companion framework. A static
 * constructor fills one Maps instance, shared by all instances, with the reference name, display
 * name, description and visibility rules under one key, and _Maps hands it to the base class. Each
 * object can also carry its own display name, which GetPropertyDisplayName prefers over the
 * map-based name. Both getCopy forms end in the copy constructor.
 */
using System.Drawing.Design;
using GUIElementsLib;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Selmerix.Localization;
using Misc.Reflection;

namespace ParameterLibrary
{    
    public class PARCOMPANION_ColorDistance_Picker : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_ColorDistance_Picker>
    {
        /// <summary>
        /// The one key under which every entry in s_maps is stored, so all per-name lookups for
        /// this companion resolve to the same entry.
        /// </summary>
        private const string s_name_INSTANCE = "";  // used as keys into below maps
        /// <summary>
        /// Per-instance display name override; it stays null until SetOverrideDisplayName is
        /// called, and while it is null the map-based default name is used.
        /// </summary>
        Msg m_displayNameOvr;
        
        /// <summary>
        /// Filled once by the static constructor before first use of the class and shared by every
        /// instance.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        public void SetOverrideDisplayName( Msg msg)
        {
           m_displayNameOvr = msg;
        }


//==================================================================================================================
//  Instance Methods
//==================================================================================================================

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_ColorDistance_Picker(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

	    /// <summary>
        ///  copy constructor is used primarily by the Copy-method to deep copy the instance
	    /// </summary>
        public PARCOMPANION_ColorDistance_Picker(PARCOMPANION_ColorDistance_Picker src) : base(src) { }
	
        public PARCOMPANION_ColorDistance_Picker()
        {
        }

        

        PARCOMPANION_ColorDistance_Picker ICopyable<PARCOMPANION_ColorDistance_Picker>.getCopy()
        { 
            /// implementation invokes copy constructor, which should eventually invoke base copy constructor as well
            return new PARCOMPANION_ColorDistance_Picker(this);
        }
        
        object ICopyable.getCopy_()
        {
            // Non-generic entry point; it routes through the typed getCopy, so both interfaces
            // produce their copy through the copy constructor.
            return ((ICopyable<PARCOMPANION_ColorDistance_Picker>)this).getCopy();
        }

//==================================================================================================================
//  Static method
//==================================================================================================================
        static PARCOMPANION_ColorDistance_Picker()
        {      
            s_maps = new CompanionBase.Maps();
            
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");            
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "");
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_begin_selecting_a_color_Clicking_in_the_image_will_then_select_the_color_of_the_clicked_pixel_.Dflt);
            
            ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
           s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            // Marks the key as one whose modification requires a visibility refresh, so a click on
            // this property is reported for re-evaluation of what is shown.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

           /// required to finish up referenceName hash.
            foreach(var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Builds the reverse lookup from each reference name back to its property name. It
                // must come after every referenceNameFromPropertyName entry has been added,
                // because later additions would get no reverse entry. Here it yields one pair,
                // INSTANCE back to the instance key.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        
        public override string GetPropertyDisplayName( CompanionBase.Context context, string propertyNamePath)
        {
           // A non-null override wins for every context and propertyNamePath. It is translated on
           // each call rather than cached as text.
           if( m_displayNameOvr != null)
           {
              return m_displayNameOvr.ToTranslatedString();
           }
            
           return base.GetPropertyDisplayName( context, propertyNamePath);
        }


        
    }
}
