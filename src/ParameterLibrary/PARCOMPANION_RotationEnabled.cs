/*
 * Sets up a Boolean companion whose shared Maps table, filled once in the static constructor,
 * gives its single property key the reference name INSTANCE, a NOT DISPLAYED label, an empty
 * description, an initial ShowParameter state and membership in the enable-parent and
 * refresh-on-modified sets.
 */
using System;
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
	public class PARCOMPANION_RotationEnabled : Companion_SimpleValue<Boolean>, Misc.Copying.ICopyable<PARCOMPANION_RotationEnabled>, Misc.Copying.ICopyable
	{
		private const string s_name_INSTANCE = "";
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		/// <summary>
		/// Returns this class's static table, so every instance of this companion shares one set of
		/// maps that the base class consults.
		/// </summary>
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return PARCOMPANION_RotationEnabled.s_maps; } }

		public PARCOMPANION_RotationEnabled(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_RotationEnabled(PARCOMPANION_RotationEnabled src) : base(src) { }
		public PARCOMPANION_RotationEnabled() { }

		static PARCOMPANION_RotationEnabled()
		{
			PARCOMPANION_RotationEnabled.s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			PARCOMPANION_RotationEnabled.s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			PARCOMPANION_RotationEnabled.s_maps.AddDefaultDisplayName("", "NOT DISPLAYED");
			PARCOMPANION_RotationEnabled.s_maps.AddDefaultDescription("", "");

			ParameterLib.DisplayableParameter.ShowStates visiInitial = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			PARCOMPANION_RotationEnabled.s_maps.isEnableParentProperty.Add("");
			PARCOMPANION_RotationEnabled.s_maps.defaultVisibilityRuleFromName.Add("", visiInitial);
			PARCOMPANION_RotationEnabled.s_maps.requiresVisibilityRefreshOnModified.Add("");

			// The reverse map is derived from the forward one, so it has to be built after all
			// referenceNameFromPropertyName entries exist.
			foreach (KeyValuePair<string, string> kvp in PARCOMPANION_RotationEnabled.s_maps.referenceNameFromPropertyName)
				PARCOMPANION_RotationEnabled.s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}

		#region ICopyable<PARCOMPANION_RotationEnabled> Members
		PARCOMPANION_RotationEnabled Misc.Copying.ICopyable<PARCOMPANION_RotationEnabled>.getCopy() { return new PARCOMPANION_RotationEnabled(this); }
		/// <summary>
		/// The non-generic copy delegates to the typed one, so both paths end in the copy
		/// constructor.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_RotationEnabled>)this).getCopy(); }
		#endregion
	}
}
