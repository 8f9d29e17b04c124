/*
 * Describes the inner rectangle of a rectangular ring region for the parameter property system, on
 * top of RectangleROI2_Companion. The static constructor fills this class's own map table with the
 * instance property's reference name, display name, description, visibility and visibility-refresh
 * flag. It then merges in RectangleROI2_Companion's entries and builds the reverse lookup last, so
 * the merge must stay before that loop. Instances read the shared table through _Maps.
 */
using Misc.Copying;
using Misc.Exceptions;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_RectangleRing_Inner :
        RectangleROI2_Companion,
        ICopyable<PARCOMPANION_RectangleRing_Inner>
    {
        private new const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

//Start of auto-generated block -- MAKE NO MANUAL CHANGES HERE

        public PARCOMPANION_RectangleRing_Inner(
            PropertyItem prop,
            bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_RectangleRing_Inner(
            PARCOMPANION_RectangleRing_Inner src)
            : base(src)
        { }

        public PARCOMPANION_RectangleRing_Inner()
        { }

        static PARCOMPANION_RectangleRing_Inner()
        {
            s_maps.referenceNameFromPropertyName.Add(CompanionBase.PropertyNameOfInstance, "INSTANCE");
            s_maps.AddDefaultDisplayName(CompanionBase.PropertyNameOfInstance, Str.Inner_Rectangle.RectangleRing);
            s_maps.AddDefaultDescription(CompanionBase.PropertyNameOfInstance, Str.This_is_the_inner_rectangle_of_the_rectangular_ring_region_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(CompanionBase.PropertyNameOfInstance, DisplayableParameter.ShowStates.ShowParameter);
            // Adds the instance property to the set of properties that require a visibility
            // refresh when modified.
            s_maps.requiresVisibilityRefreshOnModified.Add(CompanionBase.PropertyNameOfInstance);

            //From RectangleROI2_Companion
            s_maps.AddFromBase(RectangleROI2_Companion.s_maps); 

            // Runs after the merge, so reference names taken from RectangleROI2_Companion also get
            // reverse entries.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        /// <summary>
        /// Both copy paths produce a new instance through the copy constructor; getCopy_ forwards
        /// to this method.
        /// </summary>
        PARCOMPANION_RectangleRing_Inner ICopyable<PARCOMPANION_RectangleRing_Inner>.getCopy()
        {
            return new PARCOMPANION_RectangleRing_Inner(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_RectangleRing_Inner>)this).getCopy();
        }

//End of auto-generated block -- MAKE NO MANUAL CHANGES HERE
    }
}
