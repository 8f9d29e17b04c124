/*
 * Holds the grid text, a visible-by-default rule and a refresh-on-change flag for a bool
 * parameter, stored once in a static map that instances read through _Maps. The static constructor
 * enters these under one key and then fills the reverse name lookup. Both copy interfaces create a
 * new instance through the copy constructor.
 */
using System.Windows.Forms;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using InspectionManagerLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_TM_FastOrientApproximation
        : ParameterLibrary.Companion_SimpleValue<bool>,
        Misc.Copying.ICopyable<PARCOMPANION_TM_FastOrientApproximation>
    {
        #region Companion Maps

        private const string s_name_INSTANCE = "INSTANCE";

        /// <summary>
        /// Static, so the entries are built once per type and shared, not rebuilt for each property
        /// item.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        #endregion // Companion Maps

        #region Constructors

        public PARCOMPANION_TM_FastOrientApproximation(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_TM_FastOrientApproximation(PARCOMPANION_TM_FastOrientApproximation src)
            : base(src)
        { }

        public PARCOMPANION_TM_FastOrientApproximation()
        { }

        static PARCOMPANION_TM_FastOrientApproximation()
        {
            s_maps.referenceNameFromPropertyName.Add("", s_name_INSTANCE);
            s_maps.AddDefaultDisplayName("", "`Fast Approximation");
            s_maps.AddDefaultDescription("", "`Enable this parameter to perform a fast approximation orientation.");
            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Listing the key in requiresVisibilityRefreshOnModified ties a visibility refresh to
            // changes of this value; the limited-number companions here do not add this entry.
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Compute the reverse mapping.
            foreach (var item in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        #endregion // Constructors

        #region ICopyable

        PARCOMPANION_TM_FastOrientApproximation ICopyable<PARCOMPANION_TM_FastOrientApproximation>.getCopy() { return new PARCOMPANION_TM_FastOrientApproximation(this); }

        /// <summary>
        /// Untyped copy entry point; it forwards to the typed getCopy, so both return a new
        /// instance built from this one.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_() { return (this as ICopyable<PARCOMPANION_TM_FastOrientApproximation>).getCopy(); }

        #endregion // ICopyable
    }
}
