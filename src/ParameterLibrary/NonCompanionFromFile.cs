/*
 * Parameter companions that give the property grid the display name, description, visibility rule
 * and lookup maps for single parameters. Each class describes one parameter, keyed by the empty
 * property name s_name_INSTANCE and referenced as INSTANCE. Each builds its static Maps once in
 * its static constructor, and _Maps hands that shared instance to the base class. Companions
 * derived from limit or number companions merge their base class's maps in. Those derived from
 * ParameterCompanionBase instead register with CompanionBase.Provider as the describer of a type
 * and add that type's enum defaults. Every static constructor ends by filling
 * propertyNameFromReferenceName as the reverse of referenceNameFromPropertyName, and every class
 * copies itself through its copy constructor via ICopyable.
 */
namespace ParameterLibrary
{
    using System;
    using ParameterLib;
    using InspectionManagerLib;
    using InspectionManagerLib.Limits;
    using Misc;
    using Misc.Copying;
    using Misc.GUI;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using PropertyDescriptionCompanion;
    using RemoteClassLib;
    using static RemoteClassLib.InspectionUpdateCommands;
    using ShowStates = ParameterLib.DisplayableParameter.ShowStates;

    /// <summary>
    /// The separation ratio limit has its own name and a two-paragraph description, and takes
    /// everything else from ScalarLimitsWithRetroSpec_Companion's maps.
    /// </summary>
    public class PARCOMPANION_SeparationRatio : ScalarLimitsWithRetroSpec_Companion, ICopyable<PARCOMPANION_SeparationRatio>
    {
        const string s_name_INSTANCE = ""; //for now we only have one parameter per object
        /// <summary>
        /// new hides the base class's static s_maps, so this class fills its own Maps while the
        /// base's stays intact for AddFromBase to merge in.
        /// </summary>
        protected new readonly static Maps s_maps;
        protected override Maps _Maps { get { return PARCOMPANION_SeparationRatio.s_maps; } }

        public PARCOMPANION_SeparationRatio(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }
        public PARCOMPANION_SeparationRatio(PARCOMPANION_SeparationRatio src)
        : base(src)
        {
        }
        public PARCOMPANION_SeparationRatio()
        {
        }

