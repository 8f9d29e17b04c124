/*
 * Describes PAR_PolygonRotateAngle as a limited number. Its own static map is filled first from
 * its labels and then from LimitedNumber_Companion's map. GetDefaultPropertyDisplayNameOverride
 * returns the instance's message if SetOverrideDisplayName supplied one, and otherwise the same
 * Rotate_Polygon text the map holds as its default display name. Copies come from the copy
 * constructor through either ICopyable interface.
 */
using Misc.PropertyDescriptionCompanion;
namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using PdBase = Misc.PropertyDescriptionCompanion.CompanionBase;
    using System.Collections.Generic;
    using Misc.Reflection;
    using ParameterLib;
    using Selmerix.Localization;

   
    /// <summary>
    /// A number with a minimum and maximum
    /// </summary>
    [CompanionInfo(typeof(PAR_PolygonRotateAngle), false)]
    public class PARCOMPANION_PolygonRotateAngle : LimitedNumber_Companion,  Misc.Copying.ICopyable<PARCOMPANION_PolygonRotateAngle>, Misc.Copying.ICopyable
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Stays null until SetOverrideDisplayName is called. The copy constructor passes src only
        /// to the base, so copies do not carry it.
        /// </summary>
        private Msg m_displayName;
        public void SetOverrideDisplayName(Msg msg)
        {
            m_displayName = msg;
        }


        protected static readonly new PdBase.Maps s_maps = new PdBase.Maps();
        protected override PdBase.Maps _Maps { get {  return s_maps; } }


        public PARCOMPANION_PolygonRotateAngle(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PolygonRotateAngle(PARCOMPANION_PolygonRotateAngle src) : base(src) { }
        public PARCOMPANION_PolygonRotateAngle() : base() { }
        static PARCOMPANION_PolygonRotateAngle()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Selmerix.Localization.Str.Rotate_Polygon.Dflt);
            s_maps.AddDefaultDescription("", Selmerix.Localization.Str.Rotates_the_original_shape_by_the_specified_angle_positive_for_clockwise_rotation_about_a_reference_point_.Dflt);
            DisplayableParameter.ShowStates defaultVisibility;
            defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", defaultVisibility);

            // The base map's entries are added after the local ones.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            

            // add the renamed ones.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // The inverse lookup is built after the merge, so it covers every rename present
                // by then.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }


        PARCOMPANION_PolygonRotateAngle Misc.Copying.ICopyable<PARCOMPANION_PolygonRotateAngle>.getCopy()
        {
            return new PARCOMPANION_PolygonRotateAngle(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_PolygonRotateAngle>)this).getCopy();
        }

        protected override string GetDefaultPropertyDisplayNameOverride(string propertyNamePath)
        {
            // propertyNamePath is ignored, so every path gets either the override or the fixed
            // Rotate_Polygon text. The base implementation is never called.
            if (m_displayName != null)
                return m_displayName.ToTranslatedString();

            return Selmerix.Localization.Str.Rotate_Polygon.Dflt.F().ToTranslatedString();
        }
    }

}
