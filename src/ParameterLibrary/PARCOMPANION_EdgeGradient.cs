/*
 * Describes the edge-gradient range parameter for the property UI. According to its description,
 * an edge is found when the gray-shade difference between pixels spaced Edge Delta apart falls
 * inside this range. The static constructor sets up one shared Maps with the localized name, the
 * description and a show-parameter rule. It then merges the Range_Companion base maps and builds
 * the reverse name lookup last.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Selmerix.Localization;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Serialization;
using static Misc.Text.Message;
using Misc.Text;

using Logging;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_EdgeGradient : InspectionManagerLib.Limits.Range_Companion, Misc.Copying.ICopyable<PARCOMPANION_EdgeGradient>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Static, so every instance reads the same maps through _Maps.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_EdgeGradient(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_EdgeGradient(PARCOMPANION_EdgeGradient src) : base(src) { }
        public PARCOMPANION_EdgeGradient() { }

        static PARCOMPANION_EdgeGradient()
        {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Edge_Gradient.Dflt);
            s_maps.AddDefaultDescription("", Str.An_edge_is_found_when_the_total_gray_shade_difference_between_pixels_apart_by_Edge_Delta_is_within_this_range_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);

            // The range's own sub-entries come from the Range_Companion maps merged here.
            s_maps.AddFromBase(InspectionManagerLib.Limits.Range_Companion.s_maps);

            // Placed after the merge so the reverse map includes all reference names present by
            // then.
            foreach (var item in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        /// <summary>
        /// Copies are made through the copy constructor, which passes src to the base.
        /// </summary>
        PARCOMPANION_EdgeGradient Misc.Copying.ICopyable<PARCOMPANION_EdgeGradient>.getCopy() { return new PARCOMPANION_EdgeGradient(this); }

        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_EdgeGradient>)this).getCopy(); }
    }
}
