/*
 * Builds, once per type, the static metadata tables that describe a measurement dimension's
 * editable properties: for each property name, its reference name, default display name,
 * description, sort position, visibility rule and change-log membership. The companion for
 * MeasurementDimension registers seven nested companions as children and merges their tables into
 * its own through AddFromChild. The companion for MeasurementNominal instead takes its tables from
 * an inner IRetroSpecProvider companion through AddFromBase. All of this happens in static
 * constructors, and static field initializers run first, so every nested companion already exists
 * when its tables are merged. Each constructor ends by inverting the reference-name map into a
 * property-name lookup.
 */
using PropertyDescriptionCompanion;
using System;
using System.Linq;
using Misc.PropertyDescriptionCompanion;
using System.Reflection;
using InspectionManagerLib;
using InspectionManagerLib.Algorithms;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// Metadata companion for MeasurementDimension. Instances hold no state of their own: _Maps and
    /// DescribesType both return static fields that every instance shares.
    /// </summary>
    class Companion_MeasurementDimension : ParameterCompanionBase
    {
        /// <summary>
        /// Key for the entry that describes the dimension object itself rather than one of its
        /// properties; every map below that lists INSTANCE uses this key.
        /// </summary>
        const string s_name_INSTANCE = "";
        /// <summary>
        /// These property-name constants are the keys for every map filled in the static
        /// constructor. They are also passed to MakePropInfo together with the described type, so
        /// they must line up with what that lookup expects.
        /// </summary>
        public const string s_name_Enabled = "_Enabled";
        public const string s_name_Units = "_Units";
        public const string s_name_CalibrateScale = "_CalibrateScale";
        public const string s_name_MeasuredDistance = "_MeasuredDistance";
        public const string s_name_Nominal = "_Nominal";
        public const string s_name_MinMax = "_MinMax";
        public const string s_name_Average = "_Average";
        public const string s_name_Continuity = "_Continuity";
        public const string s_name_Range = "_Range";

        /// <summary>
        /// Reflection handles filled by MakePropInfo in the static constructor. C# allows a static
        /// readonly field to be passed by ref only inside that constructor, so those calls cannot
        /// move elsewhere.
        /// </summary>
        private static readonly PropertyInfo s_propEnabled;
        private static readonly PropertyInfo s_propUnits;
        private static readonly PropertyInfo s_propCalibrateScale;
        private static readonly PropertyInfo s_propMeasuredDistance;
        private static readonly PropertyInfo s_propNominal;
        private static readonly PropertyInfo s_propMinMax;
        private static readonly PropertyInfo s_propAverage;
        private static readonly PropertyInfo s_propContinuity;
        private static readonly PropertyInfo s_propRange;

        /// <summary>
        /// One table set shared by all instances. It is fully populated before _Maps can be read,
        /// because the static constructor runs before any instance is created or any static member
        /// is used.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Cached once, so the TypeAndMaps built in the constructor and the DescribesType override
        /// report the same type.
        /// </summary>
        private static readonly Type s_describesType = typeof(MeasurementDimension);
        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        // Inner Companions
        private static readonly Companion_MeasurementTestMinMax s_companion_MinMax = 
            new Companion_MeasurementTestMinMax();
        /// <summary>
        /// Each nested companion is created by a static field initializer. Initializers run in
        /// textual order before the static constructor body, so all seven exist by the time
        /// childCompanionByName and AddFromChild receive them.
        /// </summary>
        private static readonly Companion_MeasurementTestAverage s_companion_Average =
            new Companion_MeasurementTestAverage();
        private static readonly Companion_MeasurementTestContinuity s_companion_Continuity =
            new Companion_MeasurementTestContinuity();
        private static readonly Companion_MeasurementTestRange s_companion_Range =
            new Companion_MeasurementTestRange();
        private static readonly Companion_MeasurementDimension_NominalValue s_companion_NominalValue =
            new Companion_MeasurementDimension_NominalValue();
        private static readonly PARCOMPANION_MeasurementCalibrationFactor s_companion_CalibrateScale =
            new PARCOMPANION_MeasurementCalibrationFactor();
        private static readonly PARCOMPANION_MeasurementMeasuredDistance s_companion_MeasuredDistance =
            new PARCOMPANION_MeasurementMeasuredDistance();

        /// <summary>
        /// Fills s_maps in a fixed sequence: own names and texts first, then reflection lookups,
        /// then child companions, and finally the reverse name lookup. The reverse lookup comes
        /// last so that it covers everything in referenceNameFromPropertyName at that point.
        /// </summary>
        static Companion_MeasurementDimension()
        {
            // Each property name maps to a reference name. The reverse map built at the end needs
            // these reference names to be distinct, since two property names sharing one would
            // collide there.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_Enabled, "Enabled");
            s_maps.referenceNameFromPropertyName.Add(s_name_Units, "Units");
            s_maps.referenceNameFromPropertyName.Add(s_name_CalibrateScale, "Calibration Factor");
            s_maps.referenceNameFromPropertyName.Add(s_name_MeasuredDistance, "Measured Distance");
            s_maps.referenceNameFromPropertyName.Add(s_name_Nominal, "Nominal");
            s_maps.referenceNameFromPropertyName.Add(s_name_MinMax, "Min/Max");
            s_maps.referenceNameFromPropertyName.Add(s_name_Average, "Average");
            s_maps.referenceNameFromPropertyName.Add(s_name_Continuity, "Continuity");
            s_maps.referenceNameFromPropertyName.Add(s_name_Range, "Range");
            
            // Default display names come from localized string entries, except for INSTANCE and
            // Enabled, which are given literal text instead.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                "");
            s_maps.AddDefaultDisplayName(s_name_Enabled,
                "");
            s_maps.AddDefaultDisplayName(s_name_Units,
                Str.Units.Dflt);
            s_maps.AddDefaultDisplayName(s_name_CalibrateScale,
                Str.Calibration_Factor.Dflt);
            s_maps.AddDefaultDisplayName(s_name_MeasuredDistance,
                Str.Measured_Distance.Dflt);
            // Nominal and the four test entries use a context-specific string from their entry
            // rather than its Dflt text.
            s_maps.AddDefaultDisplayName(s_name_Nominal,
                Str.Nominal.ToleranceLimits);
            s_maps.AddDefaultDisplayName(s_name_MinMax,
                Str.Min_Max.Statistics);
            s_maps.AddDefaultDisplayName(s_name_Average,
                Str.Average.Measurement);
            s_maps.AddDefaultDisplayName(s_name_Continuity,
                Str.Continuity.Measurement);
            s_maps.AddDefaultDisplayName(s_name_Range,
                Str.Range.Measurement);


            // Only the seven names below get a sort key; INSTANCE, Enabled and Nominal get none.
            // Keys rise from 1 in listing order: MinMax 1, Average 2, Range 3, Continuity 4, Units
            // 5, CalibrateScale 6, MeasuredDistance 7. Range therefore sorts before Continuity
            // even though it is declared after it.
            int sortIndex = 1;
            s_maps.sortingKeyFromName.Add(s_name_MinMax, sortIndex++);
            s_maps.sortingKeyFromName.Add(s_name_Average, sortIndex++);
            s_maps.sortingKeyFromName.Add(s_name_Range, sortIndex++);
            s_maps.sortingKeyFromName.Add(s_name_Continuity, sortIndex++);
            s_maps.sortingKeyFromName.Add(s_name_Units, sortIndex++);
            s_maps.sortingKeyFromName.Add(s_name_CalibrateScale, sortIndex++);
            s_maps.sortingKeyFromName.Add(s_name_MeasuredDistance, sortIndex++);
            
            // Descriptions parallel the display names: every name receives one, with literal text
            // for Enabled and Nominal and localized entries for the rest.
            s_maps.AddDefaultDescription(s_name_INSTANCE, 
                Str.Measures_this_dimension.Dflt);
            s_maps.AddDefaultDescription(s_name_Enabled,
                "");
            s_maps.AddDefaultDescription(s_name_Units,
                Str.Specifies_in_which_units_the_values_are_displayed_.Dflt);
            s_maps.AddDefaultDescription(s_name_CalibrateScale,
                Str.Specifies_an_additional_scale_factor_to_apply_to_the_values_.Dflt);
            s_maps.AddDefaultDescription(s_name_MeasuredDistance,
                Str.Specifies_the_measured_distance_for_calibration_A_value_of_minus_1_indicates_not_used_.Dflt);
            s_maps.AddDefaultDescription(s_name_Nominal,
                "");
            s_maps.AddDefaultDescription(s_name_MinMax,
                Str.Specifies_the_min_and_max_deviation_from_the_nominal_value_of_the_dimension_before_failing_.Dflt);
            s_maps.AddDefaultDescription(s_name_Average,
                Str.Specifies_the_max_allowed_deviation_from_the_nominal_value_of_the_dimension_the_average_can_have_.Dflt);
            s_maps.AddDefaultDescription(s_name_Continuity,
                Str.Compares_the_measured_dimension_of_adjacent_segments_with_each_other_and_determines_a_value_that_indicates_.how_close_the_shape_is_to_the_ideal_for_example_how_round_a_ring_is_.Dflt);
            s_maps.AddDefaultDescription(s_name_Range,
                Str.Specifies_the_max_allowed_difference_between_smallest_and_largest_measured_size_.Dflt);

            // All ten names, INSTANCE included, get the same ShowParameter default, so none of
            // them starts hidden by a visibility rule set here.
            DisplayableParameter.ShowStates defaultShow = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Enabled, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Units, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_CalibrateScale, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_MeasuredDistance, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Nominal, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_MinMax, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Average, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Continuity, defaultShow);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Range, defaultShow);

            // Every property except INSTANCE is recorded in the change log when it changes.
            s_maps.showInChangeLog.Add(s_name_Enabled);
            s_maps.showInChangeLog.Add(s_name_Units);
            s_maps.showInChangeLog.Add(s_name_CalibrateScale);
            s_maps.showInChangeLog.Add(s_name_MeasuredDistance);
            s_maps.showInChangeLog.Add(s_name_Nominal);
            s_maps.showInChangeLog.Add(s_name_MinMax);
            s_maps.showInChangeLog.Add(s_name_Average);
            s_maps.showInChangeLog.Add(s_name_Continuity);
            s_maps.showInChangeLog.Add(s_name_Range);
                        
            // Enabled is marked as its parent's enabling property, is hidden from the view root
            // through the INSTANCE rule below, and is the only name flagged for a visibility
            // refresh when modified.
            s_maps.isEnableParentProperty.Add(s_name_Enabled);

            // INSTANCE is the only entry placed at the view root, and it uses an empty message
            // from Msg.F_Empty.
            s_maps.isPropertyAtViewRoot.Add(s_name_INSTANCE, new ViewRootInfo(s_name_INSTANCE, Msg.F_Empty()));

            // Initialize reflection of properties used in this class
            var tam = new CompanionBase.TypeAndMaps(s_describesType, s_maps);
            // Each call resolves one property of MeasurementDimension by name through tam.
            // INSTANCE gets no lookup because it names the object itself.
            MakePropInfo(tam, s_name_Enabled, ref s_propEnabled);
            MakePropInfo(tam, s_name_Units, ref s_propUnits);
            MakePropInfo(tam, s_name_CalibrateScale, ref s_propCalibrateScale);
            MakePropInfo(tam, s_name_MeasuredDistance, ref s_propMeasuredDistance);
            MakePropInfo(tam, s_name_Nominal, ref s_propNominal);
            MakePropInfo(tam, s_name_MinMax, ref s_propMinMax);
            MakePropInfo(tam, s_name_Average, ref s_propAverage);
            MakePropInfo(tam, s_name_Continuity, ref s_propContinuity);
            MakePropInfo(tam, s_name_Range, ref s_propRange);

            // Hide properties from showing on view root
            s_maps.hidesSiblingsPropertyByParentName.Add(s_name_INSTANCE, s_name_Enabled);

            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_Enabled);

            // Seven of the ten names have a child companion; INSTANCE, Enabled and Units are
            // described only by this class.
            s_maps.childCompanionByName.Add(s_name_MinMax, s_companion_MinMax);
            s_maps.childCompanionByName.Add(s_name_Average, s_companion_Average);
            s_maps.childCompanionByName.Add(s_name_Continuity, s_companion_Continuity);
            s_maps.childCompanionByName.Add(s_name_Range, s_companion_Range);
            s_maps.childCompanionByName.Add(s_name_Nominal, s_companion_NominalValue);
            s_maps.childCompanionByName.Add(s_name_CalibrateScale, s_companion_CalibrateScale);
            s_maps.childCompanionByName.Add(s_name_MeasuredDistance, s_companion_MeasuredDistance);
            
            // Merges each child's tables under the matching property name, in the same order as
            // the registrations above. It runs before the reverse map is built, so any reference
            // names these merges add are included in it.
            s_maps.AddFromChild(s_name_MinMax, s_companion_MinMax);
            s_maps.AddFromChild(s_name_Average, s_companion_Average);
            s_maps.AddFromChild(s_name_Continuity, s_companion_Continuity);
            s_maps.AddFromChild(s_name_Range, s_companion_Range);
            s_maps.AddFromChild(s_name_Nominal, s_companion_NominalValue);
            s_maps.AddFromChild(s_name_CalibrateScale, s_companion_CalibrateScale);
            s_maps.AddFromChild(s_name_MeasuredDistance, s_companion_MeasuredDistance);

            // Transfer entries from reference map to property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Inverts the finished map so that a reference name can be resolved back to its
                // property name.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
    }

    /// <summary>
    /// Companion for MeasurementNominal that describes only the object itself. Its property tables
    /// come from the IRetroSpecProvider companion built for the same type.
    /// </summary>
    class Companion_MeasurementDimension_NominalValue : ParameterCompanionBase
    {
        const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Must stay declared above s_companion_IRetroSpecProvider. Initializers run in textual
        /// order, and that companion is constructed with this type.
        /// </summary>
        private static readonly Type s_describesType = typeof(MeasurementNominal);
        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        // Inner Companions
        private static readonly Companion_IRetroSpecProvider s_companion_IRetroSpecProvider =
            new Companion_IRetroSpecProvider(s_describesType);

        /// <summary>
        /// Sets the INSTANCE texts, reusing the Nominal display string that the dimension companion
        /// also uses, then merges the base tables and builds the reverse lookup last.
        /// </summary>
        static Companion_MeasurementDimension_NominalValue()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Nominal.ToleranceLimits);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_nominal_value_for_this_dimension.Dflt);

            DisplayableParameter.ShowStates defaultShow = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultShow);

            // Dependencies on inner companions
            s_maps.AddFromBase(s_companion_IRetroSpecProvider._BaseMaps);

            // Transfer entries from reference map to property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Runs after AddFromBase, so the reverse lookup also covers whatever that merge
                // put into referenceNameFromPropertyName.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }


    }
}
