/*
 * Describes the properties of an AutoLearnNoPartsSeenTrigger for the parameter editor. The static
 * constructor writes everything once into the shared static s_maps: reference names, localized
 * display names and descriptions, sort order, enum defaults and default visibility. The Minutes
 * setting is handed to a LimitedNumber_Companion child, whose entries are merged in, and the
 * reverse reference-name map is built last. The base class reads all of this through _Maps, and
 * CanShowByNormalRules only ties the part-change-detection setting's visibility to the current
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
    /// All state lives in static fields and _Maps returns the same object for every instance, so
    /// every instance shares one set of maps.
    /// </summary>
    internal class Companion_AutoLearnNoPartsSeenTrigger : ParameterCompanionBase
    {
        // static members.

        #region (static) PropertyInfo Fields

        static readonly PropertyInfo s_propEnabled;
        /// <summary>
        /// These readonly fields are assigned by MakePropInfo through ref, which C# permits for
        /// static readonly fields only inside the static constructor, so those calls cannot be
        /// moved out of it.
        /// </summary>
        static readonly PropertyInfo s_propMode;
        static readonly PropertyInfo s_propDetectPartChangeMode;
        static readonly PropertyInfo s_propTarget;
        static readonly PropertyInfo s_propMinutes;

        /// <summary>
        /// Field initializers run before the static constructor body, so this object and
        /// s_describesType already exist when the body starts filling the maps.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion (static) PropertyInfo Fields

        #region Member Constants

        /// <summary>
        /// The empty name keys the described object as a whole; it gets a reference name, display
        /// name, description and visibility rule but no sort key and no PropertyInfo.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// These names are the keys of every map below and the names handed to MakePropInfo; being
        /// public const, they can be used outside this class.
        /// </summary>
        public const string s_name_Enabled = "_Enabled";
        public const string s_name_Mode = "_Mode";
        public const string s_name_DetectPartChangeMode = "_DetectPartChangeMode";
        public const string s_name_Target = "_Target";
        public const string s_name_Minutes = "_Minutes";

        #endregion

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        // (overriden) CompanionBase.DescribesType
        static readonly Type s_describesType = typeof(AutoLearnNoPartsSeenTrigger);
        public override Type DescribesType { get { return s_describesType; } }

        // Child companions.
        static readonly LimitedNumber_Companion s_companion_minutes = new LimitedNumber_Companion();

        // Static constructor.
        static Companion_AutoLearnNoPartsSeenTrigger()
        {
            // Fill the various maps.

            // Reference names can not be changed over time (because they are localized and there won't be any matching translations for the opID).

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_Enabled, "Enabled");
            s_maps.referenceNameFromPropertyName.Add(s_name_Mode, "Mode");
            s_maps.referenceNameFromPropertyName.Add(s_name_DetectPartChangeMode, "When part did not change:");
            s_maps.referenceNameFromPropertyName.Add(s_name_Target, "Target");
            s_maps.referenceNameFromPropertyName.Add(s_name_Minutes, "Minutes");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "[UNDEFINED NAME]");
            s_maps.AddDefaultDisplayName(s_name_Enabled, Str.No_Parts_Seen_Trigger.AutoLearn);
            s_maps.AddDefaultDisplayName(s_name_Mode, Str.Mode.AutoLearnParameter);
            s_maps.AddDefaultDisplayName(s_name_DetectPartChangeMode, Str.When_part_did_not_change_.AutoLearn);
            s_maps.AddDefaultDisplayName(s_name_Target, Str.Target.AutoLearnTrigger);
            s_maps.AddDefaultDisplayName(s_name_Minutes, Str.Minutes.TimeParameter);

            // Sort keys follow the order of these calls, not declaration order: Enabled 1, Minutes
            // 2, Mode 3, DetectPartChangeMode 4, Target 5, so Minutes sorts directly after
            // Enabled.
            int c = 1;
            s_maps.sortingKeyFromName.Add(s_name_Enabled, c++);
            s_maps.sortingKeyFromName.Add(s_name_Minutes, c++);
            s_maps.sortingKeyFromName.Add(s_name_Mode, c++);
            s_maps.sortingKeyFromName.Add(s_name_DetectPartChangeMode, c++);
            s_maps.sortingKeyFromName.Add(s_name_Target, c++);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_auto_minus_learn_triggered_when_there_was_no_part_flow_for_some_time_.Dflt);
            s_maps.AddDefaultDescription(s_name_Enabled, Str.Enable_auto_minus_learn_triggered_when_there_was_no_part_flow_for_some_time_.Dflt);
            s_maps.AddDefaultDescription(s_name_Mode, Str.Specifies_how_to_learn_after_a_trigger_.Dflt);
            s_maps.AddDefaultDescription(s_name_DetectPartChangeMode, Str.Specifies_how_to_learn_if_automatic_part_change_detection_decided_that_the_part_has_not_changed_.Dflt);
            s_maps.AddDefaultDescription(s_name_Target, Str.Specifies_on_which_inspections_auto_minus_learn_will_be_triggered_.Dflt);
            s_maps.AddDefaultDescription(s_name_Minutes, Str.Specifies_the_time_in_minutes_after_which_auto_minus_learn_will_be_triggered_if_no_parts_have_been_seen_.during_that_time_.Dflt);

            // Only the three enum-valued settings get enum defaults; Enabled and Minutes get none.
            s_maps.AddEnumDefaults(s_name_Mode, typeof(RemoteClassLib.AutoLearnMode));
            s_maps.AddEnumDefaults(s_name_DetectPartChangeMode, typeof(AutoLearnDetectPartChangeMode));
            s_maps.AddEnumDefaults(s_name_Target, typeof(RemoteClassLib.AutoLearnTriggerTarget));

            const ParameterLib.DisplayableParameter.ShowStates H = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            const ParameterLib.DisplayableParameter.ShowStates S = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
            const ParameterLib.DisplayableParameter.ShowStates X = ParameterLib.DisplayableParameter.ShowStates.HideParameter;

            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, H); // blank means the property itself
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Enabled, H);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Mode, X); // always hide to force default
            s_maps.defaultVisibilityRuleFromName.Add(s_name_DetectPartChangeMode, X); // always hide to force default
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Target, S);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Minutes, H);

            // Fill some lists, etc.

            var tam = new CompanionBase.TypeAndMaps(s_describesType, s_maps);

            CompanionBase.MakePropInfo(tam, s_name_Enabled, ref s_propEnabled);
            CompanionBase.MakePropInfo(tam, s_name_Mode, ref s_propMode);
            CompanionBase.MakePropInfo(tam, s_name_DetectPartChangeMode, ref s_propDetectPartChangeMode);
            CompanionBase.MakePropInfo(tam, s_name_Target, ref s_propTarget);
            CompanionBase.MakePropInfo(tam, s_name_Minutes, ref s_propMinutes);

            // Mode must request a visibility refresh because CanShowByNormalRules reads _Mode to
            // decide whether DetectPartChangeMode is shown.
            s_maps.isEnableParentProperty.Add(s_name_Enabled);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_Enabled);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_Mode);

            // Add children.

            s_maps.childCompanionByName.Add(s_name_Minutes, s_companion_minutes);

            // Add its properties to me
            s_maps.AddFromChild(s_name_Minutes, s_companion_minutes);

            // Build the reverseReferenceMap
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                // Each reference name becomes a key here, so reference names must be distinct;
                // running after AddFromChild lets the loop cover any entries that call added.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        // (overriden) CompanionBase.CanShowByNormalRules()
        public override bool CanShowByNormalRules(CompanionBase.Context context, string propertyNamePath)
        {
            // By default just use the default rules except for the part change detection mode
            if (propertyNamePath == s_name_DetectPartChangeMode)
            {
                // The cast uses as, so an owner of another type yields null and falls through to
                // the base rules.
                var o = context._Owner as AutoLearnNoPartsSeenTrigger;

                // For this owner the setting shows only under LearnNextAcceptedPart,
                // FlagNextPartForLaterLearn or ParameterQueueAcceptedFlaggedParts; any other mode
                // returns false, and the base rules are skipped either way.
                if (o != null) return o._Mode == RemoteClassLib.AutoLearnMode.LearnNextAcceptedPart
                      || o._Mode == RemoteClassLib.AutoLearnMode.FlagNextPartForLaterLearn
                      || o._Mode == RemoteClassLib.AutoLearnMode.ParameterQueueAcceptedFlaggedParts;
            }
            // Every other property path, and DetectPartChangeMode with a non-matching owner, is
            // decided by the base class.
            return base.CanShowByNormalRules(context, propertyNamePath);
        }
    }
}
