using InspectionManagerLib.Limits; 
using Selmerix.Localization;
using System.Diagnostics.Contracts;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;
using CompanionBase = Misc.PropertyDescriptionCompanion.CompanionBase;
using OurPropertyDescriptions = Misc.PropertyDescriptionCompanion.CompanionBase.Maps;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the allowed vertex deviation, a scalar limit that also keeps retrospective
    /// data.
    /// </summary>
    public class PARCOMPANION_SC_VerticeDelta : ScalarLimitsWithRetroSpec_Companion, ICopyable<PARCOMPANION_SC_VerticeDelta>
    {
        #region Constructors
        public PARCOMPANION_SC_VerticeDelta(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop,isRoot) { }

        public PARCOMPANION_SC_VerticeDelta(PARCOMPANION_SC_VerticeDelta src) : base(src) { }

        public PARCOMPANION_SC_VerticeDelta() : base() { }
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
        /// The own entries are added first and the base scalar-limit maps are merged in afterwards.
        /// </summary>
        static PARCOMPANION_SC_VerticeDelta()
        {
            s_maps = new OurPropertyDescriptions();


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Vertex_Delta.AllowedDeviation);  
            // R0 in the description is filled with the localized Learn Cross Section label, so the
            // text names the command the user actually sees.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Msg.S(Str.Specifies_how_far_away_a_vertex_in_the_current_image_may_be_from_the_same_vertex_in_the_learned_image_.The_learned_vertex_locations_are_determined_when_you_use_R0_.Dflt, 
                Str.Learn_Cross_Section.Dflt));

            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // Merging the base maps brings in the sub-property descriptions of the scalar limit
            // itself. Without it those members would have no names or descriptions.
            s_maps.AddFromBase(ScalarLimitsWithRetroSpec_Companion.s_maps);

            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);

        }

        #endregion //Static constructor

        #region DefaultDisplayNameOverride
        /// <summary>
        /// The same companion serves two sides. The property path tells which side is meant.
        /// </summary>
        protected override string GetDefaultPropertyDisplayNameOverride(string propertyNamePath)
        {
            // Example: a path ending "_VerticeDelta1._VerticeDelta" is shown as "Maximum Deviation
            // Side 1". Any other path falls back to the base name.
            if (propertyNamePath.EndsWith("_VerticeDelta1._VerticeDelta"))
                return Msg.F(Str.Maximum_Deviation_Side_1.Dflt).ToTranslatedString();
            if (propertyNamePath.EndsWith("_VerticeDelta2._VerticeDelta"))
                return Msg.F(Str.Maximum_Deviation_Side_2.Dflt).ToTranslatedString();
            return base.GetDefaultPropertyDisplayNameOverride(propertyNamePath);
        }
        #endregion  //DefaultDisplayNameOverride

        #region ICopyable

        PARCOMPANION_SC_VerticeDelta ICopyable<PARCOMPANION_SC_VerticeDelta>.getCopy() { return new PARCOMPANION_SC_VerticeDelta(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SC_VerticeDelta>)this).getCopy(); }

        #endregion ICopyable

    }

}
