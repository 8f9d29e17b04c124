/*
 * Gives a button parameter for picking an offset angle its display name, description and
 * visibility metadata, plus a per-instance way to replace the display name.
 */
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using System.Collections.Generic;

namespace ParameterLibrary
{
    public class PARCOMPANION_TM_SelectOffsetAngle : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_TM_SelectOffsetAngle>
    {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Optional per-instance display name, where null means the default Select Offset Angle
        /// text is shown. The copy constructor doesn't set it, so a copy starts with null.
        /// </summary>
        Msg m_displayName;

        public void SetOverrideDisplayName( Msg msg ) { m_displayName = msg; }
        
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        static PARCOMPANION_TM_SelectOffsetAngle()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE"  );

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Select_Offset_Angle.Dflt );

            s_maps.AddDefaultDescription(s_name_INSTANCE,  Str.Click_the_button_to_start_selecting_then_click_in_the_image_to_select_where_the_orientation_should_point_to_.Dflt );
      
            DisplayableParameter.ShowStates showState_Enabled = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,  showState_Enabled);
            // Marks a change of this value as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }

        }

        public PARCOMPANION_TM_SelectOffsetAngle(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_TM_SelectOffsetAngle(PARCOMPANION_TM_SelectOffsetAngle src) : base(src) { }
        public PARCOMPANION_TM_SelectOffsetAngle() : base() { }

        /// <summary>
        /// Ignores context and path. It returns the override, translated at call time, if one is
        /// set, and otherwise the same default text registered in the static maps, so
        /// SetOverrideDisplayName(null) falls back to the default.
        /// </summary>
        public override string GetPropertyDisplayName( CompanionBase.Context context, string propertyNamePath)
        {
            if ( m_displayName !=null  ) return m_displayName.ToTranslatedString();
            else return (Msg.F( Str.Select_Offset_Angle.Dflt)).ToTranslatedString();
        }
        /// <summary>
        /// Copies through the copy constructor, so any override name is not carried over.
        /// </summary>
        PARCOMPANION_TM_SelectOffsetAngle ICopyable<PARCOMPANION_TM_SelectOffsetAngle>.getCopy()
        {
            return new PARCOMPANION_TM_SelectOffsetAngle(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TM_SelectOffsetAngle>)this).getCopy();
        }
    }
}
