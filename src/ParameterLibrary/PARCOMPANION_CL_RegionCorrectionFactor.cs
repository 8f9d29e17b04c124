/*
 * Provides the metadata for a limited-number parameter whose description concerns scaling a
 * correction by a found angle change. The static constructor sets a display name, a description
 * and a visibility rule once. After its own entries it merges the LimitedNumber_Companion maps,
 * then inverts referenceNameFromPropertyName into propertyNameFromReferenceName. All instances
 * share the map set exposed by _Maps.
 */
using Misc.Copying;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    #region Companions

    public class PARCOMPANION_CL_RegionCorrectionFactor : LimitedNumber_Companion, ICopyable<PARCOMPANION_CL_RegionCorrectionFactor> {

        private const string c_name_INSTANCE = "";
        /// <summary>
        /// Declared new so it hides the base class's static of the same name; the base's own
        /// entries arrive only through AddFromBase.
        /// </summary>
        protected new static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }

        static PARCOMPANION_CL_RegionCorrectionFactor() {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName(c_name_INSTANCE, "`Region Correction Factor");
            s_maps.AddDefaultDescription(c_name_INSTANCE, "`This is how much we want to amplify the region correction (multiplied times the found angle change).  Negative values will rotate the region counter to the angle change.");
            s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] =
                ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (var kvp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        public PARCOMPANION_CL_RegionCorrectionFactor( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base(prop, isRoot) {
        }

        public PARCOMPANION_CL_RegionCorrectionFactor( PARCOMPANION_CL_RegionCorrectionFactor src )
            : base(src) {
        }

        public PARCOMPANION_CL_RegionCorrectionFactor()
            : base() {
        }

        #region ICopyable Members

        /// <summary>
        /// Returns a fresh instance via the copy constructor, which hands the source to the base.
        /// </summary>
        PARCOMPANION_CL_RegionCorrectionFactor ICopyable<PARCOMPANION_CL_RegionCorrectionFactor>.getCopy() {
            return new PARCOMPANION_CL_RegionCorrectionFactor(this);
        }

        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CL_RegionCorrectionFactor>)this).getCopy();
        }

        #endregion
    }

    #endregion
}
