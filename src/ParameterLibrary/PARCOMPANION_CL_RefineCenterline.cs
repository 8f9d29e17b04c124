/*
 * Describes a boolean parameter to the property framework through a static map set filled once.
 * The set holds a display name, a description, a show-by-default rule and a mark that an edit to
 * the value needs a visibility refresh. Unlike the limited-number companions, it merges no base
 * entries before the reverse lookup of reference names is built.
 */
using Misc.Copying;
using InspectionManagerLib;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
    #region Companions

    public class PARCOMPANION_CL_RefineCenterline : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CL_RefineCenterline> {

        private const string c_name_INSTANCE = "";
        protected new static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }

        static PARCOMPANION_CL_RefineCenterline() {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName(c_name_INSTANCE, "`Refine Centerline");
            s_maps.AddDefaultDescription(c_name_INSTANCE, "`Refining the centerline will reposition the mirrored ribbon to get a more accurate alignment of the two sides.  This produces a more accurate centerline angle.");
            s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] =
                ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            // Lists the instance entry among those needing a visibility refresh when modified.
            s_maps.requiresVisibilityRefreshOnModified.Add(c_name_INSTANCE);

            // Builds the reverse map last, after every reference name is in place.
            foreach (var kvp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        public PARCOMPANION_CL_RefineCenterline( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base(prop, isRoot) {
        }

        public PARCOMPANION_CL_RefineCenterline( PARCOMPANION_CL_RefineCenterline src )
            : base(src) {
        }

        public PARCOMPANION_CL_RefineCenterline()
            : base() {
        }

        #region ICopyable Members

        PARCOMPANION_CL_RefineCenterline ICopyable<PARCOMPANION_CL_RefineCenterline>.getCopy() {
            return new PARCOMPANION_CL_RefineCenterline(this);
        }

        /// <summary>
        /// Forwards to the typed getCopy, so both copy paths use the copy constructor.
        /// </summary>
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CL_RefineCenterline>)this).getCopy();
        }

        #endregion
    }

    #endregion
}
