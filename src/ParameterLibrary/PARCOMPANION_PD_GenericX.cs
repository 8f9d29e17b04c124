/*
 * Describes a limited-number parameter in the same shape as the width and height companions. It
 * uses one static, shared map set, filled once by the static constructor and returned by _Maps.
 * The set holds the reference name, default display name and description, a hidden-by-default
 * rule, the LimitedNumber_Companion entries, and the reverse name lookup built last. Copies go
 * through the copy constructor from either copy interface.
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
    public class PARCOMPANION_PD_GenericX : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_PD_GenericX>
    {
        #region Class static fields...
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Filled by the static constructor before any use of the class, so reads through _Maps
        /// find it built.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        #endregion Class static fields...

        #region Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #endregion Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        public PARCOMPANION_PD_GenericX(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_GenericX(PARCOMPANION_PD_GenericX src) : base(src) { }

        public PARCOMPANION_PD_GenericX() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_GenericX()
        {
            // A fresh set for this class; the base entries are copied into it further down rather
            // than shared.
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Generic X");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This defines a value limited by the width of the image (+/- image width).");
            // Starts hidden.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.HideParameter);
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Order matters: this inverts the forward map as it stands, so it follows every
            // addition.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_GenericX>...

        PARCOMPANION_PD_GenericX Misc.Copying.ICopyable<PARCOMPANION_PD_GenericX>.getCopy()
        {
            return new PARCOMPANION_PD_GenericX(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_GenericX>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // The untyped copy defers to the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_GenericX>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
