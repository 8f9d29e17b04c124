/*
 * Supplies the property-grid description for a boolean parameter from one static set of maps
 * shared by every instance. The static constructor fills the maps once per type, and _Maps hands
 * them to the base class, so all instances show the same name, display text and visibility rule.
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
    /// Describes PAR_UseSolidThreshold to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_UseSolidThreshold : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_UseSolidThreshold>
    {
        /// <summary>
        /// The single key under which every map entry of this companion is stored; it is paired
        /// with the reference name INSTANCE.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_UseSolidThreshold(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_UseSolidThreshold(PARCOMPANION_UseSolidThreshold src) : base(src) { }
        public PARCOMPANION_UseSolidThreshold() : base() { }

        static PARCOMPANION_UseSolidThreshold()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Use Solid Threshold");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Builds the reverse lookup from the finished forward map, so it must stay the last
            // step; an entry added to referenceNameFromPropertyName after this loop would get no
            // reverse entry.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Both copy paths end in the copy constructor, so the untyped getCopy_ and the typed
        /// getCopy give the same kind of copy.
        /// </summary>
        PARCOMPANION_UseSolidThreshold ICopyable<PARCOMPANION_UseSolidThreshold>.getCopy() { return new PARCOMPANION_UseSolidThreshold(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_UseSolidThreshold>)this).getCopy(); }
    }
}
