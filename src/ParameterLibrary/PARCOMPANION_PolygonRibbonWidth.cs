/*
 * Describes the polygon ribbon width for the grid as a LimitedNumber_Companion. Its object-level
 * entry (key "") gets its own display name, description and ShowParameter visibility rule. The
 * static constructor fills a private Maps table, merges LimitedNumber_Companion's maps, and then
 * inverts the forward map into the reverse lookup. No described type is registered here, so
 * DescribesType is the one inherited from the base. Both copy methods produce a new instance
 * through the copy constructor.
 */
using System.Collections.Generic;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Copying = Misc.Copying;

namespace ParameterLibrary
{
    public class PARCOMPANION_PolygonRibbonWidth : InspectionManagerLib.Limits.LimitedNumber_Companion,
              Copying::ICopyable<PARCOMPANION_PolygonRibbonWidth>
    {
        #region member & property names
        private const string s_name_INSTANCE = "";
        #endregion

        #region default data members
        /// <summary>
        /// Hides the base table; _Maps returns this one, so instances see the merged result.
        /// </summary>
        protected static new readonly CompanionBase.Maps s_maps;
        #endregion

        #region properties
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        #endregion

        #region constructors
        public PARCOMPANION_PolygonRibbonWidth(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PolygonRibbonWidth(PARCOMPANION_PolygonRibbonWidth src) : base(src) { }

        public PARCOMPANION_PolygonRibbonWidth() : base() { }
        #endregion

        /// <summary>Static constructor: default initialization.  This static constructor initializes
        /// the default maps that are used by all companion objects.  It also registers which
        /// object type is described.</summary>
        static PARCOMPANION_PolygonRibbonWidth()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // Uses the Polygon variant of the string rather than Dflt.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Ribbon_Width.Polygon);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_width_of_the_ribbon_.Dflt);

            ParameterLib.DisplayableParameter.ShowStates showParameter = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showParameter);

            // Must run before the reverse loop so that inherited reference names are reversed too.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);
            //now create the reverse map:
            foreach (KeyValuePair<string, string> entry in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
        }

        #region ICopyable<PARCOMPANION_PolygonRibbonWidth> Members
        PARCOMPANION_PolygonRibbonWidth Copying::ICopyable<PARCOMPANION_PolygonRibbonWidth>.getCopy()
        {
            return new PARCOMPANION_PolygonRibbonWidth(this);
        }
        #endregion

        #region ICopyable Members

        object Copying::ICopyable.getCopy_()
        {
            // Routes the untyped copy through the typed getCopy so the two never differ.
            return ((Copying::ICopyable<PARCOMPANION_PolygonRibbonWidth>)this).getCopy();
        }
        #endregion
    }
}
