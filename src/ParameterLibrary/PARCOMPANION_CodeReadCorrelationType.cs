/*
 * Gives the property grid the naming, visibility rule and enum defaults for a
 * CodeReaderCorrelationType value. That type is written in full as
 * RemoteClassLib.InspectionUpdateCommands.CodeReaderCorrelationType. All of this data is kept in
 * maps that the static constructor fills once. Every instance exposes the maps through _Maps and
 * copies itself through the copy constructor.
 */
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using InspectionManagerLib;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_CodeReadCorrelationType to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_CodeReadCorrelationType : Companion_SimpleValue<RemoteClassLib.InspectionUpdateCommands.CodeReaderCorrelationType>, ICopyable<PARCOMPANION_CodeReadCorrelationType>
    {
        /// <summary>
        /// Key shared by every map entry made below.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Binds to the grid's PropertyItem. isRoot goes to the base unchanged.
        /// </summary>
        public PARCOMPANION_CodeReadCorrelationType(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CodeReadCorrelationType(PARCOMPANION_CodeReadCorrelationType src) : base(src) { }
        public PARCOMPANION_CodeReadCorrelationType() : base() { }

        static PARCOMPANION_CodeReadCorrelationType()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Code Read Correlation Type");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Adds the enum defaults under the same key, after the name and visibility entries are
            // in place.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.CodeReaderCorrelationType));
            // Completes the reverse lookup from the forward one: {"INSTANCE" → s_name_INSTANCE}.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_CodeReadCorrelationType ICopyable<PARCOMPANION_CodeReadCorrelationType>.getCopy() { return new PARCOMPANION_CodeReadCorrelationType(this); }
        /// <summary>
        /// The non-generic copy goes through the generic one, so both behave the same.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CodeReadCorrelationType>)this).getCopy(); }
    }
}
