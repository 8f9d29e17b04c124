/*
 * Describes the boolean "show dots" parameter of a color dot inspection to the property grid. Its
 * description says the option highlights the pixels that are part of a dot. A static constructor
 * fills one shared Maps table with the localized name and description and makes the entry visible
 * by default. It also flags the entry for a visibility refresh on change and then inverts the name
 * map. Copies are made through the copy constructor.
 */
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_CD_ShowFeatureData : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CD_ShowFeatureData>
    {
         private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// All instances share the single static table, so entries added in the static constructor
        /// apply to every instance.
        /// </summary>
        override protected CompanionBase.Maps _Maps => s_maps;

        public PARCOMPANION_CD_ShowFeatureData(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CD_ShowFeatureData(PARCOMPANION_CD_ShowFeatureData src)
         : base(src)
        {
        }
        public PARCOMPANION_CD_ShowFeatureData()
        {
        }

        static PARCOMPANION_CD_ShowFeatureData()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Show_Dots.ColorDot);
            s_maps.AddDefaultDescription("", Str.Highlights_those_pixels_that_are_part_of_a_dot_.ColorDot);
                  var vis = DisplayableParameter.ShowStates.ShowParameter;
                  s_maps.defaultVisibilityRuleFromName.Add("", vis);

             // Changing this flag asks for a visibility refresh, so entries whose visibility
             // depends on it can be updated.
             s_maps.requiresVisibilityRefreshOnModified.Add("");
            // Must run after all forward entries are added; it maps the reference name "INSTANCE"
            // back to the instance key.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        PARCOMPANION_CD_ShowFeatureData ICopyable<PARCOMPANION_CD_ShowFeatureData>.getCopy()
        {
            return new PARCOMPANION_CD_ShowFeatureData(this);
        }
        /// <summary>
        /// Delegates to the typed copy, so the untyped and typed copies always match.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CD_ShowFeatureData>)this).getCopy();
        }

    }
}
