/*
 * Describes the shadow reduction level as a LimitedNumber2 value, taking DescribesType and the
 * range and value handling from LimitedNumber_Companion. The static constructor gives the INSTANCE
 * entry its own label, description and default visibility. It then pulls in the base companion's
 * maps, and last builds the reverse lookup. Both ICopyable members copy through the copy
 * constructor.
 */
using Misc.Reflection;
using PropertyDescription = Misc.PropertyDescriptionCompanion;
using PropertyDescriptionCompanion = Misc.PropertyDescriptionCompanion.CompanionBase;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;

namespace ParameterLibrary
{
	public class PARCOMPANION_ShadowReductionLevel : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_ShadowReductionLevel>
	{
		#region LEAVE OUTSIDE REGION
		private const string s_name_INSTANCE = "";
		#endregion

		protected static readonly PropertyDescription.CompanionBase.Maps
			s_maps = new PropertyDescription.CompanionBase.Maps();
		/// <summary>
		/// Hands inherited code the maps declared in this class, not the hidden base s_maps.
		/// </summary>
		protected override PropertyDescription.CompanionBase.Maps _Maps { get { return s_maps; } }

		#region Constructors
		public PARCOMPANION_ShadowReductionLevel(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="src"></param>
		public PARCOMPANION_ShadowReductionLevel(PARCOMPANION_ShadowReductionLevel src) : base(src){}

		public PARCOMPANION_ShadowReductionLevel() : base() { }
		#endregion

		static PARCOMPANION_ShadowReductionLevel()
		{
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Shadow_Reduction_Level.ImageProcessing);

			// Sentence, two spaces, then a format string filled with the View Filtered Region
			// label.
			var dflt_descr = new RecursiveMsgList();
			dflt_descr.Add(Msg.S(Str.Increase_to_apply_more_Shadow_Reduction_.Dflt));
			dflt_descr.Add(SpacingMsg.Spaces(2));
			dflt_descr.Add(Msg.S(Str.Use_R0_to_preview_the_effect_.SignalFilter, Str.View_Filtered_Region.ROI));
			s_maps.AddDefaultDescription(s_name_INSTANCE, dflt_descr);

			var defaultVisState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisState);
			// Touching the base's static s_maps forces its static constructor to have run, so the
			// merged entries are complete.
			s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

			// Kept after the merge so every reference name present at this point gets a reverse
			// entry.
			foreach (var item in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
			}
		}

		#region ICopyable<PARCOMPANION_ShadowReductionLevel> Members

		/// <summary>
		/// Returns a new instance made by the copy constructor from this one.
		/// </summary>
		PARCOMPANION_ShadowReductionLevel ICopyable<PARCOMPANION_ShadowReductionLevel>.getCopy()
		{
			return new PARCOMPANION_ShadowReductionLevel(this);
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_ShadowReductionLevel>)this).getCopy();
		}

		#endregion
	}
}
