/*
 * Supplies two property-grid companions for numeric search-vector-count parameters, one for the
 * top search and one for the side search, both built on LimitedNumber_Companion. Each class fills
 * its own static CompanionBase.Maps once, in its static constructor. It adds a display name, a
 * description and a visibility rule under one property-name key, merges the base class's maps, and
 * then inverts the name map. Instances hand that shared table to base code through the _Maps
 * override. Copies are made through the copy constructor.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;
using RemoteClassLib;
using ParameterLib;


namespace InspectionManagerLib.ParameterCompanionLibrary
{
    // TopVectorCount
    //
    public class PARCOMPANION_FR_TopVectorCount : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_FR_TopVectorCount>, Misc.Copying.ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        /// <summary>
        /// Each companion class keeps its own maps, which hides the base class's field of the same
        /// name. Base logic reaches the right table only through the _Maps override below.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion


        public PARCOMPANION_FR_TopVectorCount(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Copy constructor used by getCopy; any copying of instance state is done by the base
        /// constructor.
        /// </summary>
        public PARCOMPANION_FR_TopVectorCount(PARCOMPANION_FR_TopVectorCount src) : base(src)
        {
        }

        public PARCOMPANION_FR_TopVectorCount()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region Static Initialization

        static PARCOMPANION_FR_TopVectorCount()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            // The display name joins a top-search group label with the shared Search Vector Count
            // name through GroupColonName, so this class and the side-search class differ only in
            // the group part.
            s_maps.AddDefaultDisplayName("", Str.R0_R1.GroupColonName.Arg(Str.Top_Search.FinshLocation.Msg(), Str.Search_Vector_Count.Dflt.Msg()));
            s_maps.AddDefaultDescription("", Str.Number_of_search_vectors_to_use_in_locating_the_end_points_of_the_corners_of_the_finish_Using_more_vectors_.can_help_avoid_water_droplets_.Dflt);
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);

            // Merges the entries declared by LimitedNumber_Companion after this class's own
            // entries have been added.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Runs last so the reverse map inverts every entry present in
            // referenceNameFromPropertyName at this point, including any that AddFromBase
            // contributed. Reverse lookups from a reference name back to its property name depend
            // on this pass.
            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }
        }

        #endregion

        #region Companion Specific Exposed Methods

        #endregion

        #region ICopyable<PARCOMPANION_FR_TopVectorCount> and ICopyable Implementation

        PARCOMPANION_FR_TopVectorCount Misc.Copying.ICopyable<PARCOMPANION_FR_TopVectorCount>.getCopy() { return new PARCOMPANION_FR_TopVectorCount(this); }
        /// <summary>
        /// Routes the untyped copy through the typed getCopy, so both interfaces return the same
        /// kind of new instance.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_FR_TopVectorCount>)this).getCopy(); }

        #endregion

    }


    
    // PARCOMPANION_FR_SideVectorCount
    //
    public class PARCOMPANION_FR_SideVectorCount : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_FR_SideVectorCount>, Misc.Copying.ICopyable
    {
        #region Reflective Interface Implementation

        private const string s_name_INSTANCE = "";

        #endregion

        #region Private Data

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion


        public PARCOMPANION_FR_SideVectorCount(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_FR_SideVectorCount(PARCOMPANION_FR_SideVectorCount src) : base(src)
        {
        }

        public PARCOMPANION_FR_SideVectorCount()
        {
        }

        #region Interface ICompanion Implementation

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion

        #region Static Initialization

        static PARCOMPANION_FR_SideVectorCount()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            // Uses the same description as the top-search class; only the group label in the
            // display name changes.
            s_maps.AddDefaultDisplayName("", Str.R0_R1.GroupColonName.Arg(Str.Side_Search.FinishLocation.Msg(), Str.Search_Vector_Count.Dflt.Msg()));
            s_maps.AddDefaultDescription("", Str.Number_of_search_vectors_to_use_in_locating_the_end_points_of_the_corners_of_the_finish_Using_more_vectors_.can_help_avoid_water_droplets_.Dflt);
            DisplayableParameter.ShowStates DefaultState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", DefaultState);

            // As in the top-search class, base entries are merged before the reverse map is built.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            foreach (var kvPair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvPair.Value, kvPair.Key);
            }
        }

        #endregion

        #region Companion Specific Exposed Methods

        #endregion

        #region ICopyable<PARCOMPANION_FR_SideVectorCount> and ICopyable Implementation

        PARCOMPANION_FR_SideVectorCount Misc.Copying.ICopyable<PARCOMPANION_FR_SideVectorCount>.getCopy() { return new PARCOMPANION_FR_SideVectorCount(this); }
        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_FR_SideVectorCount>)this).getCopy(); }

        #endregion
    }
}
