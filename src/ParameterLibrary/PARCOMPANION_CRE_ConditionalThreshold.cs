/*
 * Describes one limited numeric parameter by filling a shared static Maps table once. The table
 * gets a reference name, localized display name, a one-paragraph description about template gray
 * levels and default visibility. After these come the LimitedNumber_Companion base maps and then
 * the derived reverse name lookup. Instances expose the table through _Maps and copy themselves
 * through the copy constructor.
 */
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using Misc;
using InspectionManagerLib.Limits;
using ParameterLib;

namespace ParameterLibrary {
    public class PARCOMPANION_CRE_ConditionalThreshold : LimitedNumber_Companion, ICopyable<PARCOMPANION_CRE_ConditionalThreshold> {
        #region Statics
        const string s_name_INSTANCE = "";
        protected static readonly Maps s_maps;
        static PARCOMPANION_CRE_ConditionalThreshold() {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.
                Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Inclusion_Threshold.ColorReplacement);
            var sList = new RecursiveMsgList();
            sList.
                Add(Msg.S(Str.The_lowest_gray_level_in_the_template_image_for_which_pixels_at_the_same_place_as_in_the_inspected_image_.will_be_considered_for_replacement_.Dflt));
            s_maps.AddDefaultDescription(s_name_INSTANCE, sList);
            const DisplayableParameter.ShowStates show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            // Pulls in the base class's static maps after this type's own entries; the
            // reverse-mapping loop that follows depends on running after this merge.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            //Automatically create the reverse mapping.
            foreach( var a in s_maps.referenceNameFromPropertyName){
                s_maps.propertyNameFromReferenceName.Add(a.Value, a.Key);
            }
        }
        #endregion Statics


        #region Dynamics
        /// <summary>
        /// Returns the static field itself rather than a per-instance copy, so any change to
        /// s_maps's contents is seen by every instance.
        /// </summary>
        protected override Maps _Maps { get { return s_maps; } }



        public PARCOMPANION_CRE_ConditionalThreshold(PropertyItem prop, bool isRoot):base(prop, isRoot){}
        public PARCOMPANION_CRE_ConditionalThreshold(PARCOMPANION_CRE_ConditionalThreshold src):base(src){}
        public PARCOMPANION_CRE_ConditionalThreshold() {}

        PARCOMPANION_CRE_ConditionalThreshold ICopyable<PARCOMPANION_CRE_ConditionalThreshold>.getCopy() {
            return new PARCOMPANION_CRE_ConditionalThreshold(this);
        }
        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CRE_ConditionalThreshold>)this).getCopy();
        }
        #endregion Dynamics
    }
}
