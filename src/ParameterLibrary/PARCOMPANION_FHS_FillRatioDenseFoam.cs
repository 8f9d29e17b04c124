/*
 * Describes a limited-number parameter for the dense foam fill ratio to the companion framework. A
 * static constructor fills this class's own map tables once, the _Maps override hands those tables
 * to the inherited companion logic, and the copy members duplicate an instance through the copy
 * constructor.
 */
using System.Linq;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_FHS_FillRatioDenseFoam : LimitedNumber_Companion, ICopyable<PARCOMPANION_FHS_FillRatioDenseFoam>
	{
		const string s_name_INSTANCE = "";
		/// <summary>
		/// Declared anew here so it hides the base class's s_maps, which keeps this companion's
		/// tables separate from its base's.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		//Constructors:
		public PARCOMPANION_FHS_FillRatioDenseFoam(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		/// <summary>
		/// The class adds no instance fields, so the base copy is the whole copy.
		/// </summary>
		public PARCOMPANION_FHS_FillRatioDenseFoam(PARCOMPANION_FHS_FillRatioDenseFoam src) : base(src) { }
		public PARCOMPANION_FHS_FillRatioDenseFoam() : base() { }

		/// <summary>
		/// Runs once before the class is first used; the reverse lookup loop comes last so it
		/// covers every reference name added before it, including any that AddFromBase merges in.
		/// </summary>
		static PARCOMPANION_FHS_FillRatioDenseFoam()
		{
			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Dense_Foam_Fill_Ratio.FillHeight);

			//Add default descriptions:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_is_the_percentage_or_ratio_of_foam_to_liquid_.FillHeight);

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
		PARCOMPANION_FHS_FillRatioDenseFoam ICopyable<PARCOMPANION_FHS_FillRatioDenseFoam>.getCopy()
		{
			return new PARCOMPANION_FHS_FillRatioDenseFoam(this);
		}
		/// <summary>
		/// Untyped copy route; it defers to the typed getCopy, so both return a new instance built
		/// by the copy constructor.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FHS_FillRatioDenseFoam>)this).getCopy();
		}
		#endregion
	}
}
