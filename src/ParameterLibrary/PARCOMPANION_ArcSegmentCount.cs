/*
 * Property-grid companion for the arc segment count parameter. It is built on the limited-number
 * companion and sets up a single static map, keyed by the empty property name, that holds the
 * display name, description and visibility; it then merges the base maps and builds the reverse
 * name lookup. Copies are made through the copy constructor.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Attributes;
using Misc.Copying;
using ParameterLib.RetroSpec;
using Misc.Exceptions;

namespace ParameterLibrary
{
    public class PARCOMPANION_ArcSegmentCount : 
        InspectionManagerLib.Limits.LimitedNumber_Companion,
        ICopyable<PARCOMPANION_ArcSegmentCount>
    {
        #region Name Definition
        private const string s_name_INSTANCE = "";
        #endregion

		#region Static Constructor and API
		/// <summary>
		/// Filled once by the static constructor and shared by every instance through _Maps.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_ArcSegmentCount(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_ArcSegmentCount(PARCOMPANION_ArcSegmentCount src)
            : base(src)
        { }

        public PARCOMPANION_ArcSegmentCount()
        {

        }

        static PARCOMPANION_ArcSegmentCount()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Selmerix.Localization.Str.Arc_Segment_Count.RingRegion);
            s_maps.AddDefaultDescription("", Selmerix.Localization.Str.This_indicates_the_number_of_arc_segments_used_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // The base companion's entries are merged after this class's own entries.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Runs last so that the reverse map covers every entry present in
            // referenceNameFromPropertyName at that point, including entries from AddFromBase.
            foreach (var it in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(it.Value, it.Key);
        }
        #endregion

        #region ICopyable<PARCOMPANION_ArcSegmentCount>
        PARCOMPANION_ArcSegmentCount ICopyable<PARCOMPANION_ArcSegmentCount>.getCopy()
        {
            return new PARCOMPANION_ArcSegmentCount(this);
        }

        /// <summary>
        /// The untyped copy call routes to the typed one, so both return a new instance made by the
        /// copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION_ArcSegmentCount>).getCopy();
        }
        #endregion
    }

}
