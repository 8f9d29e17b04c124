/*
 * Gives the grid a fixed description of one bool value: a default display name and a show rule,
 * with no enum defaults. The static constructor builds the single Maps for the type, and _Maps
 * returns it to the base class. Both copy members end in the copy constructor.
 */
using System;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.StateManagement;
using PropertyDescriptionCompanion;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_HOS_RestrictToOval to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOS_RestrictToOval : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_HOS_RestrictToOval>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// This override returns the static field, so every instance presents the same description,
        /// and no instance can swap in its own.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOS_RestrictToOval(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOS_RestrictToOval(PARCOMPANION_HOS_RestrictToOval src) : base(src) { }
        public PARCOMPANION_HOS_RestrictToOval() : base() { }

        static PARCOMPANION_HOS_RestrictToOval()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Restrict To Oval");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOS_RestrictToOval ICopyable<PARCOMPANION_HOS_RestrictToOval>.getCopy() { return new PARCOMPANION_HOS_RestrictToOval(this); }
        /// <summary>
        /// This untyped copy route casts to the typed interface and calls getCopy, so both routes
        /// return a new instance built by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOS_RestrictToOval>)this).getCopy(); }
    }
}
