/*
 * Describes the target radius, a limited number, to the property display layer. Its static
 * constructor builds the shared Maps table: the s_name_INSTANCE entry gets reference name
 * "INSTANCE", a localized name and description, and a show-by-default rule. The base
 * LimitedNumber_Companion entries are then merged, and the reverse name lookup is built from the
 * finished forward map.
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
    public class PARCOMPANION_TargetRadius : LimitedNumber_Companion, ICopyable<PARCOMPANION_TargetRadius>
    {
        #region Strings

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Filled only in the static constructor; every instance reads it through _Maps.
        /// </summary>
        protected static readonly Maps s_maps;

        #endregion
        protected override Maps _Maps => s_maps;

        #region Constructors

        public PARCOMPANION_TargetRadius(PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }
        public PARCOMPANION_TargetRadius(PARCOMPANION_TargetRadius src) : base(src)
        {
        }
        public PARCOMPANION_TargetRadius()
        {
        }

        #endregion

        #region static

        static PARCOMPANION_TargetRadius()
        {
            s_maps = new Maps();

            //PROPERTY NAMES
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //DEFAULT DISPLAY NAMES
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Target_Radius.Dflt);
            //DEFAULT DESCRIPTION
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_expected_radius_.Dflt);
            //DEFAULT VISIBILITY
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            //INCLUDE THE BASE

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);


            //Build property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Each reference name may appear only once. A duplicate among the merged base
                // entries would make Add throw and fail type initialization.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        #endregion

        #region Copying

        PARCOMPANION_TargetRadius ICopyable<PARCOMPANION_TargetRadius>.getCopy()
        {
            // The class adds no fields, so the copy holds whatever the base copy constructor
            // carries over.
            return new PARCOMPANION_TargetRadius(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TargetRadius>)this).getCopy();
        }

        #endregion
    }
}
