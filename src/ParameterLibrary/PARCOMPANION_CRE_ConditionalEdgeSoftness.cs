/*
 * Builds, once per type, the static metadata for a single numeric parameter. That metadata is its
 * reference name, localized display name, a two-paragraph description and default visibility,
 * followed by the LimitedNumber_Companion base maps and, last, the derived reverse name lookup.
 * Every instance reads this shared table through _Maps and carries no metadata of its own, and
 * copies are made through the copy constructor.
 */
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using Misc;
using InspectionManagerLib.Limits;
using ParameterLib;

namespace ParameterLibrary {
    public class PARCOMPANION_CRE_ConditionalEdgeSoftness : LimitedNumber_Companion, ICopyable<PARCOMPANION_CRE_ConditionalEdgeSoftness> {
        #region Statics
        const string s_name_INSTANCE = "";
        protected static readonly Maps s_maps;
        static PARCOMPANION_CRE_ConditionalEdgeSoftness() {
            // Created in the static constructor because s_maps is static readonly; that
            // constructor runs once before the class is first used, so every Add below lands in
            // this one shared object.
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.
                Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Edge_Softening.ImageProcessing);
            var sList = new RecursiveMsgList();
            // The two NewLine spacers between the messages leave a blank line between the two
            // description paragraphs.
            sList.
                Add(Msg.S(Str.Increasing_Edge_Softening_may_reduce_noise_around_color_transitions_.Dflt)).
                Add(SpacingMsg.NewLine).
                Add(SpacingMsg.NewLine).
                Add(Msg.S(Str.This_parameter_sets_the_replacement_condition_on_the_template_image_rather_than_the_inspected_image_.Dflt));
            s_maps.AddDefaultDescription(s_name_INSTANCE, sList);
            const DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            // Merging the base maps happens before the reverse-mapping loop, so the loop sees the
            // table in its final form.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            //Automatically create the reverse mapping.
            foreach( var a in s_maps.referenceNameFromPropertyName){
                s_maps.propertyNameFromReferenceName.Add(a.Value, a.Key);
            }
        }
        #endregion Statics


        #region Dynamics
        protected override Maps _Maps { get { return s_maps; } }



        public PARCOMPANION_CRE_ConditionalEdgeSoftness(PropertyItem prop, bool isRoot):base(prop, isRoot){}
        public PARCOMPANION_CRE_ConditionalEdgeSoftness(PARCOMPANION_CRE_ConditionalEdgeSoftness src):base(src){}
        public PARCOMPANION_CRE_ConditionalEdgeSoftness() {}

        PARCOMPANION_CRE_ConditionalEdgeSoftness ICopyable<PARCOMPANION_CRE_ConditionalEdgeSoftness>.getCopy() {
            return new PARCOMPANION_CRE_ConditionalEdgeSoftness(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CRE_ConditionalEdgeSoftness>)this).getCopy();
        }
        #endregion Dynamics
    }
}
