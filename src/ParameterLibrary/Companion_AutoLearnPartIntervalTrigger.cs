/*
 * Describes the properties of an AutoLearnPartIntervalElapsedTrigger for the parameter editor. The
 * static constructor fills the shared static s_maps once with reference names, localized texts,
 * sort order, enum defaults and default visibility. The part interval setting is handed to a
 * LimitedNumber_Companion, which is registered as a child and merged in, and the reverse
 * reference-name map is built last. The base class reaches the maps through _Maps, and since no
 * visibility rule is overridden, every property follows the base rules.
 */
namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using ParameterLib;
    using Selmerix.Localization;
    using System;
    using System.Reflection;

    /// <summary>
    /// The maps are static and _Maps returns the same object for every instance, so all instances
    /// share them.
    /// </summary>
    internal class Companion_AutoLearnPartIntervalTrigger : ParameterCompanionBase
    {
        // static members.

        #region (static) PropertyInfo Fields

        static readonly PropertyInfo s_propEnabled;
        /// <summary>
        /// MakePropInfo assigns these readonly fields through ref, which C# allows only inside the
        /// static constructor.
        /// </summary>
        static readonly PropertyInfo s_propMode;
        static readonly PropertyInfo s_propTarget;
        static readonly PropertyInfo s_propPartInterval;

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion (static) PropertyInfo Fields

        #region Member Constants

        const string s_name_INSTANCE = "";

        public const string s_name_Enabled = "_Enabled";
        public const string s_name_Mode = "_Mode";
        public const string s_name_Target = "_Target";
        /// <summary>
        /// The property name carries a Log10 suffix but its reference name "Part Interval" does
        /// not; every map is keyed by this property name.
        /// </summary>
        public const string s_name_PartInterval = "_PartIntervalLog10";

        #endregion

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        // (overriden) CompanionBase.DescribesType
        static readonly Type s_describesType = typeof(AutoLearnPartIntervalElapsedTrigger);
        /// <summary>
        /// This initializer runs before the static constructor body, which needs the type to build
        /// its TypeAndMaps.
        /// </summary>
        public override Type DescribesType { get { return s_describesType; } }

        // Child companions.
        static readonly LimitedNumber_Companion s_companion_partInterval = new LimitedNumber_Companion();

        // Static constructor.
        static Companion_AutoLearnPartIntervalTrigger()
        {
            // Fill the various maps.

            // Reference names can not be changed over time (because they are localized and there won't be any matching translations for the opID).

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_Enabled, "Enabled");
            s_maps.referenceNameFromPropertyName.Add(s_name_Mode, "Mode");
            s_maps.referenceNameFromPropertyName.Add(s_name_Target, "Target");
            s_maps.referenceNameFromPropertyName.Add(s_name_PartInterval, "Part Interval");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "[UNDEFINED NAME]");
            s_maps.AddDefaultDisplayName(s_name_Enabled, Str.Part_Interval_Trigger.AutoLearn);
            s_maps.AddDefaultDisplayName(s_name_Mode, Str.Mode.AutoLearnParameter);
            s_maps.AddDefaultDisplayName(s_name_Target, Str.Target.AutoLearnTrigger);
            s_maps.AddDefaultDisplayName(s_name_PartInterval, Str.Part_Interval.Dflt);

            // Keys follow call order: Enabled 1, PartInterval 2, Mode 3, Target 4, so the interval
            // sorts right after Enabled.
            int c = 1;
            s_maps.sortingKeyFromName.Add(s_name_Enabled, c++);
            s_maps.sortingKeyFromName.Add(s_name_PartInterval, c++);
            s_maps.sortingKeyFromName.Add(s_name_Mode, c++);
            s_maps.sortingKeyFromName.Add(s_name_Target, c++);

            // The object-level entry and Enabled share one description.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_auto_minus_learn_triggered_when_a_defined_interval_of_inspected_parts_has_elapsed_.Dflt);
            s_maps.AddDefaultDescription(s_name_Enabled, Str.Enable_auto_minus_learn_triggered_when_a_defined_interval_of_inspected_parts_has_elapsed_.Dflt);
            s_maps.AddDefaultDescription(s_name_Mode, Str.Specifies_how_to_learn_after_a_trigger_.Dflt);
            s_maps.AddDefaultDescription(s_name_Target, Str.Specifies_on_which_inspections_auto_minus_learn_will_be_triggered_.Dflt);
            s_maps.AddDefaultDescription(s_name_PartInterval, Str.Specifies_the_number_of_inspected_parts_since_the_last_auto_minus_learn_that_the_auto_minus_learn_will_.be_triggered_again_.Dflt);

            s_maps.AddEnumDefaults(s_name_Mode, typeof(RemoteClassLib.AutoLearnMode));
            s_maps.AddEnumDefaults(s_name_Target, typeof(RemoteClassLib.AutoLearnTriggerTarget));

            // Mode gets S here, so it is offered in initial setup rather than hidden; no hide
            // alias is needed.
            const ParameterLib.DisplayableParameter.ShowStates H = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            const ParameterLib.DisplayableParameter.ShowStates S = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;

            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, H); // blank means the property itself
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Enabled, H);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Mode, S);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Target, S);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_PartInterval, H);

            // Fill some lists, etc.

            var tam = new CompanionBase.TypeAndMaps(s_describesType, s_maps);

            CompanionBase.MakePropInfo(tam, s_name_Enabled, ref s_propEnabled);
            CompanionBase.MakePropInfo(tam, s_name_Mode, ref s_propMode);
            CompanionBase.MakePropInfo(tam, s_name_Target, ref s_propTarget);
            CompanionBase.MakePropInfo(tam, s_name_PartInterval, ref s_propPartInterval);

            // Only Enabled requests a visibility refresh, as no visibility rule in this class
            // reads another property's value.
            s_maps.isEnableParentProperty.Add(s_name_Enabled);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_Enabled);


            // Add children.
            s_maps.childCompanionByName.Add(s_name_PartInterval, s_companion_partInterval);

            // Add its properties to me
            s_maps.AddFromChild(s_name_PartInterval, s_companion_partInterval);

            // Build the reverseReferenceMap
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                // Reference names become keys here, so they must be distinct; the loop follows
                // AddFromChild so it sees whatever entries that call added.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
    }
}
