/*
 * Supplies the property-grid companion for a boolean switch that turns the color-distance
 * enhancement on or off. Its static constructor fills a class-level CompanionBase.Maps once with
 * the display name, description and visibility rule. It marks the property as an enable parent
 * that needs a visibility refresh, then inverts the name map. Instances share that table through
 * _Maps and are copied through the copy constructor.
 */
using ParameterLib;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;


namespace ParameterLibrary
{

    // PARCOMPANION_ColorDistance_Enable
    //
    public class PARCOMPANION_ColorDistance_Enable : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Enable>, Misc.Copying.ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        /// <summary>
        /// One table per class, shared by all instances and filled only in the static constructor.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion


        public PARCOMPANION_ColorDistance_Enable(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_ColorDistance_Enable(PARCOMPANION_ColorDistance_Enable src) : base(src)
        {
        }

        public PARCOMPANION_ColorDistance_Enable()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region Static Initialization

        static PARCOMPANION_ColorDistance_Enable()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Use_Color_Distance.Dflt);
            s_maps.AddDefaultDescription("", Str.Enables_the_color_distance_enhancement_which_determines_a_distance_of_a_pixel_s_color_from_a_given_color_.and_sets_the_resulting_pixel_to_that_value_.Dflt);
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);
            // Marks this boolean as an enable-parent property; the next line asks for a visibility
            // refresh when its value is modified.
            s_maps.isEnableParentProperty.Add("");
            s_maps.requiresVisibilityRefreshOnModified.Add("");


            // Runs after all forward entries are added so the reverse lookup covers each of them.
            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }
        }

        #endregion

        #region Companion Specific Exposed Methods

        #endregion

        #region ICopyable<PARCOMPANION_ColorDistance_Enable> and ICopyable Implementation

        PARCOMPANION_ColorDistance_Enable Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Enable>.getCopy() { return new PARCOMPANION_ColorDistance_Enable(this); }
        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Enable>)this).getCopy(); }

        #endregion
    }

}
