using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;


namespace ParameterLibrary
{
	/// <summary>
	/// Companion for the camera distance from the centre of a cylindrical part's cross-section, in
	/// the same units as the part diameter.
	/// </summary>
	public class PARCOMPANION_CY_DepthOfField : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_CY_DepthOfField>, Misc.Copying.ICopyable
	{
		//----------
		// Constant names to be used everywhere.
		// Please always use the name constants in IM files wherever you reference the parameter.
		//--
		private const string s_name_INSTANCE = "";//intentionally empty, overrident to "" in sub classes.
		//--

		//----------
		// Maps to be provided to base.
		// References for properties declared in this layer.
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		static PARCOMPANION_CY_DepthOfField()
		{
			s_maps = new CompanionBase.Maps();

			// References for this layer
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			// Defaults for this layer
			s_maps.AddDefaultDisplayName("", Str.Camera_Distance.Object);
			s_maps.AddDefaultDescription("", Str.The_distance_of_the_camera_lens_from_the_center_of_the_cylindrical_cross_minus_section_of_the_imaged_.part_in_the_same_units_as_the_part_diameter_.Dflt);
			// Marked as an initial setup parameter rather than always shown, unlike the pattern
			// count.
			DisplayableParameter.ShowStates vis = DisplayableParameter.ShowStates.InitialSetupParameter;
			s_maps.defaultVisibilityRuleFromName.Add("", vis);

			// Add from base (which should provide Defaults and Reference items for the next layer(s) down.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			// Generate PropertyNameFromReferenceName.  Save the developer the tedium
			foreach (var kvpair in s_maps.referenceNameFromPropertyName)
			{
				// Reverse map from reference name to property name; a repeated reference name
				// throws on Add.
				s_maps.propertyNameFromReferenceName.Add(kvpair.Value, kvpair.Key);
			}
		}

		//----------
		// Constructors
		public PARCOMPANION_CY_DepthOfField(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		public PARCOMPANION_CY_DepthOfField(PARCOMPANION_CY_DepthOfField src) : base(src) { }

		public PARCOMPANION_CY_DepthOfField() { }
		//----------

		//----------
		// Copiers
		PARCOMPANION_CY_DepthOfField Misc.Copying.ICopyable<PARCOMPANION_CY_DepthOfField>.getCopy()
		{
			return new PARCOMPANION_CY_DepthOfField(this);
		}
		object Misc.Copying.ICopyable.getCopy_()
		{
			return (this as Misc.Copying.ICopyable<PARCOMPANION_CY_DepthOfField>).getCopy();
		}
		//----------
		//----------
	}
}
