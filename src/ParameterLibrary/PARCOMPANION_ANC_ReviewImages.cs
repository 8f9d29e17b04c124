/*
 * Describes one ButtonProperty value to the property grid through maps built once in a static
 * constructor, giving its label, its default visibility and its reference name both ways, and
 * makes copies through the copy constructor.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_ANC_ReviewImages to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_ANC_ReviewImages : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_ANC_ReviewImages>
    {
        /// <summary>
        /// All entries below use this key, so the maps agree on the property.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Assigned only in the static constructor; shared by every instance.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Lets the base class read this type's maps rather than another type's.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_ANC_ReviewImages(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ANC_ReviewImages(PARCOMPANION_ANC_ReviewImages src) : base(src) { }
        public PARCOMPANION_ANC_ReviewImages() : base() { }

        static PARCOMPANION_ANC_ReviewImages()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Review Images");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Inverts the finished forward map; a forward entry added later would have no reverse
            // lookup.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_ANC_ReviewImages ICopyable<PARCOMPANION_ANC_ReviewImages>.getCopy() { return new PARCOMPANION_ANC_ReviewImages(this); }
        /// <summary>
        /// Untyped copy reuses the typed one.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_ANC_ReviewImages>)this).getCopy(); }
    }
}
