/*
 * Declares property companions for the template-difference parameters and for two limited-number
 * parameters. Each class keeps one static Maps object, filled once in its static constructor and
 * keyed by its s_name_INSTANCE constant. The maps hold a reference name, a default display name, a
 * description and an initial visibility rule. The _Maps override hands that object to the base
 * class, so every instance of a class reads the same shared maps. Copying goes through the
 * explicit ICopyable members, which call the copy constructor. Within each static constructor the
 * reverse map has to be built last.
 */
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;
using Misc;
using Misc.Reflection;
using Selmerix.Localization;
using InspectionManagerLib;
using ParameterLib;

namespace ParameterLibrary {
    /// <summary>
    /// Companion for a bool value. It is the only class here that registers its key in
    /// isEnableParentProperty, and its multi-paragraph description is built from a message list.
    /// </summary>
    public class PARCOMPANION_TE_Enable
        : Companion_SimpleValue<bool>,
        Misc.Copying.ICopyable<PARCOMPANION_TE_Enable>,
        Misc.Copying.ICopyable {

        #region Registration/Companionship.

        /// <summary>
        /// Key under which every map entry of this class is stored, so all registrations and
        /// lookups for this companion go through this one constant.
        /// </summary>
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Declared here rather than inherited so that each companion type has its own maps; being
        /// static readonly, it can only be assigned in the static constructor.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Base code reads the maps through this override, which is how the shared static object
        /// reaches each instance.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Binds the companion to a property item and passes isRoot through unchanged to the base.
        /// </summary>
        public PARCOMPANION_TE_Enable( PropertyItem prop, bool isRoot )
            : base( prop, isRoot ) {
        }

        /// <summary>
        /// Copy constructor used by getCopy; this class adds no instance fields, so the base copy
        /// is the whole copy.
        /// </summary>
        public PARCOMPANION_TE_Enable( PARCOMPANION_TE_Enable src )
            : base( src ) {
        }
        /// <summary>
        /// Parameterless form that relies on the base parameterless constructor and binds no
        /// property item.
        /// </summary>
        public PARCOMPANION_TE_Enable() {
        }

        // Static constructor.
        static PARCOMPANION_TE_Enable() {
            // The static constructor runs once, before the type is first used, so the maps are
            // complete before any instance reads them through _Maps.
            s_maps = new CompanionBase.Maps();

            // Populated the mappings.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, Reference.NameFromPropertyName( s_name_INSTANCE ) );

            // The display name is passed here as a plain string, whereas the other
            // template-difference companions pass Str entries.
            s_maps.AddDefaultDisplayName( s_name_INSTANCE, "Template Difference Enable" );

            // Each paragraph of the description is one message, and two NewLine entries separate
            // consecutive paragraphs.
            RecursiveMsgList desc_INSTANCE = new RecursiveMsgList();
            desc_INSTANCE.Add( Msg.S( Str.Applies_the_difference_between_the_current_image_and_a_template_image_learned_aggregated_from_a_set_of_images_.TemplateDifference ) );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( Msg.S( Str.The_difference_is_adjusted_to_account_for_variations_in_the_learned_images_.TemplateDifference ) );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( Msg.S( Str.For_a_given_pixel_the_gray_values_vary_over_the_learned_images_The_gray_value_difference_for_this_pixel_between_current_image_and_template_is_corrected_for_this_learned_variation_This_reduces_the_impact_of_a_large_difference_between_image_and_template_for_a_pixel_with_large_variation_compared_to_a_pixel_with_little_variation_ ) );

            s_maps.AddDefaultDescription( s_name_INSTANCE, desc_INSTANCE );

            // ShowParameter is stored as the initial visibility rule for the key.
            DisplayableParameter.ShowStates initShowState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, initShowState );

            // Flags this property as an enable parent in the maps; no other class in this file
            // adds this flag.
            s_maps.isEnableParentProperty.Add( s_name_INSTANCE );

            // Always refresh visibility after a modify.  Mod recipe resets visibility due to Required + Protected logic.  However, an overcall hides a parameter which is never updated later.
            s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

            // Reverse map.
            foreach ( KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName ) {
                // Inverts the forward map so a reference name can be looked up back to its
                // property name. It must run after every forward entry has been added, or later
                // entries would get no reverse entry, and two property names sharing one reference
                // name would give a duplicate reverse key.
                s_maps.propertyNameFromReferenceName.Add( item.Value, item.Key );
            }
        }
        #region ICopyable
        /// <summary>
        /// Explicit interface member, reachable only through an
        /// ICopyable&lt;PARCOMPANION_TE_Enable&gt; reference; it returns a new object made by the
        /// copy constructor.
        /// </summary>
        PARCOMPANION_TE_Enable Misc.Copying.ICopyable<PARCOMPANION_TE_Enable>.getCopy() {
            return ( new PARCOMPANION_TE_Enable( this ) );
        }
        /// <summary>
        /// The untyped copy delegates to the typed getCopy, so both interfaces yield the same copy.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_() {
            return ( (Misc.Copying.ICopyable<PARCOMPANION_TE_Enable>)this ).getCopy();
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Companion for a ButtonProperty value. Its static setup follows the same steps as the Enable
    /// companion, except that it has no enable-parent flag and uses different texts.
    /// </summary>
    public class PARCOMPANION_TE_ViewMean
        : Companion_SimpleValue<ButtonProperty>,
        Misc.Copying.ICopyable<PARCOMPANION_TE_ViewMean>,
        Misc.Copying.ICopyable {
        #region Registration/Companionship.

        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Returns this class's own maps, not those of any other companion sharing the same base.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Passes the property item and root flag straight to the base.
        /// </summary>
        public PARCOMPANION_TE_ViewMean( PropertyItem prop, bool isRoot )
            : base( prop, isRoot ) {
        }

        public PARCOMPANION_TE_ViewMean( PARCOMPANION_TE_ViewMean src )
            : base( src ) {
        }
        public PARCOMPANION_TE_ViewMean() {
        }

        // Static constructor.
        static PARCOMPANION_TE_ViewMean() {
            s_maps = new CompanionBase.Maps();

            // Populated the mappings.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, Reference.NameFromPropertyName( s_name_INSTANCE ) );

            // The display name and the description are each a single Str entry, so no message list
            // is needed.
            s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.View_Learned_Mean.TemplateDifference );

            s_maps.AddDefaultDescription( s_name_INSTANCE,
                Str.Displays_the_average_image_of_the_learned_template_Each_pixel_corresponds_to_the_gray_values_at_the_same_location_averaged_over_the_learned_images_
                );

            DisplayableParameter.ShowStates initShowState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, initShowState );

