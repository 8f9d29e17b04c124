/*
 * Describes a boolean flag as one root property, using a static Maps shared by all instances. Its
 * display name and description are literal strings, not Str entries. It registers no described
 * type and adds no enum defaults. The visibility rule, refresh flag and reverse name map follow
 * the same pattern as the other companions.
 */
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;

namespace ParameterLibrary
{
	/// <summary>
	/// Built on Companion_SimpleValue&lt;bool&gt;, so the value is a plain flag with no members of
	/// its own.
	/// </summary>
	public class PARCOMPANION_DI_IsSwungGateInspection : Companion_SimpleValue<bool>
	, Misc.Copying.ICopyable<PARCOMPANION_DI_IsSwungGateInspection>
	{
		const string s_name_INSTANCE = "";

		#region Me._Maps

		protected readonly static CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps 
		{
			get { return s_maps; }
		}

		#endregion

		#region constructor

		public PARCOMPANION_DI_IsSwungGateInspection(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_DI_IsSwungGateInspection(PARCOMPANION_DI_IsSwungGateInspection src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_DI_IsSwungGateInspection Misc.Copying.ICopyable<PARCOMPANION_DI_IsSwungGateInspection>.getCopy() {return new PARCOMPANION_DI_IsSwungGateInspection(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_DI_IsSwungGateInspection>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_DI_IsSwungGateInspection() : base() {}

		#endregion

		static PARCOMPANION_DI_IsSwungGateInspection()
		{
			s_maps = new CompanionBase.Maps();

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
			// These texts are given inline as literal strings instead of through the Str tables
			// used elsewhere.
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Off-Center Gate Check");
			s_maps.AddDefaultDescription(s_name_INSTANCE, "`Used to indicate this inspection is measuring how far off-center the gate is on a PET bottle base.");

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);
			// Marks the flag as requiring a visibility refresh when it changes.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// Fills the reverse map, here with just "INSTANCE" mapped to the empty name.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
	}
}
