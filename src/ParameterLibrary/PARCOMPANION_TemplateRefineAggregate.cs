/*
 * Describes a button-type parameter via Companion_SimpleValue<ButtonProperty>. Its static
 * constructor records a display name and a two-paragraph help text: the first paragraph names a
 * data set label, and the second warns against refining on the same images. It also sets a show
 * rule and a refresh-on-modify flag, then inverts the reference-name map. Copies are made with the
 * copy constructor of the same type.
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
    public class PARCOMPANION_TemplateRefineAggregate
        : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable< PARCOMPANION_TemplateRefineAggregate >
    {
        private const string s_name_INSTANCE = "";
        #region static maps
        /// <summary>
        /// Static maps shared by all instances and filled during static construction.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps
            = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        #endregion

        public PARCOMPANION_TemplateRefineAggregate(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_TemplateRefineAggregate(PARCOMPANION_TemplateRefineAggregate src)
            : base(src)
        {
        }

        public PARCOMPANION_TemplateRefineAggregate()
        {
        }
        /// <summary>
        /// Static constructor -- populate the default maps
        /// </summary>
        static PARCOMPANION_TemplateRefineAggregate()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            // TemplateLearnPasses uses this same string as its fallback refine-template name. Keep
            // the two in step.
            s_maps.AddDefaultDisplayName(""
                , Str.Refine_Template.TemplateRegistration);
            // The first paragraph takes the data set label as a Msg.Symbol argument. The two
            // AddNewLine calls insert a blank line before the warning paragraph.
            s_maps.AddDefaultDescription(""
                , Msg.S(Str.Click_to_refine_the_template_aggregate_image_by_adding_the_images_in_dataset_R0_to_the_learned_set_.TemplateRegistration
                    , Msg.Symbol(Str.SET_LABEL_A_.Dflt))
                    .AddNewLine()
                    .AddNewLine()
                    .AddMsg(Str.Avoid_refining_on_the_same_images_again_or_on_the_images_the_template_was_originally_created_on_.TemplateRegistration));
            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                // required to ensure that Hide Rules are executed after the property is modified
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            
            // Inverts the forward map. This has to come after every forward addition.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }


        PARCOMPANION_TemplateRefineAggregate
            Misc.Copying.ICopyable< PARCOMPANION_TemplateRefineAggregate >.getCopy()
        {
            return new PARCOMPANION_TemplateRefineAggregate(this);
        }
        /// <summary>
        /// Sends the untyped copy through the typed getCopy.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_TemplateRefineAggregate>)this).getCopy();
        }

    }

}
