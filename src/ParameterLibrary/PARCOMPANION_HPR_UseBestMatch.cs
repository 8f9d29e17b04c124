/*
 * Describes one boolean parameter that chooses between taking the best match found and checking
 * the expected pattern count. Its static constructor fills class-wide maps once, all instances
 * share them through _Maps, and both copy interfaces go through the copy constructor.
 */
namespace ParameterLibrary
{
	public class PARCOMPANION_HPR_UseBestMatch : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_HPR_UseBestMatch>
	{
		#region References (for the proper "PropertyTableViewer" and undo-capable function)
		private const string s_name_INSTANCE = "INSTANCE";
		#endregion References

		#region Static Attributes
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
		#endregion Static Attributes
		/// <summary>
		/// Every instance hands back this one static object, so a change to the maps affects all of
		/// them.
		/// </summary>
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

		#region Constructors
		public PARCOMPANION_HPR_UseBestMatch(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot) { }

		public PARCOMPANION_HPR_UseBestMatch(PARCOMPANION_HPR_UseBestMatch src)
			: base(src) { }
		//Protection Against "Keyed Collection" errors
		public PARCOMPANION_HPR_UseBestMatch()
			: base() { }

		/// <summary>
		/// C# runs this once, after the s_maps initializer and before first use, so the shared maps
		/// are complete before any instance reads them.
		/// </summary>
		static PARCOMPANION_HPR_UseBestMatch()
		{
			string name;
			name = s_name_INSTANCE; //"INSTANCE"
			//Parameter Companion Maps
			{
				// This is the only forward entry, so the inverse map built after these calls holds
				// just INSTANCE pointing back to the same key.
				s_maps.referenceNameFromPropertyName.Add((""), name);
				s_maps.AddDefaultDisplayName((""), "`Use Best Match");
				s_maps.AddDefaultDescription((""), "`When enabled we use the best match found, if one exists."
					+ "  When disabled we will check to ensure that we have the expected number of patterns found.");
				ParameterLib.DisplayableParameter.ShowStates? showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
				s_maps.defaultVisibilityRuleFromName.Add((""), showState);
				s_maps.requiresVisibilityRefreshOnModified.Add((""));

				//Process out the inverse map
				foreach (var entry in s_maps.referenceNameFromPropertyName)
					s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
			}
		}
		#endregion Constructors

		PARCOMPANION_HPR_UseBestMatch Misc.Copying.ICopyable<PARCOMPANION_HPR_UseBestMatch>.getCopy() { return new PARCOMPANION_HPR_UseBestMatch(this); }
		/// <summary>
		/// Delegates to the typed copy, so both copy calls produce a fresh instance from the copy
		/// constructor.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_HPR_UseBestMatch>)this).getCopy(); }
	}
}
