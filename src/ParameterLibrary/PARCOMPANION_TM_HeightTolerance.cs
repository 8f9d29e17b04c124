/*
 * Builds one shared Maps table per type in the static constructor. The table holds the reference
 * name, the default display name and description from Str, and a visibility rule, all under the
 * key s_name_INSTANCE. It then merges the base companion's maps and fills the reverse name lookup.
 * The inherited base class reads the table through _Maps. The ICopyable members copy an instance
 * through the copy constructor.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using InspectionManagerLib.Limits;
using ParameterLib;
using Selmerix.Localization;


namespace ParameterLibrary
{
	public class PARCOMPANION_TM_HeightTolerance : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_TM_HeightTolerance>, Misc.Copying.ICopyable
	{
		private const string s_name_INSTANCE = "";

		/// <summary>
		/// Shared by all instances of this type, so every instance reports the same names, texts
		/// and visibility.
		/// </summary>
		protected static readonly Maps s_maps;

		protected override Maps _Maps
		{
			get { return s_maps; }
		}

		public PARCOMPANION_TM_HeightTolerance(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		public PARCOMPANION_TM_HeightTolerance(PARCOMPANION_TM_HeightTolerance src)
			: base(src)
		{
		}

		public PARCOMPANION_TM_HeightTolerance()
			: base()
		{
		}

		static PARCOMPANION_TM_HeightTolerance()
		{
			s_maps = new Maps();

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Deco_V_minus_Tolerance.Decoration);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.After_performing_an_orientation_allows_for_a_small_shift_of_the_decoration_along_the_primary_oriented_.direction_which_is_often_chosen_to_be_the_vertical_direction_of_the_imaged_feature_.Dflt);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);

			// Merges the base companion's maps after this type's own entries are added.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			// Runs last so the reverse lookup covers every reference-name pair present after the
			// merge, including any pairs the base maps added.
			foreach (var nameNamePair in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(nameNamePair.Value, nameNamePair.Key);
		}

		PARCOMPANION_TM_HeightTolerance Misc.Copying.ICopyable<PARCOMPANION_TM_HeightTolerance>.getCopy()
		{
			return new PARCOMPANION_TM_HeightTolerance(this);
		}

		/// <summary>
		/// The non-generic copy forwards to the typed copy, so both interfaces yield a new instance
		/// built by the copy constructor.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_()
		{
			return ((Misc.Copying.ICopyable<PARCOMPANION_TM_HeightTolerance>)this).getCopy();
		}
	}
}
