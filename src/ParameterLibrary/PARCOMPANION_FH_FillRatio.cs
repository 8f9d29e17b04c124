/*
 * Describes a limited number holding a fill ratio to the property-description system. A static
 * constructor gives one shared Maps object its own display name, description and visibility rule.
 * It then merges in LimitedNumber_Companion's maps and finally builds the reverse name map. It
 * registers no described type and no enum defaults.
 */
using GUIElementsLib;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Enhancements;
using ParameterLibrary;
using Misc.Collections;
using ParameterLib;
using Selmerix.Localization;
using LimitsLib.Constraints;
using Misc.Serialization;
using static RemoteClassLib.InspectionUpdateCommands;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
	public class PARCOMPANION_FH_FillRatio : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_FH_FillRatio>
	{
		/// <summary>
		/// Key for entries about the value as a whole.
		/// </summary>
		private const string s_name_INSTANCE = "";
		


		/// <summary>
		/// This class's own static maps, which hide the base class's s_maps; _Maps returns this
		/// one.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps{ get { return s_maps; } }

		public PARCOMPANION_FH_FillRatio(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		public PARCOMPANION_FH_FillRatio(PARCOMPANION_FH_FillRatio src)
			: base(src)
		{
		}

		public PARCOMPANION_FH_FillRatio()
		{}




		#region static defaults
        /// <summary>
        /// Own defaults are added first and the base maps merged after them. The reverse-map loop
        /// runs last, so names merged from the base also get reverse entries.
        /// </summary>
        static PARCOMPANION_FH_FillRatio()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
		
			// make indirect name mapping:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");	// no property for the actual instance

			// --------------------------------------
			// Modify new and inherited defaults with this companion's specific values:
			// --------------------------------------


			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Fill_Ratio.FillHeight);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_is_the_percentage_or_ratio_of_foam_to_liquid_.FillHeight);
			// Unlike the enum companions, no refresh-on-modify flag is set here.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			// no items in 'DefaultRequiresVisibilityRefreshOnModified'
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
			// reverse map for convenience

			foreach (var pair in s_maps.referenceNameFromPropertyName)
			{ s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key); }
		}
		#endregion
		#region ICopyable<PARCOMPANION_FH_FillRatio> Members

		PARCOMPANION_FH_FillRatio Misc.Copying.ICopyable<PARCOMPANION_FH_FillRatio>.getCopy()
		{
			// Copy made by the copy constructor, which passes src to the base.
			return new PARCOMPANION_FH_FillRatio(this);
		}

		#endregion

		#region ICopyable Members

		object Misc.Copying.ICopyable.getCopy_()
		{
			// Goes through the typed getCopy.
			return ((Misc.Copying.ICopyable<PARCOMPANION_FH_FillRatio>)this).getCopy();
		}

		#endregion
	}


}
