/*
 * Defines three companions for boolean registration settings: translation, rotation and scale
 * strength checks. Each class owns a separate static set of maps, filled once in its static
 * constructor with the INSTANCE reference name, display name, description, show rule, a
 * visibility-refresh flag and the reverse name lookup. Display text is either a literal string or
 * the Dflt text of a Str entry. The classes share no state, and each copies itself through its own
 * copy constructor.
 */
using System.Collections.Generic;
using ParameterLib;
using Misc.Copying;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the translation check; the bool type argument ties it to a true/false value.
    /// </summary>
    public class PARCOMPANION_TranslationStoNEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_TranslationStoNEnabled>
    {

        /// <summary>
        /// Empty key for the single whole-value entry, used as the key in every map below.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Static and per class, so all instances of this companion read the same maps while the
        /// other companions keep their own.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        /// <summary>
        /// Overridden so base-class code reads this class's maps rather than the base ones.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_TranslationStoNEnabled.s_maps; }
        }

        public PARCOMPANION_TranslationStoNEnabled(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_TranslationStoNEnabled(PARCOMPANION_TranslationStoNEnabled src)
            : base(src) { }

        public PARCOMPANION_TranslationStoNEnabled()
        { }

        /// <summary>
        /// Runs once before the first use of the class; every forward entry must be in place before
        /// the reverse loop at the end.
        /// </summary>
        static PARCOMPANION_TranslationStoNEnabled()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_TranslationStoNEnabled.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_TranslationStoNEnabled.s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Check Registration Strength");
            // The description comes from the default text of a Str entry instead of a literal
            // string.
            PARCOMPANION_TranslationStoNEnabled.s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_this_to_require_a_minimum_strength_quality_or_signal_minus_to_minus_noise_ratio_for_the_calculated_.relative_translation_shift_between_inspected_and_template_image_.Dflt);
            PARCOMPANION_TranslationStoNEnabled.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // Adding the name here marks any edit of this value as one that calls for a visibility
            // refresh.
            PARCOMPANION_TranslationStoNEnabled.s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Mirrors referenceNameFromPropertyName, so afterwards INSTANCE maps back to the empty
            // key.
            foreach (KeyValuePair<string, string> entry in PARCOMPANION_TranslationStoNEnabled.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_TranslationStoNEnabled.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        /// <summary>
        /// Explicit implementation, reached only through the ICopyable interface.
        /// </summary>
        PARCOMPANION_TranslationStoNEnabled ICopyable<PARCOMPANION_TranslationStoNEnabled>.getCopy()
        {
            return new PARCOMPANION_TranslationStoNEnabled(this);
        }

        #region ICopyable Members

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TranslationStoNEnabled>)this).getCopy();
        }

        #endregion
    }
}

namespace ParameterLibrary
{
    /// <summary>
    /// Same layout as the translation companion, with rotation texts.
    /// </summary>
    public class PARCOMPANION_RotationStoNEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_RotationStoNEnabled>
    {

        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_RotationStoNEnabled.s_maps; }
        }

        public PARCOMPANION_RotationStoNEnabled(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_RotationStoNEnabled(PARCOMPANION_RotationStoNEnabled src)
            : base(src) { }

        public PARCOMPANION_RotationStoNEnabled()
        { }

        static PARCOMPANION_RotationStoNEnabled()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_RotationStoNEnabled.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_RotationStoNEnabled.s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Check Orientation Strength");
            // The description again comes from the default text of a Str entry.
            PARCOMPANION_RotationStoNEnabled.s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_this_to_require_a_minimum_strength_quality_or_signal_minus_to_minus_noise_ratio_for_the_calculated_.relative_rotation_orientation_between_inspected_and_template_image_.Dflt);
            PARCOMPANION_RotationStoNEnabled.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            PARCOMPANION_RotationStoNEnabled.s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // The reverse lookup is built last, after all forward entries.
            foreach (KeyValuePair<string, string> entry in PARCOMPANION_RotationStoNEnabled.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_RotationStoNEnabled.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        PARCOMPANION_RotationStoNEnabled ICopyable<PARCOMPANION_RotationStoNEnabled>.getCopy()
        {
            return new PARCOMPANION_RotationStoNEnabled(this);
        }

        #region ICopyable Members

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_RotationStoNEnabled>)this).getCopy();
        }

        #endregion
    }
}

namespace ParameterLibrary
{
    /// <summary>
    /// Scale variant; unlike the other two, its display name also comes from Str.
    /// </summary>
    public class PARCOMPANION_ScaleStoNEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ScaleStoNEnabled>
    {

        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_ScaleStoNEnabled.s_maps; }
        }

        public PARCOMPANION_ScaleStoNEnabled(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_ScaleStoNEnabled(PARCOMPANION_ScaleStoNEnabled src)
            : base(src) { }

        public PARCOMPANION_ScaleStoNEnabled()
        { }

        static PARCOMPANION_ScaleStoNEnabled()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_ScaleStoNEnabled.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_ScaleStoNEnabled.s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Check_Scale_Strength.Dflt);
            PARCOMPANION_ScaleStoNEnabled.s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Enable_this_to_require_a_minimum_strength_quality_or_signal_minus_to_minus_noise_ratio_for_the_calculated_.relative_scale_size_minus_adjustment_between_inspected_and_template_image_.Dflt);
            PARCOMPANION_ScaleStoNEnabled.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            PARCOMPANION_ScaleStoNEnabled.s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // The reverse lookup is built last, as in the classes above.
            foreach (KeyValuePair<string, string> entry in PARCOMPANION_ScaleStoNEnabled.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_ScaleStoNEnabled.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        PARCOMPANION_ScaleStoNEnabled ICopyable<PARCOMPANION_ScaleStoNEnabled>.getCopy()
        {
            return new PARCOMPANION_ScaleStoNEnabled(this);
        }

        #region ICopyable Members

        /// <summary>
        /// Forwards to the typed copy and returns it as object.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ScaleStoNEnabled>)this).getCopy();
        }

        #endregion
    }
}
