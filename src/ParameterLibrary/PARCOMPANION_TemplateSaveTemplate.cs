/*
 * Describes a button-type parameter through Companion_SimpleValue<ButtonProperty>. The static
 * constructor writes a display name and a two-paragraph help text about the seed image into a
 * static map set, adds a show rule and a refresh-on-modify flag, and then builds the reverse
 * reference-name lookup. Instances hold no state of their own, and copying uses the copy
 * constructor.
 */
using Misc;
using Misc.Math;
using ParameterLib;
using PropertyGridDescriptionCompanion;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ChromaPulseLib;
using Selmerix.Localization;




namespace ParameterLibrary
{
    public class PARCOMPANION_TemplateSaveTemplate
                : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable< PARCOMPANION_TemplateSaveTemplate >
    {
        private const string s_name_INSTANCE = "";
        #region static maps
        /// <summary>
        /// One map set for the class, written only in the static constructor below.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps
            = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        #endregion

        public PARCOMPANION_TemplateSaveTemplate(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_TemplateSaveTemplate(PARCOMPANION_TemplateSaveTemplate src)
            : base(src)
        {
        }

        public PARCOMPANION_TemplateSaveTemplate()
        {
        }
        /// <summary>
        /// Static constructor -- populate the default maps
        /// </summary>
        static PARCOMPANION_TemplateSaveTemplate()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(""
                , Str.Save_as_Seed_Image.TemplateRegistration);
            // Two messages are joined by a blank line. Neither message takes arguments, unlike the
            // create and refine buttons' descriptions.
            s_maps.AddDefaultDescription(""
                , Msg.S(Str.Allows_saving_the_current_selected_image_as_the_seed_image_If_you_have_not_yet_created_a_template_then_.the_seed_image_will_be_used_as_the_template_.TemplateRegistration)
                    .AddNewLine()
                    .AddNewLine()
                    .AddMsg(Msg.S(Str.The_seed_image_provides_initial_input_for_creating_the_template_Select_a_typical_image_for_a_good_part_.TemplateRegistration))
                );

            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

                // required to ensure that Hide Rules are executed after the property is modified
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            
            // Builds propertyNameFromReferenceName from the entries present at this point, so it
            // must stay last.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }


        PARCOMPANION_TemplateSaveTemplate
            Misc.Copying.ICopyable< PARCOMPANION_TemplateSaveTemplate >.getCopy()
        {
            return new PARCOMPANION_TemplateSaveTemplate(this);
        }
        /// <summary>
        /// The untyped copy delegates to the typed getCopy.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_TemplateSaveTemplate>)this).getCopy();
        }

    }

}
