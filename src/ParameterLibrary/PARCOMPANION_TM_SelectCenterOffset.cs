/*
 * Describes a ButtonProperty value through Companion_SimpleValue<ButtonProperty>. The static map
 * holds the default label, description, visibility rule and a visibility-refresh entry.
 * GetPropertyDisplayName is overridden so that it returns either the message set by
 * SetOverrideDisplayName or the fixed Select_Center_Offset text, whatever context or path is asked
 * for. Copies come from the copy constructor through either ICopyable interface.
 */
using Misc.PropertyDescriptionCompanion;
namespace ParameterLibrary
{
    using System.Collections.Generic;
    using System.Linq;
    using Misc;
    using Misc.Reflection;
    using ParameterLib;
    using PdBase = Misc.PropertyDescriptionCompanion.CompanionBase;
    using Selmerix.Localization;

   
    /// <summary>
    /// This is a companion for a simple value that can be toggled from a button.
    /// </summary>
    [CompanionInfo(typeof(ButtonProperty), false)]
    public class PARCOMPANION_TM_SelectCenterOffset : Companion_SimpleValue<ButtonProperty>,  Misc.Copying.ICopyable<PARCOMPANION_TM_SelectCenterOffset>, Misc.Copying.ICopyable
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Stays null until it is set. The copy constructor passes src only to the base, so copies
        /// start without it.
        /// </summary>
        private Msg m_msgDisplayName;
        public void SetOverrideDisplayName(Msg msg)
        {
            m_msgDisplayName = msg;
        }

        public string _OverrideDisplayName { get; set; }

        /// <summary>
        /// This class's own map, which hides the inherited field. _Maps exposes it to the base.
        /// </summary>
        protected static readonly new PdBase.Maps s_maps = new PdBase.Maps();
        protected override PdBase.Maps _Maps { get {  return s_maps; } }


        public PARCOMPANION_TM_SelectCenterOffset(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_TM_SelectCenterOffset(PARCOMPANION_TM_SelectCenterOffset src) : base(src) { }
        public PARCOMPANION_TM_SelectCenterOffset() : base() { }
        static PARCOMPANION_TM_SelectCenterOffset()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Select_Center_Offset.Dflt);
            s_maps.AddDefaultDescription("", Str.Click_the_button_to_start_selecting_then_click_in_the_image_to_select_where_the_center_should_be_.Dflt);
            DisplayableParameter.ShowStates defaultVisibility;
            defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", defaultVisibility);
            s_maps.requiresVisibilityRefreshOnModified.Add("");


            // add the renamed ones.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // The inverse lookup is built after every rename has been added.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        /// <summary>
        /// Override here so we can change it at runtime.
        /// </summary>
        public override string GetPropertyDisplayName(PdBase.Context context, string propertyNamePath)
        {
            // context and propertyNamePath are both ignored, so every path shows the same name.
            // For example, after SetOverrideDisplayName(m) the result is m's translated string,
            // and before that it is the Select_Center_Offset text.
            if (m_msgDisplayName != null)
                return m_msgDisplayName.ToTranslatedString();


            return Str.Select_Center_Offset.Dflt.F().ToTranslatedString();
        }

        PARCOMPANION_TM_SelectCenterOffset Misc.Copying.ICopyable<PARCOMPANION_TM_SelectCenterOffset>.getCopy()
        {
            return new PARCOMPANION_TM_SelectCenterOffset(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            // The non-generic copy goes through the typed copy constructor.
            return ((Misc.Copying.ICopyable<PARCOMPANION_TM_SelectCenterOffset>)this).getCopy();
        }

    }
}
