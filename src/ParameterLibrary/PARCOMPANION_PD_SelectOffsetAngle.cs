/*
 * Describes a button parameter used to pick an offset angle by clicking in the image where the
 * orientation should point. The static constructor fills one shared Maps object with its name,
 * description, visibility and a visibility-refresh flag, then builds the reverse name lookup
 * without merging base maps. GetPropertyDisplayName returns a per-instance message set through
 * SetOverrideDisplayName, and otherwise falls back to the default name.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

using RemoteClassLib;
using InspectionManagerLib.Limits;
using InspectionManagerLib;
using ParameterLib;

using Misc.Copying;


namespace ParameterLibrary
    {
    public class PARCOMPANION_PD_SelectOffsetAngle : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_PD_SelectOffsetAngle>
        {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Per-instance override for the display name; null means the default is used.
        /// </summary>
        private Msg m_displayName = null;

        protected static readonly Maps s_maps;

        /// <summary>
        /// Passing null restores the default name, because GetPropertyDisplayName checks only for
        /// null.
        /// </summary>
        public void SetOverrideDisplayName( Msg msg)
            {
            m_displayName = msg;
            }

        protected override Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_PD_SelectOffsetAngle(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PD_SelectOffsetAngle(PARCOMPANION_PD_SelectOffsetAngle src) : base(src) { }
        public PARCOMPANION_PD_SelectOffsetAngle() : base() { }

        static PARCOMPANION_PD_SelectOffsetAngle()
            {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName( s_name_INSTANCE, Selmerix.Localization.Str.Select_Offset_Angle.Dflt );
			s_maps.AddDefaultDescription( s_name_INSTANCE, Selmerix.Localization.Str.Click_the_button_to_start_selecting_then_click_in_the_image_to_select_where_the_orientation_should_point_to_.Dflt);
			s_maps.defaultVisibilityRuleFromName[s_name_INSTANCE] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            // Clicking the button changes this value, which asks the display code to recompute
            // parameter visibility.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

		/// <summary>
		/// Ignores context and propertyNamePath. It translates the override message when one is
		/// set, and otherwise wraps the default Str text with Msg.F and translates that.
		/// </summary>
		public override string GetPropertyDisplayName(Context context, string propertyNamePath)
		{
			return
				(m_displayName != null) ?
				m_displayName.ToTranslatedString() :
				Msg.F(Selmerix.Localization.Str.Select_Offset_Angle.Dflt).ToTranslatedString();
		}

		PARCOMPANION_PD_SelectOffsetAngle ICopyable<PARCOMPANION_PD_SelectOffsetAngle>.getCopy()
            {
            return new PARCOMPANION_PD_SelectOffsetAngle(this);
            }

        /// <summary>
        /// Delegates to the generic copy, so both copy paths return a new instance from the copy
        /// constructor.
        /// </summary>
        object ICopyable.getCopy_()
            {
            return ((ICopyable<PARCOMPANION_PD_SelectOffsetAngle>)this).getCopy();
            }

        }
    }
