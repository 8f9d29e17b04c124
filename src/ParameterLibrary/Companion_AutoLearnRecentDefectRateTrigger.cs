/*
 * Describes an AutoLearnRecentDefectRateTrigger's properties for the parameter editor. The static
 * constructor fills the shared static s_maps once with reference names, localized texts, sort
 * order, enum defaults and default visibility. LastN and MaxPercent are handed to their own
 * LimitedNumber_Companion children, whose entries are merged in, and the reverse reference-name
 * map is built last. The base class reads the maps through _Maps, and CanShowByNormalRules
 * overrides visibility only for the part-change-detection setting, which depends on the current
 * Mode.
 */
namespace ParameterLibrary
{
using RemoteClassLib;
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using ParameterLib;
    using Selmerix.Localization;
    using System;
    using System.Reflection;

    /// <summary>
    /// State is static and _Maps returns the same object for every instance, so all instances share
    /// one set of maps.
    /// </summary>
    internal class Companion_AutoLearnRecentDefectRateTrigger : ParameterCompanionBase
    {
        // static members.

        #region (static) PropertyInfo Fields

        static readonly PropertyInfo s_propEnabled;
        /// <summary>
        /// These readonly fields are set by MakePropInfo through ref, which C# permits only inside
        /// the static constructor.
        /// </summary>
        static readonly PropertyInfo s_propMode;
        static readonly PropertyInfo s_propDetectPartChangeMode;
        static readonly PropertyInfo s_propTarget;
        static readonly PropertyInfo s_propLastN;
        static readonly PropertyInfo s_propMaxPercent;

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion (static) PropertyInfo Fields

        #region Member Constants

        const string s_name_INSTANCE = "";

        public const string s_name_Enabled = "_Enabled";
        public const string s_name_Mode = "_Mode";
        public const string s_name_DetectPartChangeMode = "_DetectPartChangeMode";
        public const string s_name_Target = "_Target";
        public const string s_name_LastN = "_LastN";
        /// <summary>
        /// The property name has a Log10 suffix while its reference name "Max. Percent" does not;
        /// every map is keyed by the property name.
        /// </summary>
        public const string s_name_MaxPercent = "_MaxPercentLog10";

        #endregion

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        // (overriden) CompanionBase.DescribesType
        static readonly Type s_describesType = typeof(AutoLearnRecentDefectRateTrigger);
        public override Type DescribesType { get { return s_describesType; } }

        // Child companions.
        static readonly LimitedNumber_Companion s_companion_lastN = new LimitedNumber_Companion();
        /// <summary>
        /// Each numeric setting gets its own companion instance; field initializers create both
        /// before the static constructor body registers them.
        /// </summary>
        static readonly LimitedNumber_Companion s_companion_maxPercent = new LimitedNumber_Companion();

        // Static constructor.
        static Companion_AutoLearnRecentDefectRateTrigger()
        {
            // Fill the various maps.

            // Reference names can not be changed over time (because they are localized and there won't be any matching translations for the opID).

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_Enabled, "Enabled");
            s_maps.referenceNameFromPropertyName.Add(s_name_Mode, "Mode");
            s_maps.referenceNameFromPropertyName.Add(s_name_DetectPartChangeMode, "When part did not change:");
            s_maps.referenceNameFromPropertyName.Add(s_name_Target, "Target");
            s_maps.referenceNameFromPropertyName.Add(s_name_LastN, "Last N");
            s_maps.referenceNameFromPropertyName.Add(s_name_MaxPercent, "Max. Percent");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "[UNDEFINED NAME]");
            s_maps.AddDefaultDisplayName(s_name_Enabled, Str.Defect_Rate_Trigger.AutoLearn);
            s_maps.AddDefaultDisplayName(s_name_Mode, Str.Mode.AutoLearnParameter);
            s_maps.AddDefaultDisplayName(s_name_DetectPartChangeMode, Str.When_part_did_not_change_.AutoLearn);
            s_maps.AddDefaultDisplayName(s_name_Target, Str.Target.AutoLearnTrigger);
            s_maps.AddDefaultDisplayName(s_name_LastN, Str.Last_N.SidingSampleSize);
            s_maps.AddDefaultDisplayName(s_name_MaxPercent, Str.Max_Percent.DefectRate);

            // Keys follow call order: Enabled 1, LastN 2, MaxPercent 3, Mode 4,
            // DetectPartChangeMode 5, Target 6, so the two numeric settings come directly after
            // Enabled.
            int c = 1;
            s_maps.sortingKeyFromName.Add(s_name_Enabled, c++);
            s_maps.sortingKeyFromName.Add(s_name_LastN, c++);
            s_maps.sortingKeyFromName.Add(s_name_MaxPercent, c++);
            s_maps.sortingKeyFromName.Add(s_name_Mode, c++);
            s_maps.sortingKeyFromName.Add(s_name_DetectPartChangeMode, c++);
            s_maps.sortingKeyFromName.Add(s_name_Target, c++);

