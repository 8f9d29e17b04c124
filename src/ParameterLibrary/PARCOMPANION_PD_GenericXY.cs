/*
 * Describes a limited-number parameter to the property-description framework. A single map set is
 * built by the static constructor and shared by every instance through _Maps. It carries the
 * reference name, default display name and description, a hidden-by-default rule, the entries
 * merged in from LimitedNumber_Companion, and the reverse name lookup. Copies are made with the
 * copy constructor.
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
    public class PARCOMPANION_PD_GenericXY : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_PD_GenericXY>
    {
        #region Class static fields...
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Shared by all instances; no per-instance maps exist.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        #endregion Class static fields...

        #region Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #endregion Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        public PARCOMPANION_PD_GenericXY(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Copy constructor used by getCopy; the copying itself happens in the base.
        /// </summary>
        public PARCOMPANION_PD_GenericXY(PARCOMPANION_PD_GenericXY src) : base(src) { }

        public PARCOMPANION_PD_GenericXY() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_GenericXY()
        {
            s_maps = new CompanionBase.Maps();

            // Forward entry that the reverse lookup below is built from.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Generic XY");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This defines a value limited by the minimum of the width and height of the image.");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.HideParameter);
            // Brings in the base companion's entries.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Builds the reverse map last so it reflects every forward entry.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_GenericXY>...

        PARCOMPANION_PD_GenericXY Misc.Copying.ICopyable<PARCOMPANION_PD_GenericXY>.getCopy()
        {
            return new PARCOMPANION_PD_GenericXY(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_GenericXY>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Routes through the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_GenericXY>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
