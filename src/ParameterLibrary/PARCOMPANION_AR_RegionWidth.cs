/*
 * Describes how a region-width limited-number parameter is shown in the property UI. The static
 * constructor fills one Maps object that all instances share. It adds the localized display name,
 * a description and a show-parameter visibility rule. It then merges the LimitedNumber_Companion
 * base maps and builds the reverse name lookup last.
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
    public class PARCOMPANION_AR_RegionWidth : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_AR_RegionWidth>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// One static instance serves every object of this class through _Maps.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_AR_RegionWidth(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_AR_RegionWidth(PARCOMPANION_AR_RegionWidth src) : base(src) { }
        public PARCOMPANION_AR_RegionWidth() { }

        static PARCOMPANION_AR_RegionWidth()
        {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Region_Width.Dflt);
            s_maps.AddDefaultDescription("", Str.The_width_of_the_region_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);

            // Inherits the base companion's entries, so this class only adds its own display text.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Runs after the merge so the reverse map covers every reference name present at that
            // point.
            foreach (var item in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        /// <summary>
        /// Copying goes through the copy constructor, which passes src to the base.
        /// </summary>
        PARCOMPANION_AR_RegionWidth Misc.Copying.ICopyable<PARCOMPANION_AR_RegionWidth>.getCopy() { return new PARCOMPANION_AR_RegionWidth(this); }

        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_AR_RegionWidth>)this).getCopy(); }
    }
}
