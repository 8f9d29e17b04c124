/*
 * Supplies the companion for a limited numeric parameter, derived from LimitedNumber_Companion.
 * The static constructor records this parameter's own display name, description and default
 * visibility under the empty-string key. It then merges LimitedNumber_Companion.s_maps so the base
 * class's entries join this table, and finally builds the reverse reference lookup. _Maps returns
 * that one shared table to every instance.
 */
using System.Collections.Generic;

using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Attributes;

using PSerialization.Attributes;
using PSerialization;

using SmartPropertyGridExtendedLib.Attributes;

using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_ContrastCompressionLevel : LimitedNumber_Companion,
        ICopyable<PARCOMPANION_ContrastCompressionLevel>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Shared by all instances. It combines this class's entry with the entries merged from the
        /// base table.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public PARCOMPANION_ContrastCompressionLevel(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_ContrastCompressionLevel(PARCOMPANION_ContrastCompressionLevel src)
            : base(src) { }

        public PARCOMPANION_ContrastCompressionLevel() { }

        static PARCOMPANION_ContrastCompressionLevel()
        {
            s_maps = new CompanionBase.Maps();

            // Empty-string key for the parameter as a whole, with "INSTANCE" as its reference
            // name.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Contrast Compression Level");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`Define the level of contrast compression...");

            DisplayableParameter.ShowStates s = DisplayableParameter.ShowStates.ShowParameter;
            // Shown by default. No visibility refresh flag is set for this entry.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s);

            // Own entries go in first and base entries second. The reverse map below covers only
            // what is present by then.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Stays last so that each merged reference name also gets a reverse entry.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #region ICopyable<PARCOMPANION_ContrastCompressionLevel>

        /// <summary>
        /// Copies through the constructor typed to this class.
        /// </summary>
        PARCOMPANION_ContrastCompressionLevel ICopyable<PARCOMPANION_ContrastCompressionLevel>.getCopy()
        {
            return new PARCOMPANION_ContrastCompressionLevel(this);
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// Forwards to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ContrastCompressionLevel>)this).getCopy();
        }

        #endregion
    }
}
