/*
 * Registers, once per type, the display name, description, visibility default and refresh flag
 * that the property grid companion for a bool parameter reads through _Maps, and lets an instance
 * be copied through either copy interface. The static constructor fills a map shared by all
 * instances, then derives the reverse name lookup from it.
 */
using System.Windows.Forms;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_LM_KeepLightingArrayRatio
        : ParameterLibrary.Companion_SimpleValue<bool>,
        Misc.Copying.ICopyable<PARCOMPANION_LM_KeepLightingArrayRatio>
    {
        #region Companion Maps

        /// <summary>
        /// Reference name the property is registered under in referenceNameFromPropertyName and,
        /// once reversed, in propertyNameFromReferenceName.
        /// </summary>
        private const string s_name_INSTANCE = "INSTANCE";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        /// <summary>
        /// Hands the base class this type's own static maps, so lookups made in base code see the
        /// entries set up below.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion // Companion Maps

        #region Constructors

        public PARCOMPANION_LM_KeepLightingArrayRatio(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_LM_KeepLightingArrayRatio(PARCOMPANION_LM_KeepLightingArrayRatio src)
            : base(src)
        { }

        public PARCOMPANION_LM_KeepLightingArrayRatio()
        { }

        /// <summary>
        /// Runs once before the type is first used; the reverse mapping must come last, after every
        /// forward entry is added.
        /// </summary>
        static PARCOMPANION_LM_KeepLightingArrayRatio()
        {
            s_maps.referenceNameFromPropertyName.Add("", s_name_INSTANCE);
            s_maps.AddDefaultDisplayName("", Str.Fixed_Intensity_Ratio.Dflt);
            s_maps.AddDefaultDescription("", Str.When_enabled_the_system_adjusts_all_the_lighting_arrays_by_the_same_amount_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Compute the reverse mapping.
            foreach (var item in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        #endregion // Constructors

        #region ICopyable

        PARCOMPANION_LM_KeepLightingArrayRatio ICopyable<PARCOMPANION_LM_KeepLightingArrayRatio>.getCopy() { return new PARCOMPANION_LM_KeepLightingArrayRatio(this); }

        object Misc.Copying.ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_LM_KeepLightingArrayRatio>).getCopy(); }

        #endregion // ICopyable
    }
}
