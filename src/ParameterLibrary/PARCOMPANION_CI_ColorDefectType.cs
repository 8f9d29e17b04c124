/*
 * Describes the E_CI_COLORTYPE enum for display. When the static constructor runs, it registers
 * this companion with the Provider as the describer of that enum. It then fills one shared Maps
 * object with the reference name, a localized display name and description, the visibility rule, a
 * refresh flag and default strings for the enum values. DescribesType and _Maps return the static
 * values to every instance, and the constructors only forward to ParameterCompanionBase.
 */
using ParameterLib;
using Selmerix.Localization;
using System;
using System.Collections.Generic;

namespace ParameterLibrary
{
	public class PARCOMPANION_CI_ColorDefectType : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_CI_ColorDefectType>, Misc.Copying.ICopyable
	{
		#region Members
		private const string s_name_INSTANCE = "";
		#endregion

		#region Misc.PropertyDescriptionCompanion.CompanionBase
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

		/// <summary>
		/// Assigned before registration so that DescribesType and the Provider entry refer to the
		/// same enum type.
		/// </summary>
		private static readonly Type s_describesType;
		public override Type DescribesType { get { return s_describesType; } }
		#endregion

		#region Construction
		public PARCOMPANION_CI_ColorDefectType(Misc.Reflection.PropertyItem prop, bool isRoot)
			:base(prop, isRoot)
		{
		}
		public PARCOMPANION_CI_ColorDefectType(PARCOMPANION_CI_ColorDefectType src)
			:base(src)
		{
		}
		public PARCOMPANION_CI_ColorDefectType()
			:base()
		{
		}
		#endregion

		#region static ctor
		static PARCOMPANION_CI_ColorDefectType()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			// describes
			s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_COLORTYPE);
			// This runs on first use of this class; until then the Provider holds no entry from
			// this class for the enum.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CI_ColorDefectType));

			// reference names
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			// defaults
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Color_Defect_Type.LocalizeWithContainerContext());
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Select_a_type_of_defect_.LocalizeWithContainerContext());

			ParameterLib.DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visState);

			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// add enum value strings here
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_COLORTYPE));

			// create the reverse map also
			foreach (KeyValuePair<string, string> kp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kp.Value, kp.Key);
		}
		#endregion
		// ICopyable
		PARCOMPANION_CI_ColorDefectType Misc.Copying.ICopyable<PARCOMPANION_CI_ColorDefectType>.getCopy() { return new PARCOMPANION_CI_ColorDefectType(this); }
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_CI_ColorDefectType>)this).getCopy(); }

	};//end class
}//end namespace
