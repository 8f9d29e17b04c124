/*
 * Registers the grid name, description and visibility default for a resampling ratio limited
 * number, together with the maps merged from LimitedNumber_Companion. These go into a static table
 * built once and shared by all instances through _Maps. After the entries are in, the static
 * constructor derives the reverse name lookup, and copies go through the copy constructor.
 */
using System.Windows.Forms;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Misc.File;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_TM_ResamplingRatio
        : InspectionManagerLib.Limits.LimitedNumber_Companion,
        Misc.Copying.ICopyable<PARCOMPANION_TM_ResamplingRatio>
    {
        #region Companion Maps

        private const string s_name_INSTANCE = "INSTANCE";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion // Companion Maps

        #region Constructors

        /// <summary>
        /// Used when the companion is attached to a property item; isRoot is passed to the base
        /// unchanged.
        /// </summary>
        public PARCOMPANION_TM_ResamplingRatio(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        /// <summary>
        /// Copy constructor used by both getCopy methods; it only hands src to the base
        /// constructor, as this type adds no instance fields of its own.
        /// </summary>
        public PARCOMPANION_TM_ResamplingRatio(PARCOMPANION_TM_ResamplingRatio src)
            : base(src)
        { }

        public PARCOMPANION_TM_ResamplingRatio()
        { }

        static PARCOMPANION_TM_ResamplingRatio()
        {
            // This type's own forward entry maps one key to INSTANCE, which the loop below turns
            // into a reverse entry.
            s_maps.referenceNameFromPropertyName.Add("", s_name_INSTANCE);
            s_maps.AddDefaultDisplayName("", "`Resampling Ratio");
            s_maps.AddDefaultDescription("", "`Resampling Ratio");
            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Compute the reverse mapping.
            foreach (var item in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        #endregion // Constructors

        #region ICopyable

        PARCOMPANION_TM_ResamplingRatio ICopyable<PARCOMPANION_TM_ResamplingRatio>.getCopy() { return new PARCOMPANION_TM_ResamplingRatio(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_TM_ResamplingRatio>).getCopy(); }

        #endregion // ICopyable
    }
}
