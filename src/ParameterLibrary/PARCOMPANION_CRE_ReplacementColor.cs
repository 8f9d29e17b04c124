/*
 * Supplies the static metadata for a System.Drawing.Color parameter: reference name, localized
 * display name, a single-message description, default visibility and an entry in
 * requiresVisibilityRefreshOnModified. The table is built once in the static constructor and
 * reversed at the end to map reference names back to property names. All instances share it via
 * _Maps, and no base maps are merged.
 */
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using Misc;
using InspectionManagerLib.Limits;
using ParameterLib;

namespace ParameterLibrary {
    public class PARCOMPANION_CRE_ReplacementColor : Companion_SimpleValue<System.Drawing.Color>, ICopyable<PARCOMPANION_CRE_ReplacementColor> {
        #region Statics
        const string s_name_INSTANCE = "";
        protected static readonly Maps s_maps;
        static PARCOMPANION_CRE_ReplacementColor() {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.
                Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Replaced_With.ColorReplacementColor);
            // Here the description is one localized string passed directly, with no
            // RecursiveMsgList or spacing messages.
            s_maps.AddDefaultDescription(s_name_INSTANCE,
                Str.The_color_with_which_to_replace_the_pixels_that_meet_the_replacement_criteria_.ColorReplacementColor);
            const DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            //Automatically create the reverse mapping.
            foreach( var a in s_maps.referenceNameFromPropertyName){
                s_maps.propertyNameFromReferenceName.Add(a.Value, a.Key);
            }
        }
        #endregion Statics


        #region Dynamics
        protected override Maps _Maps { get { return s_maps; } }



        /// <summary>
        /// None of the three constructors adds state; the property item and isRoot go straight to
        /// the base, and all metadata lives in s_maps.
        /// </summary>
        public PARCOMPANION_CRE_ReplacementColor(PropertyItem prop, bool isRoot):base(prop, isRoot){}
        public PARCOMPANION_CRE_ReplacementColor(PARCOMPANION_CRE_ReplacementColor src):base(src){}
        public PARCOMPANION_CRE_ReplacementColor() {}

        PARCOMPANION_CRE_ReplacementColor ICopyable<PARCOMPANION_CRE_ReplacementColor>.getCopy() {
            return new PARCOMPANION_CRE_ReplacementColor(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CRE_ReplacementColor>)this).getCopy();
        }
        #endregion Dynamics
    }
}
