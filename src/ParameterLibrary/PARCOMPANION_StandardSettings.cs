/*
 * Describes a button-valued parameter, with ButtonProperty as the simple value, through a static
 * map set built once. The set holds a display name, a description about setting sample counts from
 * region settings, a show-by-default rule and a refresh-on-modify flag. No base entries are merged
 * before the reverse name lookup is built, and _Maps hands the set to the base class.
 */
using Misc.Copying;
using InspectionManagerLib;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    #region Companions

    public class PARCOMPANION_StandardSettings : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_StandardSettings> {

        private const string c_name_INSTANCE = "";
        protected new static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }

        static PARCOMPANION_StandardSettings() {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName(c_name_INSTANCE, "`Standard Settings");
            s_maps.AddDefaultDescription(c_name_INSTANCE, "`Set the radial samples and angular samples based on the region settings.");
            s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] =
                ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            // Lists the button among entries needing a visibility refresh once it is modified.
            s_maps.requiresVisibilityRefreshOnModified.Add(c_name_INSTANCE);

            foreach (var kvp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        public PARCOMPANION_StandardSettings( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base(prop, isRoot) {
        }

        public PARCOMPANION_StandardSettings( PARCOMPANION_StandardSettings src )
            : base(src) {
        }

        public PARCOMPANION_StandardSettings()
            : base() {
        }

        #region ICopyable Members

        PARCOMPANION_StandardSettings ICopyable<PARCOMPANION_StandardSettings>.getCopy() {
            return new PARCOMPANION_StandardSettings(this);
        }

        /// <summary>
        /// Untyped copy path; forwards to the typed getCopy so both give the same result.
        /// </summary>
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_StandardSettings>)this).getCopy();
        }

        #endregion
    }

    #endregion
}
