/*
 * Describes the grain reduction level, a LimitedNumber2 value, and inherits DescribesType and the
 * property handling of LimitedNumber_Companion. The static constructor sets its own INSTANCE
 * display name, description and visibility. It then merges the base companion's maps before
 * building the reverse lookup. Copies go through the copy constructor.
 */
using Misc.Reflection;
using PropertyDescription = Misc.PropertyDescriptionCompanion;
using PropertyDescriptionCompanion = Misc.PropertyDescriptionCompanion.CompanionBase;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;

namespace ParameterLibrary
{
	public class PARCOMPANION_GrainReductionLevel : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_GrainReductionLevel>
	{
		#region LEAVE OUTSIDE REGION
		private const string s_name_INSTANCE = "";
		#endregion

		protected static readonly PropertyDescription.CompanionBase.Maps
			s_maps = new PropertyDescription.CompanionBase.Maps();
		/// <summary>
		/// Returns the maps declared here, which hide the base's s_maps; the base entries reach
		/// them only through AddFromBase.
		/// </summary>
		protected override PropertyDescription.CompanionBase.Maps _Maps { get { return s_maps; } }

		#region Constructors
		public PARCOMPANION_GrainReductionLevel(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="src"></param>
		public PARCOMPANION_GrainReductionLevel(PARCOMPANION_GrainReductionLevel src) : base(src){}

		public PARCOMPANION_GrainReductionLevel() : base() { }
		#endregion

		static PARCOMPANION_GrainReductionLevel()
		{
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Grain_Reduction_Level.ImageProcessing);

			// The description is a message list: a sentence, two spaces, then a formatted sentence
			// whose argument is the View Filtered Region text, the same label
			// PARCOMPANION_ViewFilteredRegion displays.
			var dflt_descr = new RecursiveMsgList();
			dflt_descr.Add(Msg.S(Str.Increase_to_apply_more_Grain_Reduction_.Dflt));
			dflt_descr.Add(SpacingMsg.Spaces(2));
			dflt_descr.Add(Msg.S(Str.Use_R0_to_preview_the_effect_.SignalFilter, Str.View_Filtered_Region.ROI));
			s_maps.AddDefaultDescription(s_name_INSTANCE, dflt_descr);

			var defaultVisState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisState);
			// Reading LimitedNumber_Companion.s_maps runs the base static constructor first if it
			// has not run yet, so the base entries are filled before being merged.
			s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

			// Runs after AddFromBase, so anything the merge puts into
			// referenceNameFromPropertyName also gets a reverse entry.
			foreach (var item in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
			}
		}

		#region ICopyable<PARCOMPANION_GrainReductionLevel> Members

		PARCOMPANION_GrainReductionLevel ICopyable<PARCOMPANION_GrainReductionLevel>.getCopy()
		{
			return new PARCOMPANION_GrainReductionLevel(this);
		}

		object ICopyable.getCopy_()
		{
			// Routes the untyped copy through the typed one, so both produce a copy-constructed
			// instance.
			return ((ICopyable<PARCOMPANION_GrainReductionLevel>)this).getCopy();
		}

		#endregion
	}
}
