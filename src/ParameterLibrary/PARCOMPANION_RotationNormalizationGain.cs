/*
 * Supplies the property grid with the text and visibility default for an orientation gain limited
 * number, held in a static map built once for the type. The static constructor adds this type's
 * entries, merges the LimitedNumber_Companion maps and reverses the reference names last.
 * Instances reach the map only through _Maps, and copying from either interface ends in the copy
 * constructor.
 */
using System.Windows.Forms;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using InspectionManagerLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_RotationNormalizationGain
        : InspectionManagerLib.Limits.LimitedNumber_Companion,
        Misc.Copying.ICopyable<PARCOMPANION_RotationNormalizationGain>
    {
        #region Companion Maps

        private const string s_name_INSTANCE = "INSTANCE";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        /// <summary>
        /// Base code asks for maps through this override, so it gets this type's table rather than
        /// the base class's one.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion // Companion Maps

        #region Constructors

        public PARCOMPANION_RotationNormalizationGain(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_RotationNormalizationGain(PARCOMPANION_RotationNormalizationGain src)
            : base(src)
        { }

        public PARCOMPANION_RotationNormalizationGain()
        { }

        /// <summary>
        /// Order matters: forward entries and merged base maps come first, then the reverse loop,
        /// which adds one reverse entry per reference name, so each reference name must be unique.
        /// </summary>
        static PARCOMPANION_RotationNormalizationGain()
        {
            s_maps.referenceNameFromPropertyName.Add("", s_name_INSTANCE);
            s_maps.AddDefaultDisplayName("", "`Orientation Normalization Gain");
            s_maps.AddDefaultDescription("", "`Define the normalization gain factor.");
            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Compute the reverse mapping.
            foreach (var item in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        #endregion // Constructors

        #region ICopyable

        PARCOMPANION_RotationNormalizationGain ICopyable<PARCOMPANION_RotationNormalizationGain>.getCopy() { return new PARCOMPANION_RotationNormalizationGain(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_RotationNormalizationGain>).getCopy(); }

        #endregion // ICopyable
    }
}
