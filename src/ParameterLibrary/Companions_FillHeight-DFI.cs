/*
 * Supplies property-grid companions for three fill-height parameters: the region search direction
 * and the fill mode, which are both enumerations, and a boolean edge-correction switch. The two
 * enum companions override DescribesType and register their enum type with Provider in their
 * static constructors, so that type can be resolved to its companion. They also add enum defaults
 * and ask for visibility, display-name and description refreshes when the value changes. The
 * boolean companion sets only a display name, a description, a visibility rule and a visibility
 * refresh. Each class ends its static setup by inverting the property-to-reference name map.
 */
using System;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;


namespace ParameterLibrary
{
    // PARCOMPANION_FH_SearchDirection
    //
    public class PARCOMPANION_FH_SearchDirection : ParameterCompanionBase, ICopyable<PARCOMPANION_FH_SearchDirection>, ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        /// <summary>
        /// Static field initializers run before the static constructor body, so this table already
        /// exists when the constructor starts filling it.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
        

        #endregion


        public PARCOMPANION_FH_SearchDirection(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_FH_SearchDirection(PARCOMPANION_FH_SearchDirection src) : base(src)
        {
        }

        public PARCOMPANION_FH_SearchDirection()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        /// <summary>
        /// Given its value here and again in the static constructor. Both assign the same type, and
        /// a static readonly field may be written in the static constructor.
        /// </summary>
        private static readonly Type s_describesType = typeof(RegionSearchDirection);
        /// <summary>
        /// Reports the enum type this companion describes, the same type registered in the static
        /// constructor.
        /// </summary>
        public override Type DescribesType { get { return s_describesType; } }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// Provider registration happens only when this class is first touched.
        /// </summary>
        static PARCOMPANION_FH_SearchDirection()
        {
            s_describesType = typeof(RegionSearchDirection);
            // Registers RegionSearchDirection against this companion type so that Provider lookups
            // by the described type find it.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FH_SearchDirection));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Search_Direction.Dflt);
            s_maps.AddDefaultDescription("", Str.The_search_direction_refers_to_the_unwrapped_region_data_.Dflt);
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);
            // This key is in all three refresh sets, unlike the edge-correction switch, which
            // requests only a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            s_maps.requiresDisplayNameRefreshOnModified.Add("");
            s_maps.requiresDescriptionRefreshOnModified.Add("");

            // Passes RegionSearchDirection so the maps can take default entries from that enum
            // type.
            s_maps.AddEnumDefaults("", typeof(RegionSearchDirection));

            // Built after all forward entries so the reverse map covers each of them.
            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }
        }

        #endregion

        #region Companion Specific Exposed Methods

        #endregion

        #region ICopyable<PARCOMPANION_FH_SearchDirection> and ICopyable Implementation

        PARCOMPANION_FH_SearchDirection ICopyable<PARCOMPANION_FH_SearchDirection>.getCopy() { return new PARCOMPANION_FH_SearchDirection(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FH_SearchDirection>)this).getCopy(); }

        #endregion
    }



    // PARCOMPANION_FH_FillMode
    //
    public class PARCOMPANION_FH_FillMode : ParameterCompanionBase, ICopyable<PARCOMPANION_FH_FillMode>, ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion


        public PARCOMPANION_FH_FillMode(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Copy constructor used by getCopy.
        /// </summary>
        public PARCOMPANION_FH_FillMode(PARCOMPANION_FH_FillMode src) : base(src)
        {
        }

        public PARCOMPANION_FH_FillMode()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        private static readonly Type s_describesType = typeof(FillMode);
        public override Type DescribesType { get { return s_describesType; } }

        #endregion

        #region Static Initialization

        /// <summary>
        /// Follows the same setup pattern as the search-direction companion, applied to FillMode.
        /// </summary>
        static PARCOMPANION_FH_FillMode()
        {
            s_describesType = typeof(FillMode);
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FH_FillMode));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Fill_Mode.FillHeight);
            s_maps.AddDefaultDescription("", Str.Do_we_want_to_find_the_top_of_the_fill_or_the_top_and_bottom_of_the_fill_.FillHeight);
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            s_maps.requiresDisplayNameRefreshOnModified.Add("");
            s_maps.requiresDescriptionRefreshOnModified.Add("");

            // Enum defaults come from FillMode, the same type registered with Provider above.
            s_maps.AddEnumDefaults("", typeof(FillMode));

            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }


        }

        #endregion

        #region Companion Specific Exposed Methods

        #endregion

        #region ICopyable<PARCOMPANION_FH_FillMode> and ICopyable Implementation

        PARCOMPANION_FH_FillMode ICopyable<PARCOMPANION_FH_FillMode>.getCopy() { return new PARCOMPANION_FH_FillMode(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FH_FillMode>)this).getCopy(); }

        #endregion
    }





    // PARCOMPANION_FH_EdgeCorrectionEnabled
    //
    public class PARCOMPANION_FH_EdgeCorrectionEnabled : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_FH_EdgeCorrectionEnabled>, ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion


        public PARCOMPANION_FH_EdgeCorrectionEnabled(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_FH_EdgeCorrectionEnabled(PARCOMPANION_FH_EdgeCorrectionEnabled src) : base(src)
        {
        }
        public PARCOMPANION_FH_EdgeCorrectionEnabled()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region Static Initialization

        /// <summary>
        /// There is no DescribesType override or Provider registration here; as a
        /// Companion_SimpleValue&lt;bool&gt;, this class sets up only its maps.
        /// </summary>
        static PARCOMPANION_FH_EdgeCorrectionEnabled()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Correct_Fill_Position.FillHeight);
            s_maps.AddDefaultDescription("", Str.This_allows_the_analysis_to_correct_for_false_features_.FillHeight);
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }
        }

        #endregion

        #region Companion Specific Exposed Methods

        #endregion

        #region ICopyable<PARCOMPANION_FH_EdgeCorrectionEnabled> and ICopyable Implementation

        PARCOMPANION_FH_EdgeCorrectionEnabled ICopyable<PARCOMPANION_FH_EdgeCorrectionEnabled>.getCopy() { return new PARCOMPANION_FH_EdgeCorrectionEnabled(this); }
        /// <summary>
        /// Routes the untyped copy through the typed getCopy, so both interfaces yield a new
        /// instance built by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FH_EdgeCorrectionEnabled>)this).getCopy(); }

        #endregion
    }
}
