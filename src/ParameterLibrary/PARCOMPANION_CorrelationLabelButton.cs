// PARCOMPANION_CorrelationLabelButton.cs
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
    /// Companion for a ButtonProperty value. Unlike the Limits-based companions, it merges no base
    /// table, so s_maps holds only the entries added here.
    /// </summary>
    public class PARCOMPANION_CorrelationLabelButton : 
        Companion_SimpleValue<ButtonProperty>,
        ICopyable<PARCOMPANION_CorrelationLabelButton>
    {
        /// <summary>
        /// Matches the empty key used in the static constructor.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Per-class table filled once in the static constructor and shared by all instances.
        /// </summary>
        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Lets base-class code read this class's table through _Maps.
        /// </summary>
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_CorrelationLabelButton(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor behind getCopy, relying wholly on the base to copy state.
        /// </summary>
        public PARCOMPANION_CorrelationLabelButton(PARCOMPANION_CorrelationLabelButton src) :
            base(src)
        { }
        public PARCOMPANION_CorrelationLabelButton() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_CorrelationLabelButton()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // The empty property path is given the reference name "INSTANCE".
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            s_maps.AddDefaultDisplayName(
                "",
                Str.Displayed_As.ColorDot.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.Click_to_select_how_this_color_dot_is_represented_in_correlation_.Dflt.ToStrID()
                );

            // Starts the button shown.
            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Flags the empty path in requiresVisibilityRefreshOnModified.
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Builds the inverse map from the entries above. Since nothing is merged from a base,
            // this table holds exactly one pair.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_CorrelationLabelButton ICopyable<PARCOMPANION_CorrelationLabelButton>.getCopy()
        {
            // Builds a new companion from this one.
            return new PARCOMPANION_CorrelationLabelButton(this);
        }
        object ICopyable.getCopy_()
        {
            // The untyped copy delegates to the typed getCopy.
            return ((ICopyable<PARCOMPANION_CorrelationLabelButton>)this).getCopy();
        }
        #endregion
    }
}
