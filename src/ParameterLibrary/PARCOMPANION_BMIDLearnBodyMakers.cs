/*
 * Supplies the property-grid metadata for a button parameter that starts learning of body makers:
 * display name, description, visibility rule, and a visibility refresh on change. The metadata is
 * one static Maps object, filled in the static constructor and shared through _Maps by all
 * instances, so a change to it is seen by every instance at once.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Intellispec;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix;
using System.Collections.Generic;
using System.Drawing.Design;

namespace ParameterLibrary
{
    public class PARCOMPANION_BMIDLearnBodyMakers : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_BMIDLearnBodyMakers>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_BMIDLearnBodyMakers(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_BMIDLearnBodyMakers(PARCOMPANION_BMIDLearnBodyMakers src)
            : base(src)
        {
        }

        public PARCOMPANION_BMIDLearnBodyMakers()
        {
        }

        static PARCOMPANION_BMIDLearnBodyMakers()
        {
            s_maps = new CompanionBase.Maps();

            // Maps the root property key to the reference name INSTANCE, which the loop below
            // turns into the reverse entry.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Learn_Body_Makers.Command);
            s_maps.AddDefaultDescription("", Str.Learns_to_identify_the_body_makers_based_on_the_sorted_images_for_each_available_body_maker_.Dflt);
            // Uses the ordinary ShowParameter visibility rule.
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        /// <summary>
        /// Copies go through the copy constructor; getCopy_ below returns the same kind of copy for
        /// callers that know only ICopyable.
        /// </summary>
        PARCOMPANION_BMIDLearnBodyMakers ICopyable<PARCOMPANION_BMIDLearnBodyMakers>.getCopy()
        {
            return new PARCOMPANION_BMIDLearnBodyMakers(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BMIDLearnBodyMakers>)this).getCopy();
        }
    }
}
