/*
 * Gives a limited-number parameter its default display name, description and visibility, kept in
 * one static map set that _Maps exposes to the base class. The static constructor runs once,
 * registers the instance entries, merges the LimitedNumber_Companion maps and finally mirrors the
 * reference-name map into propertyNameFromReferenceName.
 */
using Misc.Copying;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    #region Companions

    public class PARCOMPANION_CL_NominalOrientation : LimitedNumber_Companion, ICopyable<PARCOMPANION_CL_NominalOrientation> {

        /// <summary>
        /// Key under which this class's display name, description and visibility rule are all
        /// stored.
        /// </summary>
        private const string c_name_INSTANCE = "";
        protected new static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }

        static PARCOMPANION_CL_NominalOrientation() {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName(c_name_INSTANCE, "`Nominal Orientation");
            s_maps.AddDefaultDescription(c_name_INSTANCE, "`This is the learned nominal orientation of the part.  This allows the algorithm to know the normal orientation position.");
            s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] =
                ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Each reference name becomes a key pointing back at its property name; this loop must
            // come after every Add to the forward map.
            foreach (var kvp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        /// <summary>
        /// Passes the reflected property and root flag straight to the base; the class adds no
        /// per-instance setup.
        /// </summary>
        public PARCOMPANION_CL_NominalOrientation( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base(prop, isRoot) {
        }

        public PARCOMPANION_CL_NominalOrientation( PARCOMPANION_CL_NominalOrientation src )
            : base(src) {
        }

        public PARCOMPANION_CL_NominalOrientation()
            : base() {
        }

        #region ICopyable Members

        PARCOMPANION_CL_NominalOrientation ICopyable<PARCOMPANION_CL_NominalOrientation>.getCopy() {
            return new PARCOMPANION_CL_NominalOrientation(this);
        }

        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CL_NominalOrientation>)this).getCopy();
        }

        #endregion
    }

    #endregion
}
