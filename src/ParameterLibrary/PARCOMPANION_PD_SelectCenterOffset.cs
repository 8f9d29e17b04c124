/*
 * Describes a button parameter used to pick a center offset by clicking in the image. The static
 * constructor fills one shared Maps object with its name, description, visibility and a
 * visibility-refresh flag, then builds the reverse name lookup. Unlike the numeric companions, it
 * merges no base maps. GetPropertyDisplayName overrides the base lookup: it returns a per-instance
 * message set through SetOverrideDisplayName, and otherwise falls back to the default name.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix;
using Selmerix.Localization;

using RemoteClassLib;
using InspectionManagerLib.Limits;
using InspectionManagerLib;
using ParameterLib;

using Misc.Copying;

namespace ParameterLibrary
	{
    public class PARCOMPANION_PD_SelectCenterOffset : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_PD_SelectCenterOffset>
        {
        /// <summary>
        /// Per-instance override for the display name; it stays null until SetOverrideDisplayName
        /// is called.
        /// </summary>
        private Msg m_msgDisplayName;

        const string s_name_INSTANCE = "";

        protected static readonly Maps s_maps;

		public string _OverrideDisplayName { get; set; }
        /// <summary>
        /// Passing null restores the default name, because GetPropertyDisplayName checks only for
        /// null.
        /// </summary>
        public void SetOverrideDisplayName( Msg msg)
            {
            m_msgDisplayName = msg;
            }

        protected override Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_PD_SelectCenterOffset(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PD_SelectCenterOffset(PARCOMPANION_PD_SelectCenterOffset src) : base(src) { }
        public PARCOMPANION_PD_SelectCenterOffset() : base() { }

        static PARCOMPANION_PD_SelectCenterOffset()
            {
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName( s_name_INSTANCE, Selmerix.Localization.Str.Select_Center_Offset.Dflt );
			s_maps.AddDefaultDescription( s_name_INSTANCE, Selmerix.Localization.Str.Click_the_button_to_start_selecting_then_click_in_the_image_to_select_where_the_center_should_be_.Dflt);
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
		/// Ignores context and propertyNamePath and returns the same name for every property path.
		/// It translates the override message when one is set, and otherwise wraps the default Str
		/// text with Msg.F before translating it.
		/// </summary>
		public override string GetPropertyDisplayName(Context context, string propertyNamePath)
		{
			return
				(m_msgDisplayName != null) ?
				m_msgDisplayName.ToTranslatedString() :
				Msg.F( Selmerix.Localization.Str.Select_Center_Offset.Dflt).ToTranslatedString();
		}

        PARCOMPANION_PD_SelectCenterOffset ICopyable<PARCOMPANION_PD_SelectCenterOffset>.getCopy()
            {
            return new PARCOMPANION_PD_SelectCenterOffset(this);
            }

        /// <summary>
        /// Delegates to the generic copy, so both copy paths return a new instance from the copy
        /// constructor.
        /// </summary>
        object ICopyable.getCopy_()
            {
            return ((ICopyable<PARCOMPANION_PD_SelectCenterOffset>)this).getCopy();
            }
        }

    }
