/*
 * Describes the LR_SearchTechnique enum parameter that picks the neckring search technique, and
 * ties this class to that enum through Provider.RegisterDescribedType. The static constructor
 * fills Maps with the localized display name and description, an InitialSetupParameter rule, a
 * visibility-refresh flag and enum defaults, then mirrors the reference-name map. Copies are made
 * by the copy constructor through the explicit ICopyable members.
 */
using System;
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_SearchTechnique : ParameterCompanionBase, ICopyable<PARCOMPANION_LRR_SearchTechnique>
    {
        #region Instance Members
        public PARCOMPANION_LRR_SearchTechnique(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_SearchTechnique(PARCOMPANION_LRR_SearchTechnique src) : base(src) { }
        public PARCOMPANION_LRR_SearchTechnique() : base() { }
        /// <summary>
        /// Declared without new, unlike in the SimpleValue and LimitedNumber companions. _Maps is
        /// how ParameterCompanionBase reaches it.
        /// </summary>
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static readonly Type s_describesType;
        public override Type DescribesType { get { return s_describesType; } }
        static PARCOMPANION_LRR_SearchTechnique()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.LR_SearchTechnique);
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_LRR_SearchTechnique));
            // Every entry here uses the empty property name as its key, the same value as
            // s_name_INSTANCE, and maps it to the reference name INSTANCE.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Search_Technique.Neckring);
            s_maps.AddDefaultDescription("", Str.Pick_the_technique_that_describes_your_product_neckring_as_best_as_possible_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.InitialSetupParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.LR_SearchTechnique));
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_LRR_SearchTechnique> Members

        PARCOMPANION_LRR_SearchTechnique ICopyable<PARCOMPANION_LRR_SearchTechnique>.getCopy()
        {
            return new PARCOMPANION_LRR_SearchTechnique(this);
        }

        /// <summary>
        /// The non-generic getCopy_ delegates to the typed getCopy, so both paths yield the same
        /// kind of copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_SearchTechnique>)this).getCopy();
        }

        #endregion
    }
}
