/*
 * Describes the auto-learn settings type to the parameter display framework. A static constructor
 * fills one shared Maps object with reference names, localized display names, descriptions, sort
 * order, default visibility and child companions for each property, and registers this class for
 * AutoLearnSettings with the provider. Instances add only two switches that hide the extended I/O
 * trigger and its explicit-bit fields. CanShowByNormalRules checks those switches first, then a
 * sibling-enable rule, then the base rules. Display names for nested paths are handed to the child
 * companion that owns them.
 */
using System;
using System.Reflection;
using Selmerix.Localization;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary {
	/// <summary>
	/// Companion for AutoLearnSettings. All instances share the static maps, so the only
	/// per-instance state is the two extended I/O visibility flags.
	/// </summary>
	public class PARCOMPANION_AutoLearnSettings : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_AutoLearnSettings> {
		/// <summary>
		/// The instance entry gets a reference name, display name, description and visibility, but
		/// no sort key, PropertyInfo or child companion.
		/// </summary>
		const string s_name_INSTANCE = "";
		/// <summary>
		/// Property name keys. Each is used as a map key and as the first segment of nested paths
		/// such as "_XIOTrigger._Bits".
		/// </summary>
		public const string s_name_Enabled = "_Enabled";
		public const string s_name_PartCountToLearn = "_PartCountToLearn";
		public const string s_name_PartCountPerUpdate = "_PartCountPerUpdate";
		public const string s_name_MaxConsecutiveTramps = "_MaxConsecutiveTramps";
		public const string s_name_DetectPartChangeConfig = "_DetectPartChangeConfig";
		public const string s_name_XIOTrigger = "_XIOTrigger";
		public const string s_name_OperatorTrigger = "_OperatorTrigger";
		public const string s_name_ConsecutiveFailuresTrigger = "_ConsecutiveFailuresTrigger";
		public const string s_name_RecentDefectRateTrigger = "_RecentDefectRateTrigger";
		public const string s_name_PartIntervalElapsedTrigger = "_PartIntervalElapsedTrigger";
		public const string s_name_NoPartsSeenTrigger = "_NoPartsSeenTrigger";
		public const string s_name_PartProgramChangedTrigger = "_PartProgramChangedTrigger";

		/// <summary>
		/// One Maps instance shared by every companion of this type, filled once by the static
		/// constructor and returned through _Maps.
		/// </summary>
		static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
		static readonly Type s_describesType = typeof(AutoLearnSettings);
		/// <summary>
		/// Filled by MakePropInfo through ref in the static constructor, which C# permits for
		/// static readonly fields inside that constructor.
		/// </summary>
		static readonly PropertyInfo s_propEnabled;
		static readonly PropertyInfo s_propPartCountToLearn;
		static readonly PropertyInfo s_propPartCountPerUpdate;
		static readonly PropertyInfo s_propMaxConsecutiveTramps;
		static readonly PropertyInfo s_propDetectPartChangeConfig;
		static readonly PropertyInfo s_propXIOTrigger;
		static readonly PropertyInfo s_propOperatorTrigger;
		static readonly PropertyInfo s_propConsecutiveFailuresTrigger;
		static readonly PropertyInfo s_propRecentDefectRateTrigger;
		static readonly PropertyInfo s_propPartIntervalElapsedTrigger;
		static readonly PropertyInfo s_propNoPartsSeenTrigger;
		static readonly PropertyInfo s_propPartProgramChangedTrigger;

		/// <summary>
		/// Both default to true, so extended I/O parameters show unless a caller switches them off.
		/// </summary>
		bool m_showExtendedIOParameters = true;
		bool m_showExtendedIOExplicitBits = true;

		/// <summary>
		/// Child companions for nested setting objects. Each is registered under its property name,
		/// and its maps are merged in through AddFromChild.
		/// </summary>
		static readonly Companion_AutoLearnDetectPartChangeConfig s_companion_DetectPartChangeConfig = new Companion_AutoLearnDetectPartChangeConfig();
		static readonly Companion_AutoLearnXIOTrigger s_companion_XIOTrigger = new Companion_AutoLearnXIOTrigger();
		/// <summary>
		/// The three numeric settings each get their own LimitedNumber_Companion instance rather
		/// than sharing one.
		/// </summary>
		static readonly InspectionManagerLib.Limits.LimitedNumber_Companion s_companion_PartCountToLearn = new InspectionManagerLib.Limits.LimitedNumber_Companion();
		static readonly InspectionManagerLib.Limits.LimitedNumber_Companion s_companion_PartCountPerUpdate = new InspectionManagerLib.Limits.LimitedNumber_Companion();
		static readonly InspectionManagerLib.Limits.LimitedNumber_Companion s_companion_MaxConsecutiveTramps = new InspectionManagerLib.Limits.LimitedNumber_Companion();
		static readonly Companion_AutoLearnOperatorTrigger s_companion_OperatorTrigger = new Companion_AutoLearnOperatorTrigger();
		static readonly Companion_AutoLearnConsecutiveFailuresTrigger s_companion_ConsecutiveFailuresTrigger = new Companion_AutoLearnConsecutiveFailuresTrigger();
		static readonly Companion_AutoLearnRecentDefectRateTrigger s_companion_RecentDefectRateTrigger = new Companion_AutoLearnRecentDefectRateTrigger();
		static readonly Companion_AutoLearnPartIntervalTrigger s_companion_PartIntervalTrigger = new Companion_AutoLearnPartIntervalTrigger();
		static readonly Companion_AutoLearnNoPartsSeenTrigger s_companion_NoPartsSeenTrigger = new Companion_AutoLearnNoPartsSeenTrigger();
		static readonly Companion_AutoLearnPartProgramChangedTrigger s_companion_PartProgramChangedTrigger = new Companion_AutoLearnPartProgramChangedTrigger();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		public override Type DescribesType { get { return s_describesType; } }

		//============================================================================
		public PARCOMPANION_AutoLearnSettings(PropertyItem prop, bool isRoot) : base(prop, isRoot) {
		}

		//============================================================================
		public PARCOMPANION_AutoLearnSettings(CompanionBase src) : base(src) {
		}

		//============================================================================
		public PARCOMPANION_AutoLearnSettings() {
		}

		//============================================================================
		static PARCOMPANION_AutoLearnSettings() {
			// Registers this companion type as the describer of AutoLearnSettings with the
			// provider.
			Provider.RegisterDescribedType(typeof(AutoLearnSettings), typeof(PARCOMPANION_AutoLearnSettings));

			// Reference names are fixed labels that are inverted into
			// propertyNameFromReferenceName at the end, so two properties sharing one label would
			// collide there.
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.referenceNameFromPropertyName.Add(s_name_Enabled, "Enabled");
			s_maps.referenceNameFromPropertyName.Add(s_name_PartCountToLearn, "Part Count to Learn");
			s_maps.referenceNameFromPropertyName.Add(s_name_PartCountPerUpdate, "Part Count per Update");
			s_maps.referenceNameFromPropertyName.Add(s_name_MaxConsecutiveTramps, "Max. Consecutive Tramps");
			s_maps.referenceNameFromPropertyName.Add(s_name_DetectPartChangeConfig, "Detect Part Change Config");
			s_maps.referenceNameFromPropertyName.Add(s_name_XIOTrigger, "Extended I/O Trigger");
			s_maps.referenceNameFromPropertyName.Add(s_name_OperatorTrigger, "Operator Trigger");
			s_maps.referenceNameFromPropertyName.Add(s_name_ConsecutiveFailuresTrigger, "Consecutive Failures Trigger");
			s_maps.referenceNameFromPropertyName.Add(s_name_RecentDefectRateTrigger, "Recent Defect Rate Trigger");
			s_maps.referenceNameFromPropertyName.Add(s_name_PartIntervalElapsedTrigger, "Part Interval Trigger");
			s_maps.referenceNameFromPropertyName.Add(s_name_NoPartsSeenTrigger, "No Parts Seeen Trigger");
			s_maps.referenceNameFromPropertyName.Add(s_name_PartProgramChangedTrigger, "Part Program Changed Trigger");

			// Most display names come from the localization table. The part-count-per-update
			// entries use literal strings instead, here and in the descriptions.
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Enable_Auto_minus_Learn.Option);
			s_maps.AddDefaultDisplayName(s_name_Enabled, Str.Enable_Auto_minus_Learn.Option);
			s_maps.AddDefaultDisplayName(s_name_PartCountToLearn, Str.Part_Count_to_Learn.AutoLearn);
			s_maps.AddDefaultDisplayName(s_name_PartCountPerUpdate, "@Part Count per Update");
			s_maps.AddDefaultDisplayName(s_name_MaxConsecutiveTramps, Str.Max_Consecutive_Tramps.PartChangeDetect);
			s_maps.AddDefaultDisplayName(s_name_DetectPartChangeConfig, Str.Detect_Part_Change_Setup.AutoLearn);
			s_maps.AddDefaultDisplayName(s_name_XIOTrigger, Str.Extended_I_O_Trigger.AutoLearn);
			s_maps.AddDefaultDisplayName(s_name_OperatorTrigger, Str.Operator_Trigger.AutoLearn);
			s_maps.AddDefaultDisplayName(s_name_ConsecutiveFailuresTrigger, Str.Consecutive_Failures_Trigger.AutoLearn);
			s_maps.AddDefaultDisplayName(s_name_RecentDefectRateTrigger, Str.Defect_Rate_Trigger.AutoLearn);
			s_maps.AddDefaultDisplayName(s_name_PartIntervalElapsedTrigger, Str.Part_Interval_Trigger.AutoLearn);
			s_maps.AddDefaultDisplayName(s_name_NoPartsSeenTrigger, Str.No_Parts_Seen_Trigger.AutoLearn);
			s_maps.AddDefaultDisplayName(s_name_PartProgramChangedTrigger, Str.Part_Program_Changed_Trigger.AutoLearn);

			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enables_auto_minus_learn_on_this_inspection_.Dflt);
			s_maps.AddDefaultDescription(s_name_Enabled, Str.Enables_auto_minus_learn_on_this_inspection_.Dflt);
			s_maps.AddDefaultDescription(s_name_PartCountToLearn, Str.Auto_minus_learn_will_complete_after_it_has_learned_this_number_of_parts_after_the_trigger_.Dflt);
			s_maps.AddDefaultDescription(s_name_PartCountPerUpdate, "@The interval at which the updated histogram is applied to the run data.");
			s_maps.AddDefaultDescription(s_name_MaxConsecutiveTramps, Str.If_the_system_sees_more_than_this_number_of_consecutive_tramps_tramp_detection_will_be_disabled_for_the_.current_learn_session_This_value_applies_to_all_inspections_of_the_same_type_.Dflt);
			s_maps.AddDefaultDescription(s_name_DetectPartChangeConfig, Str.Configures_auto_minus_detection_of_part_change_when_the_corresponding_learn_mode_is_selected_.Dflt);
			s_maps.AddDefaultDescription(s_name_XIOTrigger, Str.Setup_triggering_auto_minus_learn_using_extended_i_o_input_.Dflt);
			s_maps.AddDefaultDescription(s_name_OperatorTrigger, Str.Setup_triggering_auto_minus_learn_when_invoked_by_an_operator_.Dflt);
			s_maps.AddDefaultDescription(s_name_ConsecutiveFailuresTrigger, Str.Setup_auto_minus_learn_triggered_by_consecutive_failures_.Dflt);
			s_maps.AddDefaultDescription(s_name_RecentDefectRateTrigger, Str.Setup_auto_minus_learn_triggered_when_the_recent_defect_rate_exceeds_a_given_value_.Dflt);
			s_maps.AddDefaultDescription(s_name_PartIntervalElapsedTrigger, Str.Setup_triggering_auto_minus_learn_every_given_number_of_inspected_parts_.Dflt);
			s_maps.AddDefaultDescription(s_name_NoPartsSeenTrigger, Str.Setup_triggering_auto_minus_learn_when_there_was_no_part_flow_for_a_while_.Dflt);
			s_maps.AddDefaultDescription(s_name_PartProgramChangedTrigger, Str.Setup_triggering_auto_minus_learn_when_the_part_program_selection_has_changed_.Dflt);

			// Sort keys run from 1 to 12 in the order added, with Enabled first and
			// PartProgramChangedTrigger last. Inserting a property in the middle shifts every key
			// after it.
			int sortingKey = 1;
			s_maps.sortingKeyFromName.Add(s_name_Enabled, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_PartCountToLearn, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_PartCountPerUpdate, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_MaxConsecutiveTramps, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_DetectPartChangeConfig, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_XIOTrigger, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_OperatorTrigger, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_ConsecutiveFailuresTrigger, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_RecentDefectRateTrigger, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_PartIntervalElapsedTrigger, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_NoPartsSeenTrigger, sortingKey++);
			s_maps.sortingKeyFromName.Add(s_name_PartProgramChangedTrigger, sortingKey++);

			// Short aliases for the three show states. PartCountPerUpdate and
			// DetectPartChangeConfig start hidden, MaxConsecutiveTramps and OperatorTrigger are
			// initial-setup parameters, and the rest are shown.
			const DisplayableParameter.ShowStates SP = DisplayableParameter.ShowStates.ShowParameter;
			const DisplayableParameter.ShowStates HP = DisplayableParameter.ShowStates.HideParameter;
			const DisplayableParameter.ShowStates ISP = DisplayableParameter.ShowStates.InitialSetupParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, SP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_Enabled, SP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_PartCountToLearn, SP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_PartCountPerUpdate, HP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_MaxConsecutiveTramps, ISP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_DetectPartChangeConfig, HP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_XIOTrigger, SP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_OperatorTrigger, ISP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_ConsecutiveFailuresTrigger, SP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_RecentDefectRateTrigger, SP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_PartIntervalElapsedTrigger, SP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_NoPartsSeenTrigger, SP);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_PartProgramChangedTrigger, SP);

			// Enabled is the only name placed in isEnableParentProperty for these settings.
			s_maps.isEnableParentProperty.Add(s_name_Enabled);

			// Each of the twelve properties gets its PropertyInfo resolved against
			// AutoLearnSettings through this type-and-maps pair; the instance entry does not.
			var maps = new CompanionBase.TypeAndMaps(s_describesType, s_maps);
			MakePropInfo(maps, s_name_DetectPartChangeConfig, ref s_propDetectPartChangeConfig);
			MakePropInfo(maps, s_name_XIOTrigger, ref s_propXIOTrigger);
			MakePropInfo(maps, s_name_Enabled, ref s_propEnabled);
			MakePropInfo(maps, s_name_PartCountToLearn, ref s_propPartCountToLearn);
			MakePropInfo(maps, s_name_PartCountPerUpdate, ref s_propPartCountPerUpdate);
			MakePropInfo(maps, s_name_MaxConsecutiveTramps, ref s_propMaxConsecutiveTramps);
			MakePropInfo(maps, s_name_OperatorTrigger, ref s_propOperatorTrigger);
			MakePropInfo(maps, s_name_ConsecutiveFailuresTrigger, ref s_propConsecutiveFailuresTrigger);
			MakePropInfo(maps, s_name_RecentDefectRateTrigger, ref s_propRecentDefectRateTrigger);
			MakePropInfo(maps, s_name_PartIntervalElapsedTrigger, ref s_propPartIntervalElapsedTrigger);
			MakePropInfo(maps, s_name_NoPartsSeenTrigger, ref s_propNoPartsSeenTrigger);
			MakePropInfo(maps, s_name_PartProgramChangedTrigger, ref s_propPartProgramChangedTrigger);

			// Every property except Enabled gets a child companion, eleven in all.
			s_maps.childCompanionByName.Add(s_name_DetectPartChangeConfig, s_companion_DetectPartChangeConfig);
			s_maps.childCompanionByName.Add(s_name_XIOTrigger, s_companion_XIOTrigger);
			s_maps.childCompanionByName.Add(s_name_PartCountToLearn, s_companion_PartCountToLearn);
			s_maps.childCompanionByName.Add(s_name_PartCountPerUpdate, s_companion_PartCountPerUpdate);
			s_maps.childCompanionByName.Add(s_name_MaxConsecutiveTramps, s_companion_MaxConsecutiveTramps);
			s_maps.childCompanionByName.Add(s_name_OperatorTrigger, s_companion_OperatorTrigger);
			s_maps.childCompanionByName.Add(s_name_ConsecutiveFailuresTrigger, s_companion_ConsecutiveFailuresTrigger);
			s_maps.childCompanionByName.Add(s_name_RecentDefectRateTrigger, s_companion_RecentDefectRateTrigger);
			s_maps.childCompanionByName.Add(s_name_PartIntervalElapsedTrigger, s_companion_PartIntervalTrigger);
			s_maps.childCompanionByName.Add(s_name_NoPartsSeenTrigger, s_companion_NoPartsSeenTrigger);
			s_maps.childCompanionByName.Add(s_name_PartProgramChangedTrigger, s_companion_PartProgramChangedTrigger);

			// The same eleven names are merged from their children only after all of them are
			// registered as child companions.
			s_maps.AddFromChild(s_name_DetectPartChangeConfig, s_companion_DetectPartChangeConfig);
			s_maps.AddFromChild(s_name_XIOTrigger, s_companion_XIOTrigger);
			s_maps.AddFromChild(s_name_PartCountToLearn, s_companion_PartCountToLearn);
			s_maps.AddFromChild(s_name_PartCountPerUpdate, s_companion_PartCountPerUpdate);
			s_maps.AddFromChild(s_name_MaxConsecutiveTramps, s_companion_MaxConsecutiveTramps);
			s_maps.AddFromChild(s_name_OperatorTrigger, s_companion_OperatorTrigger);
			s_maps.AddFromChild(s_name_ConsecutiveFailuresTrigger, s_companion_ConsecutiveFailuresTrigger);
			s_maps.AddFromChild(s_name_RecentDefectRateTrigger, s_companion_RecentDefectRateTrigger);
			s_maps.AddFromChild(s_name_PartIntervalElapsedTrigger, s_companion_PartIntervalTrigger);
			s_maps.AddFromChild(s_name_NoPartsSeenTrigger, s_companion_NoPartsSeenTrigger);
			s_maps.AddFromChild(s_name_PartProgramChangedTrigger, s_companion_PartProgramChangedTrigger);

			// The reverse lookup is built last, after every reference name is added, so it covers
			// all thirteen entries, including the instance entry.
			foreach (var map in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(map.Value, map.Key);
			}
		}

		//============================================================================
		public void ShowExtendedIOParameters(bool show) {
			// Per-instance flag read by CanShowByNormalRules; when false, the extended I/O trigger
			// entry is hidden.
			m_showExtendedIOParameters = show;
		}

		//============================================================================
		public void ShowExtendedIOExplicitBits(bool show) {
			// When false, only the _UseBits and _Bits paths under the trigger are hidden; the
			// trigger entry itself still depends on the other flag.
			m_showExtendedIOExplicitBits = show;
		}

		//============================================================================
		public override bool CanShowByNormalRules(CompanionBase.Context context, string propertyNamePath) {
			// The head is the first path segment, used for the sibling-hiding lookup below.
			string propertyNameHead = CompanionBase.PathHead(propertyNamePath);
			// The test compares the full path, so it matches the trigger entry itself, not paths
			// beneath it.
			if (propertyNamePath == s_name_XIOTrigger && !m_showExtendedIOParameters) {
				return false;
			}
			if (propertyNamePath == "_XIOTrigger._UseBits" && !m_showExtendedIOExplicitBits) {
				return false;
			}
			if (propertyNamePath == "_XIOTrigger._Bits" && !m_showExtendedIOExplicitBits) {
				return false;
			}
			
			// If the head has a controlling sibling, the property shows only when that sibling's
			// value is non-null and true. The sibling itself is exempt from this rule. Example:
			// head "_A" mapped to "_A._On" hides "_A._Level" while _On is false, but never hides
			// "_A._On".
			if (_Maps.hidesSiblingsPropertyByParentName.ContainsKey(propertyNameHead)) {
				var otherName = _Maps.hidesSiblingsPropertyByParentName[propertyNameHead];
				if (otherName != propertyNamePath) {
					var otherObject = GetObjectByName(context, otherName);
					if (otherObject == null) {
						return false;
					} else {
						// The controlling property must hold a bool; any other boxed type makes
						// this cast throw InvalidCastException.
						bool enabled = (bool)otherObject;
						if (!enabled) {
							return false;
						}
					}
				}
			}

			// Local rules can only hide a property. Anything that passes them is decided by the
			// base visibility rules.
			return base.CanShowByNormalRules(context, propertyNamePath);
		}
		/// <summary>
		/// Nested paths are delegated. When a parent companion owns part of the path, that
		/// companion resolves the remaining child path against the child object, keeping the
		/// caller's visibility provider.
		/// </summary>
		public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath) {
			CompanionBase.ParentCompanionInfo parentCompanion = FindParentCompanion(context, propertyNamePath);
			// A non-empty child path means a nested companion owns the property; otherwise the
			// name comes from this companion's own maps through the base.
			if (parentCompanion != null && parentCompanion._ChildPath != "") {
				return ((ParameterCompanionBase)parentCompanion._Companion).GetPropertyDisplayName(new CompanionBase.Context(parentCompanion._ChildOwner, context._VisibilityContextProvider), parentCompanion._ChildPath);
			}
			return base.GetPropertyDisplayName(context, propertyNamePath);
		}
		/// <summary>
		/// The copy is built by the constructor taking a CompanionBase, which passes everything to
		/// the base copy constructor.
		/// </summary>
		PARCOMPANION_AutoLearnSettings Misc.Copying.ICopyable<PARCOMPANION_AutoLearnSettings>.getCopy() {
			return new PARCOMPANION_AutoLearnSettings(this );
		}
		/// <summary>
		/// The non-generic copy forwards to the generic one, so both interfaces return the same
		/// kind of copy.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_() {
			return ((Misc.Copying.ICopyable<PARCOMPANION_AutoLearnSettings>)this).getCopy();
		}
	}
}
