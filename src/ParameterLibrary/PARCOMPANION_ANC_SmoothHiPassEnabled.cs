/*
 * Fills, in a static constructor that runs once, the maps that give one bool value its
 * property-grid label, its default visibility and a reference name in both directions, and copies
 * instances through the typed and untyped copy interfaces.
 */
using PSerialization.Attributes;
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_ANC_SmoothHiPassEnabled to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_ANC_SmoothHiPassEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ANC_SmoothHiPassEnabled>
    {
        /// <summary>
        /// Every entry below is keyed by this constant, so all the maps describe the same property.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Set only by the static constructor; every instance of the type shares it.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// The override gives the base class this type's static maps.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_ANC_SmoothHiPassEnabled(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ANC_SmoothHiPassEnabled(PARCOMPANION_ANC_SmoothHiPassEnabled src) : base(src) { }
        public PARCOMPANION_ANC_SmoothHiPassEnabled() : base() { }

        static PARCOMPANION_ANC_SmoothHiPassEnabled()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Smooth Hi Pass Enabled");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Built after all forward entries because it inverts them; for this entry INSTANCE
            // maps back to s_name_INSTANCE.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_ANC_SmoothHiPassEnabled ICopyable<PARCOMPANION_ANC_SmoothHiPassEnabled>.getCopy() { return new PARCOMPANION_ANC_SmoothHiPassEnabled(this); }
        /// <summary>
        /// Untyped copy delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_ANC_SmoothHiPassEnabled>)this).getCopy(); }
    }
}
