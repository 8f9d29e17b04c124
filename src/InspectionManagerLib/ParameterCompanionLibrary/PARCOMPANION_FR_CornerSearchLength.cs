/*
 * Describes one limited-number parameter to the property editor. A static constructor fills one
 * Maps table that every instance shares. The table holds the reference name, a composed display
 * name, a multi-part description and a visibility rule. The constructor then merges the
 * LimitedNumber_Companion entries and builds the reverse name lookup. Instances expose the table
 * through _Maps and are copied through the copy constructor.
 */
using System.Collections.Generic;
using Selmerix.Localization;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Limits;
using LimitsLib;
using ParameterLib;

namespace InspectionManagerLib.ParameterCompanionLibrary
{
    public class PARCOMPANION_FR_CornerSearchLength : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_FR_CornerSearchLength>
    {
        #region Setup

        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Every instance returns the same static table, so names, descriptions and visibility
        /// cannot differ per instance.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_FR_CornerSearchLength(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_FR_CornerSearchLength(PARCOMPANION_FR_CornerSearchLength src)
            : base(src)
        { }

        public PARCOMPANION_FR_CornerSearchLength()
        { }

        static PARCOMPANION_FR_CornerSearchLength()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            {
                // The display name is built from two messages: the finish-location group name
                // fills R0 and the scan-vector name fills R1 of the group-colon format.
                var label = Msg.F(Str.R0_R1.GroupColonName, Msg.F(Str.Side_Search.FinishLocation), Msg.F(Str.Vector_Length.ScanVectorName));
                s_maps.AddDefaultDisplayName(s_name_INSTANCE, label);
                var descr = new RecursiveMsgList();
                // The description is the plain text, then two NewLine spacers that leave a blank
                // line, then a sentence whose R0 is filled with the Show Corner Search name.
                descr.Add(
                    Msg.S(Str.The_length_of_the_side_minus_search_vectors_.Dflt),
                    SpacingMsg.NewLine,
                    SpacingMsg.NewLine,
                    Msg.S(Str.Enable_R0_to_show_the_side_minus_search_vectors_which_intersect_with_the_side_of_the_finish_and_are_looking_.for_the_end_points_of_the_finish_corner_located_at_the_finish_sides_.Dflt, Str.Show_Corner_Search.Dflt)
                );
                s_maps.AddDefaultDescription(s_name_INSTANCE, descr);
            }
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // This runs last so that the reverse lookup covers every entry present after the base
            // merge.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        #endregion // Setup

        PARCOMPANION_FR_CornerSearchLength ICopyable<PARCOMPANION_FR_CornerSearchLength>.getCopy()
        { return new PARCOMPANION_FR_CornerSearchLength(this); }

        object ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_FR_CornerSearchLength>)this).getCopy(); }

    } // end class PARCOMPANION_FR_CornerSearchLength
}//ns
