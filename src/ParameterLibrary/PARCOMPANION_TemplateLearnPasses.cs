/*
 * Describes a numeric parameter derived from LimitedNumber_Companion. It layers its own name,
 * description and show rule onto entries merged from the base companion's static maps.
 * SetArgumentCompanions links the create-template and refine-template companions. Once linked,
 * HasEditedDescriptionArguments checks their template state, and
 * GetDefaultPropertyDescriptionForEditedArguments builds the help text from their live display
 * names. Before linking, or with null links, both overrides fall back to defaults.
 */
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using PropertyGridDescriptionCompanion;
using InspectionManagerLib;
using InspectionManagerLib.Limits;


namespace ParameterLibrary
{
    public class PARCOMPANION_TemplateLearnPasses
        : LimitedNumber_Companion, Misc.Copying.ICopyable< PARCOMPANION_TemplateLearnPasses >
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Both cross-references start as null and are set only by SetArgumentCompanions. The copy
        /// constructor does not assign them here.
        /// </summary>
        private PropertyGridDescriptionCompanion.IPropertyDescriptionCrossReference m_companionCreateTemplate;
        private PropertyGridDescriptionCompanion.IPropertyDescriptionCrossReference m_companionRefineTemplate;
        #region static maps
        /// <summary>
        /// This declaration hides LimitedNumber_Companion.s_maps, which is why the base maps are
        /// named explicitly below.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps
            = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        #endregion

        public PARCOMPANION_TemplateLearnPasses(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_TemplateLearnPasses(PARCOMPANION_TemplateLearnPasses src)
            : base(src)
        {
        }

        public PARCOMPANION_TemplateLearnPasses()
        {
        }
        /// <summary>
        /// Static constructor -- populate the default maps
        /// </summary>
        static PARCOMPANION_TemplateLearnPasses()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(""
                , Str.Learn_Passes.Dflt);
            s_maps.AddDefaultDescription(""
                , Msg.S(Str.The_number_of_times_to_repeat_the_learn_process_for_either_R0_or_R1_.TemplateRegistration
                    , Str.Create_Template.TemplateRegistration, Str.Refine_Template.TemplateRegistration)
                        .AddNewLine()
                        .AddNewLine()
                        .AddMsg(Str.Increasing_the_number_of_learn_passes_reduces_the_influence_of_the_seed_image_but_increases_the_learn_time_.TemplateRegistration));
            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            // Merges the base companion's entries into this class's maps after its own entries are
            // added.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Runs after AddFromBase, so the reverse map covers whatever that merge placed in
            // referenceNameFromPropertyName.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }

        /// <summary>
        /// Either argument may be null. The overrides below treat a null link as not present.
        /// </summary>
        public void SetArgumentCompanions(PropertyGridDescriptionCompanion.IPropertyDescriptionCrossReference companionCreateTemplate,
            PropertyGridDescriptionCompanion.IPropertyDescriptionCrossReference companionRefineTemplate)
        {
            m_companionCreateTemplate = companionCreateTemplate;
            m_companionRefineTemplate = companionRefineTemplate;
        }

        /// <summary>
        /// A missing companion contributes default(TemplateState), so the result then depends only
        /// on the other one. For example, if create reports TemplateSaved and refine is null, the
        /// ORed flags contain TemplateSaved and the method returns true.
        /// </summary>
        protected override bool HasEditedDescriptionArguments(Misc.PropertyDescriptionCompanion.CompanionBase.Context context, string propertyNamePath)
        {
            var templateState0 = m_companionCreateTemplate?.GetTemplateState("") ?? default(TemplateState);
            var templateState1 = m_companionRefineTemplate?.GetTemplateState("") ?? default(TemplateState);
            var templateState = templateState0 | templateState1;
            return templateState.HasFlag(TemplateState.TemplateSaved);
        }

        /// <summary>
        /// Builds the same text as the static default description. The difference is that it uses
        /// the display names reported by the linked companions, each falling back to the fixed
        /// localized name when its link is null.
        /// </summary>
        protected override string GetDefaultPropertyDescriptionForEditedArguments(Misc.PropertyDescriptionCompanion.CompanionBase.Context context, string propertyNamePath)
        {
            // F because it really needs to be just the name without any list numbers etc
            var createTemplateName = (m_companionCreateTemplate != null) ?
                m_companionCreateTemplate.GetPropertyDisplayName("")
                : Msg.F(Str.Create_Template.TemplateRegistration).ToTranslatedString();
            var refineTemplateName = (m_companionRefineTemplate != null) ?
                m_companionRefineTemplate.GetPropertyDisplayName("")
                : Msg.F(Str.Refine_Template.TemplateRegistration).ToTranslatedString();

            // Casting each name to Literal passes it as a ready string rather than a localized
            // message.
            var descr = Msg.S(Str.The_number_of_times_to_repeat_the_learn_process_for_either_R0_or_R1_.TemplateRegistration
                , (Literal)createTemplateName, (Literal)refineTemplateName)
                        .AddNewLine()
                        .AddNewLine()
                        .AddMsg(Str.Increasing_the_number_of_learn_passes_reduces_the_influence_of_the_seed_image_but_increases_the_learn_time_.TemplateRegistration);
            return descr.MakeTranslatedStringAsIs();
        }

        PARCOMPANION_TemplateLearnPasses Misc.Copying.ICopyable<PARCOMPANION_TemplateLearnPasses>.getCopy()
        {
            return new PARCOMPANION_TemplateLearnPasses(this);
        }
        /// <summary>
        /// The untyped copy forwards to the typed one.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_TemplateLearnPasses>)this).getCopy();
        }

    }
}
