/*
 * Gives the property grid the naming, visibility rule and enum defaults for a
 * RemoteClassLib.InspectionUpdateCommands.CodeType value. These are kept in maps that the static
 * constructor fills once before any instance or static member is used. Every instance reports
 * those maps through _Maps. The ICopyable members copy through the copy constructor.
 */
using System.ComponentModel;
using Misc;
using Misc.Drawing;
using Misc.Serialization;
using Misc.StateManagement;
using RemoteClassLib;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_CodeType to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_CodeType : Companion_SimpleValue<RemoteClassLib.InspectionUpdateCommands.CodeType>, ICopyable<PARCOMPANION_CodeType>
    {
        /// <summary>
        /// The key that ties all map entries below to the same value.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Binds to a grid PropertyItem and forwards isRoot to the base.
        /// </summary>
        public PARCOMPANION_CodeType(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CodeType(PARCOMPANION_CodeType src) : base(src) { }
        public PARCOMPANION_CodeType() : base() { }

        static PARCOMPANION_CodeType()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Code Type");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Adds the enum defaults under the same key, before the reverse names are built.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.CodeType));
            // The reverse map ends up with "INSTANCE" → s_name_INSTANCE.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_CodeType ICopyable<PARCOMPANION_CodeType>.getCopy() { return new PARCOMPANION_CodeType(this); }
        /// <summary>
        /// The non-generic copy routes through the generic one, which uses the copy constructor.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CodeType>)this).getCopy(); }
    }
}
