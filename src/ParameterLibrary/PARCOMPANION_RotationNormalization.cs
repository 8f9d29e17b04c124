/*
 * Describes the enum choice RemoteClassLib.RotationCorrelationNormalization: its display name, a
 * two-part tooltip, default visibility and the allowed enum values. The static constructor
 * registers this class as the companion for that enum and fills the shared s_maps once. It ends by
 * building the reverse reference-name lookup. No base table is merged, so the table holds only the
 * INSTANCE entry and the enum defaults. Instances read it through _Maps and copy themselves
 * through ICopyable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Drawing;
using ParameterLibrary;

using D = System.Diagnostics.Debug;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.Math;


namespace ParameterLibrary
{
    /// <summary>
    /// Rotation Normalization Correlation Companion
    /// </summary>
    public class PARCOMPANION_RotationNormalization : ParameterCompanionBase, ICopyable<PARCOMPANION_RotationNormalization>
    {
        private const string s_name_INSTANCE = "";
		
		protected static readonly Maps s_maps;

		private static readonly Type s_describesType;

        public override Type DescribesType { get { return s_describesType; } }
        
        

		static PARCOMPANION_RotationNormalization()
		{
            s_maps = new Maps();

			s_describesType = typeof(RemoteClassLib.RotationCorrelationNormalization);
			// Maps the enum type to this companion in the Provider so it can be found for values
			// of that type.
			CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_RotationNormalization));

        	s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,           "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Orientation_Matching.TemplateRegistration);

			// The tooltip is one message, a blank line made of two NewLines, then a second
			// message.
			RecursiveMsgList toolTip= new RecursiveMsgList();
			toolTip.Add(Msg.S(Str.Select_the_method_how_the_images_are_compared_to_the_template_to_find_the_orientation_of_the_feature_.in_the_image_.Dflt));
			toolTip.Add(SpacingMsg.NewLine);
			toolTip.Add(SpacingMsg.NewLine);
			toolTip.Add(Msg.S(Str.You_may_have_to_try_which_method_best_suits_your_purpose_.Dflt));

			s_maps.AddDefaultDescription(s_name_INSTANCE, toolTip);


			ParameterLib.DisplayableParameter.ShowStates show = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);

			// Changing the selected method forces a visibility refresh, so dependent rules are
			// evaluated again.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Derives the enum-related defaults for the INSTANCE entry from the enum type.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.RotationCorrelationNormalization));




			// Last step, so each reference name gets its reverse entry.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}


		public PARCOMPANION_RotationNormalization(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		/// <summary>
		/// Takes any CompanionBase as its source; getCopy passes itself.
		/// </summary>
		public PARCOMPANION_RotationNormalization(CompanionBase src)
			: base(src)
		{
		}


		public PARCOMPANION_RotationNormalization()
		{

		}

		protected override Maps _Maps
		{
			get { return s_maps; }
		}


		/// <summary>
		/// Copies through the copy constructor; getCopy_ forwards here.
		/// </summary>
		PARCOMPANION_RotationNormalization ICopyable<PARCOMPANION_RotationNormalization>.getCopy()
		{
			return new PARCOMPANION_RotationNormalization(this);
		}



		System.Object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_RotationNormalization>)this).getCopy();
		}
        
	}
}
