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
    /// Companion for the button that picks the first extraction from the inspection list.
    /// </summary>
    public class PARCOMPANION_DI_SelectMeasure1 : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_DI_SelectMeasure1>
    {
        #region Constructors
        public PARCOMPANION_DI_SelectMeasure1(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop,isRoot) { }

        public PARCOMPANION_DI_SelectMeasure1(PARCOMPANION_DI_SelectMeasure1 src) : base(src) { }

        public PARCOMPANION_DI_SelectMeasure1() : base() { }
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
        /// The static maps are shared by all instances. Only the display-name override below varies
        /// per instance.
        /// </summary>
        static PARCOMPANION_DI_SelectMeasure1()
        {
            s_maps = new OurPropertyDescriptions();


            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Select_Extraction_1.Inspection);  
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_select_the_first_extraction_from_the_inspection_list_.Dflt);

            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Picking an extraction can change which parameters apply, so visibility is refreshed
            // after it is used.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);
        }
        /// <summary>
        /// This holds the per-instance display-name override. It is null by default, in which case
        /// the map-defined name is used.
        /// </summary>
        Msg m_displayName = null;
        public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
        {
            // The cast to object forces a reference comparison, so an overloaded operator on Msg
            // cannot change the null test.
            if (m_displayName != null)
                return m_displayName.ToTranslatedString();
            return base.GetPropertyDisplayName(context, propertyNamePath);
        }

        #endregion //Static constructor

        /// <summary>
        /// Passing null clears the override and brings back the default name. The copy constructor
        /// is handled by the base, so this field may not carry over to copies.
        /// </summary>
        public void SetOverrideDisplayName(Msg msg)
        {
            m_displayName = msg;
        }


        #region ICopyable

        PARCOMPANION_DI_SelectMeasure1 ICopyable<PARCOMPANION_DI_SelectMeasure1>.getCopy() { return new PARCOMPANION_DI_SelectMeasure1(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_DI_SelectMeasure1>)this).getCopy(); }

        #endregion // ICopyable
    }
}
