/*
 * Describes the enum parameter LR_NeckringOrientation for the property editor and registers itself
 * as that enum's describing companion. The static constructor records the described type and
 * passes the pair to Provider.RegisterDescribedType. It then fills the Maps table with the display
 * name, description, initial-setup visibility, a refresh flag and the enum's defaults, and
 * reverses the reference-name map. DescribesType and _Maps hand the stored type and table to
 * ParameterCompanionBase, and the ICopyable members copy through the copy constructor.
 */
using System;
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_NeckringOrientation : ParameterCompanionBase, ICopyable<PARCOMPANION_LRR_NeckringOrientation>
    {
        #region Instance Members
        public PARCOMPANION_LRR_NeckringOrientation(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_NeckringOrientation(PARCOMPANION_LRR_NeckringOrientation src) : base(src) { }
        public PARCOMPANION_LRR_NeckringOrientation() : base() { }
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static readonly Type s_describesType;
        public override Type DescribesType { get { return s_describesType; } }
        /// <summary>
        /// As a static constructor, this runs once, before the first instance is made or any static
        /// member is used. The Provider registration therefore does not exist until something has
        /// touched the class.
        /// </summary>
        static PARCOMPANION_LRR_NeckringOrientation()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.LR_NeckringOrientation);
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_LRR_NeckringOrientation));
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            // The display name and description are plain string literals here rather than Str
            // entries.
            s_maps.AddDefaultDisplayName("", "Reported Orientation");
            s_maps.AddDefaultDescription("", "Selects what type of neckring calculation to perform. Neckring Normal is preferred/more reliable.");
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.InitialSetupParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.LR_NeckringOrientation));
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_LRR_NeckringOrientation> Members

        PARCOMPANION_LRR_NeckringOrientation ICopyable<PARCOMPANION_LRR_NeckringOrientation>.getCopy()
        {
            return new PARCOMPANION_LRR_NeckringOrientation(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_NeckringOrientation>)this).getCopy();
        }

        #endregion
    }
}
