/*
 * Describes a boolean parameter to the property-description framework. The static constructor
 * fills one shared map set with the reference name, default display name and description, and a
 * visible-by-default rule. It also flags that a change to this value needs a visibility refresh,
 * then derives the reverse name lookup. No base companion maps are merged here, unlike the limit
 * companions, and instances read the set through _Maps and copy via the copy constructor.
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
    public class PARCOMPANION_PD_GenericIsRing : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_PD_GenericIsRing>
    {
        #region Class static fields...

        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Built once in the static constructor and read by every instance through _Maps.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        #endregion Class static fields...

        #region Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #endregion Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        public PARCOMPANION_PD_GenericIsRing(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Copy constructor; the base does the copying and this class adds no fields of its own.
        /// </summary>
        public PARCOMPANION_PD_GenericIsRing(PARCOMPANION_PD_GenericIsRing src) : base(src) { }

        public PARCOMPANION_PD_GenericIsRing() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_GenericIsRing()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Generic Is Ring");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This defines if the current circle region has an inner radius (a ring) or not.");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Puts this value in the refresh set, so modifying it is marked as needing visibility
            // to be re-evaluated.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Runs after all forward entries exist so each reference name gets a reverse entry.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_GenericIsRing>...

        PARCOMPANION_PD_GenericIsRing Misc.Copying.ICopyable<PARCOMPANION_PD_GenericIsRing>.getCopy()
        {
            return new PARCOMPANION_PD_GenericIsRing(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_GenericIsRing>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // The untyped copy reuses the typed one.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_GenericIsRing>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
