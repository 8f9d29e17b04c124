/*
 * Supplies the property-grid metadata for a tilt-limits parameter built on the
 * tolerance-interval-with-nominal companion. The static constructor fills one Maps object with a
 * caption, a description and a shown-by-default rule, merges the base companion's maps, and then
 * builds the reverse name lookup. Every instance returns that shared object through _Maps, so a
 * change to the table affects all instances. Both ICopyable methods end in the copy constructor.
 */
namespace InspectionManagerLib.ParameterCompanionLibrary
{
    using System;
    using System.Collections.Generic;
    using Misc;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using ParameterLibrary;
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib.Attributes;

    public class PARCOMPANION_FR_TiltRange : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_FR_TiltRange>
    {
        #region statics

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Declared again in this class, so the unqualified name s_maps here means this field and
        /// hides the base's. The base table is reached by qualifying it with the base type name, as
        /// the static constructor does.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region constructors

        public PARCOMPANION_FR_TiltRange(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_FR_TiltRange(PARCOMPANION_FR_TiltRange src)
            : base(src)
        {
        }

        public PARCOMPANION_FR_TiltRange()
            : base()
        {
        }

        static PARCOMPANION_FR_TiltRange()
        {
            s_maps = new CompanionBase.Maps();
            // This class's own entries are added before AddFromBase runs, so the base entries are
            // merged into a table that already holds this name, caption and visibility rule.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Tilt_Limits.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_the_allowed_range_of_tilt_or_angular_orientation_of_the_part_within_the_image_.Dflt);

            //////////////////////////
            // hide property display each time you want to (shouldn't do that)
            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            ////////////////////////////

            #region add base maps

            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            #endregion

            // Runs last so the reverse lookup reflects the forward map in its final form, after
            // AddFromBase. Each reference name becomes a key here, so reference names need to be
            // distinct.
            foreach (KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        #endregion

        #region ICopyable Members

        PARCOMPANION_FR_TiltRange ICopyable<PARCOMPANION_FR_TiltRange>.getCopy()
        {
            return new PARCOMPANION_FR_TiltRange(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FR_TiltRange>)this).getCopy();
        }

        #endregion
    }
}
