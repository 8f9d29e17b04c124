/*
 * Supplies the companion for a tolerance interval parameter, derived from
 * ToleranceIntervalWithNominal2_Companion. The static constructor first writes this parameter's
 * own name, description and visibility under the empty-string key and hides the inherited nominal
 * entry. It then merges the base class's shared table and only afterwards builds the reverse name
 * lookup. Every instance reads the result through _Maps.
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

namespace ParameterLibrary
{
    public class PARCOMPANION_BMIDFound : ToleranceIntervalWithNominal2_Companion,
        ICopyable<PARCOMPANION_BMIDFound>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Holds both this class's own entries and those merged from the base, in a single table
        /// shared by all instances.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public PARCOMPANION_BMIDFound(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_BMIDFound(PARCOMPANION_BMIDFound src)
            : base(src) { }

        public PARCOMPANION_BMIDFound() { }

        static PARCOMPANION_BMIDFound()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Body Maker IDs");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`The range of available body maker ids.");

            DisplayableParameter.ShowStates s = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s);

            // s_name_Nominal is inherited from the base companion. Putting it in neverShow keeps
            // the interval's nominal entry hidden.
            s_maps.neverShow.Add(s_name_Nominal);

            // Merged after this class's own entries and before the reverse lookup, so any
            // reference names the base adds are reversed as well.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            // Must stay last, because entries added after this loop would get no reverse mapping.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #region ICopyable<PARCOMPANION_BMIDFound>

        /// <summary>
        /// Copies through the constructor typed to this class.
        /// </summary>
        PARCOMPANION_BMIDFound ICopyable<PARCOMPANION_BMIDFound>.getCopy()
        {
            return new PARCOMPANION_BMIDFound(this);
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// Delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BMIDFound>)this).getCopy();
        }

        #endregion
    }
}
