/*
 * Supplies naming and visibility for a value that the base class treats as a selectable list of
 * Enum values. The maps are built once in the static constructor and exposed to every instance
 * through _Maps. Copies are made through the copy constructor.
 */
using System;
using ParameterChangeLogging;
using ParameterLib.RetroSpec;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_BarcodeStatus to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_BarcodeStatus : Companion_SelectableListWithRetroSpec<Enum>, ICopyable<PARCOMPANION_BarcodeStatus>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// A single static set of maps for the whole type, filled before first use.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Binds to a grid PropertyItem. isRoot is passed on to the selectable-list base without
        /// change.
        /// </summary>
        public PARCOMPANION_BarcodeStatus(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_BarcodeStatus(PARCOMPANION_BarcodeStatus src) : base(src) { }
        public PARCOMPANION_BarcodeStatus() : base() { }

        static PARCOMPANION_BarcodeStatus()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Barcode Status");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Runs last, so the one forward entry gives the one reverse entry, "INSTANCE" back to
            // the key.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Copies by way of the copy constructor.
        /// </summary>
        PARCOMPANION_BarcodeStatus ICopyable<PARCOMPANION_BarcodeStatus>.getCopy() { return new PARCOMPANION_BarcodeStatus(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BarcodeStatus>)this).getCopy(); }
    }
}
