/*
 * Describes an ExtractionTechnique enum parameter to the property grid and registers itself with
 * CompanionBase.Provider as the companion for that enum type. The static constructor records the
 * described type, registers it, and fills one shared Maps object with a caption, a description,
 * visibility entries and enum defaults. It then builds the reverse name lookup, and no base maps
 * are merged. DescribesType and _Maps return these statics for every instance. Whether the entry
 * can ever be shown depends on an environment switch that is read once, when the type is
 * initialised.
 */
namespace ParameterLibrary
{
    using System;
    using System.Collections.Generic;
    using Misc;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib.Attributes;

    public class PARCOMPANION_ExtractionTechnique : ParameterCompanionBase, ICopyable<PARCOMPANION_ExtractionTechnique> {
        #region statics

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Set once in the static constructor. It is both the key passed to RegisterDescribedType
        /// and the value DescribesType reports, so the two always agree.
        /// </summary>
        private static readonly Type s_describesType;        
        #endregion

        #region Describes interface
               

        /// <summary>
        /// Returns the shared static instead of computing a value, so every instance reports the
        /// same enum type.
        /// </summary>
        public override Type DescribesType
        {
            get
            {
                return s_describesType;
            }
        }

        #endregion Describes interface


        #region constructors

        public PARCOMPANION_ExtractionTechnique(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_ExtractionTechnique(PARCOMPANION_ExtractionTechnique src)
            : base(src)
        {
        }

        public PARCOMPANION_ExtractionTechnique()
            : base()
        {
        }

        static PARCOMPANION_ExtractionTechnique()
        {
            s_maps = new CompanionBase.Maps();            
            // Assigned before the registration call, so the same Type object is registered with
            // the provider and later returned by DescribesType.
            s_describesType = typeof(ExtractionTechnique);
            CompanionBase.Provider.RegisterDescribedType(s_describesType,typeof(PARCOMPANION_ExtractionTechnique));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Extraction_Technique.Region);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_how_to_extract_data_from_the_region_.Dflt);

            //////////////////////////
            // hide property display each time you want to (shouldn't do that)
            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            // Read only during type initialisation. If ImplementingSplitRegionExtraction is Off at
            // that moment, the name goes into neverShow while the default rule below still says
            // ShowParameter. Turning the switch on afterwards does not revisit this table.
            if (global::Environment.SeriesV.Inspections
                .ImplementingSplitRegionExtraction.Off)
            {
                s_maps.neverShow.Add(s_name_INSTANCE);
            }
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            // Edits to the technique request a visibility refresh through this entry.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            ////////////////////////////

            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(ExtractionTechnique));

            // Derives the reverse lookup after the enum defaults and visibility entries are in
            // place. Reference names become keys and need to be distinct.
            foreach (KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        #endregion

        #region ICopyable Members

        PARCOMPANION_ExtractionTechnique ICopyable<PARCOMPANION_ExtractionTechnique>.getCopy()
        {
            return new PARCOMPANION_ExtractionTechnique(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ExtractionTechnique>)this).getCopy();
        }

        #endregion
    }
}
