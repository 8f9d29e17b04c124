/*
 * Supplies display metadata for a bool parameter. The static constructor fills one shared Maps
 * object with the reference name, a localized display name and description, and the visibility
 * rule, and adds the same entry to isEnableParentProperty. It also marks the entry for a
 * visibility refresh when modified, then builds the reverse name map. All instances read that
 * object through _Maps, and the constructors only forward to Companion_SimpleValue.
 */
using ParameterLib;
using Selmerix.Localization;
using System.Collections.Generic;

namespace ParameterLibrary
{
	public class PARCOMPANION_AngleOffsetEnabled : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_AngleOffsetEnabled>, Misc.Copying.ICopyable
	{
		#region Members
		private const string s_name_INSTANCE = "";
		#endregion

		#region Misc.PropertyDescriptionCompanion.CompanionBase
		/// <summary>
		/// Built once by the static constructor and returned to every instance by _Maps.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

		#endregion

		#region Construction
		public PARCOMPANION_AngleOffsetEnabled(Misc.Reflection.PropertyItem prop, bool isRoot)
			:base(prop, isRoot)
		{
		}
		public PARCOMPANION_AngleOffsetEnabled(PARCOMPANION_AngleOffsetEnabled src)
			:base(src)
		{
		}
		public PARCOMPANION_AngleOffsetEnabled()
			:base()
		{
		}
		#endregion

		#region static ctor
		static PARCOMPANION_AngleOffsetEnabled()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			// reference names
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			// defaults
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Validate_Angle_Offset.LocalizeWithContainerContext());
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enabled_if_you_want_to_validate_the_amount_of_rotation_from_a_previous_orientation_.LocalizeWithContainerContext());

			ParameterLib.DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			// Unlike the button companion, this entry is also added to isEnableParentProperty, in
			// addition to getting a visibility rule below.
			s_maps.isEnableParentProperty.Add(s_name_INSTANCE);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visState);

			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// create the reverse map also
			foreach (KeyValuePair<string, string> kp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kp.Value, kp.Key);
		}
		#endregion
		// ICopyable
		PARCOMPANION_AngleOffsetEnabled Misc.Copying.ICopyable<PARCOMPANION_AngleOffsetEnabled>.getCopy() { return new PARCOMPANION_AngleOffsetEnabled(this); }
		/// <summary>
		/// Routes the non-generic copy to the generic one, so both return a new instance built by
		/// the copy constructor.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_AngleOffsetEnabled>)this).getCopy(); }

	};//end class
}//end namespace
