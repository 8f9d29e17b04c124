/*
 * Defines the property-grid companion for an ambient threshold number. Its static constructor
 * fills one shared set of maps for its single instance entry: reference name, display name,
 * description and visibility. It then merges in the limited-number base maps and builds the
 * reverse name lookup. Instances only expose those shared maps and copy themselves through the
 * copy constructor.
 */
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using static Misc.PropertyDescriptionCompanion.CompanionBase;
using static ParameterLib.DisplayableParameter;

namespace ParameterLibrary
{

    public class PARCOMPANION_AmbientThreshold : LimitedNumber_Companion, ICopyable<PARCOMPANION_AmbientThreshold>, ICopyable
    {
        private const string s_name_INSTANCE = "";

        protected static readonly Maps s_maps;

        /// <summary>
        /// Every instance returns the same static maps, so a change to them affects all instances
        /// of this companion.
        /// </summary>
        protected override Maps _Maps { get { return s_maps; } }

        /**************
		 * 
		 *  Constructors
		 * 
		 **************/


        public PARCOMPANION_AmbientThreshold(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// POD copy constructor
        /// </summary>
        public PARCOMPANION_AmbientThreshold(PARCOMPANION_AmbientThreshold src)
            : base(src)
        {
        }

        public PARCOMPANION_AmbientThreshold()
        {
        }

        /// <summary>
        /// Runs once before the type is first used. The reverse lookup loop at the end must stay
        /// after every reference name is added, because it only copies the entries present when it
        /// runs.
        /// </summary>
        static PARCOMPANION_AmbientThreshold()
        {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Ambient_Threshold.Ambient);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_Ambient_Value_gray_shade_is_the_gray_shade_for_which_the_area_of_the_histogram_shown_in_the_part_.view_to_its_left_is_X_percent_of_the_total_area_where_X_is_the_Ambient_Threshold_.Ambient);

            var defaultVisibyRule = ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisibyRule);

            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);//we must call this after we declare the other maps because we use a value here


            foreach (var item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }
        }

        /// <summary>
        /// Makes a copy of this companion instance.
        /// </summary>
        PARCOMPANION_AmbientThreshold ICopyable<PARCOMPANION_AmbientThreshold>.getCopy()
        {
            //copy constructor
            return new PARCOMPANION_AmbientThreshold(this);
        }

        /// <summary>
        /// The non-generic copy goes through the explicit generic getCopy, so both interfaces give
        /// a copy made by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_AmbientThreshold>)this).getCopy();
        }
    }
}
