/*
 * Property-grid companion for the white clipping level, built on the limited-number companion. Its
 * static constructor sets one map shared by every instance; the map holds the name, description
 * and visibility for the parameter itself (the empty property name), then merges the base maps and
 * builds the reverse name lookup.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Attributes;
using Misc.Copying;
using Misc.Exceptions;
using ParameterLib.RetroSpec;

namespace ParameterLibrary
{
    public class PARCOMPANION_ClippingWhiteLevel :
        InspectionManagerLib.Limits.LimitedNumber_Companion,
        ICopyable<PARCOMPANION_ClippingWhiteLevel>
    {
        #region Name Definition
        private const string s_name_INSTANCE = "";
        #endregion

        #region Static constructor and API
        /// <summary>
        /// Returned by _Maps, so every instance reads the same map that the static constructor
        /// filled.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_ClippingWhiteLevel(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_ClippingWhiteLevel(PARCOMPANION_ClippingWhiteLevel src)
            : base(src)
        { }

        public PARCOMPANION_ClippingWhiteLevel()
        {

        }

        static PARCOMPANION_ClippingWhiteLevel()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Selmerix.Localization.Str.White_Level.Dflt);
            s_maps.AddDefaultDescription("", Selmerix.Localization.Str.Pixels_with_gray_shades_above_this_value_will_be_set_to_this_value_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // This class's own entries are added first; the base companion's map is merged after
            // them.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Kept after every Add and the merge, so that the reverse lookup picks up all
            // reference names, inherited ones included.
            foreach (var it in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(it.Value, it.Key);
        }
        #endregion

        #region ICopyable<PARCOMPANION_ClippingWhiteLevel>
        PARCOMPANION_ClippingWhiteLevel ICopyable<PARCOMPANION_ClippingWhiteLevel>.getCopy()
        {
            return new PARCOMPANION_ClippingWhiteLevel(this);
        }

        /// <summary>
        /// Delegates to the typed copy, so both copy paths go through the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION_ClippingWhiteLevel>).getCopy();
        }
        #endregion
    }
}
