/*
 * Describes a button parameter labelled Learn More. The static constructor fills a single INSTANCE
 * entry with display name, description and default visibility, and marks it so that modifying it
 * asks for a visibility refresh. It then builds the reverse name lookup. Both ICopyable entry
 * points produce copies through the copy constructor.
 */
using Misc.Reflection;
using PropertyDescription = Misc.PropertyDescriptionCompanion;
using PropertyDescriptionCompanion = Misc.PropertyDescriptionCompanion.CompanionBase;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;

namespace ParameterLibrary
{
	public class PARCOMPANION_DistributionLearnMoreButton : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_DistributionLearnMoreButton>
	{
		#region LEAVE OUTSIDE REGION
		private const string s_name_INSTANCE = "";
		#endregion

		protected static readonly PropertyDescription.CompanionBase.Maps
			s_maps = new PropertyDescription.CompanionBase.Maps();
		/// <summary>
		/// Returns this class's own static maps, so inherited code reads the Learn More entries.
		/// </summary>
		protected override PropertyDescription.CompanionBase.Maps _Maps { get { return s_maps; } }

		#region Constructors
		public PARCOMPANION_DistributionLearnMoreButton(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="src"></param>
		public PARCOMPANION_DistributionLearnMoreButton(PARCOMPANION_DistributionLearnMoreButton src) : base(src){}

		public PARCOMPANION_DistributionLearnMoreButton() : base() { }
		#endregion

		static PARCOMPANION_DistributionLearnMoreButton()
		{
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Learn_More.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Learns_additional_parts_for_the_nominal_color_or_gray_scale_distribution_.Dflt);

			var defaultVisState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisState);
			// A change to the button's value triggers a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// Reverse lookup from reference name to property name; it must run after every
			// reference name has been added.
			foreach (var item in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
			}
		}

		#region ICopyable<PARCOMPANION_DistributionLearnMoreButton> Members

		/// <summary>
		/// Builds the copy with the copy constructor, which passes this companion's state to the
		/// base.
		/// </summary>
		PARCOMPANION_DistributionLearnMoreButton ICopyable<PARCOMPANION_DistributionLearnMoreButton>.getCopy()
		{
			return new PARCOMPANION_DistributionLearnMoreButton(this);
		}

		/// <summary>
		/// The untyped copy delegates to the typed one, so both return an instance built the same
		/// way.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_DistributionLearnMoreButton>)this).getCopy();
		}

		#endregion
	}
}
