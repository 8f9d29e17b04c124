/*
 * Describes a boolean parameter to the property-description framework. A map set is built once in
 * the static constructor and shared by all instances. It holds the reference name, default display
 * name and description, a visible-by-default rule and a refresh flag, followed by the reverse name
 * lookup. No base companion entries are merged, and _Maps returns the set while both copy
 * interfaces use the copy constructor.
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
    public class PARCOMPANION_PD_ShowPattern : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_PD_ShowPattern>
    {
        #region Class static fields...

        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Readonly and shared; only the static constructor assigns it.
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
        /// Binds to a reflected property; isRoot is passed through to the base.
        /// </summary>
        public PARCOMPANION_PD_ShowPattern(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_ShowPattern(PARCOMPANION_PD_ShowPattern src) : base(src) { }

        public PARCOMPANION_PD_ShowPattern() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_ShowPattern()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Show Pattern");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`Display the pattern we found to position and orient each part inspected.");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Toggling this value is marked as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Placed after every forward entry so the reverse lookup is complete.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_ShowPattern>...

        PARCOMPANION_PD_ShowPattern Misc.Copying.ICopyable<PARCOMPANION_PD_ShowPattern>.getCopy()
        {
            return new PARCOMPANION_PD_ShowPattern(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_ShowPattern>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Routes the untyped copy through the typed one.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_ShowPattern>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
