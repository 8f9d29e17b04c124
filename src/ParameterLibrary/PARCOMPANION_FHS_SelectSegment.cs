// PARCOMPANION_FHS_SelectSegment.cs
namespace ParameterLibrary
{
    using System;

    using Misc.Copying;
    using Misc.Reflection;
    using Misc.PropertyDescriptionCompanion;

    using Selmerix.Localization;

    using InspectionManagerLib;
    using RemoteClassLib;
    using InspectionManagerLib.Limits;

    

    /// <summary>
    /// Button companion whose display name and description can be swapped per instance.
    /// SetOverrideDisplayName changes what GetPropertyDisplayName returns, and
    /// SetClassificationName changes the default description; with neither set, the static table
    /// applies.
    /// </summary>
    public class PARCOMPANION_FHS_SelectSegment : 
        Companion_SimpleValue<ButtonProperty>,
        ICopyable<PARCOMPANION_FHS_SelectSegment>
    {
        /// <summary>
        /// Holds the same empty string used as the key in the static constructor.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Per-instance display name. While it is null, the name comes from the base lookup.
        /// </summary>
        Msg m_displayName = null;
        /// <summary>
        /// Passing null brings back the base display name.
        /// </summary>
        public void SetOverrideDisplayName(Selmerix.Localization.Msg msg)
        {
            m_displayName = msg;
        }
        /// <summary>
        /// Per-instance class name, inserted into the description. While it is null, the base
        /// description is used.
        /// </summary>
        MsgF m_className = null;
        /// <summary>
        /// Passing null brings back the default description.
        /// </summary>
        public void SetClassificationName(Selmerix.Localization.MsgF className)
        {
            m_className = className;
        }

        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_FHS_SelectSegment(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Only the base constructor runs here. The two override fields keep their null
        /// initializers, so a copy made through getCopy starts with no overrides.
        /// </summary>
        public PARCOMPANION_FHS_SelectSegment(PARCOMPANION_FHS_SelectSegment src) :
            base(src)
        { }
        public PARCOMPANION_FHS_SelectSegment() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_FHS_SelectSegment()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // Pairs the empty property path with the reference name "INSTANCE". No base table is
            // merged, so this is the table's only pair.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            s_maps.AddDefaultDisplayName(
                "",
                Str.Classify_Segments.FHS.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.Teaches_the_system_to_identify_segments_of_this_class_by_choosing_matching_segments_for_the_first_image_.Dflt.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            
            // Flags the empty path in requiresVisibilityRefreshOnModified.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        /// <summary>
        /// When an override is set, it is returned translated whatever propertyNamePath is given;
        /// otherwise the call goes to the base.
        /// </summary>
        public override string GetPropertyDisplayName(
            Context             context,
            string              propertyNamePath)
        {
            if (m_displayName != null)
            {
                return m_displayName.ToTranslatedString();
            }

            return base.GetPropertyDisplayName(context, propertyNamePath);
        }

        /// <summary>
        /// With a class name set, returns the class-name description with m_className as its
        /// message argument. Otherwise it defers to the base, which then falls back to the default
        /// description in s_maps.
        /// </summary>
        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
        {
            if (m_className != null)
            {
                return new StringInfo(Str.Teaches_the_system_to_identify_segments_as_R0_by_choosing_matching_segments_for_the_first_image_.Dflt.ToMsg(m_className));
            }
            
            return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
        }
        #region ICopyable Members
        PARCOMPANION_FHS_SelectSegment ICopyable<PARCOMPANION_FHS_SelectSegment>.getCopy()
        {
            // Creates a companion from this one. As the copy constructor sets no overrides, the
            // copy shows the default name and description.
            return new PARCOMPANION_FHS_SelectSegment(this);
        }
        object ICopyable.getCopy_()
        {
            // Forwards the untyped copy to the typed one.
            return ((ICopyable<PARCOMPANION_FHS_SelectSegment>)this).getCopy();
        }
        #endregion
    }
}
