/*
 * Describes a boolean switch between one shared set of edge settings and separate ones, backed by
 * Companion_SimpleValue<bool>. The static constructor registers the instance entry with a display
 * name, a composed localized description, a ShowParameter visibility rule and a visibility-refresh
 * flag, then builds the reverse name map. Unlike the limited-number companions, it merges nothing
 * from a base table.
 */
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_CommonEdgeSettings : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_LRR_CommonEdgeSettings>
    {
        #region Instance Members
        public PARCOMPANION_LRR_CommonEdgeSettings(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CommonEdgeSettings(PARCOMPANION_LRR_CommonEdgeSettings src) : base(src) { }
        public PARCOMPANION_LRR_CommonEdgeSettings() : base() { }
        new protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static PARCOMPANION_LRR_CommonEdgeSettings()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Use_Common_Edge_Settings.Dflt);
            // The description template is filled with two localized category names through Msg.F,
            // in this order: contour edges, then neckring edges.
            s_maps.AddDefaultDescription("", Msg.S(Str.Enable_to_use_common_settings_for_both_R0_and_R1_otherwise_individual_settings_are_used_.EdgeSettings,
                Msg.F(Str.Contour_Edges.NeckringCategory), Msg.F(Str.Neckring_Edges.Category)));
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // Puts the entry in requiresVisibilityRefreshOnModified. The limited-number companions
            // do not add this entry.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_LRR_CommonEdgeSettings> Members

        /// <summary>
        /// These are explicit interface members, reachable only through an ICopyable reference.
        /// Both return a new instance made by the copy constructor.
        /// </summary>
        PARCOMPANION_LRR_CommonEdgeSettings ICopyable<PARCOMPANION_LRR_CommonEdgeSettings>.getCopy()
        {
            return new PARCOMPANION_LRR_CommonEdgeSettings(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_CommonEdgeSettings>)this).getCopy();
        }

        #endregion
    }
}
