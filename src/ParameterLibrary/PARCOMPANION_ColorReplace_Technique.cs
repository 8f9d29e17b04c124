/*
 * Describes the ColorReplaceTechnique enum value as one root property, and registers itself with
 * the provider as that type's companion. All instances share one static Maps, built once by the
 * static constructor. It holds the root's display name and description from the ColorReplacement
 * text variants, a show rule, a refresh flag and that enum's defaults. The reverse reference-name
 * map is filled last from the forward one.
 */
using System;
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_ColorReplace_Technique : ParameterCompanionBase
	, Misc.Copying.ICopyable<PARCOMPANION_ColorReplace_Technique>
	{
		const string s_name_INSTANCE = "";

		#region Me._Maps

		/// <summary>
		/// Static and readonly, so the same map set is returned through _Maps for every instance
		/// and copy.
		/// </summary>
		protected readonly static CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps 
		{
			get { return s_maps; }
		}

		#endregion

		#region Me._DescribesType

		/// <summary>
		/// The described type used for provider lookup, fixed for the life of the process once the
		/// static constructor has run.
		/// </summary>
		static readonly Type s_describesType;
		public override Type DescribesType
		{
			get { return s_describesType; }
		}

		#endregion

		#region constructor

		public PARCOMPANION_ColorReplace_Technique(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_ColorReplace_Technique(PARCOMPANION_ColorReplace_Technique src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_ColorReplace_Technique Misc.Copying.ICopyable<PARCOMPANION_ColorReplace_Technique>.getCopy() {return new PARCOMPANION_ColorReplace_Technique(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_ColorReplace_Technique>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_ColorReplace_Technique() : base() {}

		#endregion

		static PARCOMPANION_ColorReplace_Technique()
		{
			s_maps = new CompanionBase.Maps();

			s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.ColorReplaceTechnique);
			// Registers the pairing from type to companion; the provider uses this pairing to find
			// this class by described type.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_ColorReplace_Technique));

			// The empty key is the root value, and "INSTANCE" is its reference name.
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
//@addDefaultDisplayNameEN s_name_INSTANCE Display_Name.ColorReplacement Decision_Rule.ColorReplacement
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Decision_Rule.ColorReplacement);
//@addDefaultDescriptionEN s_name_INSTANCE Selects_a_rule_how_to_pixels_are_selected_for_replacement_.ColorReplacement
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Selects_a_rule_how_to_pixels_are_selected_for_replacement_.ColorReplacement);

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);

			// Marks the root as requiring a visibility refresh when its value changes.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			
			// Defaults come from the same enum as s_describesType, and the two must stay in step.
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.ColorReplaceTechnique));

			// Runs after all forward entries so the reverse map is complete.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
	}
}
