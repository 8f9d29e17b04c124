/*
 * Describes the empty-pocket threshold, a limited number whose base is the retro-spec companion.
 * The static constructor builds this class's own table: display name, description, visibility
 * rule, the merged LimitedNumber_Companion entries and the reverse name map. _Maps returns that
 * table, so lookups through any instance use it instead of the base class's table.
 */
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using ParameterLib;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;

namespace ParameterLibrary
{
    public class PARCOMPANION_massEmptyPocketThreshold : LimitedNumberWithRetroSpec_Companion,
        ICopyable<PARCOMPANION_massEmptyPocketThreshold>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_massEmptyPocketThreshold()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Empty_Pocket_Threshold.Mass);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_the_threshold_used_for_finding_empty_pockets);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Only the LimitedNumber_Companion entries are merged here; the retro-spec provider
            // entries added to the direct base's table are not part of this one.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach( var vp in s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add(vp.Value, vp.Key);
            }
        }
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_massEmptyPocketThreshold(PropertyItem prop, bool isRoot)
		:	base(prop, isRoot)
		{
		}
        public PARCOMPANION_massEmptyPocketThreshold(PARCOMPANION_massEmptyPocketThreshold src)
            : base(src)
        {
        }
        public PARCOMPANION_massEmptyPocketThreshold() { }


        #region ICopyable<PARCOMPANION_massEmptyPocketThreshold> Members

        /// <summary>
        /// Copies via the copy constructor; getCopy_ forwards here.
        /// </summary>
        PARCOMPANION_massEmptyPocketThreshold ICopyable<PARCOMPANION_massEmptyPocketThreshold>.getCopy()
        {
            return new PARCOMPANION_massEmptyPocketThreshold(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_massEmptyPocketThreshold>)this).getCopy();
        }

        #endregion
    }
}
