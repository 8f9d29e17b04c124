/*
 * Describes the FillPartOrientation enum setting to the parameter editor. The static constructor
 * runs once, before the type is first used. It registers this class with Provider as the describer
 * of that enum and fills one shared Maps object with a single INSTANCE entry: display name,
 * description, visibility rule, three refresh-on-modify flags and enum member defaults. It then
 * builds the reverse name lookup. Every instance, however it is constructed, reads that same map
 * through _Maps, and copies are made through the copy constructor.
 */
using System;
using System.Collections.Generic;
using Misc;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;


namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the FillPartOrientation enum, horizontal or vertical imaging.
    /// </summary>
    public class PARCOMPANION_FH_FillPartOrientation : ParameterCompanionBase, ICopyable<PARCOMPANION_FH_FillPartOrientation>
    {
        /// <summary>
        /// Key for the one entry that describes the whole value; every map call below uses this
        /// same constant so the entries line up.
        /// </summary>
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        private static readonly Type s_describesType;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        #region Setup

        public PARCOMPANION_FH_FillPartOrientation(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_FH_FillPartOrientation(PARCOMPANION_FH_FillPartOrientation src)
            : base(src)
        { }

        public PARCOMPANION_FH_FillPartOrientation()
        { } 

        /// <summary>
        /// The order matters: s_maps must exist before any Add, and the reverse loop at the end
        /// must see every reference name.
        /// </summary>
        static PARCOMPANION_FH_FillPartOrientation()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_describesType = typeof(FillPartOrientation);
            // Registers this companion as the describer of FillPartOrientation.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FH_FillPartOrientation));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Part_Orientation.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.How_is_the_part_imaged_horizontal_in_the_image_or_vertical_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Orientation affects other settings, so a change refreshes their visibility, display
            // names and descriptions.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Display names of related settings may depend on orientation and are refreshed when
            // it changes.
            s_maps.requiresDisplayNameRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.requiresDescriptionRefreshOnModified.Add(s_name_INSTANCE);
            // Enum member defaults come straight from FillPartOrientation.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(FillPartOrientation));

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #endregion // Setup

        #region Methods

        PARCOMPANION_FH_FillPartOrientation ICopyable<PARCOMPANION_FH_FillPartOrientation>.getCopy()
        { return new PARCOMPANION_FH_FillPartOrientation(this); }

        /// <summary>
        /// The untyped copy delegates to the typed getCopy, so both interfaces return a copy built
        /// by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_FH_FillPartOrientation>)this).getCopy(); }

        #endregion // Methods
    } // end class PARCOMPANION_FH_FillPartOrientation
}//ns
