/*
 * Holds the display metadata for an on/off parameter as a Companion_SimpleValue<bool>. The static
 * constructor fills a Maps table once for the class, keyed by the empty-string property name, and
 * _Maps returns that shared table to every instance. Modifying the value is flagged to trigger a
 * visibility refresh. Copies go through the copy constructor typed to this class.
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
    public class PARCOMPANION_BMIDMirrorSortImages : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_BMIDMirrorSortImages>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Written only in the static constructor, so every instance shares the same name,
        /// description and rules.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public PARCOMPANION_BMIDMirrorSortImages(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_BMIDMirrorSortImages(PARCOMPANION_BMIDMirrorSortImages src)
            : base(src) { }

        public PARCOMPANION_BMIDMirrorSortImages() { }

        static PARCOMPANION_BMIDMirrorSortImages()
        {
            s_maps = new CompanionBase.Maps();

            // The single key is the empty string. "INSTANCE" is the name the reverse lookup will
            // map back to it.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Mirror Sort Images");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This is only used in the sort images manager.  If you have numbers that look like they are mirrored, then this parameter will change to image to make them readable.");

            DisplayableParameter.ShowStates s = DisplayableParameter.ShowStates.ShowParameter;
            // Shown by default.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s);

            // Any modification of this value requests a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Runs after all forward entries so the reverse map is complete. It holds exactly one
            // pair here.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #region ICopyable<PARCOMPANION_BMIDMirrorSortImages>

        /// <summary>
        /// Builds the copy through the typed copy constructor, with this instance as the source.
        /// </summary>
        PARCOMPANION_BMIDMirrorSortImages ICopyable<PARCOMPANION_BMIDMirrorSortImages>.getCopy()
        {
            return new PARCOMPANION_BMIDMirrorSortImages(this);
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// The non-generic copy forwards to the generic one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BMIDMirrorSortImages>)this).getCopy();
        }

        #endregion
    }
}
