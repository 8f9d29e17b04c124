/*
 * Describes to the property grid a value held as a ButtonProperty rather than a plain number or
 * flag. Its names and visibility rule sit in maps built once for the type. Every instance hands
 * the base class those shared maps through _Maps.
 */
using Misc.Reflection;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_BarcodeLearn to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_BarcodeLearn : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_BarcodeLearn>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Filled only by the static constructor and shared by every instance.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_BarcodeLearn(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_BarcodeLearn(PARCOMPANION_BarcodeLearn src) : base(src) { }
        public PARCOMPANION_BarcodeLearn() : base() { }

        static PARCOMPANION_BarcodeLearn()
        {
            s_maps = new CompanionBase.Maps();
            // Adds the forward name first, because the loop at the end copies it into the reverse
            // map.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Barcode Learn");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Reverses the single entry into {"INSTANCE" → s_name_INSTANCE}.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Copies through the copy constructor. getCopy_ below returns the same result typed as
        /// object.
        /// </summary>
        PARCOMPANION_BarcodeLearn ICopyable<PARCOMPANION_BarcodeLearn>.getCopy() { return new PARCOMPANION_BarcodeLearn(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BarcodeLearn>)this).getCopy(); }
    }
}
