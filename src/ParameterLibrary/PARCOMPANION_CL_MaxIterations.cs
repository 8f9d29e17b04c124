/*
 * Holds the display metadata for a limited-number parameter, built once by the static constructor.
 * It first stores a display name, a description and a visibility rule under the instance key, then
 * adds the entries from LimitedNumber_Companion, then the reverse of the property-to-reference
 * name map. Instances add no state and read everything through _Maps.
 */
using Misc.Copying;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    #region Companions

    public class PARCOMPANION_CL_MaxIterations : LimitedNumber_Companion, ICopyable<PARCOMPANION_CL_MaxIterations> {

        private const string c_name_INSTANCE = "";
        protected new static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Returns this class's map set rather than the base one, which the new s_maps field hides.
        /// </summary>
        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }

        static PARCOMPANION_CL_MaxIterations() {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName(c_name_INSTANCE, "`Max Iterations");
            s_maps.AddDefaultDescription(c_name_INSTANCE, "`This is the maximum number of iterations the algorithm will use to correct the region position.");
            s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] =
                ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            // Merged after the instance entries are registered, so the base entries sit in the
            // same map set.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (var kvp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        public PARCOMPANION_CL_MaxIterations( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base(prop, isRoot) {
        }

        public PARCOMPANION_CL_MaxIterations( PARCOMPANION_CL_MaxIterations src )
            : base(src) {
        }

        public PARCOMPANION_CL_MaxIterations()
            : base() {
        }

        #region ICopyable Members

        /// <summary>
        /// Copies through the copy constructor; getCopy_ below forwards here.
        /// </summary>
        PARCOMPANION_CL_MaxIterations ICopyable<PARCOMPANION_CL_MaxIterations>.getCopy() {
            return new PARCOMPANION_CL_MaxIterations(this);
        }

        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CL_MaxIterations>)this).getCopy();
        }

        #endregion
    }

    #endregion
}
