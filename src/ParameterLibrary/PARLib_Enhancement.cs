/*
 * Defines parameter types and their property-grid companions for inspection settings.
 * PAR_AlignMode wraps a single AlignMode enum value, and PARBASE_InlineEnhancements holds an
 * integer list that saves and restores its state as independent copies. Each companion class fills
 * one static Maps object, once per type, with display name, description and visibility entries
 * under the empty key. After those entries are added, the companion builds the reverse map from
 * reference name to property name. Each companion also exposes a typed and an untyped copy that
 * both produce the same kind of new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Misc.Copying;
using Misc.Reflection;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.StateManagement;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// An atom holding one AlignMode value. Its serialized and grid-facing form is the _AlignMode
    /// property.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_AlignMode : PARAtomSimpleValue<
        PARCOMPANION_AlignMode, RemoteClassLib.InspectionUpdateCommands.AlignMode>
    {
        public PAR_AlignMode()
        {
            // A newly built parameter starts at Edge. The copy constructor leaves the value to the
            // base copy.
            this._Value = RemoteClassLib.InspectionUpdateCommands.AlignMode.Edge;
        }
        public PAR_AlignMode(PAR_AlignMode src) : base(src) { }
        static PAR_AlignMode()
        {
            PARLibraryElement.initStatic(typeof(PAR_AlignMode));
        }
        /// <summary>
        /// Enum values compare by their underlying value, so equality is exact and needs no
        /// tolerance.
        /// </summary>
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.AlignMode rhs)
        {
            return this._Value == rhs;
        }
        /// <summary>
        /// Forwards to base._Value, so the serialized "AlignMode" entry and the atom's value are
        /// one stored field, not two.
        /// </summary>
        [PSerializedAs("AlignMode")]
        [Category("@UNDEFINED")]
        [PSerializable]
        public RemoteClassLib.InspectionUpdateCommands.AlignMode _AlignMode
        {
            get { return base._Value; }
            set { base._Value = value; }
        }
    }

    /// <summary>
    /// An atom holding an ordered list of integers, which may contain duplicates. Enumerating it
    /// walks the live list in insertion order.
    /// </summary>
    public class PARBASE_InlineEnhancements : PARAtom, System.Collections.Generic.IEnumerable<int>
    {
        #region --------------------- Parameters ----------------------

        /// <summary>
        /// Hidden from the grid but serialized. The setter keeps the list it is given instead of
        /// copying it, so the caller and the atom then share that list.
        /// </summary>
        [Browsable(false)]
        [PSerializable]
        [PSerializedAs("InlineEnhancements")]
        public List<int> _InlineEnhancements
        {
            get { return m_inlineEnhancements; }
            set { m_inlineEnhancements = value; }
        }

        #endregion

        #region -------------------- Public members -------------------

        /// <summary>
        /// Count and Add act on the live list, of which saveState hands out a copy.
        /// </summary>
        public int Count { get { return _InlineEnhancements.Count; } } 
        /// <summary>
        /// Appends to the live list. Because saveState copies, a later Add does not change a state
        /// that was already saved.
        /// </summary>
        public void Add(int val) { this._InlineEnhancements.Add(val); }

        #endregion

        #region --------------------- Private data --------------------

        List<int> m_inlineEnhancements = new List<int>();

        #endregion

        #region ------------------------ Ctors ------------------------

        public PARBASE_InlineEnhancements()
        {
        }
        /// <summary>
        /// The list is copied, so adding to the new atom leaves src unchanged and the reverse also
        /// holds.
        /// </summary>
        public PARBASE_InlineEnhancements(PARBASE_InlineEnhancements src)
        {
            m_inlineEnhancements = new List<int>(src.m_inlineEnhancements);
        }

        #endregion

        #region ------------------- IEnumerable<int> -------------------

        /// <summary>
        /// An explicit implementation, reached through foreach or an IEnumerable&lt;int&gt; cast.
        /// Changing the list while enumerating makes List&lt;int&gt;'s enumerator throw.
        /// </summary>
        System.Collections.Generic.IEnumerator<int> System.Collections.Generic.IEnumerable<int>.GetEnumerator()
        {
            return this._InlineEnhancements.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator goes through the generic one, so both yield the same
            // sequence.
            return ((System.Collections.Generic.IEnumerable<int>)this).GetEnumerator();
        }

        #endregion

        static PARBASE_InlineEnhancements()
        {
            PARLibraryElement.initStatic(typeof(PARBASE_InlineEnhancements));
        }

        #region ------------------  Serialization support ---------------

        public override SavedState saveState(SavedState.Mode mode)
        {
            // A copy of the live list is handed to the saved state, so later edits do not reach
            // it; restore copies again.
            return new SavedState<List<int> >(
                new List<int>(this.m_inlineEnhancements),
                null,
                null,
                mode);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the state was not made by saveState here.
        /// Copying on restore lets the same saved state be restored more than once, because later
        /// edits never alias it.
        /// </summary>
        public override void restoreState(SavedState state)
        {
            SavedState<List<int> > savedState = (SavedState<List<int> >)state;

            this.m_inlineEnhancements = new List<int>(savedState._InstanceState);
        }

        #endregion
    }

    /// <summary>
    /// A companion that describes a search-vector-count number. Its limit-related entries come from
    /// LimitedNumber_Companion's maps.
    /// </summary>
    public class PARCOMPANION_SearchVectorCount : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_SearchVectorCount>
    {
        #region -------------------  Canonical code -----------------------

        //List constants for all static properties
        private const string s_name_INSTANCE = "";

        //Map of standard names
        static protected readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Returns the one static map shared by every instance of this type.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #region ------------------------- Ctors ---------------------------

        public PARCOMPANION_SearchVectorCount(PropertyItem prop, bool isRoot) : base (prop, isRoot)
        { }

        public PARCOMPANION_SearchVectorCount(PARCOMPANION_SearchVectorCount src)
            : base(src)
        { }

        public PARCOMPANION_SearchVectorCount()
        {
        }

        #endregion

        /// <summary>
        /// Runs once per type, before first use. AddFromBase comes before the reverse loop, so
        /// inherited reference names get reverse entries too. The reverse loop relies on reference
        /// names being unique.
        /// </summary>
        static PARCOMPANION_SearchVectorCount()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // The empty key stands for the described value itself and matches s_name_INSTANCE,
            // with "INSTANCE" as its reference name.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Search_Vector_Count.Dflt);
            s_maps.AddDefaultDescription("", Str.The_number_of_vectors_to_use_Increasing_this_number_increases_accuracy_at_the_cost_of_speed_.Dflt);
            var showParameter = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);

            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            foreach (var a in s_maps.referenceNameFromPropertyName)
            {
                // Builds the name lookup in the other direction. For example, the pair ("",
                // "INSTANCE") yields ("INSTANCE", "").
                s_maps.propertyNameFromReferenceName.Add(a.Value, a.Key);
            }
   
        }

        #endregion


        /// <summary>
        /// A new companion made through the copy constructor, which passes src to the base.
        /// </summary>
        PARCOMPANION_SearchVectorCount ICopyable<PARCOMPANION_SearchVectorCount>.getCopy()
        { return new PARCOMPANION_SearchVectorCount(this); }
        /// <summary>
        /// The untyped copy delegates to the typed one, so both paths give the same result.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_SearchVectorCount>)this).getCopy(); }
    }

    /// <summary>
    /// A companion for a mirror-angle number. It has the same map layout as the search-vector-count
    /// companion, with its own display name and description.
    /// </summary>
    public class PARCOMPANION_MirrorAngle_deg : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_MirrorAngle_deg>
    {
        #region -------------------  Canonical code -----------------------

        //List constants for all static properties
        private const string s_name_INSTANCE = "";

        //Map of standard names
        static protected readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #region ------------------------- Ctors ---------------------------

        public PARCOMPANION_MirrorAngle_deg(PropertyItem prop, bool isRoot) : base (prop, isRoot)
        { }

        public PARCOMPANION_MirrorAngle_deg(PARCOMPANION_MirrorAngle_deg src)
            : base(src)
        { }

        public PARCOMPANION_MirrorAngle_deg()
        {
        }

        #endregion

        /// <summary>
        /// The same order of steps as the other limited-number companion. First the own entries,
        /// then the base maps, then the reverse map over both.
        /// </summary>
        static PARCOMPANION_MirrorAngle_deg()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Mirror_Angle.Dflt);
            s_maps.AddDefaultDescription("", Str.The_angle_of_the_mirror_plane_measured_from_the_vertical_Positive_values_rotate_the_mirror_plane_clock_.wise_An_angle_of_0_degree_mirrors_the_shape_horizontally_90_degree_vertically_.Dflt);
            var showParameter = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);

            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            foreach (var a in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(a.Value, a.Key);
            }
   
        }

        #endregion


        /// <summary>
        /// A typed copy built by the copy constructor.
        /// </summary>
        PARCOMPANION_MirrorAngle_deg ICopyable<PARCOMPANION_MirrorAngle_deg>.getCopy()
        { return new PARCOMPANION_MirrorAngle_deg(this); }
        /// <summary>
        /// Routes the untyped copy through the typed one.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_MirrorAngle_deg>)this).getCopy(); }
    }

    /// <summary>
    /// A companion for a range value. Its inherited entries come from Range_Companion rather than
    /// LimitedNumber_Companion.
    /// </summary>
    public class PARCOMPANION_CI_WidthRange : InspectionManagerLib.Limits.Range_Companion, Misc.Copying.ICopyable<PARCOMPANION_CI_WidthRange>
    {
        #region -------------------  Canonical code -----------------------

        //List constants for all static properties
        private const string s_name_INSTANCE = "";

        //Map of standard names
        static protected readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #region ------------------------- Ctors ---------------------------

        public PARCOMPANION_CI_WidthRange(PropertyItem prop, bool isRoot) : base (prop, isRoot)
        { }

        public PARCOMPANION_CI_WidthRange(PARCOMPANION_CI_WidthRange src)
            : base(src)
        { }

        public PARCOMPANION_CI_WidthRange()
        {
        }

        #endregion

        static PARCOMPANION_CI_WidthRange()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Size_Filter.Dflt);
            // The description is built with Msg.S, which places a symbol made from the direction
            // string into the text before it is stored.
            s_maps.AddDefaultDescription("",
                Msg.S(Str.Restricts_the_size_to_this_range_defects_features_outside_this_range_too_small_or_too_large_are_ignored_.Only_applies_to_variations_along_the_R0_minus_direction_.Dflt,
                    Msg.Symbol(Str.DIRECTION_F_.Dflt)));


            var showParameter = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);

            // Adds the range base's entries after the own ones and before the reverse map is
            // built.
            s_maps.AddFromBase(InspectionManagerLib.Limits.Range_Companion.s_maps);

            foreach (var a in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(a.Value, a.Key);
            }
   
        }

        #endregion


        /// <summary>
        /// A typed copy built by the copy constructor.
        /// </summary>
        PARCOMPANION_CI_WidthRange ICopyable<PARCOMPANION_CI_WidthRange>.getCopy()
        { return new PARCOMPANION_CI_WidthRange(this); }
        /// <summary>
        /// Routes the untyped copy through the typed one.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_CI_WidthRange>)this).getCopy(); }
    }

    #region PARAmbientAnalysisMode class

    /// <summary>
    /// Describes the AmbientAnalysisMode enum directly. It derives from ParameterCompanionBase and
    /// reports the enum as the type it describes.
    /// </summary>
    public class PARCOMPANION_AmbientAnalysisMode : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_AmbientAnalysisMode>
    {
        #region -------------------  Canonical code -----------------------

        //List constants for all static properties
        private const string s_name_INSTANCE = "";

        //Map of standard names
        static protected readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        private static readonly Type s_describesType;
        /// <summary>
        /// Set once in the static constructor, so every instance reports the same enum type.
        /// </summary>
        public override Type DescribesType { get { return s_describesType; } }


        #region ------------------------- Ctors ---------------------------

        public PARCOMPANION_AmbientAnalysisMode(PropertyItem prop, bool isRoot) : base (prop, isRoot)
        { }

        public PARCOMPANION_AmbientAnalysisMode(PARCOMPANION_AmbientAnalysisMode src)
            : base(src)
        { }

        public PARCOMPANION_AmbientAnalysisMode()
        {
        }

        #endregion

        /// <summary>
        /// Unlike the companions above, this one merges no base maps. Its enum entries come from
        /// AddEnumDefaults instead.
        /// </summary>
        static PARCOMPANION_AmbientAnalysisMode()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.AmbientAnalysisMode);
            // Registers this companion with the provider as the describer for the enum type, keyed
            // by s_describesType. That is why s_describesType is assigned first.
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider
                .RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AmbientAnalysisMode));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Ambient_Analysis_Mode.Ambient);
            s_maps.AddDefaultDescription("", Str.This_specicies_the_reject_criteria_.Dflt);
            var showParameter = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", showParameter);

            // Marks the instance as needing a visibility refresh after it is modified, so that
            // other parameters' visibility is checked again when the mode changes.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            // Fills enum defaults for the instance key from the values of the AmbientAnalysisMode
            // type.
            s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.AmbientAnalysisMode));

            foreach (var a in s_maps.referenceNameFromPropertyName)
            {
                // The reverse map covers only the "INSTANCE" entry added above, along with any
                // reference names that AddEnumDefaults placed in referenceNameFromPropertyName.
                s_maps.propertyNameFromReferenceName.Add(a.Value, a.Key);
            }
   
        }

        #endregion


        /// <summary>
        /// A typed copy built by the copy constructor.
        /// </summary>
        PARCOMPANION_AmbientAnalysisMode ICopyable<PARCOMPANION_AmbientAnalysisMode>.getCopy()
        { return new PARCOMPANION_AmbientAnalysisMode(this); }
        /// <summary>
        /// Routes the untyped copy through the typed one.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_AmbientAnalysisMode>)this).getCopy(); }
    }
    #endregion
}
