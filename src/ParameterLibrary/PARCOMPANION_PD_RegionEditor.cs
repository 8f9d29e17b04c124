/*
 * Describes a button-valued parameter to the property-description framework. The static
 * constructor builds one shared map set with the reference name, default display name and
 * description, and a visible-by-default rule. It adds an entry marking that modifying this value
 * needs a visibility refresh, then derives the reverse name lookup. No base companion entries are
 * merged, and _Maps returns the set while copies go through the copy constructor.
 */
using ParameterLib;
using Misc;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// The value type is ButtonProperty, held through Companion_SimpleValue.
    /// </summary>
    public class PARCOMPANION_PD_RegionEditor : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_PD_RegionEditor>
    {
        #region Class static fields...

        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Readonly; assigned once in the static constructor.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        #endregion Class static fields...

        #region Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #endregion Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        /// <summary>
        /// Ties the companion to a reflected property; isRoot goes to the base.
        /// </summary>
        public PARCOMPANION_PD_RegionEditor(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_RegionEditor(PARCOMPANION_PD_RegionEditor src) : base(src) { }

        public PARCOMPANION_PD_RegionEditor() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_RegionEditor()
        {
        #region Basic Declarations...

            s_maps = new CompanionBase.Maps();
            
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Region Editor");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This allows you to adjust the current region.");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Flags this value so a change to it calls for a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Runs after the forward entry is added so the reverse map is complete.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);

        #endregion Basic Declarations...
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_RegionEditor>...

        PARCOMPANION_PD_RegionEditor Misc.Copying.ICopyable<PARCOMPANION_PD_RegionEditor>.getCopy()
        {
            return new PARCOMPANION_PD_RegionEditor(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_RegionEditor>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Delegates to the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_RegionEditor>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
