/*
 * Describes the AngleCenterlineReg enum value to the parameter system as a single root property.
 * The static constructor fills one Maps object that every instance shares through _Maps: display
 * name, description, visibility rule, refresh flag and enum defaults, all keyed by the empty name.
 * It also registers this class with the provider as the companion for that enum type. The
 * constructors only forward to the base, and the ICopyable members copy through the copy
 * constructor.
 */
using System;
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_AI_CenterlineReg : ParameterCompanionBase
	, Misc.Copying.ICopyable<PARCOMPANION_AI_CenterlineReg>
	{
		/// <summary>
		/// The empty name stands for the described value itself, not for a member of it, so every
		/// entry below addresses the whole value.
		/// </summary>
		const string s_name_INSTANCE = "";

		#region Me._Maps

		/// <summary>
		/// Static, so it is filled once and shared by every instance rather than rebuilt for each
		/// one.
		/// </summary>
		protected readonly static CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps 
		{
			get { return s_maps; }
		}

		#endregion

		#region Me._DescribesType

		static readonly Type s_describesType;
		public override Type DescribesType
		{
			get { return s_describesType; }
		}

		#endregion

		#region constructor

		public PARCOMPANION_AI_CenterlineReg(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_AI_CenterlineReg(PARCOMPANION_AI_CenterlineReg src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_AI_CenterlineReg Misc.Copying.ICopyable<PARCOMPANION_AI_CenterlineReg>.getCopy() {return new PARCOMPANION_AI_CenterlineReg(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_AI_CenterlineReg>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_AI_CenterlineReg() : base() {}

		#endregion

		static PARCOMPANION_AI_CenterlineReg()
		{
			s_maps = new CompanionBase.Maps();

			s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.AngleCenterlineReg);
			// This runs inside the static constructor, so the provider learns of this pairing only
			// once this class is first touched.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AI_CenterlineReg));

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Angle_Selection.Dflt);
			// The description is a template filled with the Centerline Registration name as its
			// argument.
			s_maps.AddDefaultDescription(s_name_INSTANCE, Msg.S(Str.Selects_which_angle_to_use_of_the_assigned_inspection_which_is_of_type_R0_.Dflt, Msg.F(Str.Centerline_Registration.Dflt)));

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);

			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.AngleCenterlineReg));

			// This comes last so the reverse lookup covers every forward entry, here mapping
			// "INSTANCE" back to the empty name.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
	}
}
