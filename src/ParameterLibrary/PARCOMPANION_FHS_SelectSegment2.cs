// PARCOMPANION_FHS_SelectSegment2.cs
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
    /// Button companion similar to PARCOMPANION_FHS_SelectSegment, with the same override
    /// mechanism; its description texts refer to additional images rather than the first image.
    /// Instance setters can replace the display name and feed a class name into the description.
    /// </summary>
    public class PARCOMPANION_FHS_SelectSegment2 : 
        Companion_SimpleValue<ButtonProperty>,
        ICopyable<PARCOMPANION_FHS_SelectSegment2>
    {
        /// <summary>
        /// Matches the empty key used by the static constructor.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Display name override. Null means GetPropertyDisplayName uses the base result.
        /// </summary>
        Msg m_displayName = null;
        /// <summary>
        /// Setting null removes the override.
        /// </summary>
        public void SetOverrideDisplayName(Selmerix.Localization.Msg msg)
        {
            m_displayName = msg;
        }
        /// <summary>
        /// Class name that is inserted into the description. Null leaves the base description in
        /// force.
        /// </summary>
        MsgF m_className = null;
        /// <summary>
        /// Setting null restores the default description.
        /// </summary>
        public void SetClassificationName(Selmerix.Localization.MsgF className)
        {
            m_className = className;
        }

        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_FHS_SelectSegment2(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor; it leaves both override fields at null, so copies from getCopy carry
        /// no overrides and need the setters called again.
        /// </summary>
        public PARCOMPANION_FHS_SelectSegment2(PARCOMPANION_FHS_SelectSegment2 src) :
            base(src)
        { }
        public PARCOMPANION_FHS_SelectSegment2() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_FHS_SelectSegment2()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // Pairs the empty path with the reference name "INSTANCE". Because no base table is
            // merged, the reverse map ends up with this one pair.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            // Uses the same display string as PARCOMPANION_FHS_SelectSegment.
            s_maps.AddDefaultDisplayName(
                "",
                Str.Classify_Segments.FHS.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.Teaches_the_system_to_even_better_identify_segments_of_this_class_by_choosing_matching_segments_for_additional_images_.Dflt.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            
            // Adds the empty path to requiresVisibilityRefreshOnModified.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        /// <summary>
        /// An override, when set, takes precedence for every propertyNamePath; otherwise the base
        /// supplies the name.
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
        /// When m_className is set, builds the additional-images description with the class name as
        /// its argument. Otherwise it returns the base result.
        /// </summary>
        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
        {
            if (m_className != null)
            {
                return new StringInfo(Str.Teaches_the_system_to_even_better_identify_segments_as_R0_by_choosing_matching_segments_for_additional_images_.Dflt.ToMsg(m_className));
            }
            
            return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
        }
        #region ICopyable Members
        PARCOMPANION_FHS_SelectSegment2 ICopyable<PARCOMPANION_FHS_SelectSegment2>.getCopy()
        {
            // Returns a new companion built from this one. The display name and class name are not
            // carried over.
            return new PARCOMPANION_FHS_SelectSegment2(this);
        }
        object ICopyable.getCopy_()
        {
            // The untyped copy uses the typed getCopy.
            return ((ICopyable<PARCOMPANION_FHS_SelectSegment2>)this).getCopy();
        }
        #endregion
    }
}
