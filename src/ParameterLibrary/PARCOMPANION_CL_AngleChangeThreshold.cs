/*
 * Describes one limited-number parameter to the property framework. The static constructor fills a
 * class-wide map set once with a display name, a description and a show-by-default rule, merges in
 * the LimitedNumber_Companion entries, then builds the reverse name lookup. Base code reaches this
 * map set through _Maps.
 */
using Misc.Copying;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    #region Companions

    public class PARCOMPANION_CL_AngleChangeThreshold : LimitedNumber_Companion, ICopyable<PARCOMPANION_CL_AngleChangeThreshold> {

        private const string c_name_INSTANCE = "";
        /// <summary>
        /// Hides the inherited map set of the same name; every instance shares this one, which is
        /// filled before first use.
        /// </summary>
        protected new static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }

        static PARCOMPANION_CL_AngleChangeThreshold() {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName(c_name_INSTANCE, "`Angle Change Threshold");
            s_maps.AddDefaultDescription(c_name_INSTANCE, "`At what angle change do we want to apply the correction?");
            s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] =
                ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Runs last so the inverse map covers every reference name added above.
            foreach (var kvp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        public PARCOMPANION_CL_AngleChangeThreshold( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base(prop, isRoot) {
        }

        public PARCOMPANION_CL_AngleChangeThreshold( PARCOMPANION_CL_AngleChangeThreshold src )
            : base(src) {
        }

        public PARCOMPANION_CL_AngleChangeThreshold()
            : base() {
        }

        #region ICopyable Members

        PARCOMPANION_CL_AngleChangeThreshold ICopyable<PARCOMPANION_CL_AngleChangeThreshold>.getCopy() {
            return new PARCOMPANION_CL_AngleChangeThreshold(this);
        }

        /// <summary>
        /// The untyped copy delegates to the typed one, so both return a new instance built by the
        /// copy constructor.
        /// </summary>
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CL_AngleChangeThreshold>)this).getCopy();
        }

        #endregion
    }

    #endregion
}
