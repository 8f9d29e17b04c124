/*
 * Describes the grain reduction technique, an enum parameter of type GrainFilteringTechnique. The
 * static constructor registers this companion for that enum and gives the INSTANCE entry a display
 * name, a composed description, default visibility and a visibility-refresh flag. It also adds the
 * enum's defaults and then builds the reverse lookup. Copies come from the copy constructor
 * through either ICopyable entry point.
 */
using System;

using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using PropertyDescription = Misc.PropertyDescriptionCompanion;
using Misc.Reflection;

using ParameterLib;

using RemoteClassLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_TM_GrainReductionTechnique : ParameterCompanionBase, ICopyable<PARCOMPANION_TM_GrainReductionTechnique>
	{
		#region LEAVE OUTSIDE REGION
		private const string s_name_INSTANCE = "";
		#endregion

		protected static readonly PropertyDescription.CompanionBase.Maps
			s_maps = new PropertyDescription.CompanionBase.Maps();
		protected override PropertyDescription.CompanionBase.Maps _Maps { get { return s_maps; } }

		private static readonly Type
			s_describesType;
		/// <summary>
		/// Set once in the static constructor, to the same type registered with the provider.
		/// </summary>
		public override Type DescribesType { get { return s_describesType; } }

		#region Constructors
		public PARCOMPANION_TM_GrainReductionTechnique(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="src"></param>
		public PARCOMPANION_TM_GrainReductionTechnique(Misc.PropertyDescriptionCompanion.CompanionBase src) : base(src){}

		public PARCOMPANION_TM_GrainReductionTechnique() : base() { }
		#endregion

		static PARCOMPANION_TM_GrainReductionTechnique()
		{
			s_describesType = typeof(RemoteClassLib.GrainFilteringTechnique);
			// The provider knows this mapping only after the static constructor has run, which
			// happens on first use of the class.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_TM_GrainReductionTechnique));

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Grain_Reduction.ImageProcessing);

			var dflt_descr = new RecursiveMsgList();
			// The first sentence takes an enum display name from EnumGUITools as its format
			// argument; two spaces then separate it from the shared preview sentence.
			dflt_descr.Add(Msg.S(Str.When_set_to_other_than_R0_reduces_the_effect_of_grain_.GrainReduction, Misc.Enumerations.EnumGUITools.GetDisplayName(RemoteClassLib.ContrastFilteringTechnique.R0)));
			dflt_descr.Add(SpacingMsg.Spaces(2));
			dflt_descr.Add(Msg.S(Str.Use_R0_to_preview_the_effect_.SignalFilter, Str.View_Filtered_Region.ROI));
			s_maps.AddDefaultDescription(s_name_INSTANCE, dflt_descr);

			var defaultVisState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisState);
			// Changing the selected technique triggers a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// Adds enum-based defaults for the INSTANCE entry from GrainFilteringTechnique.
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.GrainFilteringTechnique));

			// Builds the reverse lookup last, so every reference name added above is covered.
			foreach (var item in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
			}
		}

		#region ICopyable<PARCOMPANION_TM_GrainReductionTechnique> Members

		/// <summary>
		/// The copy constructor's parameter is typed as CompanionBase, so this passes the current
		/// companion through the base copy.
		/// </summary>
		PARCOMPANION_TM_GrainReductionTechnique ICopyable<PARCOMPANION_TM_GrainReductionTechnique>.getCopy()
		{
			return new PARCOMPANION_TM_GrainReductionTechnique(this);
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_TM_GrainReductionTechnique>)this).getCopy();
		}

		#endregion
	}
}
