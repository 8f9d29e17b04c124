/*
 * Holds the display metadata for the ring height parameter, a limited number. A static constructor
 * fills one Maps object once, and every instance shares it through _Maps. The steps are: the
 * instance's reference name, a localized display name, a description with a direction symbol, and
 * default visibility. Then it merges the LimitedNumber_Companion maps and builds the reverse name
 * lookup. Instances come from a property item, from the parameterless constructor, or as copies
 * through ICopyable.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;


namespace ParameterLibrary
{
    public class PARCOMPANION_CI_RingHeight : LimitedNumber_Companion, ICopyable<PARCOMPANION_CI_RingHeight>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Filled only in the static constructor, before any instance can exist, and then handed to
        /// every instance by the _Maps override.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public PARCOMPANION_CI_RingHeight(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CI_RingHeight(PARCOMPANION_CI_RingHeight src) : base(src) { }

        public PARCOMPANION_CI_RingHeight() : base() { }

        static PARCOMPANION_CI_RingHeight()
        {

            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Ring_Height.Dflt);

            s_maps.AddDefaultDescription("", Msg.S(Str.This_is_the_size_of_an_element_along_the_R0_minus_direction_.Dflt, Msg.Symbol(Str.DIRECTION_F_.Dflt)));

             var show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", show);

            // This merge must come before the reverse-lookup loop, so that any reference names it
            // adds are also mapped back.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Each reference name becomes a key that points back to its property name, so
            // "INSTANCE" leads back to the instance entry.
            foreach (var map in s_maps.referenceNameFromPropertyName) { s_maps.propertyNameFromReferenceName.Add(map.Value, map.Key); }
        }
        #region ICopyable
        PARCOMPANION_CI_RingHeight ICopyable<PARCOMPANION_CI_RingHeight>.getCopy() { return new PARCOMPANION_CI_RingHeight(this); }
        /// <summary>
        /// The untyped copy forwards to the typed one, so both kinds of copy go through the copy
        /// constructor.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CI_RingHeight>)this).getCopy(); }
        #endregion ICopyable
    }
}
