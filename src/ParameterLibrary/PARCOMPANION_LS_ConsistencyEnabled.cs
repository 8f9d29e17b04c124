/*
 * Describes a bool parameter through Companion_SimpleValue<bool>. All of its labelling sits in one
 * static map that the static constructor fills and that _Maps exposes to the base. Besides the
 * display name, description and visibility rule, the entry is added to isEnableParentProperty and
 * to requiresVisibilityRefreshOnModified. It is the only companion in this set with an
 * isEnableParentProperty entry.
 */
using Misc;
using Misc.PropertyDescriptionCompanion;


namespace ParameterLibrary
{
    using Misc.Reflection;
    using ParameterLib;
    using static RemoteClassLib.InspectionUpdateCommands;
    using System.Collections.Generic;
    using Selmerix.Localization;
    using PdBase = Misc.PropertyDescriptionCompanion.CompanionBase;

    /// <summary>
    /// This is a simple companion for a simple value.
    /// </summary>
    [CompanionInfo(typeof(bool), false)]
    public class PARCOMPANION_LS_ConsistencyEnabled : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_LS_ConsistencyEnabled>, Misc.Copying.ICopyable
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// This map hides the base field, so every entry added below goes here and not into a map
        /// shared with the base.
        /// </summary>
        protected static readonly new PdBase.Maps s_maps = new PdBase.Maps();
        protected override PdBase.Maps _Maps { get {  return s_maps; } }


        public PARCOMPANION_LS_ConsistencyEnabled(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LS_ConsistencyEnabled(PARCOMPANION_LS_ConsistencyEnabled src) : base(src) { }
        public PARCOMPANION_LS_ConsistencyEnabled() : base() { }
        static PARCOMPANION_LS_ConsistencyEnabled()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Check_Consistency.Label);
            s_maps.AddDefaultDescription("", Str.Enable_to_check_for_label_consistency_defects_such_as_a_mismatched_label_.Dflt);
            DisplayableParameter.ShowStates defaultVisibility;
            defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.isEnableParentProperty.Add("");
            s_maps.defaultVisibilityRuleFromName.Add("", defaultVisibility);
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            

            // add the renamed ones.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // The inverse lookup is built last so that it includes every rename added above
                // it.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        PARCOMPANION_LS_ConsistencyEnabled Misc.Copying.ICopyable<PARCOMPANION_LS_ConsistencyEnabled>.getCopy()
        {
            return new PARCOMPANION_LS_ConsistencyEnabled(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            // The non-generic copy goes through the typed copy constructor.
            return ((Misc.Copying.ICopyable<PARCOMPANION_LS_ConsistencyEnabled>)this).getCopy();
        }

    }
}
