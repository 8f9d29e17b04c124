/*
 * Describes a RemoteClassLib.PolarResolution value to the property grid through static maps built
 * once, adding to the usual label, visibility rule and two-way reference name the enum defaults
 * for that type, and copies instances through both copy interfaces.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using ParameterLibrary;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_ANC_PolarResolution to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_ANC_PolarResolution : Companion_SimpleValue<RemoteClassLib.PolarResolution>, ICopyable<PARCOMPANION_ANC_PolarResolution>
    {
        /// <summary>
        /// Common key for every map entry, including the enum defaults, so they all describe the
        /// same property.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Lets base-class code read this type's static maps, shared by all instances.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_ANC_PolarResolution(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ANC_PolarResolution(PARCOMPANION_ANC_PolarResolution src) : base(src) { }
        public PARCOMPANION_ANC_PolarResolution() : base() { }

        static PARCOMPANION_ANC_PolarResolution()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Polar Resolution");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Passes the same type as the generic argument of the base class, so the defaults
            // added here match the value this companion holds.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.PolarResolution));
            // Must remain the last step, because it inverts only the forward entries that exist
            // when it runs.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_ANC_PolarResolution ICopyable<PARCOMPANION_ANC_PolarResolution>.getCopy() { return new PARCOMPANION_ANC_PolarResolution(this); }
        /// <summary>
        /// Untyped copy reuses the typed copy and so the copy constructor.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_ANC_PolarResolution>)this).getCopy(); }
    }
}
