using InspectionManagerLib.Limits; 
using Selmerix.Localization;
using RemoteClassLib;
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
    /// Companion for the button that picks the second extraction, which may be the same as the
    /// first.
    /// </summary>
    public class PARCOMPANION_DI_SelectMeasure2 : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_DI_SelectMeasure2>
    {
        #region Constructors
        public PARCOMPANION_DI_SelectMeasure2(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop,isRoot) { }

        public PARCOMPANION_DI_SelectMeasure2(PARCOMPANION_DI_SelectMeasure2 src) : base(src) { }

        public PARCOMPANION_DI_SelectMeasure2() : base() { }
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
        /// This builds the shared maps once per type. The display name can still be replaced per
        /// instance.
        /// </summary>
        static PARCOMPANION_DI_SelectMeasure2()
        {
            s_maps = new OurPropertyDescriptions();


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Select_Extraction_2.Inspection);  
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_select_the_second_extraction_from_the_inspection_list_can_be_the_same_as_the_first_extraction_.Dflt);

            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Using the button can change which other parameters are shown, so visibility is
            // recomputed afterwards.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);
        }

        /// <summary>
        /// This holds the per-instance display-name override. While it is null, the map-defined
        /// name is shown.
        /// </summary>
        Msg m_displayName;
        public void SetOverrideDisplayName(Msg msg)
        {
            m_displayName = msg;
        }
        public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
        {
            // The cast to object makes this a plain reference null check that ignores any Msg
            // operator overloads.
            if (m_displayName != null)
                return m_displayName.ToTranslatedString();
            return base.GetPropertyDisplayName(context, propertyNamePath);
        }

        #endregion //Static constructor
        #region ICopyable

        PARCOMPANION_DI_SelectMeasure2 ICopyable<PARCOMPANION_DI_SelectMeasure2>.getCopy() { return new PARCOMPANION_DI_SelectMeasure2(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_DI_SelectMeasure2>)this).getCopy(); }

        #endregion // ICopyable
    }
}
