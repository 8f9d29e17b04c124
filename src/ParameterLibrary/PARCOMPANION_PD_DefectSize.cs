/*
 * Describes one scalar-limits parameter to the property-description framework. The static
 * constructor fills a single map set that every instance shares. It records the reference name, a
 * default display name and description, and a visible-by-default rule, then merges the entries of
 * ScalarLimitsWithRetroSpec_Companion and builds the reverse name lookup last. Instances keep no
 * maps of their own and read the shared set through _Maps, while both copy interfaces end in the
 * copy constructor.
 */
using ParameterLib;
using Misc;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix;
using Selmerix.Localization;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_PD_DefectSize : ScalarLimitsWithRetroSpec_Companion, Misc.Copying.ICopyable<PARCOMPANION_PD_DefectSize>
    {
        #region Class static fields...
        /// <summary>
        /// Key under which this class files each of its own map entries.
        /// </summary>
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Assigned only in the static constructor, which runs before any instance or static member
        /// is used, so _Maps never sees it unset.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        #endregion Class static fields...

        #region Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #endregion Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        public PARCOMPANION_PD_DefectSize(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_DefectSize(PARCOMPANION_PD_DefectSize src) : base(src) { }

        public PARCOMPANION_PD_DefectSize() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_DefectSize()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Defect Size");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`Any defect larger than this size will be considered a reject.");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Merges in the entries the base limits companion defines, so this one map set also
            // describes the base's members.
            s_maps.AddFromBase(InspectionManagerLib.Limits.ScalarLimitsWithRetroSpec_Companion.s_maps);

            // Must stay last: it inverts whatever the forward map holds at this point, so an entry
            // added after it would get no reverse lookup.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_DefectSize>...

        PARCOMPANION_PD_DefectSize Misc.Copying.ICopyable<PARCOMPANION_PD_DefectSize>.getCopy()
        {
            return new PARCOMPANION_PD_DefectSize(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_DefectSize>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Delegates to the typed copy so both copy paths build the new object the same way.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_DefectSize>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
