/*
 * Defines property companions for a search width and a search direction setting. Each class builds
 * one static map table in its static constructor, holding the reference name, default display
 * name, description and visibility rule for its single entry, and then fills the reverse name
 * lookup from the forward one. The `_Maps` override hands that shared table to the base class, so
 * every instance reads the same metadata. The width companion also merges the
 * `LimitedNumber_Companion` maps, while the direction companion adds true/false labels and asks
 * for a visibility refresh when edited. Copies go through the copy constructor from both
 * `ICopyable` interfaces.
 */
using System.Collections.Generic;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Limits;
using Selmerix.Localization;
using Misc;
using ParameterLib;
using Misc.Copying;

namespace ParameterLibrary
{
    public class PARCOMPANION_SearchWidth: LimitedNumber_Companion, ICopyable<PARCOMPANION_SearchWidth>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// One table per class, shared by all instances and filled before any instance can be
        /// created, since a static constructor runs first.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        public PARCOMPANION_SearchWidth(PropertyItem prop, bool isRoot):base(prop,isRoot)
        {}
        public  PARCOMPANION_SearchWidth(PARCOMPANION_SearchWidth src):base(src)
        {}
        public PARCOMPANION_SearchWidth():base(){}
        static PARCOMPANION_SearchWidth()
        {
            s_maps = new CompanionBase.Maps();
            // The forward map must be filled before the reverse loop at the end of this
            // constructor, which copies from it.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,Str.Vector_Group_Size.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE,Str.How_many_vectors_do_you_want_to_average_together_This_will_smooth_small_defects_to_eliminate_false_edges_.Dflt);

            DisplayableParameter.ShowStates showParam = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showParam);

            // Base entries are merged before the reverse loop, so any reference names they add
            // also get reverse entries.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Each reference name becomes a key in the reverse map, so reference names must be
            // unique across the merged table.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        #region ICopyable<PARCOMPANION_SearchWidth> Members

        PARCOMPANION_SearchWidth ICopyable<PARCOMPANION_SearchWidth>.getCopy()
        {
            // The copy constructor passes the source to the base, which decides what state is
            // carried over.
            return new PARCOMPANION_SearchWidth(this);
        }

        #endregion

        #region ICopyable Members

        object ICopyable.getCopy_()
        {
            // The non-generic path forwards to the generic one so both interfaces return the same
            // kind of copy.
            return ((ICopyable<PARCOMPANION_SearchWidth>)this).getCopy();
        }

        #endregion
    }

    public class PARCOMPANION_SearchDirection : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_SearchDirection>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        public PARCOMPANION_SearchDirection(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }
        public PARCOMPANION_SearchDirection(PARCOMPANION_SearchDirection src)
            : base(src)
        { }
        public PARCOMPANION_SearchDirection()
            : base()
        { }
        static PARCOMPANION_SearchDirection()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Msg.F(Str.Search_Direction.Dflt)
            );
            s_maps.AddDefaultDescription(s_name_INSTANCE,
                Msg.S(Str.Reverses_the_search_direction_from_its_default_.Dflt)
            );
            // True shows the flipped direction, false the default one.
            s_maps.AddDefaultBoolValueLabels(s_name_INSTANCE,
                trueLabel: Msg.F(Str.Flipped.SearchDirection)
                ,falseLabel:Msg.F(Str.Default.Dflt)
            );
            DisplayableParameter.ShowStates showParam = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showParam);
            // Unlike the width, edits to this value are registered to trigger a visibility
            // refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Same inversion as the width companion, but with no base maps merged, so only this
            // class's own entry is reversed.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        #region ICopyable<PARCOMPANION_SearchDirection> Members

        PARCOMPANION_SearchDirection ICopyable<PARCOMPANION_SearchDirection>.getCopy()
        {
            return new PARCOMPANION_SearchDirection(this);
        }

        #endregion

        #region ICopyable Members

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_SearchDirection>)this).getCopy();
        }

        #endregion
    }
}
