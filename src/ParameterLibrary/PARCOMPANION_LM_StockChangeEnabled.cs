/*
 * Describes a single boolean parameter. A static table built once holds its reference name, its
 * localized default name and description, the normal show state, and a flag asking for a
 * visibility refresh whenever the value changes. Unlike the limited-number and range companions,
 * it takes in no base table. Instances carry no extra state, and copies come from the copy
 * constructor.
 */
using System.Collections.Generic;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_LM_StockChangeEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_LM_StockChangeEnabled>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Points base-class lookups at this type's static table.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }

        public PARCOMPANION_LM_StockChangeEnabled(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_LM_StockChangeEnabled(PARCOMPANION_LM_StockChangeEnabled src)
            : base(src)
        {
        }
        public PARCOMPANION_LM_StockChangeEnabled()
        {
        }
        #region static: constructor

        /// <summary>
        /// Runs once, on first use of the type. Every entry is added before the reverse map is
        /// built from the reference names.
        /// </summary>
        static PARCOMPANION_LM_StockChangeEnabled()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Adjust_to_Stock_Change.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.When_enabled_the_light_intensities_will_be_adjusted_by_larger_amounts_allowing_to_quickly_react_to_changes_.in_the_material_This_may_cause_the_adjustment_to_become_unstable_.Dflt);
            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            // Marks the value so that a change to it triggers a new visibility pass in the
            // display.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                // Builds the reverse lookup from the entries added above. An entry added after
                // this loop would have no reverse mapping.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_LM_StockChangeEnabled> Members

        PARCOMPANION_LM_StockChangeEnabled ICopyable<PARCOMPANION_LM_StockChangeEnabled>.getCopy()
        {
            return new PARCOMPANION_LM_StockChangeEnabled(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy so both interfaces return the same kind of object.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LM_StockChangeEnabled>)this).getCopy();
        }

        #endregion
    }
}
