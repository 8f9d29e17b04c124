/*
 * Supplies property-grid metadata for a stock-change part count stored as a limited number. The
 * static constructor fills one shared Maps object with a caption, a description and a
 * shown-by-default rule, merges LimitedNumber_Companion's maps, and then builds the reverse name
 * lookup. Every instance returns that shared table through _Maps. Both ICopyable methods end in
 * the copy constructor, so a copy carries whatever base(src) copies.
 */
namespace ParameterLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using InspectionManagerLib;
    using InspectionManagerLib.Limits;
    using Misc;
    using Misc.Copying;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;
    using SmartPropertyGridExtendedLib.Attributes;

    public class PARCOMPANION_LM_StockChangePartCount : LimitedNumber_Companion, ICopyable<PARCOMPANION_LM_StockChangePartCount>
    {
        #region statics

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region constructors

        public PARCOMPANION_LM_StockChangePartCount(PropertyItem prop, Boolean isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_LM_StockChangePartCount(PARCOMPANION_LM_StockChangePartCount src)
            : base(src)
        {
        }

        public PARCOMPANION_LM_StockChangePartCount()
            : base()
        {
        }

        static PARCOMPANION_LM_StockChangePartCount()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Caption and description are literal strings that begin with @ rather than Str
            // entries. The same marker appears in the Category attribute of PAR_AR_DualOffsets, so
            // keep it as part of the text when editing.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "@Stock Change Part Count");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "@The number of consecutive times the ambient value must exceed the trigger value for a stock change to be detected.");

            //////////////////////////
            // hide property display each time you want to (shouldn't do that)
            DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            ////////////////////////////

            #region add base maps

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #endregion

            // Runs after AddFromBase, so the reverse map covers inherited entries too. Each
            // reference name becomes a key here and must be distinct.
            foreach (KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Explicit interface implementation, so it can be reached only through an
        /// ICopyable&lt;PARCOMPANION_LM_StockChangePartCount&gt; reference. It returns a new
        /// instance built by the copy constructor.
        /// </summary>
        PARCOMPANION_LM_StockChangePartCount ICopyable<PARCOMPANION_LM_StockChangePartCount>.getCopy()
        {
            return new PARCOMPANION_LM_StockChangePartCount(this);
        }

        /// <summary>
        /// The untyped method routes through the typed one, so both ICopyable paths produce the
        /// same kind of copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LM_StockChangePartCount>)this).getCopy();
        }

        #endregion
    }
}
