/*
 * Holds the static metadata for a single boolean parameter. It records the reference name,
 * localized display name and default visibility, plus a description whose second message comes
 * with a term for its R0 slot. It also flags the property in requiresVisibilityRefreshOnModified
 * and isEnableParentProperty. The table is filled once in the static constructor, the reverse name
 * lookup is derived from it last, and all instances share it through _Maps. Unlike the numeric
 * companions, this class merges no base maps.
 */
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using Misc;
using InspectionManagerLib.Limits;
using ParameterLib;

namespace ParameterLibrary {
    public class PARCOMPANION_CRE_ConditionalReplace : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CRE_ConditionalReplace> {
        #region Statics
        const string s_name_INSTANCE = "";
        protected static readonly Maps s_maps;
        static PARCOMPANION_CRE_ConditionalReplace() {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.
                Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Use_Template_Conditional.ColorReplacement);
            var sList = new RecursiveMsgList();
            sList.
                Add(Msg.S(Str.Allows_combining_a_template_with_the_inspected_image_Pixels_will_be_replaced_only_where_the_replacement_.conditions_are_met_both_in_the_template_and_in_the_inspected_image_.Dflt)).
                Add(SpacingMsg.NewLine).
                Add(SpacingMsg.NewLine).
                Add(Msg.S(Str.The_template_is_provided_by_an_inspection_of_type_R0_that_runs_before_this_enhancement_.Dflt, Term.Template_Registration.Dflt));
            s_maps.AddDefaultDescription(s_name_INSTANCE, sList);
            const DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            // Both sets are keyed by s_name_INSTANCE, the same key used by every other map here,
            // so all entries describe one property.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.isEnableParentProperty.Add(s_name_INSTANCE);

            //Automatically create the reverse mapping.
            foreach( var a in s_maps.referenceNameFromPropertyName){
                s_maps.propertyNameFromReferenceName.Add(a.Value, a.Key);
            }
        }
        #endregion Statics


        #region Dynamics
        protected override Maps _Maps { get { return s_maps; } }



        public PARCOMPANION_CRE_ConditionalReplace(PropertyItem prop, bool isRoot):base(prop, isRoot){}
        public PARCOMPANION_CRE_ConditionalReplace(PARCOMPANION_CRE_ConditionalReplace src):base(src){}
        public PARCOMPANION_CRE_ConditionalReplace() {}

        PARCOMPANION_CRE_ConditionalReplace ICopyable<PARCOMPANION_CRE_ConditionalReplace>.getCopy() {
            return new PARCOMPANION_CRE_ConditionalReplace(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CRE_ConditionalReplace>)this).getCopy();
        }
        #endregion Dynamics
    }
}
