/*
 * Supplies the display companion for a button-valued parameter built on
 * Companion_SimpleValue<ButtonProperty>. A static constructor fills one Maps table, shared by the
 * class, with a display name, description, default visibility and refresh flag under the
 * empty-string key. _Maps hands that same table to every instance. No described type is registered
 * here. Copies go through the copy constructor typed to this class.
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
    public class PARCOMPANION_BMIDCreateBodyMaker : Companion_SimpleValue<ButtonProperty >,
        ICopyable<PARCOMPANION_BMIDCreateBodyMaker>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Assigned once in the static constructor and never per instance, so all instances see
        /// identical metadata.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public PARCOMPANION_BMIDCreateBodyMaker(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_BMIDCreateBodyMaker(PARCOMPANION_BMIDCreateBodyMaker src)
            : base(src) { }

        public PARCOMPANION_BMIDCreateBodyMaker() { }

        static PARCOMPANION_BMIDCreateBodyMaker()
        {
            s_maps = new CompanionBase.Maps();

            // The empty-string property name is the single key that every later entry uses, and
            // "INSTANCE" is its reference name.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Create Body Maker");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`Use all images in dataset A to create an aggregate (average) image of the current body maker.  Make sure you have loaded the proper sorted body maker images into dataset A.");

            DisplayableParameter.ShowStates s = DisplayableParameter.ShowStates.ShowParameter;
            // The parameter starts out shown.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s);

            // Flagged so that a modification of this value triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Filled last so that it sees every forward entry. Here that is one pair, mapping
            // "INSTANCE" back to the empty string.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #region ICopyable<PARCOMPANION_BMIDCreateBodyMaker>

        /// <summary>
        /// Uses the constructor typed to this class, so the source of a copy is always another
        /// instance of this companion.
        /// </summary>
        PARCOMPANION_BMIDCreateBodyMaker ICopyable<PARCOMPANION_BMIDCreateBodyMaker>.getCopy()
        {
            return new PARCOMPANION_BMIDCreateBodyMaker(this);
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// The untyped copy delegates to the typed copy, so both paths produce the same object
        /// type.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BMIDCreateBodyMaker>)this).getCopy();
        }

        #endregion
    }
}
