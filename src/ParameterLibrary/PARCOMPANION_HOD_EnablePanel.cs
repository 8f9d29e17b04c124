/*
 * Gives the property grid the reference name, display name and visibility rule of one bool value.
 * These are stored under a single key in maps built once for the type. Every instance exposes the
 * maps through _Maps and copies itself through the copy constructor.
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
    /// Describes PAR_HOD_EnablePanel to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOD_EnablePanel : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_HOD_EnablePanel>
    {
        /// <summary>
        /// The shared key for the four map entries below.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Same static maps for every instance.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOD_EnablePanel(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOD_EnablePanel(PARCOMPANION_HOD_EnablePanel src) : base(src) { }
        public PARCOMPANION_HOD_EnablePanel() : base() { }

        static PARCOMPANION_HOD_EnablePanel()
        {
            s_maps = new CompanionBase.Maps();
            // Must precede the loop, which reverses this map.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Enable Panel");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Leaves propertyNameFromReferenceName holding "INSTANCE" → s_name_INSTANCE.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOD_EnablePanel ICopyable<PARCOMPANION_HOD_EnablePanel>.getCopy() { return new PARCOMPANION_HOD_EnablePanel(this); }
        /// <summary>
        /// Returns the generic copy typed as object.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOD_EnablePanel>)this).getCopy(); }
    }
}
