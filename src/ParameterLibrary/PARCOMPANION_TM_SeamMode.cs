/*
 * Describes the TM_SeamMode enum as a parameter. The static constructor records that enum type,
 * registers this class with Provider as its companion, and fills class-wide maps with display
 * name, description, visibility rule and enum defaults. Instances expose the type through
 * DescribesType and the maps through _Maps, and copy through the copy constructor.
 */
using System;

namespace ParameterLibrary
{
	public class PARCOMPANION_TM_SeamMode : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_TM_SeamMode>
	{
		#region References (for the proper "PropertyTableViewer" and undo-capable function)
		private const string s_name_INSTANCE = "INSTANCE";
		#endregion References

		#region Static Attributes
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
		/// <summary>
		/// Set only in the static constructor, so every instance reports the same described type.
		/// </summary>
		private static readonly Type s_describesType;
		#endregion Static Attributes
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

		#region Overload
		public override Type DescribesType { get { return s_describesType; } }
		#endregion Overload

		#region Constructors
		public PARCOMPANION_TM_SeamMode(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot) { }

		public PARCOMPANION_TM_SeamMode(PARCOMPANION_TM_SeamMode src)
			: base(src) { }
		//Protection Against "Keyed Collection" errors
		public PARCOMPANION_TM_SeamMode()
			: base() { }

		/// <summary>
		/// C# runs this once, after the s_maps initializer and before the class is first used, so
		/// the registration and the maps are not in place until then.
		/// </summary>
		static PARCOMPANION_TM_SeamMode()
		{
			s_describesType = typeof (RemoteClassLib.InspectionUpdateCommands.TM_SeamMode);
			// Uses the type stored just above, so the registered type and the one DescribesType
			// returns are always the same.
			Provider.RegisterDescribedType(s_describesType, typeof (PARCOMPANION_TM_SeamMode));

			string name;
			name = s_name_INSTANCE; //"INSTANCE"
			//Parameter Companion Maps
			{
				s_maps.referenceNameFromPropertyName.Add((""), name);
				s_maps.AddDefaultDisplayName((""), "Seam Mode");
				s_maps.AddDefaultDescription((""), "Indicates the location of the seam within the template");
				ParameterLib.DisplayableParameter.ShowStates? showState = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
				s_maps.defaultVisibilityRuleFromName.Add((""), showState);
				s_maps.requiresVisibilityRefreshOnModified.Add((""));
				// Given the same enum type as s_describesType, so the defaults and the
				// registration refer to one type.
				s_maps.AddEnumDefaults((""), typeof (RemoteClassLib.InspectionUpdateCommands.TM_SeamMode));

				//Process out the inverse map
				foreach (var entry in s_maps.referenceNameFromPropertyName)
					s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
			}
		}
		#endregion Constructors

		PARCOMPANION_TM_SeamMode Misc.Copying.ICopyable<PARCOMPANION_TM_SeamMode>.getCopy() { return new PARCOMPANION_TM_SeamMode(this); }
		/// <summary>
		/// Forwards to the typed copy, so both copy calls return a new instance made by the copy
		/// constructor.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_TM_SeamMode>)this).getCopy(); }
	}
}
