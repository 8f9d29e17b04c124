/*
 * Defines a property-description companion whose per-class metadata lives in one static Maps
 * object shared by all instances. The static constructor registers this class's own entry, merges
 * the entries taken from the base companion's maps, and then builds the reverse lookup from
 * reference name to property name. Instances expose that shared map through _Maps, and copying
 * goes through the copy constructor.
 */
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using System.Collections.Generic;

namespace ParameterLibrary
{
    public class PARCOMPANION_ClassifyScalarNominalWithTolerance : ToleranceIntervalWithNominal2_Companion, Misc.Copying.ICopyable<PARCOMPANION_ClassifyScalarNominalWithTolerance>, Misc.Copying.ICopyable
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Built once in the static constructor and returned by _Maps, so every instance sees the
        /// same metadata.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        /// <summary>Properties and other values unique to this specific class (as opposed to values inherited from the base class) are generated here. Values inherited from the base class are copied from the base class's <b>s_maps</b>.</summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_ClassifyScalarNominalWithTolerance(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_ClassifyScalarNominalWithTolerance(PARCOMPANION_ClassifyScalarNominalWithTolerance src)
            : base(src)
        {
        }

        public PARCOMPANION_ClassifyScalarNominalWithTolerance()
            : base()
        {
        }

        static PARCOMPANION_ClassifyScalarNominalWithTolerance()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Value.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Limits.Inspection);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

            // Merging runs before the reverse-lookup loop, so inherited entries also get a
            // reference-name-to-property-name mapping.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        PARCOMPANION_ClassifyScalarNominalWithTolerance Misc.Copying.ICopyable<PARCOMPANION_ClassifyScalarNominalWithTolerance>.getCopy()
        {
            return new PARCOMPANION_ClassifyScalarNominalWithTolerance(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            // The untyped copy delegates to the typed getCopy, so both interfaces return the same
            // copy-constructed object.
            return ((Misc.Copying.ICopyable<PARCOMPANION_ClassifyScalarNominalWithTolerance>)this).getCopy();
        }
    }
}
