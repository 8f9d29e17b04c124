/*
 * Describes one boolean parameter for a property viewer. A static constructor fills a single
 * class-wide set of maps with its reference name, display name, description and visibility rule,
 * and every instance reads those maps through _Maps. Copies are made through the copy constructor
 * behind both copy interfaces.
 */
namespace ParameterLibrary
{
	public class PARCOMPANION_HPR_ShowPatternLearned : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_HPR_ShowPatternLearned>
	{
		#region References (for the proper "PropertyTableViewer" and undo-capable function)
		private const string s_name_INSTANCE = "INSTANCE";
		#endregion References

		#region Static Attributes
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
		#endregion Static Attributes
		/// <summary>
		/// Returns the static maps, so every instance of this class shares the same entries rather
		/// than holding its own.
		/// </summary>
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

		#region Constructors
		public PARCOMPANION_HPR_ShowPatternLearned(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot) { }

		public PARCOMPANION_HPR_ShowPatternLearned(PARCOMPANION_HPR_ShowPatternLearned src)
			: base(src) { }
		//Protection Against "Keyed Collection" errors
		public PARCOMPANION_HPR_ShowPatternLearned()
			: base() { }

		/// <summary>
		/// Runs once, before the class is first used and after the s_maps initializer, so the maps
		/// are filled before any instance can read them.
		/// </summary>
		static PARCOMPANION_HPR_ShowPatternLearned()
		{
			string name;
			name = s_name_INSTANCE; //"INSTANCE"
			//Parameter Companion Maps
			{
				s_maps.referenceNameFromPropertyName.Add((""), name);
				s_maps.AddDefaultDisplayName((""), "`Show Pattern Learned");
				s_maps.AddDefaultDescription((""), "`Adjusting the Pattern Contrast will impact what we use as a pattern to register with."
					+ "  This diagnostic will show just the learned pattern.");
				ParameterLib.DisplayableParameter.ShowStates? showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
				s_maps.defaultVisibilityRuleFromName.Add((""), showState);
				s_maps.requiresVisibilityRefreshOnModified.Add((""));

				//Process out the inverse map
				foreach (var entry in s_maps.referenceNameFromPropertyName)
					s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
			}
		}
		#endregion Constructors

		PARCOMPANION_HPR_ShowPatternLearned Misc.Copying.ICopyable<PARCOMPANION_HPR_ShowPatternLearned>.getCopy() { return new PARCOMPANION_HPR_ShowPatternLearned(this); }
		/// <summary>
		/// The untyped copy forwards to the typed one, so both yield a new instance built by the
		/// copy constructor.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_HPR_ShowPatternLearned>)this).getCopy(); }
	}
}
