/*
 * Describes ExtractionColorMode values for display and registers itself as the companion for that
 * enum type. The static constructor registers with Provider and fills s_maps with the instance's
 * display name, description and visible default. It then adds per-value defaults, marks the
 * instance for visibility refresh, and builds the reverse name lookup last. DescribesType reports
 * the same type used for registration.
 */
namespace ParameterLibrary
    {
using static RemoteClassLib.InspectionUpdateCommands;
    using System;
    using System.Collections.Generic;
    using Misc.PropertyDescriptionCompanion;
    using Selmerix.Localization;
    using Misc.Copying;
    //-------------------------------------------------------------------
    public class PARCOMPANION_ExtractionColorMode : ParameterCompanionBase, ICopyable<PARCOMPANION_ExtractionColorMode>
        {
        //--------------------------------------------------
        // Static name and description and display name values for the CompanionBase._Maps.
        private const string	s_name_INSTANCE = "";
        //
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps	s_maps;
        //
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
            {
            get { return s_maps; }
            }

        //--------------------------------------------------
        // Provider registration.
        //
        static private readonly Type    s_describesType = typeof(ExtractionColorMode);
        /// <summary>
        /// Returns the same Type object that the static constructor registers, so lookup and
        /// registration agree.
        /// </summary>
        public override Type            DescribesType
            {
            get { return s_describesType; }
            }

        //-------------------------------------------------------------------
        public PARCOMPANION_ExtractionColorMode(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
            {
            }

        //--------------------------------------------------
        // Copy constructor.
        public PARCOMPANION_ExtractionColorMode(PARCOMPANION_ExtractionColorMode src)
            : base(src)
            {
            }

        //--------------------------------------------------
        public PARCOMPANION_ExtractionColorMode()
            {
            }

        //--------------------------------------------------
        static PARCOMPANION_ExtractionColorMode()
            {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
            //
            PARCOMPANION_ExtractionColorMode.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_ExtractionColorMode));

            // The empty name stands for the instance itself, matching s_name_INSTANCE.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Color_Mode.ColorExtraction );
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_whether_the_extracted_data_is_RGB_color_or_gray_scale_.Dflt);
            ParameterLib.DisplayableParameter.ShowStates    fltr = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, fltr);

            // Listing the instance here marks a change of mode as one that needs a visibility
            // refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Get the names of all the enumerated values and add pretty names and descriptions.
            //
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(ExtractionColorMode));

            //--- The following is done after adding the complete mapping for _ALL_.
            //
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                // Built last so the reverse lookup covers every entry added before it, including
                // any from AddEnumDefaults.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

        //--------------------------------------------------
        #region ICopyable Members
        PARCOMPANION_ExtractionColorMode ICopyable<PARCOMPANION_ExtractionColorMode>.getCopy()
            {
            // The copy constructor only passes src to the base constructor; this class adds no
            // instance fields.
            return new PARCOMPANION_ExtractionColorMode(this);
            }

        //-------------------------------------------------------------------
        object ICopyable.getCopy_()
            {
            // The untyped copy goes through the typed one, so both paths build the copy with the
            // copy constructor.
            return ((ICopyable<PARCOMPANION_ExtractionColorMode>)this).getCopy();
            }
        #endregion
        }
    }
