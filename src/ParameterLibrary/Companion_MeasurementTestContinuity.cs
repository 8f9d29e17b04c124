/*
 * Describes a measurement's continuity test and its size-range setting through static metadata
 * tables used for property display. The test companion extends the tolerance-interval-with-nominal
 * companion and adds two properties: a size range and an SPC recording choice. It hides the
 * inherited Nominal property and merges tables from a shared measurement-test companion, from its
 * base class and from the size-range companion. The size-range companion, like the nominal one,
 * takes its property tables from an IRetroSpecProvider companion for ContinuitySizeRange. As
 * elsewhere, static initializers create the inner companions before each static constructor fills
 * and then inverts its maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misc.PropertyDescriptionCompanion;
using System.Reflection;
using InspectionManagerLib;
using InspectionManagerLib.Algorithms;
using ParameterLib;
using Selmerix.Localization;
using Misc;

namespace ParameterLibrary
{
    /// <summary>
    /// Declares its own static s_maps, which hides the one in
    /// ToleranceIntervalWithNominal2_Companion. _Maps returns this class's table, and the base
    /// class's table is merged in explicitly in the static constructor.
    /// </summary>
    class Companion_MeasurementTestContinuity : ToleranceIntervalWithNominal2_Companion
    {
        const string s_name_INSTANCE = "";
        public const string s_name_ContinuitySizeRange = "_ContinuitySizeRange";
        /// <summary>
        /// Private, unlike the public size-range name, so other classes cannot refer to this key
        /// directly.
        /// </summary>
        const string s_name_RecordSPC = "_RecordSPC";

        private static readonly PropertyInfo s_propContinuitySizeRange;
        private static readonly PropertyInfo s_propRecordSPC;

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        private static readonly Type s_describesType = typeof(MeasurementTest_Continuity);
        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        // Inner Companions
        private static readonly Companion_MeasurementTestCommon s_companion_common =
            new Companion_MeasurementTestCommon(s_describesType);
        /// <summary>
        /// Both inner companions are created by field initializers before the static constructor
        /// runs. The common companion receives s_describesType, which is why that field is declared
        /// above it.
        /// </summary>
        private static readonly Companion_MeasurementDimension_ContinuitySizeRange s_companion_ContinuitySizeRange =
            new Companion_MeasurementDimension_ContinuitySizeRange();

        static Companion_MeasurementTestContinuity()
        {
            // Three own names: the test object, the size range and the SPC selector.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_ContinuitySizeRange, "Continuity Size");
            s_maps.referenceNameFromPropertyName.Add(s_name_RecordSPC, "Record SPC");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Limits.Inspection);
            s_maps.AddDefaultDisplayName(s_name_ContinuitySizeRange,
                Str.Continuity_Size.Measurement);
            s_maps.AddDefaultDisplayName(s_name_RecordSPC,
                Str.Record_SPC_Statistics.Dflt);

            s_maps.AddDefaultDescription(s_name_INSTANCE, 
                Str.Nominal_and_Tolerance.ToleranceLimits);
            // Built exactly like the description in
            // Companion_MeasurementDimension_ContinuitySizeRange, so both places show the same
            // text with the two direction symbols substituted; changing one without the other
            // makes them disagree.
            s_maps.AddDefaultDescription(s_name_ContinuitySizeRange, Msg.S(
                Str.Restricts_the_size_along_the_R0_minus_direction_for_which_dimension_discontinuities_are_of_interest_For_.example_one_may_allow_discontinuities_that_are_short_along_the_R0_minus_axis_even_though_they_may_be_.long_along_the_R1_minus_axis_such_as_a_thin_but_long_protrusion_.Dflt,
                Msg.Symbol(Str.DIRECTION_S_.Dflt),  // {0}
                Msg.Symbol(Str.DIRECTION_F_.Dflt)));// {1}

            // The SPC description is assembled from four pieces: the first sentence, two line
            // breaks that leave a blank line, and a second sentence formatted with the SPC graphs
            // label.
            RecursiveMsgList noti = new RecursiveMsgList();
            noti.Add(new IMsg[] {
                Msg.S(Str.Records_statistics_of_the_selected_values_for_SPC_Graphing_.Dflt) } );
            noti.Add(new IMsg[]{SpacingMsg.NewLine});
            noti.Add(new IMsg[]{SpacingMsg.NewLine});
            noti.Add(new IMsg[]{
                Msg.S(Str.The_statistics_can_be_displayed_using_the_R0_button_in_the_Single_Sensor_View_.Dflt,
                    Str.SPC_Graphs.Dflt)
                });
            s_maps.AddDefaultDescription(s_name_RecordSPC, noti);

            s_maps.sortingKeyFromName.Add(s_name_ContinuitySizeRange, 1000); // Moves to bottom of property context menu

            DisplayableParameter.ShowStates defaultShow = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_ContinuitySizeRange, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_RecordSPC, defaultShow);

            // s_name_Nominal is not declared in this class, so it comes from the base companion.
            // Adding it here keeps the inherited Nominal property out of view for the continuity
            // test.
            s_maps.neverShow.Add(s_name_Nominal);

            // Each of the three RecordSPC_MinMax values (Min, Max, All) maps to a two-element
            // StringInfo array. The first element holds the localized label and the second is left
            // null.
            var stringsForRecordSPC_MinMax = new Dictionary<Enum, StringInfo[]>();
            stringsForRecordSPC_MinMax.Add(RecordSPC_MinMax.Min, new StringInfo[]{new StringInfo(
                Msg.F(
                Str.Continuity_Lo.Measurement)), null });
            stringsForRecordSPC_MinMax.Add(RecordSPC_MinMax.Max, new StringInfo[]{new StringInfo(
                Msg.F(
                    Str.Continuity_Hi.Measurement)), null });
            stringsForRecordSPC_MinMax.Add(RecordSPC_MinMax.All, new StringInfo[]{new StringInfo(
                Msg.F(
                Str.Cont_Lo_and_Hi.Measurement)), null });
            s_maps.AddEnumDefaults(s_name_RecordSPC, typeof(RecordSPC_MinMax), stringsForRecordSPC_MinMax);

            // Initialize reflection of properties used in this class
            var tam = new CompanionBase.TypeAndMaps(s_describesType, s_maps);
            // Only the two new properties are resolved by reflection; inherited ones are not
            // looked up here.
            MakePropInfo(tam, s_name_ContinuitySizeRange, ref s_propContinuitySizeRange);
            MakePropInfo(tam, s_name_RecordSPC, ref s_propRecordSPC);

            s_maps.childCompanionByName.Add(s_name_ContinuitySizeRange, s_companion_ContinuitySizeRange);

            // Dependencies on inner companions
            s_maps.AddFromBase(s_companion_common._BaseMaps);
            // The base class's table has to be named by type here because the local s_maps hides
            // it. Merge order is the common companion, then the base class, then the size-range
            // child.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);
            s_maps.AddFromChild(s_name_ContinuitySizeRange, s_companion_ContinuitySizeRange);

            // Transfer entries from reference map to property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Built last, so the inverse also covers any reference names that the three merges
                // above added.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
    }

    /// <summary>
    /// Companion for ContinuitySizeRange that describes only the object itself and borrows its
    /// property tables from an IRetroSpecProvider companion created for that type. s_describesType
    /// must stay declared before that companion, because initializers run in textual order.
    /// </summary>
    class Companion_MeasurementDimension_ContinuitySizeRange : ParameterCompanionBase
    {
        const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        private static readonly Type s_describesType = typeof(ContinuitySizeRange);
        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        // Inner Companions
        private static readonly Companion_IRetroSpecProvider s_companion_IRetroSpecProvider =
            new Companion_IRetroSpecProvider(s_describesType);
        
        static Companion_MeasurementDimension_ContinuitySizeRange()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Continuity_Size.Measurement);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Msg.S(
                Str.Restricts_the_size_along_the_R0_minus_direction_for_which_dimension_discontinuities_are_of_interest_For_.example_one_may_allow_discontinuities_that_are_short_along_the_R0_minus_axis_even_though_they_may_be_.long_along_the_R1_minus_axis_such_as_a_thin_but_long_protrusion_.Dflt,
                Msg.Symbol(Str.DIRECTION_S_.Dflt), // {0}
                Msg.Symbol(Str.DIRECTION_F_.Dflt))); // {1}
            
            DisplayableParameter.ShowStates defaultShow = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultShow);

            // Dependencies on inner companions
            s_maps.AddFromBase(s_companion_IRetroSpecProvider._BaseMaps);

            // Transfer entries from reference map to property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Runs after AddFromBase, so the reverse lookup includes whatever the merge put
                // into referenceNameFromPropertyName.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
    }
}
