/*
 * Attaches property-grid metadata to an ambient tolerance-with-nominal parameter. A static
 * constructor fills one shared set of maps for every instance. It gives the root property (keyed
 * by the empty name) the reference name "INSTANCE", an ambient-limits display name and
 * description, and visibility ShowParameter, and it merges in the base companion's maps. Each
 * instance can replace the default display name or description with its own message; when it has
 * none, the lookups fall back to the base class and its maps.
 */
using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;
using ParameterLibrary;
using Selmerix.Localization;
using Misc.Copying;

namespace ParameterLibrary
{
    public class PARCOMPANION_AmbientNominalWithTolerance : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_AmbientNominalWithTolerance>
    {
        /// <summary>
        /// Null until SetOverrideDefaultDisplayName is called. Once set, it is returned for every
        /// property path in place of the map default.
        /// </summary>
        private Selmerix.Localization.Msg m_msgDefaultDisplayName;
        /// <summary>
        /// Null until SetOverrideDefaultDescription is called. It follows the same rule as the
        /// display-name override.
        /// </summary>
        private Selmerix.Localization.Msg m_msgDefaultDescription;

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Shared by all instances and filled once by the static constructor. The base class
        /// reaches it through _Maps.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        public void SetOverrideDefaultDisplayName(Msg msg)
        {
            m_msgDefaultDisplayName = msg;
        }

        public void SetOverrideDefaultDescription(Msg msg)
        {
            m_msgDefaultDescription = msg;
        }

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_AmbientNominalWithTolerance(Misc.Reflection.PropertyItem prop, bool isRoot)
            : 
            base(prop, isRoot)
        {
        }

        public PARCOMPANION_AmbientNominalWithTolerance(PARCOMPANION_AmbientNominalWithTolerance src)
            : base(src)
        {
        }
        
        public PARCOMPANION_AmbientNominalWithTolerance() : base()
        {
        }

        /// <summary>
        /// The order of steps matters: own entries are added first, then the base maps are merged
        /// in, then the reverse lookup is built. The reverse lookup comes last so that it covers
        /// every reference name present after the merge.
        /// </summary>
        static PARCOMPANION_AmbientNominalWithTolerance()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Ambient_Limits.Ambient);
            s_maps.AddDefaultDescription("", Str.Sets_the_range_for_the_grayscale_averaged_over_the_region_that_will_pass_the_inspection_.Ambient);
            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

            // Merges in the inherited entries, so properties of the tolerance interval itself keep
            // the base companion's names and rules.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            // Builds the inverse of referenceNameFromPropertyName, mapping for example "INSTANCE"
            // back to "".
            foreach (KeyValuePair<string, string> kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }

        /// <summary>
        /// An instance override wins over the static maps. Without one, the base lookup resolves
        /// the name from s_maps through _Maps.
        /// </summary>
        protected override StringInfo GetDefaultPropertyDisplayNameOverride2(string propertyNamePath)
        {
            if (m_msgDefaultDisplayName != null)
            {
                return new StringInfo(m_msgDefaultDisplayName);
            }
            else
            {
                return base.GetDefaultPropertyDisplayNameOverride2(propertyNamePath);
            }
        }

        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
        {
            if (m_msgDefaultDescription != null)
            {
                return new StringInfo(m_msgDefaultDescription);
            }
            else
            {
                return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
            }
        }

        #region ICopyable implementation
        /// <summary>
        /// Builds the copy through the copy constructor, so the copy gets whatever state the base
        /// copy constructor carries over.
        /// </summary>
        PARCOMPANION_AmbientNominalWithTolerance ICopyable<PARCOMPANION_AmbientNominalWithTolerance>.getCopy()
        {
            return new PARCOMPANION_AmbientNominalWithTolerance(this);
        }

        /// <summary>
        /// Routes the untyped copy through the typed getCopy so both interfaces produce the same
        /// result.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_AmbientNominalWithTolerance>)this).getCopy();
        }
        #endregion
    }
}
