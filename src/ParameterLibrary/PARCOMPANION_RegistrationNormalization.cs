/*
 * Describes the enum choice RemoteClassLib.RegistrationCorrelationNormalization: its display name,
 * a two-part tooltip, default visibility and the allowed enum values. The static constructor
 * registers this class as the companion for that enum and fills the shared s_maps once. It ends by
 * building the reverse reference-name lookup. No base table is merged, so only the INSTANCE entry
 * and the enum defaults are present. Instances reach the table through _Maps and copy themselves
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
    /// Registration Normalization Companion
    /// </summary>
    public class PARCOMPANION_RegistrationNormalization : ParameterCompanionBase, ICopyable<PARCOMPANION_RegistrationNormalization>
    {
        private const string s_name_INSTANCE = "";
		
		protected static readonly Maps s_maps;

		private static readonly Type s_describesType;

        public override Type DescribesType { get { return s_describesType; } }
        
        

		static PARCOMPANION_RegistrationNormalization()
		{
            s_maps = new Maps();

			s_describesType = typeof(RemoteClassLib.RegistrationCorrelationNormalization);
			// Lets the Provider find this companion when it meets a value of the enum type.
			CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_RegistrationNormalization));

        	s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,           "INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Location_Matching.TemplateRegistration);

			// The tooltip is one message, a blank line made of two NewLines, then a second
			// message.
			RecursiveMsgList toolTip= new RecursiveMsgList();
			toolTip.Add(Msg.S(Str.Select_the_method_how_the_images_are_compared_to_the_template_to_locate_the_feature_we_register_on_in_.the_image_.Dflt));
			toolTip.Add(SpacingMsg.NewLine);
			toolTip.Add(SpacingMsg.NewLine);
			toolTip.Add(Msg.S(Str.You_may_have_to_try_which_method_best_suits_your_purpose_.Dflt));

			s_maps.AddDefaultDescription(s_name_INSTANCE, toolTip);


			ParameterLib.DisplayableParameter.ShowStates show = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);

			// A change to this value triggers a visibility refresh, so rules that depend on the
			// chosen method are evaluated again.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Fills the enum-related defaults for the INSTANCE entry from the enum type itself.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.RegistrationCorrelationNormalization));




			// Built last so every reference name has a reverse entry.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}



		public PARCOMPANION_RegistrationNormalization(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		/// <summary>
		/// Accepts any CompanionBase as its source, not only this type; getCopy passes itself.
		/// </summary>
		public PARCOMPANION_RegistrationNormalization(CompanionBase src)
			: base(src)
		{
		}


		public PARCOMPANION_RegistrationNormalization()
		{

		}

		protected override Maps _Maps
		{
			get { return s_maps; }
		}


		/// <summary>
		/// Copies through the copy constructor; getCopy_ forwards here for untyped callers.
		/// </summary>
		PARCOMPANION_RegistrationNormalization ICopyable<PARCOMPANION_RegistrationNormalization>.getCopy()
		{
            return new PARCOMPANION_RegistrationNormalization(this);
		}



		System.Object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_RegistrationNormalization>)this).getCopy();
		}
        
	}
}
