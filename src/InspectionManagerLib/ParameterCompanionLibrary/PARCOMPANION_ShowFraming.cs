/*
 * Holds the property-grid metadata for a boolean show-framing switch. The static constructor fills
 * one Maps object, shared by all instances, with a caption, a localizable description, a
 * shown-by-default rule and a request for a visibility refresh on change, and then derives the
 * reverse name lookup. No base maps are merged into this table. Instances return the shared object
 * through _Maps and copy themselves through the copy constructor.
 */
namespace InspectionManagerLib.ParameterCompanionLibrary
{
    using System.Collections.Generic;
    using Misc;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using ParameterLibrary;
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib;
    using SmartPropertyGridExtendedLib.Attributes;

    public class PARCOMPANION_ShowFraming : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowFraming>
    {
        #region statics

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Every instance hands back the same static table, so per-instance state never lives in
        /// these maps.
        /// </summary>
        protected override CompanionBase.Maps _Maps => s_maps;

        #endregion

        #region constructors

        public PARCOMPANION_ShowFraming(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_ShowFraming(PARCOMPANION_ShowFraming src) : base(src) { }

        /// <summary>
        /// Calls the base parameterless constructor implicitly, with the same effect as the
        /// explicit base() in the other companions.
        /// </summary>
        public PARCOMPANION_ShowFraming() { }

        static PARCOMPANION_ShowFraming()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Framing.Dflt);
            // The description is built as a LocalizableMsg through Msg.S, and that object, rather
            // than a plain default string, is registered by AddDefaultDescription below.
            LocalizableMsg msg = Msg.S(Str.Shows_lines_in_the_overlay_outlining_where_the_finish_is_located_based_on_the_approximate_corners_.Dflt);
            Msg.S(Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_.Dflt, Str.Show_Graphics.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, msg);
            //////////////////////////
            // hide property display each time you want to (shouldn't do that)
            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            // Listing the name in requiresVisibilityRefreshOnModified ties edits of this switch to
            // a visibility refresh. Without this entry, a change would not request one through
            // this table.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            ////////////////////////////
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // Runs after every entry is added, so the reverse map matches the finished forward
                // map. Reference names become keys here and need to be distinct.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        #endregion

        #region ICopyable Members

        PARCOMPANION_ShowFraming ICopyable<PARCOMPANION_ShowFraming>.getCopy()
        {
            return new PARCOMPANION_ShowFraming(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ShowFraming>)this).getCopy();
        }

        #endregion
    }
}
