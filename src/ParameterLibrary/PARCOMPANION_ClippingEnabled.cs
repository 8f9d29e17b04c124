using InspectionManagerLib.Limits; 
using Selmerix.Localization;
using RemoteClassLib;
using System.Diagnostics.Contracts;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using CompanionBase = Misc.PropertyDescriptionCompanion.CompanionBase;
using OurPropertyDescriptions = Misc.PropertyDescriptionCompanion.CompanionBase.Maps;
using Misc.Copying;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the boolean that turns grayshade clipping on or off.
    /// </summary>
    public class PARCOMPANION_ClippingEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ClippingEnabled>
    {
        #region Constructors
        public PARCOMPANION_ClippingEnabled(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop,isRoot) { }

        public PARCOMPANION_ClippingEnabled(PARCOMPANION_ClippingEnabled src) : base(src) { }

        public PARCOMPANION_ClippingEnabled() : base() { }
        #endregion

        #region Companion Maps
        
        // ------- start of companion maps ---------

        #region property names
        private const string s_name_INSTANCE = "";
        #endregion //property names
            
        #region OurPropertyDescriptions
        protected static readonly CompanionBase.Maps s_maps;
        #endregion //Data

        protected override OurPropertyDescriptions _Maps { get { return s_maps; } }
        #endregion //Companion Maps

        #region Static Constructor (defines maps)
        /// <summary>
        /// This builds the shared maps once. The clipping flag also acts as the enabler of its
        /// parent group.
        /// </summary>
        static PARCOMPANION_ClippingEnabled()
        {
            s_maps = new OurPropertyDescriptions();


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Use_Clipping.Dflt);  
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.When_enabled_grayshades_are_limited_to_a_given_range_.Dflt);

            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Marked as the enable property of its parent, so while it is false the sibling
            // clipping settings are treated as disabled.
            s_maps.isEnableParentProperty.Add(s_name_INSTANCE);
            // Toggling clipping changes which sibling settings apply, so visibility is refreshed
            // after every change.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);

        }

        #endregion //Static constructor

        #region ICopyable

        PARCOMPANION_ClippingEnabled ICopyable<PARCOMPANION_ClippingEnabled>.getCopy() { return new PARCOMPANION_ClippingEnabled(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_ClippingEnabled>)this).getCopy(); }

        #endregion // ICopyable
    }
}
