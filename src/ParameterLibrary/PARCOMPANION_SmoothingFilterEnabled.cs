/*
 * Gives the property grid its metadata for a bool value. The display text reorders the class name
 * into Enable Smoothing Filter. The static constructor fills one table set per class with the
 * reference name, display name and default visibility, and no enum defaults since the value is a
 * bool. The base reads these tables through _Maps. Copies come from the copy constructor.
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
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_SFE_Enabled to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_SmoothingFilterEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_SmoothingFilterEnabled>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Readonly static tables, created once before any instance exists and shared by all of
        /// them.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_SmoothingFilterEnabled(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_SmoothingFilterEnabled(PARCOMPANION_SmoothingFilterEnabled src) : base(src) { }
        public PARCOMPANION_SmoothingFilterEnabled() : base() { }

        /// <summary>
        /// Runs once per process before the type is first used; a failure here would make the type
        /// unusable afterwards.
        /// </summary>
        static PARCOMPANION_SmoothingFilterEnabled()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // The display text differs in word order from the class name; the grid shows this
            // text.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Enable Smoothing Filter");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Reverse map, filled after every forward Add.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Explicit interface copy built by the copy constructor.
        /// </summary>
        PARCOMPANION_SmoothingFilterEnabled ICopyable<PARCOMPANION_SmoothingFilterEnabled>.getCopy() { return new PARCOMPANION_SmoothingFilterEnabled(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SmoothingFilterEnabled>)this).getCopy(); }
    }
}
