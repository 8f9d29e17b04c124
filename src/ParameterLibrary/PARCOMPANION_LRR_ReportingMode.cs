/*
 * Describes the LR_ReportingMode enum parameter and registers this class with Provider as its
 * describing companion. A single static constructor sets the described type and registers it. It
 * then fills Maps with a localized display name and description, an InitialSetupParameter rule, a
 * visibility-refresh flag and the enum defaults, and builds the reverse lookup.
 * ParameterCompanionBase gets the type and table through the DescribesType and _Maps overrides.
 */
using System;
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_ReportingMode : ParameterCompanionBase, ICopyable<PARCOMPANION_LRR_ReportingMode>
    {
        #region Instance Members
        public PARCOMPANION_LRR_ReportingMode(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_ReportingMode(PARCOMPANION_LRR_ReportingMode src) : base(src) { }
        public PARCOMPANION_LRR_ReportingMode() : base() { }
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members
        
        #region Static Members
        /// <summary>
        /// Written once in the static constructor; DescribesType returns it for every instance.
        /// </summary>
        static readonly Type s_describesType;
        public override Type DescribesType { get { return s_describesType; } }
        static PARCOMPANION_LRR_ReportingMode()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.LR_ReportingMode);
            // Registration reads s_describesType, so it must come after the assignment above.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_LRR_ReportingMode));
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Applied_Results.Dflt);
            s_maps.AddDefaultDescription("", Str.Selects_what_to_do_with_the_results_of_this_inspection_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.InitialSetupParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            // The enum passed here is the same type stored in s_describesType, which keeps the
            // defaults and the registered type in step.
            s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.LR_ReportingMode));
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_LRR_ReportingMode> Members

        PARCOMPANION_LRR_ReportingMode ICopyable<PARCOMPANION_LRR_ReportingMode>.getCopy()
        {
            return new PARCOMPANION_LRR_ReportingMode(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_ReportingMode>)this).getCopy();
        }

        #endregion
    }
}
