/*
 * Describes a limited-number parameter to the property-description framework. The static
 * constructor builds one map set for all instances, holding the reference name, default display
 * name and description, and a hidden-by-default rule. It then merges the LimitedNumber_Companion
 * entries and inverts the forward map into the reverse lookup. _Maps returns that shared set, and
 * either copy interface produces a copy through the copy constructor.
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
    public class PARCOMPANION_PD_GenericY : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_PD_GenericY>
    {
        #region Class static fields...
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Readonly; the static constructor is the only place it is assigned.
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
        /// Ties the companion to a reflected property; both arguments go to the base.
        /// </summary>
        public PARCOMPANION_PD_GenericY(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_GenericY(PARCOMPANION_PD_GenericY src) : base(src) { }

        public PARCOMPANION_PD_GenericY() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_GenericY()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Generic Y");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This defines a value limited by the height of the image (+/- image height).");
            // Hidden by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.HideParameter);
            // Adds the base companion's entries to this class's set.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Comes after the merge so the reverse lookup covers what the merge added.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_GenericY>...

        PARCOMPANION_PD_GenericY Misc.Copying.ICopyable<PARCOMPANION_PD_GenericY>.getCopy()
        {
            return new PARCOMPANION_PD_GenericY(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_GenericY>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Delegates to the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_GenericY>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
