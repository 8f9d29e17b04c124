/*
 * Supplies display metadata for a button-valued parameter. The static constructor fills one Maps
 * object with a reference name, a localized display name and description, a visibility rule and a
 * refresh-on-modify flag, then builds the reverse name map. Every instance returns that same
 * object through _Maps. The instance constructors only forward to Companion_SimpleValue, and both
 * copy members produce a new instance through the copy constructor.
 */
using ParameterLib;
using Selmerix.Localization;
using System.Collections.Generic;

namespace ParameterLibrary
{
	public class PARCOMPANION_AR_SnapRegionButton : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_AR_SnapRegionButton>, Misc.Copying.ICopyable
	{
		#region Members
		private const string s_name_INSTANCE = "";
		#endregion

		#region Misc.PropertyDescriptionCompanion.CompanionBase
		/// <summary>
		/// Set once by the static constructor; _Maps returns this same object for every instance,
		/// so all instances share it.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

		#endregion

		#region Construction
		public PARCOMPANION_AR_SnapRegionButton(Misc.Reflection.PropertyItem prop, bool isRoot)
			:base(prop, isRoot)
		{
		}
		public PARCOMPANION_AR_SnapRegionButton(PARCOMPANION_AR_SnapRegionButton src)
			:base(src)
		{
		}
		public PARCOMPANION_AR_SnapRegionButton()
			:base()
		{
		}
		#endregion

		#region static ctor
		static PARCOMPANION_AR_SnapRegionButton()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			// reference names
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			// defaults
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Set_Region.LocalizeWithContainerContext());
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_set_the_region_based_on_the_current_part_You_can_then_manually_edit_the_region_to_fine_tune_.the_shape_.LocalizeWithContainerContext());

			ParameterLib.DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visState);

			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// create the reverse map also
			foreach (KeyValuePair<string, string> kp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kp.Value, kp.Key);
		}
		#endregion
		// ICopyable
		PARCOMPANION_AR_SnapRegionButton Misc.Copying.ICopyable<PARCOMPANION_AR_SnapRegionButton>.getCopy() { return new PARCOMPANION_AR_SnapRegionButton(this); }
		/// <summary>
		/// Delegates to the generic getCopy, so both copy paths go through the copy constructor.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_AR_SnapRegionButton>)this).getCopy(); }

	};//end class
}//end namespace
