/*
 * Defines four companions for the template editor: a button for creating a new template name, a
 * selectable string list for adding or choosing a template file, a boolean for using color data,
 * and a button that opens the template region editor. Each class owns static maps, filled once in
 * its static constructor with the INSTANCE reference name, display text, description, show rule
 * and a visibility-refresh flag, and then builds the reverse name lookup from the forward one.
 * Instances only return those maps and copy themselves through the copy constructor. No state is
 * shared between the classes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ParameterLib;
using Misc.Copying;

namespace ParameterLibrary
{
    /// <summary>
    /// Built on Companion_SimpleValue over ButtonProperty, the same base as the editor button
    /// companion at the end of this file.
    /// </summary>
    public class PARCOMPANION_TE_CreateTemplateName : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_TE_CreateTemplateName>
    {

        /// <summary>
        /// Empty key naming the single whole-value entry in each map.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// One map set per class, shared by all its instances.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_TE_CreateTemplateName.s_maps; }
        }

        public PARCOMPANION_TE_CreateTemplateName(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_TE_CreateTemplateName(PARCOMPANION_TE_CreateTemplateName src)
            : base(src) { }

        public PARCOMPANION_TE_CreateTemplateName()
        { }

        /// <summary>
        /// Fills the maps once, before first use; the only ordering rule is that the reverse loop
        /// must come last.
        /// </summary>
        static PARCOMPANION_TE_CreateTemplateName()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_TE_CreateTemplateName.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_TE_CreateTemplateName.s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`New Template Name");
            PARCOMPANION_TE_CreateTemplateName.s_maps.AddDefaultDescription(s_name_INSTANCE, "`Create a new name for our learned template.  Make sure to click learn after you create the new template name.");
            PARCOMPANION_TE_CreateTemplateName.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // Marks edits of this value as needing a visibility refresh.
            PARCOMPANION_TE_CreateTemplateName.s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Reverse lookup from INSTANCE back to the empty key, built after all forward entries.
            foreach (KeyValuePair<string, string> entry in PARCOMPANION_TE_CreateTemplateName.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_TE_CreateTemplateName.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        /// <summary>
        /// Copies through the copy constructor, which passes the source on to the base.
        /// </summary>
        PARCOMPANION_TE_CreateTemplateName ICopyable<PARCOMPANION_TE_CreateTemplateName>.getCopy()
        {
            return new PARCOMPANION_TE_CreateTemplateName(this);
        }

        #region ICopyable Members

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_CreateTemplateName>)this).getCopy();
        }

        #endregion
    }
}

namespace ParameterLibrary
{

    /// <summary>
    /// Companion over a selectable list of strings, so the described value is a choice among
    /// strings rather than a flag.
    /// </summary>
    public class PARCOMPANION_TE_TemplateSelectionList : Companion_SelectableList<string>, ICopyable<PARCOMPANION_TE_TemplateSelectionList>
    {

        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_TE_TemplateSelectionList.s_maps; }
        }

        public PARCOMPANION_TE_TemplateSelectionList(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_TE_TemplateSelectionList(PARCOMPANION_TE_TemplateSelectionList src)
            : base(src) { }

        public PARCOMPANION_TE_TemplateSelectionList()
        { }

        /// <summary>
        /// Same setup sequence as the button companion above.
        /// </summary>
        static PARCOMPANION_TE_TemplateSelectionList()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_TE_TemplateSelectionList.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_TE_TemplateSelectionList.s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Add / Select Template");
            PARCOMPANION_TE_TemplateSelectionList.s_maps.AddDefaultDescription(s_name_INSTANCE, "`Either add a new template file or select one that has already been setup.");
            PARCOMPANION_TE_TemplateSelectionList.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // A change of selection is marked as needing a visibility refresh.
            PARCOMPANION_TE_TemplateSelectionList.s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (KeyValuePair<string, string> entry in PARCOMPANION_TE_TemplateSelectionList.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_TE_TemplateSelectionList.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        /// <summary>
        /// Explicit typed copy, reached through ICopyable.
        /// </summary>
        PARCOMPANION_TE_TemplateSelectionList ICopyable<PARCOMPANION_TE_TemplateSelectionList>.getCopy()
        {
            return new PARCOMPANION_TE_TemplateSelectionList(this);
        }

        #region ICopyable Members

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_TemplateSelectionList>)this).getCopy();
        }

        #endregion
    }
}

namespace ParameterLibrary
{
    /// <summary>
    /// Boolean companion for the color-data switch.
    /// </summary>
    public class PARCOMPANION_TE_ColorEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_TE_ColorEnabled>
    {

        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_TE_ColorEnabled.s_maps; }
        }

        public PARCOMPANION_TE_ColorEnabled(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_TE_ColorEnabled(PARCOMPANION_TE_ColorEnabled src)
            : base(src) { }

        public PARCOMPANION_TE_ColorEnabled()
        { }

        /// <summary>
        /// Static setup with the same shape as the two companions above; only the texts differ.
        /// </summary>
        static PARCOMPANION_TE_ColorEnabled()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_TE_ColorEnabled.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_TE_ColorEnabled.s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Use Color Data");
            PARCOMPANION_TE_ColorEnabled.s_maps.AddDefaultDescription(s_name_INSTANCE, "`When checked this will make the enhancement use the original region data and ignore any other enhancements that would convert the data to grayscale.  Uncheck this mode if you are using a color conversion enhancement.");
            PARCOMPANION_TE_ColorEnabled.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // Like the others here, a change of this flag calls for a visibility refresh.
            PARCOMPANION_TE_ColorEnabled.s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // The reverse map is built last.
            foreach (KeyValuePair<string, string> entry in PARCOMPANION_TE_ColorEnabled.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_TE_ColorEnabled.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        PARCOMPANION_TE_ColorEnabled ICopyable<PARCOMPANION_TE_ColorEnabled>.getCopy()
        {
            return new PARCOMPANION_TE_ColorEnabled(this);
        }

        #region ICopyable Members

        /// <summary>
        /// The non-generic copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_ColorEnabled>)this).getCopy();
        }

        #endregion
    }
}

namespace ParameterLibrary
{

    /// <summary>
    /// Second button companion, for opening the template region editor.
    /// </summary>
    public class PARCOMPANION_TemplateViewEditor : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_TemplateViewEditor>
    {

        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_TemplateViewEditor.s_maps; }
        }

        public PARCOMPANION_TemplateViewEditor(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_TemplateViewEditor(PARCOMPANION_TemplateViewEditor src)
            : base(src) { }

        public PARCOMPANION_TemplateViewEditor()
        { }

        /// <summary>
        /// Static setup identical in shape to the other three; only the texts differ.
        /// </summary>
        static PARCOMPANION_TemplateViewEditor()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_TemplateViewEditor.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_TemplateViewEditor.s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`View Template Editor");
            PARCOMPANION_TemplateViewEditor.s_maps.AddDefaultDescription(s_name_INSTANCE, "`Displays the template region editor.");
            PARCOMPANION_TemplateViewEditor.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // Edits are marked for a visibility refresh, as with every companion in this file.
            PARCOMPANION_TemplateViewEditor.s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (KeyValuePair<string, string> entry in PARCOMPANION_TemplateViewEditor.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_TemplateViewEditor.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        /// <summary>
        /// Typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_TemplateViewEditor ICopyable<PARCOMPANION_TemplateViewEditor>.getCopy()
        {
            return new PARCOMPANION_TemplateViewEditor(this);
        }

        #region ICopyable Members

        /// <summary>
        /// Returns the typed copy as object for non-generic callers.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TemplateViewEditor>)this).getCopy();
        }

        #endregion
    }
}
