/*
 * Describes a limited-number parameter to the property-description framework. One map set is built
 * once in the static constructor and shared by all instances. It holds the reference name, default
 * display name and description, a hidden-by-default rule, and the entries of
 * LimitedNumber_Companion, and the reverse name lookup is derived from it last. _Maps hands out
 * that set, and copying runs through the copy constructor.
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
    public class PARCOMPANION_PD_GenericHeight : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_PD_GenericHeight>
    {
        #region Class static fields...
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Shared by every instance; readonly and set only by the static constructor.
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
        /// Ties the companion to a reflected property; both arguments pass straight to the base.
        /// </summary>
        public PARCOMPANION_PD_GenericHeight(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_GenericHeight(PARCOMPANION_PD_GenericHeight src) : base(src) { }

        public PARCOMPANION_PD_GenericHeight() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_GenericHeight()
        {
            s_maps = new CompanionBase.Maps();
            
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Generic Height");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This defines a value limited by the height of the image.");
            // Defaults to hidden rather than shown.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.HideParameter);
            // Adds the base limited-number companion's entries to this set before the reverse
            // lookup is built.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Inverts the forward map after every addition so reference names resolve back to
            // property names.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_GenericHeight>...

        PARCOMPANION_PD_GenericHeight Misc.Copying.ICopyable<PARCOMPANION_PD_GenericHeight>.getCopy()
        {
            return new PARCOMPANION_PD_GenericHeight(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_GenericHeight>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Goes through the typed copy so there is one place that constructs the copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_GenericHeight>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