            // The object-level entry and Enabled share one description.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_auto_minus_learn_triggered_when_the_recent_defect_rate_exceeds_a_given_value_.Dflt);
            s_maps.AddDefaultDescription(s_name_Enabled, Str.Enable_auto_minus_learn_triggered_when_the_recent_defect_rate_exceeds_a_given_value_.Dflt);
            s_maps.AddDefaultDescription(s_name_Mode, Str.Specifies_how_to_learn_after_a_trigger_.Dflt);
            s_maps.AddDefaultDescription(s_name_DetectPartChangeMode, Str.Specifies_how_to_learn_if_automatic_part_change_detection_decided_that_the_part_has_not_changed_.Dflt);
            s_maps.AddDefaultDescription(s_name_Target, Str.Specifies_on_which_inspections_auto_minus_learn_will_be_triggered_.Dflt);
            s_maps.AddDefaultDescription(s_name_LastN, Str.Specifies_sliding_interval_over_which_to_determine_the_recent_defect_rate_.Dflt);
            s_maps.AddDefaultDescription(s_name_MaxPercent, Str.Specifies_the_recent_defect_rate_which_when_exceeded_will_trigger_auto_minus_learn_.Dflt);

            s_maps.AddEnumDefaults(s_name_Target, typeof(RemoteClassLib.AutoLearnTriggerTarget));
            s_maps.AddEnumDefaults(s_name_Mode, typeof(RemoteClassLib.AutoLearnMode));
            s_maps.AddEnumDefaults(s_name_DetectPartChangeMode, typeof(AutoLearnDetectPartChangeMode));

            // Here Mode gets S and is offered in initial setup, so DetectPartChangeMode is the
            // only entry given X.
            const ParameterLib.DisplayableParameter.ShowStates H = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            const ParameterLib.DisplayableParameter.ShowStates S = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
            const ParameterLib.DisplayableParameter.ShowStates X = ParameterLib.DisplayableParameter.ShowStates.HideParameter;

            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, H); // blank means the property itself
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Enabled, H);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Target, S);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Mode, S);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_DetectPartChangeMode, X); // always hide to force default
            // LastN is an initial-setup setting, while MaxPercent is shown normally.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_LastN, S);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_MaxPercent, H);

            // Fill some lists, etc.

            var tam = new CompanionBase.TypeAndMaps(s_describesType, s_maps);

            CompanionBase.MakePropInfo(tam, s_name_Enabled, ref s_propEnabled);
            CompanionBase.MakePropInfo(tam, s_name_Target, ref s_propTarget);
            CompanionBase.MakePropInfo(tam, s_name_Mode, ref s_propMode);
            CompanionBase.MakePropInfo(tam, s_name_DetectPartChangeMode, ref s_propDetectPartChangeMode);
            CompanionBase.MakePropInfo(tam, s_name_LastN, ref s_propLastN);
            CompanionBase.MakePropInfo(tam, s_name_MaxPercent, ref s_propMaxPercent);

            // Mode requests a visibility refresh because CanShowByNormalRules reads _Mode to
            // decide whether DetectPartChangeMode is shown.
            s_maps.isEnableParentProperty.Add(s_name_Enabled);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_Enabled);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_Mode);

            // Add children.

            s_maps.childCompanionByName.Add(s_name_LastN, s_companion_lastN);
            // Each child is registered under the property it describes before AddFromChild merges
            // its entries.
            s_maps.childCompanionByName.Add(s_name_MaxPercent, s_companion_maxPercent);

            // Add its properties to me
            s_maps.AddFromChild(s_name_LastN, s_companion_lastN);
            s_maps.AddFromChild(s_name_MaxPercent, s_companion_maxPercent);

            // Build the reverseReferenceMap
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                // Reference names become keys here, so they must be distinct; running last lets
                // the loop include anything AddFromChild added.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        // (overriden) CompanionBase.CanShowByNormalRules()
        public override bool CanShowByNormalRules(CompanionBase.Context context, string propertyNamePath)
        {
            // By default just use the default rules except for the part change detection mode
            if (propertyNamePath == s_name_DetectPartChangeMode)
            {
                // The as cast yields null for an owner of another type, which then falls through
                // to the base rules.
                var o = context._Owner as AutoLearnRecentDefectRateTrigger;

                // The setting shows only under LearnNextAcceptedPart, FlagNextPartForLaterLearn or
                // ParameterQueueAcceptedFlaggedParts; any other mode returns false without asking
                // the base rules.
                if (o != null) return o._Mode == RemoteClassLib.AutoLearnMode.LearnNextAcceptedPart
                      || o._Mode == RemoteClassLib.AutoLearnMode.FlagNextPartForLaterLearn
                      || o._Mode == RemoteClassLib.AutoLearnMode.ParameterQueueAcceptedFlaggedParts;
            }
            // All other property paths, and DetectPartChangeMode with a non-matching owner, use
            // the base class rules.
            return base.CanShowByNormalRules(context, propertyNamePath);
        }
    }
}
