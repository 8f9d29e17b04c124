using System.Linq;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	/// <summary>
	/// Describes the limited number that sets how many classification segments the region is split
	/// into.
	/// </summary>
	public class PARCOMPANION_FHS_Segments : LimitedNumber_Companion, ICopyable<PARCOMPANION_FHS_Segments>
	{
		const string s_name_INSTANCE = "";
		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		//Constructors:
		public PARCOMPANION_FHS_Segments(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_FHS_Segments(PARCOMPANION_FHS_Segments src) : base(src) { }
		public PARCOMPANION_FHS_Segments() : base() { }

		static PARCOMPANION_FHS_Segments()
		{
			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Number_of_Segments.FHS);

			//Add default descriptions:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Defines_how_many_classification_segments_the_region_is_divided_into_.Dflt);

			//Add visiblility rules:
			const ParameterLib.DisplayableParameter.ShowStates s_defaultVisibility_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			// No visibility refresh is registered, so edits here never cause other settings to be
			// shown or hidden.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_defaultVisibility_INSTANCE);

			//Add these just to ensure the proper prompts are displayed when queried before a workspace is selected:
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			//Setup the property-path mapping from every value in referenceNameFromPropertyName:
			foreach (var kvp_refNameFromPropPath in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp_refNameFromPropPath.Value, kvp_refNameFromPropPath.Key);
		}

		#region ICopyable
		/// <summary>
		/// Explicit interface copy; returns a fresh companion via the copy constructor.
		/// </summary>
		PARCOMPANION_FHS_Segments ICopyable<PARCOMPANION_FHS_Segments>.getCopy()
		{
			return new PARCOMPANION_FHS_Segments(this);
		}
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FHS_Segments>)this).getCopy();
		}
		#endregion
	}
}
