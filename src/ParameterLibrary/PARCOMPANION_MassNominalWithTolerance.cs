/*
 * Supplies property-grid metadata for a mass parameter built on the
 * tolerance-interval-with-nominal companion. The static constructor fills one shared Maps object
 * with a caption, a description and a shown-by-default rule, merges the base companion's maps, and
 * builds the reverse name lookup. Instances return that shared table through _Maps. Both ICopyable
 * methods end in the copy constructor.
 */
namespace ParameterLibrary
{
    using System;
    using System.Collections.Generic;
    using Misc;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib.Attributes;

    public class PARCOMPANION_MassNominalWithTolerance : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_MassNominalWithTolerance>
    {
        #region statics

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Hides the base class's s_maps inside this class. That is why the static constructor
        /// names the base table through its type when merging.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region constructors

        public PARCOMPANION_MassNominalWithTolerance(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_MassNominalWithTolerance(PARCOMPANION_MassNominalWithTolerance src)
            : base(src)
        {
        }

        public PARCOMPANION_MassNominalWithTolerance()
            : base()
        {
        }

        static PARCOMPANION_MassNominalWithTolerance()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Caption and description come from the Mass members of their Str entries rather than
            // Dflt, unlike most companions here.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Mass_Limits.Mass);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Nominal_mass_and_tolerance.Mass);

            //////////////////////////
            // hide property display each time you want to (shouldn't do that)
            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            ////////////////////////////

            #region add base maps

            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            #endregion

            // Runs last so the reverse map reflects every forward entry, including those merged
            // from the base. Reference names must be distinct because they become keys.
            foreach (KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        #endregion

        #region ICopyable Members

        /// <summary>
        /// Reached only through the typed interface. It delegates to the copy constructor, which
        /// passes src on to the base copy constructor.
        /// </summary>
        PARCOMPANION_MassNominalWithTolerance ICopyable<PARCOMPANION_MassNominalWithTolerance>.getCopy()
        {
            return new PARCOMPANION_MassNominalWithTolerance(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_MassNominalWithTolerance>)this).getCopy();
        }

        #endregion
    }
}
