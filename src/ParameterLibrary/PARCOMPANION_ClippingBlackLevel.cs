/*
 * Describes the clipping black-level number to the property display layer. A static constructor
 * fills one Maps table shared by all instances: the s_name_INSTANCE entry gets reference name
 * "INSTANCE", a localized display name and description, and a show-by-default rule. The
 * LimitedNumber_Companion base maps are then merged in, and the reverse name lookup is built last.
 * Each instance hands out that table through _Maps and copies itself through the ICopyable pair.
 */
using System.Runtime.CompilerServices;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_ClippingBlackLevel : LimitedNumber_Companion, ICopyable<PARCOMPANION_ClippingBlackLevel>
    {
        #region Strings

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Built once by the static constructor and shared by every instance of this class.
        /// </summary>
        protected static readonly Maps s_maps;

        #endregion

        protected override Maps _Maps => s_maps;

        #region Constructors

        public PARCOMPANION_ClippingBlackLevel(PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }
        public PARCOMPANION_ClippingBlackLevel(PARCOMPANION_ClippingBlackLevel src) : base(src)
        {
        }
        public PARCOMPANION_ClippingBlackLevel()
        {
        }

        #endregion

        #region static

        static PARCOMPANION_ClippingBlackLevel()
        {
            s_maps = new Maps();

            //PROPERTY NAMES
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //DEFAULT DISPLAY NAMES
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Black_Level.Dflt);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Pixels_with_gray_shades_above_this_value_will_be_set_to_this_value_.Dflt);

            //DEFAULT VISIBILITY
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

            //INCLUDE THE BASE

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);


            //Build property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Runs after AddFromBase, so the merged base names get reverse entries too. Add
                // throws if two property names map to the same reference name.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        #endregion

        #region Copying

        PARCOMPANION_ClippingBlackLevel ICopyable<PARCOMPANION_ClippingBlackLevel>.getCopy()
        {
            return new PARCOMPANION_ClippingBlackLevel(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ClippingBlackLevel>)this).getCopy();
        }

        #endregion
    }
}
