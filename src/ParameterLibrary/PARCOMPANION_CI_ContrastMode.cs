/*
 * Gives the property grid the names, visibility rule and enum defaults for an E_CI_CONTRAST_MODE
 * value. These sit in maps filled once for the type. The forward name map must be complete before
 * the reverse map is built from it. All instances reach the maps through _Maps.
 */
using Misc;
using Misc.PropertyDescriptionCompanion;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Algorithms;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_CIContrastMode to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_CI_ContrastMode : Companion_SimpleValue<E_CI_CONTRAST_MODE>, ICopyable<PARCOMPANION_CI_ContrastMode>
    {
        /// <summary>
        /// The one key that all five map entries below share.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Points the base class at the type's static maps rather than at any per-instance data.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_CI_ContrastMode(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CI_ContrastMode(PARCOMPANION_CI_ContrastMode src) : base(src) { }
        public PARCOMPANION_CI_ContrastMode() : base() { }

        static PARCOMPANION_CI_ContrastMode()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Contrast Mode");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Registers the E_CI_CONTRAST_MODE enum under the same key, after the display name has
            // been added.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(E_CI_CONTRAST_MODE));
            // Builds the reverse map: "INSTANCE" resolves back to s_name_INSTANCE.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_CI_ContrastMode ICopyable<PARCOMPANION_CI_ContrastMode>.getCopy() { return new PARCOMPANION_CI_ContrastMode(this); }
        /// <summary>
        /// Returns the generic copy typed as object.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CI_ContrastMode>)this).getCopy(); }
    }
}
