/*
 * Describes a button parameter to the property grid. It registers one property's reference name,
 * display name and visibility rule in maps shared by all instances, and copies itself through its
 * copy constructor.
 */
using Misc.Reflection;
using PropertyDescription = Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Copying;
using ParameterLibrary;

namespace ParameterCompanionLibrary
{
	/// <summary>
	/// Property-grid companion for the button that learns the code to read; it supplies only its
	/// name and visibility.
	/// </summary>
	public class PARCOMPANION_CodeReadLearn : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_CodeReadLearn>
	{
		private const string s_name_INSTANCE = "";

		/// <summary>
		/// Shared by all instances; _Maps hands it to the base class.
		/// </summary>
		protected static readonly PropertyDescription.CompanionBase.Maps
			s_maps = new PropertyDescription.CompanionBase.Maps();
		protected override PropertyDescription.CompanionBase.Maps _Maps { get { return s_maps; } }

		public PARCOMPANION_CodeReadLearn(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_CodeReadLearn(PARCOMPANION_CodeReadLearn src) : base(src) { }
		public PARCOMPANION_CodeReadLearn() : base() { }

		/// <summary>
		/// Runs once before first use. The reverse map is built from the forward one last, so it
		/// holds every entry added above.
		/// </summary>
		static PARCOMPANION_CodeReadLearn()
		{
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, "Learn Code");
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			foreach (var item in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
		}

		/// <summary>
		/// Both copy routes end in the copy constructor.
		/// </summary>
		PARCOMPANION_CodeReadLearn ICopyable<PARCOMPANION_CodeReadLearn>.getCopy() { return new PARCOMPANION_CodeReadLearn(this); }
		object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CodeReadLearn>)this).getCopy(); }
	}
}
