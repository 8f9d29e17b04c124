/*
 * Describes the PassFail enum type from the inspection update commands to the property grid. The
 * description covers whether a source inspection's pass or fail marks the feature. The static
 * constructor records the described type and registers it with the companion provider against this
 * class. It fills the shared Maps table with name, description and visibility. It then flags the
 * entry for visibility refresh, adds the enum's default entries and builds the reverse name map.
 * DescribesType reports the registered type.
 */
using System;

using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_PassFail : ParameterCompanionBase, ICopyable<PARCOMPANION_PassFail>
    {
         private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
         /// <summary>
         /// Holds the enum type this companion describes. It is set once in the static constructor
         /// and returned by DescribesType.
         /// </summary>
         private static readonly Type s_describesType;
        override protected CompanionBase.Maps _Maps => s_maps;

        override public Type DescribesType
        {
            get
            {
                return s_describesType;
            }
        }
        
        public PARCOMPANION_PassFail(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }

        public PARCOMPANION_PassFail(PARCOMPANION_PassFail src)
         : base(src)
        {
        }
        public PARCOMPANION_PassFail()
        {
        }

        static PARCOMPANION_PassFail()
        {
            s_maps = new CompanionBase.Maps();
            // The type must be set before the registration call, which passes it to the provider.
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.PassFail);
            // Registers this companion class for the PassFail type with the provider, linking the
            // enum to this class.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_PassFail));
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Feature_Indicator.FeatureCorrelation);
            s_maps.AddDefaultDescription("", Str.Specifies_if_the_source_inspection_passing_or_failing_indicates_the_feature_.Dflt);
            var vis = DisplayableParameter.ShowStates.ShowParameter;
                  s_maps.defaultVisibilityRuleFromName.Add("", vis);
                  s_maps.requiresVisibilityRefreshOnModified.Add("");
                  // Adds default entries taken from the PassFail enum under the instance key.
                  s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.PassFail));
            // Runs last so the reverse map covers every forward entry added above.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        PARCOMPANION_PassFail ICopyable<PARCOMPANION_PassFail>.getCopy()
        {
            return new PARCOMPANION_PassFail(this);
        }
        /// <summary>
        /// Forwards to the typed copy, which builds a new instance through the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_PassFail>)this).getCopy();
        }

    }
}
