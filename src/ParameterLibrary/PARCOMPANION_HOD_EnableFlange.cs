/*
 * Supplies naming and visibility for a single bool value, kept in static maps filled once and read
 * by every instance through _Maps. The forward name map is filled before its reverse is built.
 * Copies come from the copy constructor.
 */
using System.ComponentModel;
using PSerialization.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_HOD_EnableFlange to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOD_EnableFlange : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_HOD_EnableFlange>
    {
        /// <summary>
        /// Key under which every entry below is stored.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Returns the shared static maps, so the result does not depend on the instance.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOD_EnableFlange(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOD_EnableFlange(PARCOMPANION_HOD_EnableFlange src) : base(src) { }
        /// <summary>
        /// Makes an instance not bound to any PropertyItem.
        /// </summary>
        public PARCOMPANION_HOD_EnableFlange() : base() { }

        static PARCOMPANION_HOD_EnableFlange()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Enable Flange");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Builds the reverse entry "INSTANCE" → s_name_INSTANCE from the forward map.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Copy made by the copy constructor.
        /// </summary>
        PARCOMPANION_HOD_EnableFlange ICopyable<PARCOMPANION_HOD_EnableFlange>.getCopy() { return new PARCOMPANION_HOD_EnableFlange(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOD_EnableFlange>)this).getCopy(); }
    }
}
