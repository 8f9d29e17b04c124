using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Selmerix.Localization;
using CompanionBase = Misc.PropertyDescriptionCompanion.CompanionBase;
using OurPropertyDescriptions = Misc.PropertyDescriptionCompanion.CompanionBase.Maps;
using Misc.Copying;
using Misc;
using Misc.Reflection;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the feature-registration area range: registration fails when the pixel count
    /// falls outside the tolerance interval.
    /// </summary>
    public class PARCOMPANION_FReg_AreaTolerance : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_FReg_AreaTolerance>
    {
        #region Constructors
        public PARCOMPANION_FReg_AreaTolerance(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop,isRoot) { }

        public PARCOMPANION_FReg_AreaTolerance(PARCOMPANION_FReg_AreaTolerance src) : base(src) { }

        public PARCOMPANION_FReg_AreaTolerance() : base() { }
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
        /// This builds the maps once for this type, then merges in the tolerance-interval base
        /// entries.
        /// </summary>
        static PARCOMPANION_FReg_AreaTolerance()
        {
            s_maps = new OurPropertyDescriptions();


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Allowed_Area.Dflt);  
            // The description uses the FeatureRegistration variant of the string, not the default
            // one.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_registration_fails_if_the_area_falls_outside_this_range_The_area_is_the_number_of_pixels_meeting_.all_applicable_conditions_.FeatureRegistration);

            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // The tolerance interval's own members, such as the nominal and bounds, get their
            // descriptions from the base maps.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);

        }

        #endregion //Static constructor

        #region ICopyable

        PARCOMPANION_FReg_AreaTolerance ICopyable<PARCOMPANION_FReg_AreaTolerance>.getCopy() { return new PARCOMPANION_FReg_AreaTolerance(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FReg_AreaTolerance>)this).getCopy(); }

        #endregion // ICopyable
    }
}
