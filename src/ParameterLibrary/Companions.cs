/*
 * Companion types that supply property grid metadata for single inspection parameters: a display
 * name, a description, a default visibility and the mapping between a parameter key and its
 * reference name. Each class builds one static Maps instance in its static constructor and returns
 * it from the overridden _Maps property, so every instance of a class shares the same metadata.
 * Most classes extend LimitedNumber_Companion and merge that class's maps into their own. The
 * enum-valued companion extends ParameterCompanionBase, registers the enum type it describes with
 * the shared provider and adds enum defaults instead. Each class offers a copy through ICopyable,
 * built on its copy constructor.
 */
using System;
using System.Windows.Forms;
using Selmerix.Localization;
using System.Diagnostics.CodeAnalysis;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Reflection;
using Misc.Copying;
using RemoteClassLib;
using InspectionManagerLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    /// <summary>
    /// Numeric companion whose display name is the expand-or-contract string. It declares no
    /// instance state, so all its behaviour beyond the metadata set up below comes from
    /// LimitedNumber_Companion.
    /// </summary>
    public class PARCOMPANION_PolygonGrowShrink : LimitedNumber_Companion
                                               , ICopyable<PARCOMPANION_PolygonGrowShrink>
    {
        #region Constants

        /// <summary>
        /// Key of the single parameter entry. The same constant is passed to every map in the
        /// static constructor, so the reference name, display name, description and visibility rule
        /// all sit under one key.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// One Maps instance per class, shared by all of its instances and assigned only in the
        /// static constructor. It hides the base field of the same name, which is why the static
        /// constructor reaches the base maps as LimitedNumber_Companion.s_maps.
        /// </summary>
        protected static readonly Maps s_maps;
        /// <summary>
        /// Overriding _Maps routes any access through the base property to this class's own static
        /// maps rather than the base set.
        /// </summary>
        protected override Maps _Maps { get { return s_maps; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Builds the companion for an existing PropertyItem. Both arguments go straight to the
        /// base constructor, so any checks on them happen there.
        /// </summary>
        public PARCOMPANION_PolygonGrowShrink(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Copy constructor used by getCopy. This class adds no fields, so the base copy
        /// constructor alone decides what is copied.
        /// </summary>
        public PARCOMPANION_PolygonGrowShrink(PARCOMPANION_PolygonGrowShrink src) : base(src) { }
        public PARCOMPANION_PolygonGrowShrink() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Runs once per type, before the first instance is created or a static member is used. It
        /// fills s_maps in a fixed order: reference name, display name, description, visibility,
        /// the merged base entries and finally the reverse map. The reverse map has to come last
        /// because it is derived from referenceNameFromPropertyName as it stands at that point. Any
        /// pair added after the loop would have no reverse entry. Reading
        /// LimitedNumber_Companion.s_maps also makes the base type's static initialization complete
        /// before its entries are merged.
        /// </summary>
        static PARCOMPANION_PolygonGrowShrink()
        {
            // Initialize the names and descriptors for the properties of the describee.
            s_maps = new Maps();
            // Pairs the parameter key with the reference name "INSTANCE". The closing loop turns
            // this pair into the lookup from reference name back to key, so reference names must
            // stay distinct.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            #region NOTES

            _ = Str.Grow_or_Shrink.Shape;
            _ = Str.Increases_or_reduces_the_size_of_the_primary_shape_.Shape;
            _ = Str.Increases_or_reduces_the_size_of_the_primary_shape_Be_careful_of_reducing_too_much_.Shape;

            #endregion

            // The display name and the description are both looked up in the localization string
            // table. The text shown therefore depends on that table and on the variant member
            // chosen (here Shape), not on this class.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                                       , Selmerix.Localization.Str.Expand_or_Contract.Shape);
            s_maps.AddDefaultDescription(s_name_INSTANCE
                                       , Selmerix.Localization.Str.Expands_or_contracts_the_original_shape_away_from_or_towards_a_reference_point_This_may_distort_the_shape_.Shape);

            // Show the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            // ShowParameter makes the parameter visible by default. The two inspection ID
            // companions use HideParameter at the same step instead.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Get the base class properties that we need to replicate.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Explicit implementation, so it is reachable only through an
        /// ICopyable&lt;PARCOMPANION_PolygonGrowShrink&gt; reference. It always returns a new
        /// object from the copy constructor, never this instance.
        /// </summary>
        PARCOMPANION_PolygonGrowShrink ICopyable<PARCOMPANION_PolygonGrowShrink>.getCopy() { return new PARCOMPANION_PolygonGrowShrink(this); }
        /// <summary>
        /// The non-generic entry point forwards to the generic getCopy, so both interfaces return
        /// the same kind of copy. The as-cast cannot yield null because the class implements the
        /// generic interface.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_PolygonGrowShrink>).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Numeric companion whose description speaks of the largest gray-shade difference allowed per
    /// pixel during area growth. It follows the same static-map pattern as the class above.
    /// </summary>
    public class PARCOMPANION_MinMax_MaxChange : LimitedNumber_Companion
                                               , ICopyable<PARCOMPANION_MinMax_MaxChange>
    {
        #region Constants

        /// <summary>
        /// Single key for every map entry of this class, kept separate from the identically valued
        /// constants in the other classes because each class fills its own maps.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// Separate from the other companions' maps, so editing entries here cannot change another
        /// parameter's metadata.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Passes the PropertyItem and root flag to the base unchanged.
        /// </summary>
        public PARCOMPANION_MinMax_MaxChange(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Used only by getCopy below. With no fields declared here, the copy is whatever the base
        /// copy constructor produces.
        /// </summary>
        public PARCOMPANION_MinMax_MaxChange(PARCOMPANION_MinMax_MaxChange src) : base(src) { }
        public PARCOMPANION_MinMax_MaxChange() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Same order of steps as the previous static constructor. The reverse map is built after
        /// AddFromBase, so it reflects everything present in referenceNameFromPropertyName by then.
        /// </summary>
        static PARCOMPANION_MinMax_MaxChange()
        {
            // Initialize the names and descriptors for the properties of the describee.
            s_maps = new Maps();
            // Registers the reference name under the key. The closing loop relies on this entry to
            // build the key lookup from "INSTANCE".
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Display name uses the Dflt variant of its string entry, unlike the Shape variant
            // used by the first companion.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                                       , Selmerix.Localization.Str.Max_Shade_Delta.Dflt);
            // The description tells users that zero lets the resulting pixel take any value, so
            // zero is a meaningful setting for this parameter rather than an empty one.
            s_maps.AddDefaultDescription(s_name_INSTANCE
                                       , Selmerix.Localization.Str.Specifies_the_largest_gray_shade_difference_that_can_be_applied_to_a_pixel_during_area_growth_If_this_.value_is_set_to_zero_the_resulting_pixel_can_be_set_to_any_value_.Dflt);

            // Show the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            // Visible by default, matching the comment above it.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Get the base class properties that we need to replicate.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Explicit generic copy: it creates a fresh PARCOMPANION_MinMax_MaxChange from this one
        /// through the copy constructor.
        /// </summary>
        PARCOMPANION_MinMax_MaxChange ICopyable<PARCOMPANION_MinMax_MaxChange>.getCopy() { return new PARCOMPANION_MinMax_MaxChange(this); }
        /// <summary>
        /// Delegates to the generic getCopy so the two copy paths cannot drift apart.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_MinMax_MaxChange>).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Numeric companion whose description speaks of a factor that converts lengths measured in
    /// pixels to a chosen length unit. Its maps are built like those of the other numeric
    /// companions.
    /// </summary>
    public class PARCOMPANION_CalibrationConversion : LimitedNumber_Companion
                                                    , ICopyable<PARCOMPANION_CalibrationConversion>
    {
        #region Constants

        /// <summary>
        /// Key shared by all map entries of this class.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// Static and readonly, so the metadata is fixed once the type is initialized and shared by
        /// all instances.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Forwards the property and root flag to LimitedNumber_Companion.
        /// </summary>
        public PARCOMPANION_CalibrationConversion(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Copy constructor for getCopy. The base constructor determines what state carries over.
        /// </summary>
        public PARCOMPANION_CalibrationConversion(PARCOMPANION_CalibrationConversion src) : base(src) { }
        public PARCOMPANION_CalibrationConversion() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Fills the maps once per type, in the same order as the other numeric companions, with
        /// the reverse map derived last.
        /// </summary>
        static PARCOMPANION_CalibrationConversion()
        {
            // Initialize the names and descriptors for the properties of the describee.
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The display name uses the PixelCalibration variant of its string entry, while the
            // description uses Dflt. The variant member selects which localized text is shown.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                                       , Selmerix.Localization.Str.Conversion_Factor.PixelCalibration);
            s_maps.AddDefaultDescription(s_name_INSTANCE
                                       , Selmerix.Localization.Str.This_factor_converts_length_measured_in_pixels_to_the_desired_length_unit_It_can_be_adjusted_manually_.to_get_the_best_match_between_pixels_and_physical_length_.Dflt);

            // Show the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            // Visible by default in property grids.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Get the base class properties that we need to replicate.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Returns a new copy built by the copy constructor, reachable only through the generic
        /// ICopyable interface.
        /// </summary>
        PARCOMPANION_CalibrationConversion ICopyable<PARCOMPANION_CalibrationConversion>.getCopy() { return new PARCOMPANION_CalibrationConversion(this); }
        /// <summary>
        /// Non-generic copy forwarding to the generic one.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_CalibrationConversion>).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Numeric companion for an inspection identification number. It has the same display name,
    /// description and hidden default as PARCOMPANION_DI_InspectionID_2, so the two differ only by
    /// type, and each keeps its own static maps.
    /// </summary>
    public class PARCOMPANION_DI_InspectionID_1 : LimitedNumber_Companion
                                                , ICopyable<PARCOMPANION_DI_InspectionID_1>
    {
        #region Constants

        /// <summary>
        /// Key for this class's single parameter entry.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// Maps for this type alone. The second inspection ID companion has an equal but separate
        /// set.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Passes the PropertyItem and root flag to the base constructor.
        /// </summary>
        public PARCOMPANION_DI_InspectionID_1(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Copy constructor. No fields are declared here, so copying is left to the base.
        /// </summary>
        public PARCOMPANION_DI_InspectionID_1(PARCOMPANION_DI_InspectionID_1 src) : base(src) { }
        public PARCOMPANION_DI_InspectionID_1() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Same steps as the other numeric companions. The only difference is the hidden default
        /// visibility.
        /// </summary>
        static PARCOMPANION_DI_InspectionID_1()
        {
            // Initialize the names and descriptors for the properties of the describee.
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Display name and description both use the Dflt variant of the inspection ID strings.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                                       , Selmerix.Localization.Str.Inspection_ID.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE
                                       , Selmerix.Localization.Str.The_unique_identification_number_of_this_inspection_.Dflt);

            // Hide the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.HideParameter;
            // With HideParameter as the default, an instance shows in a property grid only if its
            // visibility is changed from this default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Get the base class properties that we need to replicate.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Explicit generic copy producing a new PARCOMPANION_DI_InspectionID_1.
        /// </summary>
        PARCOMPANION_DI_InspectionID_1 ICopyable<PARCOMPANION_DI_InspectionID_1>.getCopy() { return new PARCOMPANION_DI_InspectionID_1(this); }
        /// <summary>
        /// Forwards the non-generic copy to the generic one.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_DI_InspectionID_1>).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Same metadata as PARCOMPANION_DI_InspectionID_1. As a separate class it has its own Maps
    /// instance, so changing one class's entries does not affect the other.
    /// </summary>
    public class PARCOMPANION_DI_InspectionID_2 : LimitedNumber_Companion
                                                , ICopyable<PARCOMPANION_DI_InspectionID_2>
    {
        #region Constants

        /// <summary>
        /// Key for this class's single parameter entry.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// Maps owned by this type alone.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Forwards the property and root flag unchanged.
        /// </summary>
        public PARCOMPANION_DI_InspectionID_2(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Copy constructor for getCopy, deferring to the base.
        /// </summary>
        public PARCOMPANION_DI_InspectionID_2(PARCOMPANION_DI_InspectionID_2 src) : base(src) { }
        public PARCOMPANION_DI_InspectionID_2() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Identical steps and values to the first inspection ID companion's static constructor,
        /// hidden default included.
        /// </summary>
        static PARCOMPANION_DI_InspectionID_2()
        {
            // Initialize the names and descriptors for the properties of the describee.
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                                       , Selmerix.Localization.Str.Inspection_ID.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE
                                       , Selmerix.Localization.Str.The_unique_identification_number_of_this_inspection_.Dflt);

            // Hide the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.HideParameter;
            // Hidden by default, as stated by the comment above.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Get the base class properties that we need to replicate.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Explicit generic copy producing a new PARCOMPANION_DI_InspectionID_2.
        /// </summary>
        PARCOMPANION_DI_InspectionID_2 ICopyable<PARCOMPANION_DI_InspectionID_2>.getCopy() { return new PARCOMPANION_DI_InspectionID_2(this); }
        /// <summary>
        /// Forwards the non-generic copy to the generic one.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_DI_InspectionID_2>).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Enum-valued companion. It extends ParameterCompanionBase rather than
    /// LimitedNumber_Companion, reports the enum type it describes through DescribesType and
    /// registers itself as that type's companion.
    /// </summary>
    public class PARCOMPANION_AmbientIndependentRegions : ParameterCompanionBase
                                                        , ICopyable<PARCOMPANION_AmbientIndependentRegions>
    {
        #region Constants

        /// <summary>
        /// Key used for every map entry, including the visibility-refresh entry and the enum
        /// defaults.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// Maps for this class. Unlike the numeric companions, nothing from LimitedNumber_Companion
        /// is merged into it.
        /// </summary>
        protected static readonly Maps s_maps;
        /// <summary>
        /// Enum type this companion describes. It is set once in the static constructor and
        /// returned by DescribesType.
        /// </summary>
        private static readonly Type s_describesType;

        protected override Maps _Maps { get { return s_maps; } }
        /// <summary>
        /// Returns the type stored at initialization. It is not recomputed per instance.
        /// </summary>
        public override System.Type DescribesType { get { return s_describesType; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Forwards the property and root flag to ParameterCompanionBase.
        /// </summary>
        public PARCOMPANION_AmbientIndependentRegions(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Copy constructor used by getCopy. This class declares only static fields, so the
        /// instance copy depends on the base.
        /// </summary>
        public PARCOMPANION_AmbientIndependentRegions(PARCOMPANION_AmbientIndependentRegions src) : base(src) { }
        /// <summary>
        /// Parameterless constructor passing straight to the base.
        /// </summary>
        public PARCOMPANION_AmbientIndependentRegions() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Differs from the numeric companions in three ways. It registers the described type,
        /// marks the parameter as needing a visibility refresh, and calls AddEnumDefaults instead
        /// of AddFromBase. Because registration sits in the static constructor, the provider learns
        /// about this pairing only once this type has been initialized.
        /// </summary>
        static PARCOMPANION_AmbientIndependentRegions()
        {
            s_maps = new Maps();

            // Must be assigned before the registration call, which receives it as the described
            // type.
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.AmbientIndependentRegions);
            // Pairs the enum type with this companion type in the shared provider. The static
            // constructor runs once per type, so the pairing is registered only once from here.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AmbientIndependentRegions));

            // Initialize the names and descriptors for the properties of the describee.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Display name and description come from the localization table's Dflt variants.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                , Str.Multiple_Regions.Dflt
                );

            s_maps.AddDefaultDescription(s_name_INSTANCE
                , Str.Do_we_want_to_treat_each_region_independently_or_combine_the_regions_together_.Dflt
                );

            // Show the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            // Visible by default. The later refresh entry does not change this default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Because the visibility of other parameters depends on the value of this parameter,
            //  the editing widget for this parameter must cause a refresh of visibilities.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Passes the same enum type as s_describesType. Changing one without the other would
            // let the registered type and the enum defaults disagree.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.AmbientIndependentRegions));

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Explicit generic copy producing a new PARCOMPANION_AmbientIndependentRegions.
        /// </summary>
        PARCOMPANION_AmbientIndependentRegions ICopyable<PARCOMPANION_AmbientIndependentRegions>.getCopy() { return new PARCOMPANION_AmbientIndependentRegions(this); }
        /// <summary>
        /// Forwards the non-generic copy to the generic one.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_AmbientIndependentRegions>).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Numeric companion whose description says the Minimum Position is an average of the edges
    /// farthest back along the search direction, with the number averaged given as a percentage of
    /// search vectors.
    /// </summary>
    public class PARCOMPANION_ME_PercentMinEdgesUsed : LimitedNumber_Companion
                                               , ICopyable<PARCOMPANION_ME_PercentMinEdgesUsed>
    {
        #region Constants

        /// <summary>
        /// Key for this class's single parameter entry.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// Maps for this type only.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Forwards the property and root flag to the base.
        /// </summary>
        public PARCOMPANION_ME_PercentMinEdgesUsed(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Copy constructor for getCopy, deferring to the base.
        /// </summary>
        public PARCOMPANION_ME_PercentMinEdgesUsed(PARCOMPANION_ME_PercentMinEdgesUsed src) : base(src) { }
        public PARCOMPANION_ME_PercentMinEdgesUsed() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Same order of steps as the other numeric companions. It differs only in building its
        /// description from several message pieces.
        /// </summary>
        static PARCOMPANION_ME_PercentMinEdgesUsed()
        {
            // Initialize the names and descriptors for the properties of the describee.
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The display name uses the Amount variant of its string entry.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                                       , Str.Edges_for_Minimum.Amount);
            // The description is a RecursiveMsgList of message pieces. Each Msg.S wraps a
            // localized string, a pair of NewLine entries separates paragraphs, and Spaces(2)
            // separates the last two sentences. The two-argument Msg.S also passes the
            // Show_Search_Direction string along with its first string.
            s_maps.AddDefaultDescription(s_name_INSTANCE
                                       , new RecursiveMsgList()
                                         { Msg.S(Str.Increase_to_reduce_the_impact_of_extreme_positions_when_locating_the_Minimum_Position_.Dflt)
                                         , SpacingMsg.NewLine, SpacingMsg.NewLine
                                         , Msg.S(Str.Locates_the_Minimum_Position_as_an_average_of_edges_farthest_back_along_the_search_direction_The_number_.of_edges_included_in_this_average_is_given_by_this_percentage_of_search_vectors_.Dflt)
                                         , SpacingMsg.NewLine, SpacingMsg.NewLine
                                         , Msg.S(Str.When_set_to_zero_uses_the_edge_that_is_farthest_back_as_the_Minimum_Position_.Dflt)
                                         , SpacingMsg.NewLine, SpacingMsg.NewLine
                                         , Msg.S(Str.Use_the_arrow_displayed_using_R0_.SearchDirection, Str.Show_Search_Direction.Dflt)
                                         , SpacingMsg.Spaces(2)
                                         , Msg.S(Str.Edges_are_farther_back_when_closer_to_the_arrow_s_tail_.EdgesForMinimum)
                                         }
                                       );

            // Show the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            // Visible by default in property grids.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Get the base class properties that we need to replicate.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Explicit generic copy producing a new PARCOMPANION_ME_PercentMinEdgesUsed.
        /// </summary>
        PARCOMPANION_ME_PercentMinEdgesUsed ICopyable<PARCOMPANION_ME_PercentMinEdgesUsed>.getCopy() { return new PARCOMPANION_ME_PercentMinEdgesUsed(this); }
        /// <summary>
        /// Forwards the non-generic copy to the generic one.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_ME_PercentMinEdgesUsed>).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Counterpart of the minimum companion for the Maximum Position. Its description speaks of the
    /// edges farthest forward along the search direction.
    /// </summary>
    public class PARCOMPANION_ME_PercentMaxEdgesUsed : LimitedNumber_Companion
                                                     , ICopyable<PARCOMPANION_ME_PercentMaxEdgesUsed>
    {
        #region Constants

        /// <summary>
        /// Key for this class's single parameter entry.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// Maps for this type only.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Forwards the property and root flag to the base.
        /// </summary>
        public PARCOMPANION_ME_PercentMaxEdgesUsed(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Copy constructor for getCopy, deferring to the base.
        /// </summary>
        public PARCOMPANION_ME_PercentMaxEdgesUsed(PARCOMPANION_ME_PercentMaxEdgesUsed src) : base(src) { }
        public PARCOMPANION_ME_PercentMaxEdgesUsed() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Same steps as the minimum companion, with forward-facing text in place of
        /// backward-facing text.
        /// </summary>
        static PARCOMPANION_ME_PercentMaxEdgesUsed()
        {
            // Initialize the names and descriptors for the properties of the describee.
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The display name uses the Amount variant of its string entry.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                                       , Str.Edges_for_Maximum.Amount);
            // Built from the same layout of pieces as the minimum description, with the piece
            // order kept. Each zero-setting and arrow sentence refers to the forward end, matching
            // this parameter.
            s_maps.AddDefaultDescription(s_name_INSTANCE
                                       , new RecursiveMsgList()
                                         { Msg.S(Str.Increase_to_reduce_the_impact_of_extreme_positions_when_locating_the_Maximum_Position_.Dflt)
                                         , SpacingMsg.NewLine, SpacingMsg.NewLine
                                         , Msg.S(Str.Locates_the_Maximum_Position_as_an_average_of_edges_farthest_forward_along_the_search_direction_The_number_.of_edges_included_in_this_average_is_given_by_this_percentage_of_search_vectors_.Dflt)
                                         , SpacingMsg.NewLine, SpacingMsg.NewLine
                                         , Msg.S(Str.When_set_to_zero_uses_the_edge_that_is_farthest_forward_as_the_Maximum_Position_.Dflt)
                                         , SpacingMsg.NewLine, SpacingMsg.NewLine
                                         , Msg.S(Str.Use_the_arrow_displayed_using_R0_.SearchDirection, Str.Show_Search_Direction.Dflt)
                                         , SpacingMsg.Spaces(2)
                                         , Msg.S(Str.Edges_are_farther_forward_when_closer_to_the_arrow_s_point_.EdgesForMaximum)
                                         }
                                       );

            // Show the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            // Visible by default in property grids.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Get the base class properties that we need to replicate.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Explicit generic copy producing a new PARCOMPANION_ME_PercentMaxEdgesUsed.
        /// </summary>
        PARCOMPANION_ME_PercentMaxEdgesUsed ICopyable<PARCOMPANION_ME_PercentMaxEdgesUsed>.getCopy() { return new PARCOMPANION_ME_PercentMaxEdgesUsed(this); }
        /// <summary>
        /// Forwards the non-generic copy to the generic one.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_ME_PercentMaxEdgesUsed>).getCopy(); }

        #endregion
    }

    /// <summary>
    /// Numeric companion whose description says edges are discarded from both the forward and the
    /// back ends before the Average Position is computed. The count taken from each end is given as
    /// this percentage of search vectors.
    /// </summary>
    public class PARCOMPANION_ME_PercentAvgEdgesIgnored : LimitedNumber_Companion
                                                        , ICopyable<PARCOMPANION_ME_PercentAvgEdgesIgnored>
    {
        #region Constants

        /// <summary>
        /// Key for this class's single parameter entry.
        /// </summary>
        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Fields - Property Descriptors

        /// <summary>
        /// Maps for this type only.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        #endregion

        #region - Construction

        #region Base Class Construction

        /// <summary>
        /// Forwards the property and root flag to the base.
        /// </summary>
        public PARCOMPANION_ME_PercentAvgEdgesIgnored(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        #endregion

        #region Auxiliary Construction

        /// <summary>
        /// Copy constructor for getCopy, deferring to the base.
        /// </summary>
        public PARCOMPANION_ME_PercentAvgEdgesIgnored(PARCOMPANION_ME_PercentAvgEdgesIgnored src) : base(src) { }
        public PARCOMPANION_ME_PercentAvgEdgesIgnored() : base() { }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Same steps as the other numeric companions, ending with the reverse map.
        /// </summary>
        static PARCOMPANION_ME_PercentAvgEdgesIgnored()
        {
            // Initialize the names and descriptors for the properties of the describee.
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // The display name uses the EdgeAmount variant of its string entry.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE
                                       , Str.Discard_for_Average.EdgeAmount);
            // Unlike the minimum and maximum descriptions, this one has no separate zero-setting
            // paragraph. It goes straight from the discard rule to the arrow sentences.
            s_maps.AddDefaultDescription(s_name_INSTANCE
                                       , new RecursiveMsgList()
                                         { Msg.S(Str.Increase_to_reduce_the_impact_of_extreme_positions_when_locating_the_Average_Position_.Dflt)
                                         , SpacingMsg.NewLine, SpacingMsg.NewLine
                                         , Msg.S(Str.Discards_a_number_of_edges_both_from_the_edges_farthest_forward_and_farthest_back_along_the_search_direction_.when_calculating_the_Average_Position_The_number_of_edges_discarded_from_each_is_given_by_this_percentage_.of_search_vectors_.Dflt)
                                         , SpacingMsg.NewLine, SpacingMsg.NewLine
                                         , Msg.S(Str.Use_the_arrow_displayed_using_R0_.SearchDirection, Str.Show_Search_Direction.Dflt)
                                         , SpacingMsg.Spaces(2)
                                         , Msg.S(Str.Edges_are_farther_forward_when_closer_to_the_arrow_s_point_farther_back_when_closer_to_its_tail_.EdgesDiscardedForAverage)
                                         }
                                       );

            // Show the parameter in property grids by default.
            const DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            // Visible by default in property grids.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibility);

            // Get the base class properties that we need to replicate.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Build the reverse maps.
            foreach (var p in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
        }

        #endregion

        #endregion

        #region Public/Protected Methods - ICopyable

        /// <summary>
        /// Explicit generic copy producing a new PARCOMPANION_ME_PercentAvgEdgesIgnored.
        /// </summary>
        PARCOMPANION_ME_PercentAvgEdgesIgnored ICopyable<PARCOMPANION_ME_PercentAvgEdgesIgnored>.getCopy() { return new PARCOMPANION_ME_PercentAvgEdgesIgnored(this); }
        /// <summary>
        /// Forwards the non-generic copy to the generic one.
        /// </summary>
        object ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_ME_PercentAvgEdgesIgnored>).getCopy(); }

        #endregion
    }
}
