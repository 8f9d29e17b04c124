/*
 * Describes the shadow reduction technique, an enum parameter of type ContrastFilteringTechnique.
 * The static constructor registers this companion for that enum and fills a single INSTANCE entry
 * with label, description and default visibility. It also flags the entry for a visibility refresh
 * on change and adds the enum's defaults, then finishes with the reverse lookup. Copies go through
 * the copy constructor.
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
	public class PARCOMPANION_TM_ShadowReductionTechnique : ParameterCompanionBase, ICopyable<PARCOMPANION_TM_ShadowReductionTechnique>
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
		/// Returns ContrastFilteringTechnique, assigned in the static constructor and registered
		/// with the provider.
		/// </summary>
		public override Type DescribesType { get { return s_describesType; } }

		#region Constructors
		public PARCOMPANION_TM_ShadowReductionTechnique(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="src"></param>
		public PARCOMPANION_TM_ShadowReductionTechnique(Misc.PropertyDescriptionCompanion.CompanionBase src) : base(src){}

		public PARCOMPANION_TM_ShadowReductionTechnique() : base() { }
		#endregion

		static PARCOMPANION_TM_ShadowReductionTechnique()
		{
			s_describesType = typeof(RemoteClassLib.ContrastFilteringTechnique);
			// Registration takes effect when the static constructor runs, on first use of this
			// class.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_TM_ShadowReductionTechnique));

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Shadow_Reduction.ImageProcessing);

			var dflt_descr = new RecursiveMsgList();
			// Formats the first sentence with the display name of ContrastFilteringTechnique.R0;
			// two spaces then lead into the preview sentence that names View Filtered Region.
			dflt_descr.Add(Msg.S(Str.When_set_to_other_than_R0_reduces_the_effect_of_shadows_.ShadowReduction, Misc.Enumerations.EnumGUITools.GetDisplayName(RemoteClassLib.ContrastFilteringTechnique.R0)));
			dflt_descr.Add(SpacingMsg.Spaces(2));
			dflt_descr.Add(Msg.S(Str.Use_R0_to_preview_the_effect_.SignalFilter, Str.View_Filtered_Region.ROI));

			s_maps.AddDefaultDescription(s_name_INSTANCE, dflt_descr);

			var defaultVisState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisState);
			// A change to the selected value requests a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// Supplies enum-derived defaults for the INSTANCE entry from the described enum type.
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.ContrastFilteringTechnique));

			// Must stay last so reference names added above all gain a reverse entry.
			foreach (var item in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
			}
		}

		#region ICopyable<PARCOMPANION_TM_ShadowReductionTechnique> Members

		/// <summary>
		/// The copy constructor accepts any CompanionBase; here it receives this instance.
		/// </summary>
		PARCOMPANION_TM_ShadowReductionTechnique ICopyable<PARCOMPANION_TM_ShadowReductionTechnique>.getCopy()
		{
			return new PARCOMPANION_TM_ShadowReductionTechnique(this);
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_TM_ShadowReductionTechnique>)this).getCopy();
		}

		#endregion
	}
}
