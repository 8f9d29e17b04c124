/*
 * Describes a button-type parameter through Companion_SimpleValue<ButtonProperty>. A static
 * constructor fills shared maps with a display name, a help text naming a data set label, a show
 * rule and a refresh-on-modify flag. It then builds the reverse reference-name lookup. There is no
 * per-instance state; copies use the copy constructor.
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
    public class PARCOMPANION_TemplateCreateAggregate
        : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_TemplateCreateAggregate >
    {
        private const string s_name_INSTANCE = "";
        #region static maps
        /// <summary>
        /// Static maps for this class, written once during static construction.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps
            = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        #endregion

        public PARCOMPANION_TemplateCreateAggregate(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_TemplateCreateAggregate(PARCOMPANION_TemplateCreateAggregate src)
            : base(src)
        {
        }

        public PARCOMPANION_TemplateCreateAggregate()
        {
        }
        /// <summary>
        /// Static constructor -- populate the default maps
        /// </summary>
        static PARCOMPANION_TemplateCreateAggregate()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            // This is the same localized string that TemplateLearnPasses uses as its fallback name
            // when no create-template companion is linked. Changing one without the other lets the
            // two texts drift apart.
            s_maps.AddDefaultDisplayName(""
                , Str.Create_Template.TemplateRegistration);
            // The data set label is passed through Msg.Symbol as the message's argument, not as
            // plain text.
            s_maps.AddDefaultDescription(""
                , Msg.S(Str.Click_to_create_the_template_aggregate_image_from_the_images_in_dataset_R0_.TemplateRegistration
                    , Msg.Symbol(Str.SET_LABEL_A_.Dflt)));
            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                // required to ensure that Hide Rules are executed after the property is modified
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            
            // Reverse lookup built after all forward entries. Anything added later would not be
            // inverted.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }


        PARCOMPANION_TemplateCreateAggregate
            Misc.Copying.ICopyable< PARCOMPANION_TemplateCreateAggregate >.getCopy()
        {
            return new PARCOMPANION_TemplateCreateAggregate(this);
        }
        /// <summary>
        /// Delegates the untyped copy to the typed implementation.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_TemplateCreateAggregate>)this).getCopy();
        }

    }

}
