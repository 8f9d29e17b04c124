	/*
	 * Describes the learn-target-size button to the property display layer. Its static constructor
	 * fills one shared Maps table with the s_name_INSTANCE entry, flags that entry for a
	 * visibility refresh when modified, and builds the reverse name lookup without merging any
	 * base maps. The display name comes from GetPropertyDisplayName, which prefers an override set
	 * through SetOverrideDisplayName and otherwise falls back to a fixed translated label.
	 */
	using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_LearnTargetSizeButton : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_LearnTargetSizeButton>
    {
        #region Strings

        private const string s_name_INSTANCE = "";

        #endregion

        /// <summary>
        /// Stays null until SetOverrideDisplayName is called, and passing null clears the override
        /// again.
        /// </summary>
        private Msg m_displayName;

        public void SetOverrideDisplayName(Msg msg)
        {
            m_displayName = msg;
        }

        protected static readonly Maps s_maps;

        protected override Maps _Maps => s_maps;

        #region Constructors

        public PARCOMPANION_LearnTargetSizeButton(PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }
        public PARCOMPANION_LearnTargetSizeButton(PARCOMPANION_LearnTargetSizeButton src) : base(src)
        {
        }
        public PARCOMPANION_LearnTargetSizeButton()
        {
        }

        #endregion

        #region static

        static PARCOMPANION_LearnTargetSizeButton()
        {
            s_maps = new Maps();

            //PROPERTY NAMES
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //DEFAULT DISPLAY NAMES
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Learn_Target_Radius.Dflt);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_automatically_determine_the_target_radius_.Dflt);
            //DEFAULT VISIBILITY
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Adds the entry to the set of names that need a visibility refresh after the value is
            // modified.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            //Build property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                // With no base merge, the reverse lookup holds only the "INSTANCE" mapping.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public override string GetPropertyDisplayName(Context context, string propertyNamePath)
        {
            if (m_displayName != null)
            {
                // The context and propertyNamePath arguments are ignored. When an override is
                // present it wins for every path and is translated on each call.
                return m_displayName.ToTranslatedString();
            }
            return Msg.F(Str.Learn.Dflt).ToTranslatedString();
        }

        #endregion

        #region Copying

        PARCOMPANION_LearnTargetSizeButton ICopyable<PARCOMPANION_LearnTargetSizeButton>.getCopy()
        {
            return new PARCOMPANION_LearnTargetSizeButton(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LearnTargetSizeButton>)this).getCopy();
        }

        #endregion
    }
}
