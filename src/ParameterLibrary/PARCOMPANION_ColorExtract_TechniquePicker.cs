/*
 * Describes a button-valued parameter for display, giving it a display name, a description and a
 * visible default. The static constructor fills s_maps once for the type and then builds the
 * reverse name lookup from it. Each instance can replace the default description with its own
 * message through SetOverrideDefaultDescription. GetDefaultPropertyDescriptionOverride2 returns
 * that message whenever one is set and otherwise defers to the base.
 */
namespace ParameterLibrary
    {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Runtime.Remoting;
    using System.Security;
    using Selmerix;
    using Selmerix.Localization;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Diagnostics;
    using Misc;
    using Misc.Intellispec;
    using Misc.Copying;

    //-------------------------------------------------------------------
    public class PARCOMPANION_ColorExtract_TechniquePicker : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_ColorExtract_TechniquePicker>
        {
        //--------------------------------------------------
        // Static name and description and display name values for the CompanionBase._Maps.
        private const string	s_name_INSTANCE = "";                            
        /// <summary>
        /// Null until SetOverrideDefaultDescription is called; while it is null, the base default
        /// description is used.
        /// </summary>
        private Msg             m_msgDefaultDescription;
        //
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps	s_maps;
        //
        public void             SetOverrideDefaultDescription(Msg msg)
            {
            // Passing null restores the base description, since
            // GetDefaultPropertyDescriptionOverride2 tests for null.
            m_msgDefaultDescription = msg;
            }

        //--------------------------------------------------
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
            {
            get { return s_maps; }
            }

        //-------------------------------------------------------------------
        public PARCOMPANION_ColorExtract_TechniquePicker(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
            {
            }

        //--------------------------------------------------
        // Copy constructor.
        public PARCOMPANION_ColorExtract_TechniquePicker(PARCOMPANION_ColorExtract_TechniquePicker src)
            : base(src)
            {
            }

        //--------------------------------------------------
        public PARCOMPANION_ColorExtract_TechniquePicker()
            {
            }

        //--------------------------------------------------
        static PARCOMPANION_ColorExtract_TechniquePicker()
            {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // The empty name stands for the instance itself, matching s_name_INSTANCE.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Find_Neighborhood.Color );
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_open_the_color_picker_to_select_a_pixel_of_the_color_you_want_to_focus_on_convert_to_gray_scale_.while_ignoring_setting_to_black_other_colors_The_system_determines_the_best_color_neighborhood_that_includes_.the_selected_color_.Dflt);
            ParameterLib.DisplayableParameter.ShowStates    fltr = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, fltr);

            // Listing the instance here marks a change to its value as one that needs a visibility
            // refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            //--- The following is done after adding the complete mapping for _ALL_.
            //
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                // Run after all entries are added so the reverse lookup covers each of them; here
                // that is only the instance entry.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

        //-------------------------------------------------------------------
        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
            {
            // The instance override is checked before the base, so it wins for every property path
            // passed in, not only the instance's.
            if (m_msgDefaultDescription != null)
                {
                return new StringInfo(m_msgDefaultDescription);
                }
            return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
            }

        //--------------------------------------------------
        #region ICopyable Members
        PARCOMPANION_ColorExtract_TechniquePicker ICopyable<PARCOMPANION_ColorExtract_TechniquePicker>.getCopy()
            {
            return new PARCOMPANION_ColorExtract_TechniquePicker(this);
            }

        //-------------------------------------------------------------------
        object ICopyable.getCopy_()
            {
            // The untyped copy goes through the typed one, so both paths build the copy with the
            // copy constructor.
            return ((ICopyable<PARCOMPANION_ColorExtract_TechniquePicker>)this).getCopy();
            }
        #endregion
        }
    }
