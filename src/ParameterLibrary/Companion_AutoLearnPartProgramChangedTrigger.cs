/*
 * Describes the two properties of an AutoLearnPartProgramChangedTrigger, Enabled and Target, for
 * the parameter editor. The static constructor fills the shared static s_maps once with reference
 * names, localized texts, sort order, Target's enum defaults and default visibility. It merges in
 * no child companion and finishes by building the reverse map from reference name to property
 * name, all of which the base class reads through _Maps.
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
    /// All state is static, so every instance shares the one maps object returned by _Maps.
    /// </summary>
    internal class Companion_AutoLearnPartProgramChangedTrigger : ParameterCompanionBase
    {
        // static members.

        #region (static) PropertyInfo Fields

        static readonly PropertyInfo s_propEnabled;
        /// <summary>
        /// MakePropInfo fills these readonly fields through ref, which C# allows only inside the
        /// static constructor.
        /// </summary>
        static readonly PropertyInfo s_propTarget;

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion (static) PropertyInfo Fields

        #region Member Constants

        /// <summary>
        /// The empty name keys the object as a whole, so it has a reference name, display name,
        /// description and visibility but no sort key or PropertyInfo.
        /// </summary>
        const string s_name_INSTANCE = "";

        public const string s_name_Enabled = "_Enabled";
        public const string s_name_Target = "_Target";

        #endregion

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        // (overriden) CompanionBase.DescribesType
        static readonly Type s_describesType = typeof(AutoLearnPartProgramChangedTrigger);
        public override Type DescribesType { get { return s_describesType; } }

        // Child companions.
        static readonly LimitedNumber_Companion s_companion_PartProgramChanged = new LimitedNumber_Companion();

        // Static constructor.
        static Companion_AutoLearnPartProgramChangedTrigger()
        {
            // Fill the various maps.

            // Reference names can not be changed over time (because they are localized and there won't be any matching translations for the opID).

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_Enabled, "Enabled");
            s_maps.referenceNameFromPropertyName.Add(s_name_Target, "Target");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "[UNDEFINED NAME]");
            s_maps.AddDefaultDisplayName(s_name_Enabled, Str.Part_Program_Changed_Trigger.AutoLearn);
            s_maps.AddDefaultDisplayName(s_name_Target, Str.Target.AutoLearnTrigger);

            // Keys follow call order: Enabled 1, Target 2.
            int c = 1;
            s_maps.sortingKeyFromName.Add(s_name_Enabled, c++);
            s_maps.sortingKeyFromName.Add(s_name_Target, c++);

            // The object-level entry repeats the Enabled description.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_auto_minus_learn_triggered_when_the_part_program_was_changed_.Dflt);
            s_maps.AddDefaultDescription(s_name_Enabled, Str.Enable_auto_minus_learn_triggered_when_the_part_program_was_changed_.Dflt);
            s_maps.AddDefaultDescription(s_name_Target, Str.Specifies_on_which_inspections_auto_minus_learn_will_be_triggered_.Dflt);

            s_maps.AddEnumDefaults(s_name_Target, typeof(RemoteClassLib.AutoLearnTriggerTarget));


            const ParameterLib.DisplayableParameter.ShowStates H = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            const ParameterLib.DisplayableParameter.ShowStates S = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;

            // Target is only offered in initial setup (S), while the object and Enabled use H.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, H); 
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Enabled, H);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Target, S);

            // Fill some lists, etc.

            var tam = new CompanionBase.TypeAndMaps(s_describesType, s_maps);

            CompanionBase.MakePropInfo(tam, s_name_Enabled, ref s_propEnabled);
            CompanionBase.MakePropInfo(tam, s_name_Target, ref s_propTarget);
            // Enabled is the enable parent and the only property that asks for a visibility
            // refresh when modified.
            s_maps.isEnableParentProperty.Add(s_name_Enabled);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_Enabled);

            // Build the reverseReferenceMap
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                // Each reference name becomes a key, so the names added above must all differ.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
    }
}
