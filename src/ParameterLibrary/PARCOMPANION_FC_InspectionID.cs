/*
 * Describes how one button-valued parameter is presented. A static constructor fills a single
 * shared set of maps with the reference name, default display name, description, visibility rule
 * and refresh flag for its one property key. Every instance reads those maps through _Maps. An
 * instance can swap the default display name for its own message, which GetPropertyDisplayName
 * checks first. Copies are made through the copy constructor.
 */
using Misc.PropertyDescriptionCompanion;
using CompanionBase = Misc.PropertyDescriptionCompanion.CompanionBase;
using Misc.Reflection;
using ParameterLib;
using Misc.Copying;
using Str = Selmerix.Localization.Str;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_FC_InspectionID : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_FC_InspectionID>
    {
        /// <summary>
        /// Key for every map entry added in the static constructor, paired with the reference name
        /// INSTANCE.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Stays null until SetOverrideDisplayName is called, and while it is null the default
        /// display name from the maps is used.
        /// </summary>
        private Msg m_displayName = null;        
        protected static readonly CompanionBase.Maps s_maps;

        public void SetOverrideDisplayName(Msg msg)
        {
            this.m_displayName = msg;
        }

        #region CompanionBase_DERIVED

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_FC_InspectionID(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_FC_InspectionID(PARCOMPANION_FC_InspectionID src) : base(src) { }
        public PARCOMPANION_FC_InspectionID() : base() { }

        static PARCOMPANION_FC_InspectionID()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(PARCOMPANION_FC_InspectionID.s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(
                PARCOMPANION_FC_InspectionID.s_name_INSTANCE, Str.Source_Inspection.Dflt);
            s_maps.AddDefaultDescription(
                PARCOMPANION_FC_InspectionID.s_name_INSTANCE, Str.Select_the_inspection_that_identifies_a_feature_by_clicking_on_the_inspection_tree_on_the_left_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(PARCOMPANION_FC_InspectionID.s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add(PARCOMPANION_FC_InspectionID.s_name_INSTANCE);

            // Runs after all forward entries exist so the reverse lookup mirrors them; Add throws
            // if two property names share one reference name.
            foreach (var key in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(key.Value, key.Key);
        }


        public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
        {
            // Because the ID is different for a given type (e.g. 'Circle'),
            // the display name must be set per property.
            if (m_displayName != null)
                return m_displayName.ToTranslatedString();

            return base.GetPropertyDisplayName(context, propertyNamePath);
        }

        #endregion

        #region ICopyable<Companion> Members

        PARCOMPANION_FC_InspectionID ICopyable<PARCOMPANION_FC_InspectionID>.getCopy() { return new PARCOMPANION_FC_InspectionID(this); }

        #endregion


        #region ICopyable Members
        /// <summary>
        /// Delegates to the generic getCopy, so both interfaces return a new instance built by the
        /// copy constructor.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FC_InspectionID>)this).getCopy(); }

        #endregion
    }
}
