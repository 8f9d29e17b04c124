/*
 * Describes the maximum-missed-edges parameter to the property editor. A static constructor fills
 * one Maps table shared by all instances with the reference name, a plain display name, a
 * description and a visibility rule. It then merges the LimitedNumberWithRetroSpec_Companion
 * entries and builds the reverse name lookup. Copies are made through the copy constructor.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using LimitsLib;
using Selmerix.Localization;
using Misc;
using ParameterLib;


namespace ParameterLibrary
{
    public class PARCOMPANION_FH_MaxMissedEdges : LimitedNumberWithRetroSpec_Companion, ICopyable<PARCOMPANION_FH_MaxMissedEdges>
    {
        #region Setup
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        /// <summary>
        /// The table is static, so every instance reports identical metadata.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_FH_MaxMissedEdges(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_FH_MaxMissedEdges(PARCOMPANION_FH_MaxMissedEdges src)
            : base(src)
        { }
        public PARCOMPANION_FH_MaxMissedEdges()
        { }

        static PARCOMPANION_FH_MaxMissedEdges()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Max_Missed_Edges.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.How_many_edges_can_we_miss_before_we_fail_the_inspection_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            s_maps.AddFromBase(LimitedNumberWithRetroSpec_Companion.s_maps);

            // The inversion runs after the base merge, so both lookup directions cover the same
            // entries.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        #endregion // Setup
        /// <summary>
        /// The generic copy builds a new instance through the copy constructor. The non-generic
        /// getCopy_ below returns that same result typed as object.
        /// </summary>
        PARCOMPANION_FH_MaxMissedEdges ICopyable<PARCOMPANION_FH_MaxMissedEdges>.getCopy()
        { return new PARCOMPANION_FH_MaxMissedEdges(this); }

        object ICopyable.getCopy_()
        { return ((ICopyable<PARCOMPANION_FH_MaxMissedEdges>)this).getCopy(); }
    } // end class PARCOMPANION_FH_MaxMissedEdges
}//ns
