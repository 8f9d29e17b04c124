/*
 * Registers property-grid metadata for a bool value in tables built once per class by the static
 * constructor. Those tables hold a reference name, display name and default visibility, with no
 * enum defaults. The base class reads them through _Maps. The copy members create new instances
 * through the copy constructor.
 */
using PSerialization;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_HPR_ShowPattern to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HPR_ShowPattern : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_HPR_ShowPattern>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Shared by all instances; readonly, so after the static constructor only the contents of
        /// the maps can change, not the reference.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HPR_ShowPattern(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        /// <summary>
        /// Lets the base copy constructor take over src's state; getCopy relies on it.
        /// </summary>
        public PARCOMPANION_HPR_ShowPattern(PARCOMPANION_HPR_ShowPattern src) : base(src) { }
        public PARCOMPANION_HPR_ShowPattern() : base() { }

        static PARCOMPANION_HPR_ShowPattern()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Show Pattern");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Must follow every forward Add so the reverse map stays complete.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HPR_ShowPattern ICopyable<PARCOMPANION_HPR_ShowPattern>.getCopy() { return new PARCOMPANION_HPR_ShowPattern(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HPR_ShowPattern>)this).getCopy(); }
    }
}
