using System;
using System.Linq;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	/// <summary>
	/// Describes an OverfillMode setting for the settings editor; the static constructor fills one
	/// shared map set for all instances.
	/// </summary>
	public class PARCOMPANION_FH_RejectOverfill :ParameterCompanionBase ,ICopyable<PARCOMPANION_FH_RejectOverfill>
	{
		/// <summary>
		/// The empty name keys the setting itself rather than a sub-property, so every map entry
		/// below is registered under it.
		/// </summary>
		const string s_name_INSTANCE = "";
		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
		static readonly Type s_describesType;

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		public override Type DescribesType { get { return s_describesType; } }

		//Constructors:
		public PARCOMPANION_FH_RejectOverfill(PropertyItem prop,bool isRoot) :base(prop, isRoot){}
		public PARCOMPANION_FH_RejectOverfill(PARCOMPANION_FH_RejectOverfill src) : base(src) { }
		public PARCOMPANION_FH_RejectOverfill():base(){ }

		static PARCOMPANION_FH_RejectOverfill()
		{
			// Must be set before registration below, which passes it as the described type.
			s_describesType = typeof(OverfillMode);

			//Register the companion as the provider for the described type (so that this companion is the one used to provide companion services for the described type)
			CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FH_RejectOverfill));

			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.On_Overfill.FillHeight);

			//Add default descriptions:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Select_operation_on_overfill_Fill_Height_cannot_be_determined_under_overfill_condition_and_the_Fill_Height_.limit_cannot_be_used_.Dflt);

			//Add visiblility rules:
			const ParameterLib.DisplayableParameter.ShowStates s_defaultVisibility_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_defaultVisibility_INSTANCE);
			// Changing the overfill mode can alter which other settings are shown, so the editor
			// re-evaluates visibility after each edit.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			//Add enum defaults:
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(OverfillMode));

			//Setup the property-path mapping from every value in referenceNameFromPropertyName:
			foreach (var kvp_refNameFromPropPath in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp_refNameFromPropPath.Value, kvp_refNameFromPropPath.Key);
		}

		#region ICopyable
		/// <summary>
		/// Copies go through the copy constructor so the shared static maps are reused, not
		/// duplicated.
		/// </summary>
		PARCOMPANION_FH_RejectOverfill ICopyable<PARCOMPANION_FH_RejectOverfill>.getCopy()
		{
			return new PARCOMPANION_FH_RejectOverfill(this);
		}
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FH_RejectOverfill>)this).getCopy();
		}
		#endregion
	}
}
