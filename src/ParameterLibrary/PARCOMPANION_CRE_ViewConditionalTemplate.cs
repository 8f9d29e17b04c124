/*
 * Gives a ButtonProperty parameter its static metadata: reference name, localized display name and
 * description, default visibility and a requiresVisibilityRefreshOnModified entry. Everything goes
 * into one Maps object built in the static constructor, whose final loop fills
 * propertyNameFromReferenceName from referenceNameFromPropertyName. Instances share the table
 * through _Maps and copy via the copy constructor.
 */
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using Misc;
using InspectionManagerLib.Limits;
using ParameterLib;

namespace ParameterLibrary {
    public class PARCOMPANION_CRE_ViewConditionalTemplate : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_CRE_ViewConditionalTemplate> {
        #region Statics
        const string s_name_INSTANCE = "";
        protected static readonly Maps s_maps;
        static PARCOMPANION_CRE_ViewConditionalTemplate() {
            // Each companion type creates its own Maps instance in its own static field, so
            // entries added here do not touch the other companions' tables.
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.
                Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.View_Template_Image.TemplateMatch);
            s_maps.AddDefaultDescription(s_name_INSTANCE,
                Str.Displays_the_template_image_for_the_conditional_.Dflt);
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



        public PARCOMPANION_CRE_ViewConditionalTemplate(PropertyItem prop, bool isRoot):base(prop, isRoot){}
        public PARCOMPANION_CRE_ViewConditionalTemplate(PARCOMPANION_CRE_ViewConditionalTemplate src):base(src){}
        public PARCOMPANION_CRE_ViewConditionalTemplate() {}

        PARCOMPANION_CRE_ViewConditionalTemplate ICopyable<PARCOMPANION_CRE_ViewConditionalTemplate>.getCopy() {
            return new PARCOMPANION_CRE_ViewConditionalTemplate(this);
        }
        /// <summary>
        /// The non-generic copy delegates to the generic one, so both interfaces return a new
        /// instance made by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CRE_ViewConditionalTemplate>)this).getCopy();
        }
        #endregion Dynamics
    }
}
