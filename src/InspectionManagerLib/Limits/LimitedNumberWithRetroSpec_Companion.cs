/*
 * Describes the LimitedNumber2.WithRetroSpec type for the property-description system. The static
 * constructor registers this companion as the describer of that type. It then builds one shared
 * name table from the LimitedNumber_Companion tables and those of a retro-spec provider companion.
 * Every instance hands that table to the base through _Maps.
 */
using System;
using Selmerix.Localization;
using InspectionManagerLib;
using Misc;
using Misc.Copying;

namespace InspectionManagerLib.Limits
{
    public class LimitedNumberWithRetroSpec_Companion : LimitedNumber_Companion
    {
        #region Convenient constructors
        public LimitedNumberWithRetroSpec_Companion(Misc.Reflection.PropertyItem prop, bool isRoot)
            :   base(prop, isRoot)
        { }
        public LimitedNumberWithRetroSpec_Companion(LimitedNumber_Companion src)
            :   base(src)
        { }
        public LimitedNumberWithRetroSpec_Companion()
        { }
        #endregion


        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        private static readonly Type s_describesType = typeof(LimitedNumber2.WithRetroSpec);
        /// <summary>
        /// Must stay below s_describesType: static initializers run in text order, so moving this
        /// above it would construct the provider companion with a null type.
        /// </summary>
        private static readonly ParameterLibrary.Companion_IRetroSpecProvider s_companion_IRetroSpecProvider = new ParameterLibrary.Companion_IRetroSpecProvider(s_describesType);
        static LimitedNumberWithRetroSpec_Companion()
        {
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(LimitedNumberWithRetroSpec_Companion));
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            s_maps.AddFromBase(s_companion_IRetroSpecProvider._BaseMaps);
            // Runs after both merges so the reverse map also covers the inherited entries, not
            // only this class's own.
            foreach (var vp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(vp.Value, vp.Key);
            }
        }
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } 
            
            }
        public sealed override System.Type DescribesType { get { return s_describesType; } }


    }
}