            // Always refresh visibility after a modify.  Mod recipe resets visibility due to Required + Protected logic.  However, an overcall hides a parameter which is never updated later.
            s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

            // Reverse map.
            foreach ( KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName ) {
                // Built after every forward entry has been added, so the single registered key
                // gets its reverse entry.
                s_maps.propertyNameFromReferenceName.Add( item.Value, item.Key );
            }
        }
        #region ICopyable
        /// <summary>
        /// Creates the copy through the copy constructor, so base state is copied by the base
        /// class.
        /// </summary>
        PARCOMPANION_TE_ViewMean Misc.Copying.ICopyable<PARCOMPANION_TE_ViewMean>.getCopy() {
            return ( new PARCOMPANION_TE_ViewMean( this ) );
        }
        object Misc.Copying.ICopyable.getCopy_() {
            return ( (Misc.Copying.ICopyable<PARCOMPANION_TE_ViewMean>)this ).getCopy();
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Button companion set up the same way as ViewMean, differing only in its display name and
    /// description entries.
    /// </summary>
    public class PARCOMPANION_TE_ViewSTD
        : Companion_SimpleValue<ButtonProperty>,
        Misc.Copying.ICopyable<PARCOMPANION_TE_ViewSTD>,
        Misc.Copying.ICopyable {
        #region Registration/Companionship.

        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Hands the base this class's own static maps.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TE_ViewSTD( PropertyItem prop, bool isRoot )
            : base( prop, isRoot ) {
        }

        public PARCOMPANION_TE_ViewSTD( PARCOMPANION_TE_ViewSTD src )
            : base( src ) {
        }
        public PARCOMPANION_TE_ViewSTD() {
        }

        // Static constructor.
        static PARCOMPANION_TE_ViewSTD() {
            s_maps = new CompanionBase.Maps();

            // Populated the mappings.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, Reference.NameFromPropertyName( s_name_INSTANCE ) );

            // Localized display name taken from a Str entry.
            s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.View_Learned_STD.TemplateDifference );

            s_maps.AddDefaultDescription( s_name_INSTANCE, Str.Displays_the_standard_deviation_image_of_the_learned_template_Each_pixel_reflects_the_variation_of_gray_values_at_the_same_location_over_the_learned_images_ );

            DisplayableParameter.ShowStates initShowState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, initShowState );

            // Always refresh visibility after a modify.  Mod recipe resets visibility due to Required + Protected logic.  However, an overcall hides a parameter which is never updated later.
            s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

            // Reverse map.
            foreach ( KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName ) {
                // Reverse lookup filled last, after all forward entries exist.
                s_maps.propertyNameFromReferenceName.Add( item.Value, item.Key );
            }
        }
        #region ICopyable
        /// <summary>
        /// Typed copy made by the copy constructor.
        /// </summary>
        PARCOMPANION_TE_ViewSTD Misc.Copying.ICopyable<PARCOMPANION_TE_ViewSTD>.getCopy() {
            return ( new PARCOMPANION_TE_ViewSTD( this ) );
        }
        object Misc.Copying.ICopyable.getCopy_() {
            return ( (Misc.Copying.ICopyable<PARCOMPANION_TE_ViewSTD>)this ).getCopy();
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Button companion with the same static registration steps as the other button companions,
    /// differing only in its texts.
    /// </summary>
    public class PARCOMPANION_TE_ShowTemplateSource
        : Companion_SimpleValue<ButtonProperty>,
        Misc.Copying.ICopyable<PARCOMPANION_TE_ShowTemplateSource>,
        Misc.Copying.ICopyable {
        #region Registration/Companionship.

        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Hands the base this class's own static maps.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TE_ShowTemplateSource( PropertyItem prop, bool isRoot )
            : base( prop, isRoot ) {
        }

        public PARCOMPANION_TE_ShowTemplateSource( PARCOMPANION_TE_ShowTemplateSource src )
            : base( src ) {
        }
        public PARCOMPANION_TE_ShowTemplateSource() {
        }

        // Static constructor.
        static PARCOMPANION_TE_ShowTemplateSource() {
            s_maps = new CompanionBase.Maps();

            // Populated the mappings.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, Reference.NameFromPropertyName( s_name_INSTANCE ) );

            // Localized display name taken from a Str entry.
            s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.Show_Template_Source.TemplateDifference );

            s_maps.AddDefaultDescription( s_name_INSTANCE,
                Str.Shows_name_and_type_of_the_external_template_source_If_available_highlights_the_current_template_source_in_the_inspection_list_
                );

            DisplayableParameter.ShowStates initShowState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, initShowState );

            // Always refresh visibility after a modify.  Mod recipe resets visibility due to Required + Protected logic.  However, an overcall hides a parameter which is never updated later.
            s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

            // Reverse map.
            foreach ( KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName ) {
                // Reverse lookup filled last, after all forward entries exist.
                s_maps.propertyNameFromReferenceName.Add( item.Value, item.Key );
            }
        }
        #region ICopyable
        /// <summary>
        /// Typed copy made by the copy constructor.
        /// </summary>
        PARCOMPANION_TE_ShowTemplateSource Misc.Copying.ICopyable<PARCOMPANION_TE_ShowTemplateSource>.getCopy() {
            return ( new PARCOMPANION_TE_ShowTemplateSource( this ) );
        }
        object Misc.Copying.ICopyable.getCopy_() {
            return ( (Misc.Copying.ICopyable<PARCOMPANION_TE_ShowTemplateSource>)this ).getCopy();
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Button companion whose description message takes a symbol argument in addition to its text.
    /// </summary>
    public class PARCOMPANION_TE_Learn
        : Companion_SimpleValue<ButtonProperty>,
        Misc.Copying.ICopyable<PARCOMPANION_TE_Learn>,
        Misc.Copying.ICopyable {
        #region Registration/Companionship.

        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Hands the base this class's own static maps.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TE_Learn( PropertyItem prop, bool isRoot )
            : base( prop, isRoot ) {
        }

        public PARCOMPANION_TE_Learn( PARCOMPANION_TE_Learn src )
            : base( src ) {
        }
        public PARCOMPANION_TE_Learn() {
        }

        // Static constructor.
        static PARCOMPANION_TE_Learn() {
            s_maps = new CompanionBase.Maps();

            // Populated the mappings.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, Reference.NameFromPropertyName( s_name_INSTANCE ) );

            s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.Create_Template.TemplateRegistration );

            // Msg.S receives a second argument, a symbol message, which is combined into the
            // description; LearnMore passes the same symbol.
            s_maps.AddDefaultDescription( s_name_INSTANCE, Msg.S( Str.Click_to_create_the_template_aggregate_image_from_the_images_in_dataset_R0_.TemplateRegistration, Msg.Symbol( Str.SET_LABEL_A_.Dflt ) ) );

            DisplayableParameter.ShowStates initShowState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, initShowState );

            // Always refresh visibility after a modify.  Mod recipe resets visibility due to Required + Protected logic.  However, an overcall hides a parameter which is never updated later.
            s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

            // Reverse map.
            foreach ( KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName ) {
                // Reverse lookup filled last, after all forward entries exist.
                s_maps.propertyNameFromReferenceName.Add( item.Value, item.Key );
            }
        }
        #region ICopyable
        /// <summary>
        /// Typed copy made by the copy constructor.
        /// </summary>
        PARCOMPANION_TE_Learn Misc.Copying.ICopyable<PARCOMPANION_TE_Learn>.getCopy() {
            return ( new PARCOMPANION_TE_Learn( this ) );
        }
        object Misc.Copying.ICopyable.getCopy_() {
            return ( (Misc.Copying.ICopyable<PARCOMPANION_TE_Learn>)this ).getCopy();
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Button companion whose two-paragraph description reuses the symbol argument seen in the
    /// Learn companion.
    /// </summary>
    public class PARCOMPANION_TE_LearnMore
        : Companion_SimpleValue<ButtonProperty>,
        Misc.Copying.ICopyable<PARCOMPANION_TE_LearnMore>,
        Misc.Copying.ICopyable {
        #region Registration/Companionship.

        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Hands the base this class's own static maps.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TE_LearnMore( PropertyItem prop, bool isRoot )
            : base( prop, isRoot ) {
        }

        public PARCOMPANION_TE_LearnMore( PARCOMPANION_TE_LearnMore src )
            : base( src ) {
        }
        public PARCOMPANION_TE_LearnMore() {
        }

        // Static constructor.
        static PARCOMPANION_TE_LearnMore() {
            s_maps = new CompanionBase.Maps();

            // Populated the mappings.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, Reference.NameFromPropertyName( s_name_INSTANCE ) );

            s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.Refine_Template.TemplateRegistration );

            // The first paragraph takes the symbol argument; two NewLine entries separate it from
            // the second paragraph.
            RecursiveMsgList desc_INSTANCE = new RecursiveMsgList();
            desc_INSTANCE.Add( Msg.S( Str.Click_to_refine_the_template_aggregate_image_by_adding_the_images_in_dataset_R0_to_the_learned_set_.TemplateRegistration, Msg.Symbol( Str.SET_LABEL_A_.Dflt ) ) );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( Msg.S( Str.Avoid_refining_on_the_same_images_again_or_on_the_images_the_template_was_originally_created_on_.TemplateRegistration ) );

            s_maps.AddDefaultDescription( s_name_INSTANCE, desc_INSTANCE );

            DisplayableParameter.ShowStates initShowState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, initShowState );

            // Always refresh visibility after a modify.  Mod recipe resets visibility due to Required + Protected logic.  However, an overcall hides a parameter which is never updated later.
            s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

            // Reverse map.
            foreach ( KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName ) {
                // Reverse lookup filled last, after all forward entries exist.
                s_maps.propertyNameFromReferenceName.Add( item.Value, item.Key );
            }
        }
        #region ICopyable
        /// <summary>
        /// Typed copy made by the copy constructor.
        /// </summary>
        PARCOMPANION_TE_LearnMore Misc.Copying.ICopyable<PARCOMPANION_TE_LearnMore>.getCopy() {
            return ( new PARCOMPANION_TE_LearnMore( this ) );
        }
        object Misc.Copying.ICopyable.getCopy_() {
            return ( (Misc.Copying.ICopyable<PARCOMPANION_TE_LearnMore>)this ).getCopy();
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Companion for a limited number. Unlike the template-difference companions, it merges the
    /// base LimitedNumber_Companion maps and does not request a visibility refresh when modified.
    /// </summary>
    public class PARCOMPANION_EdgeSoftness
        : InspectionManagerLib.Limits.LimitedNumber_Companion,
        Misc.Copying.ICopyable<PARCOMPANION_EdgeSoftness>,
        Misc.Copying.ICopyable {
        #region Registration/Companionship.

        private const string s_name_INSTANCE = "";
        /// <summary>
        /// This field hides the base class field of the same name, which is why the merge in the
        /// static constructor names the base field in full.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_EdgeSoftness( PropertyItem prop, bool isRoot )
            : base( prop, isRoot ) {
        }

        public PARCOMPANION_EdgeSoftness( PARCOMPANION_EdgeSoftness src )
            : base( src ) {
        }
        public PARCOMPANION_EdgeSoftness() {
        }

        // Static constructor.
        static PARCOMPANION_EdgeSoftness() {
            s_maps = new CompanionBase.Maps();

            // Populated the mappings.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, Reference.NameFromPropertyName( s_name_INSTANCE ) );

            // Localized display name taken from a Str entry.
            s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.Edge_Softening.ImageProcessing );

            s_maps.AddDefaultDescription(
                s_name_INSTANCE,
                Str.Increasing_Edge_Softening_may_reduce_noise_around_color_transitions_.Dflt
                );

            DisplayableParameter.ShowStates initShowState = DisplayableParameter.ShowStates.ShowParameter;
            // ShowParameter is the initial visibility rule; no visibility refresh on modify is
            // registered for this key.
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, initShowState );

            // merge base companion maps
            s_maps.AddFromBase( InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps );

            // Reverse map.
            foreach ( KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName ) {
                // Runs after the base maps have been merged, so reference names brought in from
                // the base also get reverse entries.
                s_maps.propertyNameFromReferenceName.Add( item.Value, item.Key );
            }
        }
        #region ICopyable
        /// <summary>
        /// Typed copy made by the copy constructor.
        /// </summary>
        PARCOMPANION_EdgeSoftness Misc.Copying.ICopyable<PARCOMPANION_EdgeSoftness>.getCopy() {
            return ( new PARCOMPANION_EdgeSoftness( this ) );
        }
        object Misc.Copying.ICopyable.getCopy_() {
            return ( (Misc.Copying.ICopyable<PARCOMPANION_EdgeSoftness>)this ).getCopy();
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Limited-number companion with the same setup as EdgeSoftness, apart from its texts and its
    /// initial visibility rule.
    /// </summary>
    public class PARCOMPANION_DeviationFloor
        : InspectionManagerLib.Limits.LimitedNumber_Companion,
        Misc.Copying.ICopyable<PARCOMPANION_DeviationFloor>,
        Misc.Copying.ICopyable {
        #region Registration/Companionship.

        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Returns this class's own maps, which hide the base class field of the same name.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_DeviationFloor( PropertyItem prop, bool isRoot )
            : base( prop, isRoot ) {
        }

        public PARCOMPANION_DeviationFloor( PARCOMPANION_DeviationFloor src )
            : base( src ) {
        }
        public PARCOMPANION_DeviationFloor() {
        }

        // Static constructor.
        static PARCOMPANION_DeviationFloor() {
            s_maps = new CompanionBase.Maps();

            // Populated the mappings.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, Reference.NameFromPropertyName( s_name_INSTANCE ) );

            s_maps.AddDefaultDisplayName( s_name_INSTANCE, Str.Deviation_Floor.TemplateDifference );

            RecursiveMsgList desc_INSTANCE = new RecursiveMsgList();
            // The literal 3 is passed as a message argument, so the number shown in the text is
            // fixed here and is not read from the parameter's value or limits.
            desc_INSTANCE.Add( Msg.S( Str.Leave_this_at_the_default_value_R0_unless_instructed_by_Selmerix_.Parameter, Msg.Int( 3 ) ) );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            // The middle paragraph is a single Str entry.
            desc_INSTANCE.Add( Msg.S( Str.Adjusts_correction_for_when_the_learned_images_are_very_similar_to_each_other_If_the_standard_deviation_of_the_learned_gray_values_of_a_pixel_is_less_than_this_value_it_is_set_to_this_value_when_correcting_ ) );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( SpacingMsg.NewLine );
            desc_INSTANCE.Add( Msg.S( Str.This_prevents_relatively_small_differences_of_pixel_gray_values_between_inspected_image_and_template_getting_magnified_out_of_proportion_during_correction_in_an_area_where_the_variation_over_the_learned_images_is_quite_small_ ) );

            s_maps.AddDefaultDescription( s_name_INSTANCE, desc_INSTANCE );

            // InitialSetupParameter is used instead of ShowParameter, making this the only
            // companion in this file with a different initial visibility rule.
            DisplayableParameter.ShowStates initShowState = DisplayableParameter.ShowStates.InitialSetupParameter;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, initShowState );

            // merge base companion maps
            s_maps.AddFromBase( InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps );

            // Reverse map.
            foreach ( KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName ) {
                // Runs after the base maps have been merged, so merged reference names also get
                // reverse entries.
                s_maps.propertyNameFromReferenceName.Add( item.Value, item.Key );
            }
        }
        #region ICopyable
        /// <summary>
        /// Typed copy made by the copy constructor.
        /// </summary>
        PARCOMPANION_DeviationFloor Misc.Copying.ICopyable<PARCOMPANION_DeviationFloor>.getCopy() {
            return ( new PARCOMPANION_DeviationFloor( this ) );
        }
        /// <summary>
        /// The untyped copy delegates to the typed one.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_() {
            return ( (Misc.Copying.ICopyable<PARCOMPANION_DeviationFloor>)this ).getCopy();
        }
        #endregion
        #endregion
    }

}
