/*
 * Sets up one property-grid entry built on ButtonProperty. Its static constructor fills a single
 * shared Maps set with the entry's reference name, localized display name and description, default
 * visibility, and visibility-refresh flag. Every instance returns that set through _Maps, and
 * copies are made through the copy constructor.
 */
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PopupDialogLib;
using ParameterLib;
namespace ParameterLibrary
{
    public class PARCOMPANION_TemplateFeatureRegionEditor : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_TemplateFeatureRegionEditor>, ICopyable
    {
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// This is the key for every map entry below. As a static field initializer, it is assigned
        /// before the static constructor body reads it.
        /// </summary>
        static readonly string s_name_INSTANCE = "";
        public PARCOMPANION_TemplateFeatureRegionEditor(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot) {
        }
        public PARCOMPANION_TemplateFeatureRegionEditor(PARCOMPANION_TemplateFeatureRegionEditor src)
            : base(src) {
        }
        public PARCOMPANION_TemplateFeatureRegionEditor() {
        }
        PARCOMPANION_TemplateFeatureRegionEditor ICopyable<PARCOMPANION_TemplateFeatureRegionEditor>.getCopy() {
            return new PARCOMPANION_TemplateFeatureRegionEditor(this);
        }
        /// <summary>
        /// Both copy routes end in the copy constructor, so that constructor alone decides what a
        /// copy carries.
        /// </summary>
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_TemplateFeatureRegionEditor>)(this)).getCopy();
        }
        static PARCOMPANION_TemplateFeatureRegionEditor() {
            Misc.PropertyDescriptionCompanion.CompanionBase.Maps maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
            maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Edit_Feature_Region.TemplateRegistration);
            maps.AddDefaultDescription(s_name_INSTANCE, Str.Opens_the_feature_region_editor_.TemplateRegistration);
            DisplayableParameter.ShowStates instanceEditorVisibility = DisplayableParameter.ShowStates.ShowParameter;
            maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, instanceEditorVisibility);
            maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // The reverse lookup is derived from the forward map, so it must run after all
            // referenceNameFromPropertyName entries exist. An entry added after this loop would
            // have no reverse.
            foreach (KeyValuePair<string, string> e in maps.referenceNameFromPropertyName) {
                maps.propertyNameFromReferenceName.Add(e.Value, e.Key);
            }
            s_maps = maps;
        }
        /// <summary>
        /// Returns the one static set, so every instance shares it and any change to it is seen by
        /// all.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
    }
}
