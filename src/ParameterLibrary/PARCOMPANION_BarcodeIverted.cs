/*
 * Supplies grid naming and visibility for a single bool value. The data lives in one static set of
 * maps that the static constructor fills and that every instance exposes through _Maps. Copying
 * always goes through the copy constructor.
 */
using Misc.Reflection;
using PSerialization.Attributes;
using Selmerix.Localization;
using System;
using ParameterLib;
using PSerialization;
using InspectionManagerLib;
using InspectionManagerLib.Enhancements;
using ParameterLibrary;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_BarcodeInverted to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_BarcodeIverted : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_BarcodeIverted>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// One set of maps for the whole type. Because it is per class, it is not shared with the
        /// other companion classes.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_BarcodeIverted(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_BarcodeIverted(PARCOMPANION_BarcodeIverted src) : base(src) { }
        /// <summary>
        /// Gives an instance that is not bound to a PropertyItem. It still reads the same static
        /// maps.
        /// </summary>
        public PARCOMPANION_BarcodeIverted() : base() { }

        static PARCOMPANION_BarcodeIverted()
        {
            // The language guarantees this constructor runs before any instance is created or
            // _Maps is read.
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Barcode Inverted");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Fills propertyNameFromReferenceName from the finished forward map: "INSTANCE" maps
            // back to s_name_INSTANCE.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// The copy constructor does the copying, so whatever the base copies is what the copy
        /// receives.
        /// </summary>
        PARCOMPANION_BarcodeIverted ICopyable<PARCOMPANION_BarcodeIverted>.getCopy() { return new PARCOMPANION_BarcodeIverted(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BarcodeIverted>)this).getCopy(); }
    }
}
