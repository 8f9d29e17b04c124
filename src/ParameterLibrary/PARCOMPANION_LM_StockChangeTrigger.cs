/*
 * Supplies the shared metadata for a limited-number companion, built once in the static
 * constructor. The instance-level key is mapped to the reference name "INSTANCE", a localized
 * display name and description are added, and the parameter is shown by default. The maps of
 * LimitedNumber_Companion are merged in before the reverse reference map is built from the
 * combined forward map. Instances expose this single map through _Maps, and both ICopyable
 * interfaces copy through the copy constructor.
 */
using System.ComponentModel;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_LM_StockChangeTrigger : LimitedNumber_Companion, ICopyable<PARCOMPANION_LM_StockChangeTrigger>, ICopyable
    {
        #region Constructor
        public PARCOMPANION_LM_StockChangeTrigger(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        #endregion
        #region Construction
        public PARCOMPANION_LM_StockChangeTrigger(PARCOMPANION_LM_StockChangeTrigger src)
            : base(src)
        { }

        /// <summary>
        /// The map is static, so every instance of this companion shares one set of names,
        /// descriptions and visibility rules.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public PARCOMPANION_LM_StockChangeTrigger() { }
        #endregion
        #region Constant Data
        /// <summary>
        /// All instance-level map entries are stored under this key, so it must stay the same
        /// across every Add call below.
        /// </summary>
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_LM_StockChangeTrigger()
        {
            { //block scope
                CompanionBase.Maps maps = new CompanionBase.Maps();
                #region References
                // This forward reference pair is reversed at the end, after the base entries are
                // merged in.
                maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
                #endregion
                #region Default DisplayName
                // Unlike the description, the display name takes the LightMeter variant of its
                // localized string rather than Dflt.
                maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Stock_Change_Delta.LightMeter);
                #endregion
                #region Default Description
                maps.AddDefaultDescription(s_name_INSTANCE, Str.The_value_for_which_stock_change_is_detected_when_the_measured_ambient_value_differs_from_the_nominal_.by_at_least_this_much_the_adjustment_to_lighting_will_be_more_drastic_.Dflt);
                #endregion
                #region Default VisibilityRule
                // This visibility is the default; the base maps merged in afterwards supply the
                // entries for inherited names.
                ParameterLib.DisplayableParameter.ShowStates defaultVisibilityRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
                maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibilityRule);
                #endregion

                //Inherit the maps from base class without copying (which would not support the 
                //DisplayName, Description maps which are localized
                maps.AddFromBase(LimitedNumber_Companion.s_maps);

                //Create the inverse maps
                foreach(var refPair in maps.referenceNameFromPropertyName)
                {
                    // The forward map already holds the base class entries at this point, so the
                    // reverse map covers inherited reference names too.
                    maps.propertyNameFromReferenceName.Add(refPair.Value, refPair.Key);
                }
                // The static field is filled only after the reverse map is complete.
                s_maps = maps;
            }
        }
        #endregion
        #region ICopyable
        PARCOMPANION_LM_StockChangeTrigger ICopyable<PARCOMPANION_LM_StockChangeTrigger>.getCopy()
        {
            // The copy uses the copy constructor, so any state the base copies carries over.
            return new PARCOMPANION_LM_StockChangeTrigger(this);
        }
        object ICopyable.getCopy_()
        {
            // The untyped copy calls the typed one, keeping a single copy path.
            return ((ICopyable<PARCOMPANION_LM_StockChangeTrigger>)this).getCopy();
        }
        #endregion
    }
}
