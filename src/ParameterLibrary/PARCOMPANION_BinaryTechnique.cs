/*
 * Describes the BinaryTechnique enum value as one root property, and registers itself with the
 * provider as that type's companion. A single static Maps, filled once by the static constructor
 * and returned through _Maps, holds the root's display name, description, visibility and enum
 * defaults. Instances carry no map state of their own, and copies are made through the copy
 * constructor.
 */
using System;
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_BinaryTechnique : ParameterCompanionBase
	, Misc.Copying.ICopyable<PARCOMPANION_BinaryTechnique>
	{
		const string s_name_INSTANCE = "";

		#region Me._Maps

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

		public PARCOMPANION_BinaryTechnique(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_BinaryTechnique(PARCOMPANION_BinaryTechnique src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_BinaryTechnique Misc.Copying.ICopyable<PARCOMPANION_BinaryTechnique>.getCopy() {return new PARCOMPANION_BinaryTechnique(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_BinaryTechnique>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_BinaryTechnique() : base() {}

		#endregion

		static PARCOMPANION_BinaryTechnique()
		{
			s_maps = new CompanionBase.Maps();

			s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.BinaryTechnique);
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_BinaryTechnique));

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
			// The display name uses the BlackAndWhite variant of the Threshold_Rule text, not its
			// default.
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Threshold_Rule.BlackAndWhite);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Determines_how_the_black_white_threshold_is_determined_.Dflt);

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);

			// Listing the root here marks it as a value whose change requires a visibility
			// refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			
			// The enum type passed here must match s_describesType, so the defaults come from the
			// same enum this companion describes.
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.BinaryTechnique));

			// Inverts referenceNameFromPropertyName once all forward entries exist, so "INSTANCE"
			// resolves back to the empty root name.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
	}
}
