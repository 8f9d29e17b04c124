/*
 * Gives a boolean parameter its property-grid metadata: a display name and description from the
 * BMID string entries, the ShowParameter visibility rule, and a flag that modifying it refreshes
 * visibility. One static Maps object, built by the static constructor before the type is first
 * used, holds these and is returned by _Maps for every instance.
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
    public class PARCOMPANION_BMIDRejectUnknowns : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_BMIDRejectUnknowns>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Binds the companion to a property item; isRoot is passed to the base unchanged.
        /// </summary>
        public PARCOMPANION_BMIDRejectUnknowns(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_BMIDRejectUnknowns(PARCOMPANION_BMIDRejectUnknowns src)
            : base(src)
        {
        }

        public PARCOMPANION_BMIDRejectUnknowns()
        {
        }

        static PARCOMPANION_BMIDRejectUnknowns()
        {
            s_maps = new CompanionBase.Maps();

            // The root property key maps to INSTANCE; the reverse loop below relies on this entry.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Reject_Unknown_IDs.BMID);
            s_maps.AddDefaultDescription("", Str.Enable_to_fail_parts_whose_body_maker_IDs_could_not_be_identified_.BMID);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        /// <summary>
        /// Returns a new companion built by the copy constructor from this one.
        /// </summary>
        PARCOMPANION_BMIDRejectUnknowns ICopyable<PARCOMPANION_BMIDRejectUnknowns>.getCopy()
        {
            return new PARCOMPANION_BMIDRejectUnknowns(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BMIDRejectUnknowns>)this).getCopy();
        }
    }
}
