/*
 * Supplies property-grid metadata for a repeat-count parameter stored as a limited number and
 * hidden by default. The static constructor fills one shared Maps object with a caption, a
 * description and a HideParameter rule, merges LimitedNumber_Companion's maps, and then builds the
 * reverse name lookup. Every instance returns that shared table through _Maps. Copies are made
 * through the copy constructor from either ICopyable method.
 */
namespace ParameterLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using InspectionManagerLib;
    using InspectionManagerLib.Limits;
    using Misc;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib.Attributes;

    public class PARCOMPANION_RegionRepeatCount : LimitedNumber_Companion, ICopyable<PARCOMPANION_RegionRepeatCount>
    {
        #region statics

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region constructors

        public PARCOMPANION_RegionRepeatCount(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_RegionRepeatCount(PARCOMPANION_RegionRepeatCount src)
            : base(src)
        {
        }

        public PARCOMPANION_RegionRepeatCount()
            : base()
        {
        }

        static PARCOMPANION_RegionRepeatCount()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Repeat_Count.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_number_of_times_the_primary_shape_repeats.Dflt);

            //////////////////////////
            // hide property display each time you want to (shouldn't do that)
            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.HideParameter;
            // Only the default rule hides this parameter. It is not placed in neverShow as the
            // fixed-offset companion is, so a visibility rule elsewhere could still show it.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            ////////////////////////////

            #region add base maps

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #endregion

            // Builds the reverse lookup after the base merge, so inherited names resolve both
            // ways. Reference names need to be distinct, since each becomes a key.
            foreach (KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        #endregion

        #region ICopyable Members

        /// <summary>
        /// Returns a fresh instance from the copy constructor. The explicit implementation keeps
        /// getCopy off the class's public surface.
        /// </summary>
        PARCOMPANION_RegionRepeatCount ICopyable<PARCOMPANION_RegionRepeatCount>.getCopy()
        {
            return new PARCOMPANION_RegionRepeatCount(this);
        }

        /// <summary>
        /// Forwards to the typed getCopy, so the untyped and typed paths cannot drift apart.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_RegionRepeatCount>)this).getCopy();
        }

        #endregion
    }
}
