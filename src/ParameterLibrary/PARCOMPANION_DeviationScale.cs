/*
 * Describes one limited-number parameter for the property display layer. A map table shared by the
 * whole type is built once by the static constructor. It gives the instance its reference name,
 * its localized default name and description and its visibility, and then takes in the entries of
 * the limited-number base companion. Instances add no state of their own. A copy is made through
 * the copy constructor, so it holds whatever the base copy constructor carries over.
 */
using System.Collections.Generic;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_DeviationScale : LimitedNumber_Companion, ICopyable<PARCOMPANION_DeviationScale>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// This one table serves every instance. It hides the base class field of the same name,
        /// which is why the base table is reached below by its full name.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Base-class lookups reach this type's table through this override, so each companion
        /// class answers from its own map table.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }

        public PARCOMPANION_DeviationScale(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_DeviationScale(PARCOMPANION_DeviationScale src)
            : base(src)
        {
        }
        public PARCOMPANION_DeviationScale()
        {
        }
        #region static: constructor

        /// <summary>
        /// Runs once, before the type is first used. The reverse map is filled last so that it sees
        /// every reference name added before it, including any taken in from the base table.
        /// </summary>
        static PARCOMPANION_DeviationScale()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Difference_Amplification.TemplateDifference);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.A_multiplier_applied_to_the_difference_between_inspected_image_and_template_Increase_to_make_differences_.stand_out_more_.TemplateDifference);
            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            // The name is fully qualified because the bare name would bind to this class's own
            // hiding field, not to the base table.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                // Inverts the property-to-reference map, so two property names that share one
                // reference name would collide as keys here.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_DeviationScale> Members

        PARCOMPANION_DeviationScale ICopyable<PARCOMPANION_DeviationScale>.getCopy()
        {
            return new PARCOMPANION_DeviationScale(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy, so both copy paths produce the same kind of object.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DeviationScale>)this).getCopy();
        }

        #endregion
    }
}
