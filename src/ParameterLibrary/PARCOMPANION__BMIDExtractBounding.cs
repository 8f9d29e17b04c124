/*
 * Holds the display metadata for an on/off parameter as a Companion_SimpleValue<bool>. The static
 * constructor fills a Maps table once per class under the empty-string key with a display name,
 * description, default visibility and a refresh flag, then builds the reverse name lookup. _Maps
 * returns that shared table to every instance. Copies go through the copy constructor typed to
 * this class.
 */
using System.Collections.Generic;

using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Attributes;

using PSerialization.Attributes;
using PSerialization;

using SmartPropertyGridExtendedLib.Attributes;

using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION__BMIDExtractBounding : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION__BMIDExtractBounding>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Class-wide metadata, written only during static construction.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public PARCOMPANION__BMIDExtractBounding(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION__BMIDExtractBounding(PARCOMPANION__BMIDExtractBounding src)
            : base(src) { }

        public PARCOMPANION__BMIDExtractBounding() { }

        static PARCOMPANION__BMIDExtractBounding()
        {
            s_maps = new CompanionBase.Maps();

            // The empty-string key stands for the whole value, and "INSTANCE" is its reference
            // name.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Extract Bounding Region");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`Enable this parameter to extract the rectangular bounding are rather than just the defined region.");

            DisplayableParameter.ShowStates s = DisplayableParameter.ShowStates.ShowParameter;
            // Shown by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s);

            // Modifying the value triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Fills the reverse map last so it sees the one forward pair.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #region ICopyable<PARCOMPANION__BMIDExtractBounding>

        /// <summary>
        /// Copies through the typed copy constructor.
        /// </summary>
        PARCOMPANION__BMIDExtractBounding ICopyable<PARCOMPANION__BMIDExtractBounding>.getCopy()
        {
            return new PARCOMPANION__BMIDExtractBounding(this);
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// Forwards to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION__BMIDExtractBounding>)this).getCopy();
        }

        #endregion
    }
}
