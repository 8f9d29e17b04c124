/*
 * Supplies property-grid metadata for a limited-number parameter. A static map shared by all
 * instances holds its reference name, localized default display name and description, and default
 * visibility, merged with the LimitedNumber_Companion maps. An instance can override the display
 * name, and the override is carried over when the instance is copied.
 */
using System.Windows.Forms;

using Misc;
using Misc.Copying;
using Misc.GUI;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;

using PSerialization;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;

using Selmerix.Localization;

using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_AR_RegionOffset : LimitedNumber_Companion,
                                                     ICopyable<PARCOMPANION_AR_RegionOffset>
    {

        #region GENERIC COMPANION Support
        #region Reference Names

        private const string s_name_INSTANCE = "";



        #endregion
        #region Overridable Resources

        /// <summary>
        /// Null until SetOverrideDisplayName is called; while it stays null, the mapped default
        /// name is used.
        /// </summary>
        private Msg m_displayName;
        public void SetOverrideDisplayName(Msg msg)
        {
            m_displayName = msg;
        }


        #endregion
        #region Maps support



        /// <summary>
        /// One map per class, filled once by the static constructor and returned by _Maps for every
        /// instance.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

        #endregion

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }


        #endregion GENERIC COMPANION SUPPORT





        #region Constructors

        public PARCOMPANION_AR_RegionOffset(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {

        }


        public PARCOMPANION_AR_RegionOffset(PARCOMPANION_AR_RegionOffset src)
            : base(src)
        {
            // The override name is carried into the copy; the base copy constructor handles
            // everything else.
            m_displayName = src.m_displayName;
        }

        public PARCOMPANION_AR_RegionOffset()
        {

        }

        static PARCOMPANION_AR_RegionOffset()
        {

            // COMMON records
            //INSTANCE
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // PROPERTY NAMED SETTINGS


            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Edge_Offset.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Moves_the_located_edges_towards_a_reference_point_or_line_depending_to_which_region_this_inspection_is_.adapting_to_This_reduces_the_effective_size_of_the_region_The_reference_point_may_be_the_center_of_a_.single_region_the_reference_line_may_be_the_center_line_between_two_regions.Dflt);
            var defVis = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defVis);
            // Base entries are merged only after this class's own entries have been added.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // initialize PropertyRefs
            foreach (var l in s_maps.referenceNameFromPropertyName)
            {
                // The reverse map is built last, so it covers every entry present in
                // referenceNameFromPropertyName after the merge.
                s_maps.propertyNameFromReferenceName.Add(l.Value, l.Key);
            }

        }

        #endregion

        #region overrides

        /// <summary>
        /// The override applies only when no property path is given; any named property falls
        /// through to the mapped values.
        /// </summary>
        public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
        {
            // An override set through SetOverrideDisplayName wins over the mapped default for
            // the instance itself.
            if (m_displayName != null && string.IsNullOrEmpty(propertyNamePath)) return m_displayName.ToTranslatedString();

            return base.GetPropertyDisplayName(context, propertyNamePath);


        }


        #endregion

        #region ICopyable

        PARCOMPANION_AR_RegionOffset ICopyable<PARCOMPANION_AR_RegionOffset>.getCopy()
        {
            // The copy goes through the copy constructor, which also carries the override name.
            return new PARCOMPANION_AR_RegionOffset(this);

        }

        object ICopyable.getCopy_()
        {
            // Routes through the typed getCopy, so both copy paths use the copy constructor.
            return ((ICopyable<PARCOMPANION_AR_RegionOffset>)this).getCopy();
        }

        #endregion
    }

}
