/*
 * Supplies property-grid companions for two centerline parameters: a boolean switch that enables
 * the enhanced axial-center computation, and a button that learns a contour pattern. Both register
 * their display name, description and visibility behaviour once in a static constructor and expose
 * that shared table through _Maps. The button companion also holds cross-references to the pattern
 * start and pattern size companions, set through SetArgumentCompanions. It uses them to rebuild
 * its description when either of those parameters has edited text. Without that call both
 * references stay null, and the description falls back to the default parameter names.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using PropertyGridDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;


namespace ParameterLibrary
{

    // PARCOMPANION_CL_ComputeEnhancedCenterEnabled
    //
    public class PARCOMPANION_CL_ComputeEnhancedCenterEnabled : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_CL_ComputeEnhancedCenterEnabled>, Misc.Copying.ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion


        public PARCOMPANION_CL_ComputeEnhancedCenterEnabled(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CL_ComputeEnhancedCenterEnabled(PARCOMPANION_CL_ComputeEnhancedCenterEnabled src) : base(src)
        {
        }

        public PARCOMPANION_CL_ComputeEnhancedCenterEnabled()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region Static Initialization

        static PARCOMPANION_CL_ComputeEnhancedCenterEnabled()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Enhance_Center.Centerline);
            // The description is two localized messages separated by a blank line, made from two
            // NewLine values.
            s_maps.AddDefaultDescription("", Str.Finds_the_position_of_the_part_along_the_centerline_usually_along_the_axis_of_the_part_after_the_location_.and_orientation_of_the_centerline_was_found_.Dflt +
                    RecursiveMsgList.NewLine + RecursiveMsgList.NewLine + Str.The_axial_position_is_found_by_learning_the_contour_of_a_representative_part_along_a_given_length_and_.then_finding_which_section_of_any_part_best_matches_this_contour_.Centerline);
            // Marks this boolean as an enable-parent property in the maps.
            s_maps.isEnableParentProperty.Add("");
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }
        }

        #endregion

        #region Companion Specific Exposed Methods

        #endregion

        #region ICopyable<PARCOMPANION_CL_ComputeEnhancedCenterEnabled> and ICopyable Implementation

        PARCOMPANION_CL_ComputeEnhancedCenterEnabled Misc.Copying.ICopyable<PARCOMPANION_CL_ComputeEnhancedCenterEnabled>.getCopy() { return new PARCOMPANION_CL_ComputeEnhancedCenterEnabled(this); }
        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_CL_ComputeEnhancedCenterEnabled>)this).getCopy(); }

        #endregion
    }

    // PARCOMPANION_CL_LearnFeaturesButton
    //
    public class PARCOMPANION_CL_LearnFeaturesButton : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_CL_LearnFeaturesButton>, Misc.Copying.ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion

        #region Instance Data
        /// <summary>
        /// Cross-reference to the companion whose display name fills the first placeholder (R0) of
        /// this button's description; it stays null until SetArgumentCompanions is called.
        /// </summary>
        private IPropertyDescriptionCrossReference m_companionPatternStart = null;
        /// <summary>
        /// Same for the second placeholder (R1), the pattern size.
        /// </summary>
        private IPropertyDescriptionCrossReference m_companionPatternSize = null;
        #endregion


        public PARCOMPANION_CL_LearnFeaturesButton(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CL_LearnFeaturesButton(PARCOMPANION_CL_LearnFeaturesButton src) : base(src)
        {
        }

        public PARCOMPANION_CL_LearnFeaturesButton()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region Static Initialization

        static PARCOMPANION_CL_LearnFeaturesButton()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Learn_Contour_Pattern.Centerline);
            // The default description fills its two placeholders with the default Pattern Start
            // and Pattern Size names. The edited-argument path below puts in the linked
            // companions' current names instead.
            s_maps.AddDefaultDescription("", Str.Click_to_learn_the_contour_as_the_width_of_the_part_along_opposite_edges_inside_the_section_specified_.by_R0_and_R1_.Dflt.Arg(Str.Pattern_Start.Centerline.Msg(), Str.Pattern_Size.Centerline.Msg()));
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }
        }

        #endregion

        #region Companion Specific Exposed Methods

        /// <summary>
        /// Links this button to the companions whose names appear in its description. Either
        /// argument may be null, in which case the matching default name and the DefaultText state
        /// are used. A later call replaces earlier links.
        /// </summary>
        public void SetArgumentCompanions(IPropertyDescriptionCrossReference companionPatternStart, IPropertyDescriptionCrossReference companionPatternSize)
        {
            m_companionPatternStart = companionPatternStart;
            m_companionPatternSize = companionPatternSize;
        }


        #endregion

        #region ICopyable<PARCOMPANION_CL_LearnFeaturesButton> and ICopyable Implementation

        PARCOMPANION_CL_LearnFeaturesButton Misc.Copying.ICopyable<PARCOMPANION_CL_LearnFeaturesButton>.getCopy() { return new PARCOMPANION_CL_LearnFeaturesButton(this); }
        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_CL_LearnFeaturesButton>)this).getCopy(); }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Returns true when either linked companion's template state carries the EditedText flag;
        /// a missing link counts as DefaultText. For example, if start is DefaultText and size is
        /// EditedText, the OR gives a value that contains EditedText, so the result is true. With
        /// both links null, both states are DefaultText.
        /// </summary>
        protected override bool HasEditedDescriptionArguments(CompanionBase.Context context, string propertyNamePath)
        {
            TemplateState stateForCompanionPatternStart = (m_companionPatternStart == null) ? TemplateState.DefaultText : m_companionPatternStart.GetTemplateState("");
            TemplateState stateForCompanionPatternSize = (m_companionPatternSize == null) ? TemplateState.DefaultText : m_companionPatternSize.GetTemplateState("");
            // Bitwise OR merges the flags of both states, so a single mask test covers both
            // arguments.
            TemplateState stateCombined = stateForCompanionPatternStart | stateForCompanionPatternSize;
            return ((stateCombined & TemplateState.EditedText) == TemplateState.EditedText);
        }

        /// <summary>
        /// Builds the description from the linked companions' current display names, falling back
        /// to the localized default names for any unlinked argument, and returns the translated
        /// text.
        /// </summary>
        protected override string GetDefaultPropertyDescriptionForEditedArguments(CompanionBase.Context context, string propertyNamePath)
        {
            string sCompanionDisplayName_PatternStart = (m_companionPatternStart == null) ? Str.Pattern_Start.Centerline.Msg().ToTranslatedString() : m_companionPatternStart.GetPropertyDisplayName("");
            string sCompanionDisplayName_PatternSize = (m_companionPatternSize == null) ? Str.Pattern_Size.Centerline.Msg().ToTranslatedString() : m_companionPatternSize.GetPropertyDisplayName("");
            // The display names already come back as plain strings, so they are wrapped as Literal
            // rather than passed as localizable messages.
            return (Str.Click_to_learn_the_contour_as_the_width_of_the_part_along_opposite_edges_inside_the_section_specified_.by_R0_and_R1_.Dflt.Arg((Literal)sCompanionDisplayName_PatternStart, (Literal)sCompanionDisplayName_PatternSize)).ToTranslatedString();
        }
        #endregion
    }
}
