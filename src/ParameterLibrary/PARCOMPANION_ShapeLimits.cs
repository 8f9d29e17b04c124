namespace ParameterLibrary
{
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Describes a shape-angle tolerance interval for the settings grid, reusing the interval and
    /// nominal entries of its base companion under its own label and help text.
    /// </summary>
    public class PARCOMPANION_ShapeLimits : ToleranceIntervalWithNominal2_Companion, Misc.Copying.ICopyable<PARCOMPANION_ShapeLimits>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Hides the base class's static maps so this type's lookups never write into the base
        /// tables, which every sibling companion also copies from.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_ShapeLimits(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_ShapeLimits(PARCOMPANION_ShapeLimits src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_ShapeLimits() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_ShapeLimits()
        {
            s_maps = new CompanionBase.Maps();

            // The empty string is the key for the instance itself; every map in this class uses
            // the same key for the top-level entry.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Shape_Limits.Dflt);

            // The help text is built from two paragraphs separated by two line breaks, followed by
            // a parenthesised hint naming the Show Edges option.
            s_maps.AddDefaultDescription("", Msg.S(
                Msg.S(Str.Specifies_the_expected_average_angle_determined_by_the_shape_.Dflt),
                SpacingMsg.NewLine, SpacingMsg.NewLine,
                Msg.S(Str.The_system_attempts_to_match_the_edges_found_in_each_shape_to_a_line_Each_line_forms_an_angle_with_the_.center_line_and_we_check_the_average_of_these_angles_Only_the_edges_shown_in_cyan_in_the_overlay_are_.used_for_determining_the_line_.Dflt),
                SurroundWith.Parens(Msg.S((Str.Enable_R0_to_display_the_edges_in_the_overlay_.Dflt), Str.Show_Edges.Dflt))));

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // This runs after the instance entries are added, so that the base class's child
            // entries join this map. The base static constructor must have filled its maps before
            // this line reads them.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

            #region Reverse name lookup dictionary setup

            // Builds the reverse lookup only after every forward entry, including the ones copied
            // from the base, is present. Two properties that share a reference name would make Add
            // throw here.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        /// <summary>
        /// Copies through the copy constructor, so the copy gets the same static maps and only the
        /// instance state is duplicated.
        /// </summary>
        PARCOMPANION_ShapeLimits Misc.Copying.ICopyable<PARCOMPANION_ShapeLimits>.getCopy()
        {
            return new PARCOMPANION_ShapeLimits(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_ShapeLimits>)this).getCopy();
        }

        #endregion Copying
    }
}