        /// <summary>
        /// Runs once, when the class is first used, so every instance shares the maps built here.
        /// </summary>
        static PARCOMPANION_SeparationRatio()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Separation_Ratio.BMID);
            // The description is one RecursiveMsgList: the first message, two line breaks, then
            // the second message.
            s_maps.AddDefaultDescription(s_name_INSTANCE,
                new Selmerix.Localization.RecursiveMsgList(Msg.S(Str.The_minimum_confidence_the_system_must_have_when_telling_one_body_maker_from_another_.Dflt),
                SpacingMsg.NewLine, SpacingMsg.NewLine,
                Msg.S(Str.If_you_set_the_minimum_Separation_Ratio_too_low_the_system_may_identify_body_makers_incorrectly_when_.the_images_are_poor_if_set_too_high_body_makers_may_not_be_recognized_will_be_set_to_Unknown_even_for_.well_minus_defined_images_.Dflt)));
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ShowStates.ShowParameter);
            // Merges the base companion's maps after this class's own entries have been added.
            s_maps.AddFromBase(ScalarLimitsWithRetroSpec_Companion.s_maps);
            // Runs last so the reverse map covers every entry present at that point. With one
            // parameter, it maps INSTANCE back to the empty name.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Explicit implementation, so callers reach it only through
        /// ICopyable&lt;PARCOMPANION_SeparationRatio&gt;. Each call builds a new companion with the
        /// copy constructor.
        /// </summary>
        PARCOMPANION_SeparationRatio ICopyable<PARCOMPANION_SeparationRatio>.getCopy()
        {
            return new PARCOMPANION_SeparationRatio(this);
        }
        /// <summary>
        /// The non-generic entry point forwards to the generic getCopy, so both return the same
        /// kind of copy.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SeparationRatio>)this).getCopy(); }
    }

    /// <summary>
    /// The ambient grayscale range follows the same pattern as PARCOMPANION_SeparationRatio, but it
    /// builds on ToleranceIntervalWithNominal2_Companion's maps and uses a single-message
    /// description.
    /// </summary>
    public class PARCOMPANION_AmbientRange : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_AmbientRange>
    {
        const string s_name_INSTANCE = ""; //for now we only have one parameter per object
        /// <summary>
        /// Hides the base's static maps so this class keeps its own; the base's maps are merged in
        /// below.
        /// </summary>
        protected new readonly static Maps s_maps;
        protected override Maps _Maps { get { return PARCOMPANION_AmbientRange.s_maps; } }

        public PARCOMPANION_AmbientRange(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }
        public PARCOMPANION_AmbientRange(PARCOMPANION_AmbientRange src)
        : base(src)
        {
        }
        public PARCOMPANION_AmbientRange()
        {
        }

        static PARCOMPANION_AmbientRange()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Ambient_Limits.Ambient);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Sets_the_range_for_the_grayscale_averaged_over_the_region_that_will_pass_the_inspection_.Ambient);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ShowStates.ShowParameter);
            // The base companion's maps are merged in after this class's own entry.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Reached only through the generic ICopyable interface; it builds a new companion with the
        /// copy constructor.
        /// </summary>
        PARCOMPANION_AmbientRange ICopyable<PARCOMPANION_AmbientRange>.getCopy()
        {
            return new PARCOMPANION_AmbientRange(this);
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_AmbientRange>)this).getCopy(); }
    }

    /// <summary>
    /// Describes the EBalanceMode type itself rather than a limit: DescribesType reports that type,
    /// and the static constructor registers this class as its describer.
    /// </summary>
    public class PARCOMPANION_MM_BalanceMode : ParameterCompanionBase, ICopyable<PARCOMPANION_MM_BalanceMode>
    {
        const string s_name_INSTANCE = ""; //for now we only have one parameter per object
        /// <summary>
        /// Filled only by the static constructor below. Unlike the limit companions, nothing is
        /// merged in from a base class's maps.
        /// </summary>
        protected readonly static Maps s_maps;
        readonly static Type s_describesType;
        protected override Maps _Maps { get { return PARCOMPANION_MM_BalanceMode.s_maps; } }
        public override Type DescribesType { get { return PARCOMPANION_MM_BalanceMode.s_describesType; } }

        public PARCOMPANION_MM_BalanceMode(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }
        public PARCOMPANION_MM_BalanceMode(PARCOMPANION_MM_BalanceMode src)
        : base(src)
        {
        }
        public PARCOMPANION_MM_BalanceMode()
        {
        }

        static PARCOMPANION_MM_BalanceMode()
        {
            s_maps = new Maps();
            s_describesType = typeof(InspectionUpdateCommands.EBalanceMode);
            // Registration sits in the static constructor, so it runs when this class is first
            // used, not at program start.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_MM_BalanceMode));
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Balance_Side.Contrast);
            // The description is the main message, one space, and then the second message wrapped
            // in parentheses.
            s_maps.AddDefaultDescription(s_name_INSTANCE, new Selmerix.Localization.RecursiveMsgList(Msg.S(Str.Select_the_dimension_of_the_ring_whose_contrast_needs_to_be_reduced_to_balance_the_contrast_on_both_sides_.Dflt), SpacingMsg.Spaces(1),
                SurroundWith.Parens(Msg.S(Str.Without_balancing_when_the_contrast_difference_is_too_large_the_side_with_the_smallest_contrast_will_.be_dominant_causing_problems_in_analyzing_the_side_with_the_strong_contrast_.Dflt))));
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ShowStates.ShowParameter);
            // Marks the balance side for a visibility refresh when it is modified.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Default entries for each EBalanceMode value come from AddEnumDefaults on that type.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(InspectionUpdateCommands.EBalanceMode));
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_MM_BalanceMode ICopyable<PARCOMPANION_MM_BalanceMode>.getCopy()
        {
            return new PARCOMPANION_MM_BalanceMode(this);
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_MM_BalanceMode>)this).getCopy(); }
    }

    /// <summary>
    /// The region-count companion for the MeasurementRegions type, registered with the provider in
    /// the same way as PARCOMPANION_MM_BalanceMode.
    /// </summary>
    public class PARCOMPANION_MeasurementRegions : ParameterCompanionBase, ICopyable<PARCOMPANION_MeasurementRegions>
    {
        const string s_name_INSTANCE = ""; //for now we only have one parameter per object
        protected readonly static Maps s_maps;
        readonly static Type s_describesType;
        protected override Maps _Maps { get { return PARCOMPANION_MeasurementRegions.s_maps; } }
        public override Type DescribesType { get { return PARCOMPANION_MeasurementRegions.s_describesType; } }

        public PARCOMPANION_MeasurementRegions(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }
        public PARCOMPANION_MeasurementRegions(PARCOMPANION_MeasurementRegions src)
        : base(src)
        {
        }
        public PARCOMPANION_MeasurementRegions()
        {
        }

        static PARCOMPANION_MeasurementRegions()
        {
            s_maps = new Maps();
            s_describesType = typeof(InspectionUpdateCommands.MeasurementRegions);
            // This registration also runs only on first use of the class.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_MeasurementRegions));
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Region_Count.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Select_how_many_regions_to_use_Most_measuring_inspections_require_a_single_region_Fill_Height_requires_.two_regions_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ShowStates.ShowParameter);
            // Unlike the balance-side and reference-point companions, this one also requests
            // display-name and description refreshes when modified, besides visibility.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.requiresDisplayNameRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.requiresDescriptionRefreshOnModified.Add(s_name_INSTANCE);
            // Defaults for each MeasurementRegions value come from AddEnumDefaults.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(InspectionUpdateCommands.MeasurementRegions));
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_MeasurementRegions ICopyable<PARCOMPANION_MeasurementRegions>.getCopy()
        {
            return new PARCOMPANION_MeasurementRegions(this);
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_MeasurementRegions>)this).getCopy(); }
    }

    /// <summary>
    /// The reference-point companion for the DistanceMeasureInspection type, built the same way as
    /// PARCOMPANION_MM_BalanceMode: it registers as describer and adds enum defaults.
    /// </summary>
    public class PARCOMPANION_DI_MeasureInsp : ParameterCompanionBase, ICopyable<PARCOMPANION_DI_MeasureInsp>
    {
        const string s_name_INSTANCE = ""; //for now we only have one parameter per object
        protected readonly static Maps s_maps;
        readonly static Type s_describesType;
        protected override Maps _Maps { get { return PARCOMPANION_DI_MeasureInsp.s_maps; } }
        public override Type DescribesType { get { return PARCOMPANION_DI_MeasureInsp.s_describesType; } }

        public PARCOMPANION_DI_MeasureInsp(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }
        public PARCOMPANION_DI_MeasureInsp(PARCOMPANION_DI_MeasureInsp src)
        : base(src)
        {
        }
        public PARCOMPANION_DI_MeasureInsp()
        {
        }

        static PARCOMPANION_DI_MeasureInsp()
        {
            s_maps = new Maps();
            s_describesType = typeof(InspectionUpdateCommands.DistanceMeasureInspection);
            // Registers this class as the describer of DistanceMeasureInspection when the class is
            // first used.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DI_MeasureInsp));
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Reference_Point.Dimension);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Which_point_do_you_want_to_measure_relative_to_The_minimum_position_is_based_on_the_direction_of_the_.search_and_is_closest_to_the_start_of_the_search_The_maximum_position_is_the_farthest_from_the_start_.of_the_search_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ShowStates.ShowParameter);
            // Only a visibility refresh is requested on modification, not a display-name or
            // description refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Defaults for each DistanceMeasureInspection value come from AddEnumDefaults.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(InspectionUpdateCommands.DistanceMeasureInspection));
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_DI_MeasureInsp ICopyable<PARCOMPANION_DI_MeasureInsp>.getCopy()
        {
            return new PARCOMPANION_DI_MeasureInsp(this);
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_DI_MeasureInsp>)this).getCopy(); }
    }

    /// <summary>
    /// The gray level used for absolute-difference shading takes its number handling from
    /// LimitedNumber_Companion's maps and adds only its own name, description and visibility.
    /// </summary>
    public class PARCOMPANION_AbsDiff_GrayLevel : LimitedNumber_Companion, ICopyable<PARCOMPANION_AbsDiff_GrayLevel>
    {
        const string s_name_INSTANCE = ""; //for now we only have one parameter per object
        /// <summary>
        /// Hides LimitedNumber_Companion.s_maps so this class fills its own Maps while the base's
        /// stays available to merge.
        /// </summary>
        protected new readonly static Maps s_maps;
        protected override Maps _Maps { get { return PARCOMPANION_AbsDiff_GrayLevel.s_maps; } }

        public PARCOMPANION_AbsDiff_GrayLevel(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }
        public PARCOMPANION_AbsDiff_GrayLevel(PARCOMPANION_AbsDiff_GrayLevel src)
        : base(src)
        {
        }
        public PARCOMPANION_AbsDiff_GrayLevel()
        {
        }

        static PARCOMPANION_AbsDiff_GrayLevel()
        {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Gray_Level.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_resulting_pixel_gray_shade_is_the_absolute_value_of_the_difference_between_this_value_and_the_original_.pixel_gray_shade_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ShowStates.ShowParameter);
            // LimitedNumber_Companion's maps are merged in after this class's own entry.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            // Builds the reverse map last, once every entry is in place.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Reached only through the generic ICopyable interface; it builds a new companion with the
        /// copy constructor.
        /// </summary>
        PARCOMPANION_AbsDiff_GrayLevel ICopyable<PARCOMPANION_AbsDiff_GrayLevel>.getCopy()
        {
            return new PARCOMPANION_AbsDiff_GrayLevel(this);
        }
        /// <summary>
        /// Forwards to the generic getCopy.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_AbsDiff_GrayLevel>)this).getCopy(); }
    }

}
