/*
 * Describes the View Filtered Region button. Its display text is the same
 * Str.View_Filtered_Region.ROI string that the grain and shadow reduction descriptions pass as a
 * format argument. The static constructor fills a single INSTANCE entry, marks it for a visibility
 * refresh on modification, and builds the reverse lookup. Copies come from the copy constructor.
 */
using Misc.Reflection;
using PropertyDescription = Misc.PropertyDescriptionCompanion;
using PropertyDescriptionCompanion = Misc.PropertyDescriptionCompanion.CompanionBase;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;

namespace ParameterLibrary
{
	public class PARCOMPANION_ViewFilteredRegion : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_ViewFilteredRegion>
	{
		#region LEAVE OUTSIDE REGION
		private const string s_name_INSTANCE = "";
		#endregion

		protected static readonly PropertyDescription.CompanionBase.Maps
			s_maps = new PropertyDescription.CompanionBase.Maps();
		/// <summary>
		/// Returns this class's own maps, so inherited code reads the entries set up below.
		/// </summary>
		protected override PropertyDescription.CompanionBase.Maps _Maps { get { return s_maps; } }

		#region Constructors
		public PARCOMPANION_ViewFilteredRegion(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="src"></param>
		public PARCOMPANION_ViewFilteredRegion(PARCOMPANION_ViewFilteredRegion src) : base(src){}

		public PARCOMPANION_ViewFilteredRegion() : base() { }
		#endregion

		static PARCOMPANION_ViewFilteredRegion()
		{
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.View_Filtered_Region.ROI);

			// The two NewLine entries place a blank line between the two sentences, where the
			// reduction companions separate theirs with two spaces.
			var dflt_descr = new RecursiveMsgList();
			dflt_descr.Add(Msg.S(Str.Displays_the_region_of_interest_after_signal_filters_have_been_applied_.Dflt));
			dflt_descr.Add(SpacingMsg.NewLine);
			dflt_descr.Add(SpacingMsg.NewLine);
			dflt_descr.Add(Msg.S(Str.Some_filters_are_applied_after_an_internal_transformation_and_their_effect_cannot_be_seen_this_way_.Dflt));
			s_maps.AddDefaultDescription(s_name_INSTANCE, dflt_descr);

			var defaultVisState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisState);
			// Pressing or otherwise modifying the button requests a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// Reverse lookup from reference name to property name, built after every reference
			// name is in place.
			foreach (var item in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
			}
		}

		#region ICopyable<PARCOMPANION_ViewFilteredRegion> Members

		/// <summary>
		/// Builds the copy with the copy constructor.
		/// </summary>
		PARCOMPANION_ViewFilteredRegion ICopyable<PARCOMPANION_ViewFilteredRegion>.getCopy()
		{
			return new PARCOMPANION_ViewFilteredRegion(this);
		}

		/// <summary>
		/// The untyped entry point reuses the typed copy, so both return the same kind of instance.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_ViewFilteredRegion>)this).getCopy();
		}

		#endregion
	}
}
