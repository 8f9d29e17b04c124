/*
 * Supplies the property-grid companion for the DistanceFinishReg enumeration, the choice of finish
 * registration corner used as the end point of a distance vector. Its static constructor registers
 * the enum type with Provider and sets the display name, description, visibility rule, a
 * visibility refresh on change and enum defaults. It then inverts the name map, and DescribesType
 * reports the same type.
 */
using System;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using PropertyGridDescriptionCompanion;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;


namespace ParameterLibrary
{

    // PARCOMPANION_DI_FinishReg 
    //
    public class PARCOMPANION_DI_FinishReg : ParameterCompanionBase, ICopyable<PARCOMPANION_DI_FinishReg>, ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion


        public PARCOMPANION_DI_FinishReg(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_DI_FinishReg(PARCOMPANION_DI_FinishReg src) : base(src)
        {
        }

        public PARCOMPANION_DI_FinishReg()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        /// <summary>
        /// Assigned here and again in the static constructor with the same type.
        /// </summary>
        private static readonly Type s_describesType = typeof(DistanceFinishReg);
        public override Type DescribesType { get { return s_describesType; } }

        #endregion

        #region Static Initialization

        static PARCOMPANION_DI_FinishReg()
        {
            s_describesType = typeof(DistanceFinishReg);
            // Registration happens when the runtime first initializes this class, and it lets
            // Provider map DistanceFinishReg to this companion.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DI_FinishReg));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Finish_Corner.Selection);
            s_maps.AddDefaultDescription("", Str.Select_which_finish_registration_corner_to_use_as_the_end_point_of_the_distance_vector_.Dflt);
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Enum defaults are taken from the same type registered above; unlike the fill-height
            // enums, only a visibility refresh is requested.
            s_maps.AddEnumDefaults("", typeof(DistanceFinishReg));

            // Built last so the reverse map covers every forward entry.
            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }
        }

        #endregion

        #region Companion Specific Exposed Methods

        #endregion

        #region ICopyable<PARCOMPANION_DI_FinishReg> and ICopyable Implementation

        PARCOMPANION_DI_FinishReg ICopyable<PARCOMPANION_DI_FinishReg>.getCopy() { return new PARCOMPANION_DI_FinishReg(this); }
        /// <summary>
        /// Routes the untyped copy through the typed getCopy.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_DI_FinishReg>)this).getCopy(); }

        #endregion
    }
}
