/*
 * Carries the grid metadata for an SD_GaussianSize value. The static constructor fills one table
 * set once for the whole class: reference name, display name, default visibility and enum
 * defaults. The base class reads those tables through _Maps. The copy members build new instances
 * through the copy constructor.
 */
using Misc;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using System;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_SD_GaussianSize to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_SD_GaussianSize : Companion_SimpleValue<SD_GaussianSize>, ICopyable<PARCOMPANION_SD_GaussianSize>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Exposes the class-wide tables to the base instead of per-instance ones.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_SD_GaussianSize(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        /// <summary>
        /// Hands src to the base copy constructor; both copy methods depend on it.
        /// </summary>
        public PARCOMPANION_SD_GaussianSize(PARCOMPANION_SD_GaussianSize src) : base(src) { }
        public PARCOMPANION_SD_GaussianSize() : base() { }

        static PARCOMPANION_SD_GaussianSize()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`SD Gaussian Size");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Same enum as the generic argument, so the registered defaults fit the stored value.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(SD_GaussianSize));
            // Inverse map, built only once the forward map is final.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_SD_GaussianSize ICopyable<PARCOMPANION_SD_GaussianSize>.getCopy() { return new PARCOMPANION_SD_GaussianSize(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SD_GaussianSize>)this).getCopy(); }
    }
}
