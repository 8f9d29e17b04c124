/*
 * Describes a limited-number parameter to the property-description framework. All instances share
 * one map set that the static constructor builds once. That set holds the reference name, default
 * display name and description, a hidden-by-default rule, the entries of LimitedNumber_Companion,
 * and finally the reverse name lookup. _Maps returns it with nothing kept per instance, and both
 * copy interfaces create the copy through the copy constructor.
 */
using ParameterLib;
using Misc;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix;
using Selmerix.Localization;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_PD_GenericWidth : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_PD_GenericWidth>
    {
        #region Class static fields...
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Readonly shared maps, assigned only in the static constructor.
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
        /// Binds to the reflected property; isRoot is passed unchanged to the base.
        /// </summary>
        public PARCOMPANION_PD_GenericWidth(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_GenericWidth(PARCOMPANION_PD_GenericWidth src) : base(src) { }

        public PARCOMPANION_PD_GenericWidth() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_GenericWidth()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Generic Width");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This defines a value limited by the width of the image.");
            // Hidden by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.HideParameter);
            // Merges the base limited-number entries into this set.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Kept after the merge so any reference names the merge brings in also get a reverse
            // entry.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_GenericWidth>...

        PARCOMPANION_PD_GenericWidth Misc.Copying.ICopyable<PARCOMPANION_PD_GenericWidth>.getCopy()
        {
            return new PARCOMPANION_PD_GenericWidth(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_GenericWidth>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Delegates to the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_GenericWidth>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
