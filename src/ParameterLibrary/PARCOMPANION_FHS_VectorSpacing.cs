/*
 * Describes a limited-number parameter for the spacing between checked pixels. The static
 * constructor fills this class's own maps and merges in the LimitedNumber_Companion defaults, and
 * the _Maps override makes inherited companion code read these maps. The copy members clone an
 * instance through the copy constructor.
 */
using System.Linq;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_FHS_VectorSpacing : LimitedNumber_Companion, ICopyable<PARCOMPANION_FHS_VectorSpacing>
	{
		const string s_name_INSTANCE = "";
		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		//Constructors:
		public PARCOMPANION_FHS_VectorSpacing(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		/// <summary>
		/// There is nothing beyond the base state to copy, since the class adds no instance fields.
		/// </summary>
		public PARCOMPANION_FHS_VectorSpacing(PARCOMPANION_FHS_VectorSpacing src) : base(src) { }
		public PARCOMPANION_FHS_VectorSpacing() : base() { }

		/// <summary>
		/// Runs once before the class is first used; the reverse lookup loop comes last so it also
		/// covers any reference names that AddFromBase merges in.
		/// </summary>
		static PARCOMPANION_FHS_VectorSpacing()
		{
			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Vector_Spacing.Dflt);

			//Add default descriptions:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Increase_this_spacing_between_checked_pixels_to_increase_inspection_speed_at_the_cost_of_confidence_in_.the_measurement_.Dflt);

			//Add visiblility rules:
			const ParameterLib.DisplayableParameter.ShowStates s_defaultVisibility_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_defaultVisibility_INSTANCE);

			//Add these just to ensure the proper prompts are displayed when queried before a workspace is selected:
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			//Setup the property-path mapping from every value in referenceNameFromPropertyName:
			foreach (var kvp_refNameFromPropPath in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp_refNameFromPropPath.Value, kvp_refNameFromPropPath.Key);
		}

		#region ICopyable
		PARCOMPANION_FHS_VectorSpacing ICopyable<PARCOMPANION_FHS_VectorSpacing>.getCopy()
		{
			return new PARCOMPANION_FHS_VectorSpacing(this);
		}
		/// <summary>
		/// Untyped copy route; it defers to the typed getCopy, so both yield the same kind of
		/// clone.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FHS_VectorSpacing>)this).getCopy();
		}
		#endregion
	}
}
