/*
 * Supplies property metadata for one hidden limited-number value through a static Maps table built
 * once per type. The _Maps override hands this table to base code in place of the base class's
 * table. The table describes a single entry keyed by s_name_INSTANCE, merges in the base
 * companion's maps, and then builds the reverse name lookup. Both ICopyable methods produce copies
 * through the copy constructor.
 */
using System.Collections.Generic;

using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;

using ParameterLib;

using Selmerix.Localization;

using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_AR_Radius : LimitedNumber_Companion, ICopyable<PARCOMPANION_AR_Radius>
    {
        #region "Static fields"
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// The new modifier hides LimitedNumber_Companion.s_maps. Base code sees this table only
        /// through the _Maps override.
        /// </summary>
        protected static new readonly Maps s_maps;
        #endregion

        #region "Static methods"
        static PARCOMPANION_AR_Radius()
        {
            #region "   s_maps"
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Learned_Radius.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_learned_radius_for_the_fixed_mode_of_the_adaptive_region_.Dflt);
            // The entry is hidden by default and also listed in neverShow, yet it is still
            // recorded in the change log.
            const DisplayableParameter.ShowStates vis_INSTANCE = DisplayableParameter.ShowStates.HideParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, vis_INSTANCE);
            s_maps.neverShow.Add(s_name_INSTANCE);
            s_maps.showInChangeLog.Add(s_name_INSTANCE);
            // This call must run before the loop below, so that the reverse map also covers
            // whatever it adds to referenceNameFromPropertyName.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Create propertyNameFromReferenceName by reversing
            // referenceNameFromPropertyName
            foreach (KeyValuePair<string, string> referenceNameFromPropertyName in s_maps.referenceNameFromPropertyName)
            {
                // Each reference name becomes a key that points back to its property name, making
                // lookups possible in both directions.
                s_maps.propertyNameFromReferenceName.Add(referenceNameFromPropertyName.Value, referenceNameFromPropertyName.Key);
            }
            #endregion
        }
        #endregion

        #region "Construction and Destruction"
        public PARCOMPANION_AR_Radius(PropertyItem prop,
                                      bool isRoot) : base(prop, isRoot)
        {
        }

        public PARCOMPANION_AR_Radius(PARCOMPANION_AR_Radius src) : base(src)
        {
        }

        public PARCOMPANION_AR_Radius()
        {
        }
        #endregion

        #region "Properties"
        protected override Maps _Maps
        {
            get
            {
                return (s_maps);
            }
        }
        #endregion

        #region "ICopyable implementation"
        PARCOMPANION_AR_Radius ICopyable<PARCOMPANION_AR_Radius>.getCopy()
        {
            return(new PARCOMPANION_AR_Radius(this));
        }

        /// <summary>
        /// The non-generic copy delegates to the generic one, so both return a new instance built
        /// by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return(((ICopyable<PARCOMPANION_AR_Radius>) this).getCopy());
        }
        #endregion
    }
}
