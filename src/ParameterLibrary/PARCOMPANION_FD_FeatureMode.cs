/*
 * Describes the single property of type FD_FeatureMode for parameter display. The static
 * constructor fills one shared set of maps with its reference name, display text, description,
 * visibility rule and enum defaults, and registers this class with the provider as the companion
 * for that type. Every instance returns those shared maps through _Maps, and copies are made
 * through the copy constructor.
 */
using System;
using System.Collections.Generic;
using ParameterLib;
using PSerialization.Attributes;
using Misc.Reflection;
using System.Windows.Forms;
using Misc.Copying;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_FD_FeatureMode : ParameterCompanionBase, ICopyable<PARCOMPANION_FD_FeatureMode>
    {

        /// <summary>
        /// The empty key stands for the described value as a whole. It is the only entry and is
        /// mapped to the reference name INSTANCE.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return PARCOMPANION_FD_FeatureMode.s_maps; }
        }

        private static readonly Type s_describesType;
        public override Type DescribesType { get { return PARCOMPANION_FD_FeatureMode.s_describesType; } }

        public PARCOMPANION_FD_FeatureMode(Misc.Reflection.PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        { }

        public PARCOMPANION_FD_FeatureMode(PARCOMPANION_FD_FeatureMode src)
            : base(src) { }

        public PARCOMPANION_FD_FeatureMode()
        { }

        static PARCOMPANION_FD_FeatureMode()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            PARCOMPANION_FD_FeatureMode.s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.FD_FeatureMode);
            // Registration happens only when this static constructor runs, which is on the first
            // use of this class.
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FD_FeatureMode));

            PARCOMPANION_FD_FeatureMode.s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            PARCOMPANION_FD_FeatureMode.s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Feature Method");
            PARCOMPANION_FD_FeatureMode.s_maps.AddDefaultDescription(s_name_INSTANCE, "`Select whether to use all data of any size or to use qualified features only.");
            PARCOMPANION_FD_FeatureMode.s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            PARCOMPANION_FD_FeatureMode.s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Enum defaults come from the same enum type that is registered above.
            PARCOMPANION_FD_FeatureMode.s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.FD_FeatureMode));

            // Builds the reverse lookup from the forward map, so it must stay after every forward
            // Add; a reference name added later would have no reverse entry.
            foreach(KeyValuePair<string, string> entry in PARCOMPANION_FD_FeatureMode.s_maps.referenceNameFromPropertyName)
            {
                PARCOMPANION_FD_FeatureMode.s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
            }
        }

        PARCOMPANION_FD_FeatureMode ICopyable<PARCOMPANION_FD_FeatureMode>.getCopy()
        {
            return new PARCOMPANION_FD_FeatureMode(this);
        }

        #region ICopyable Members

        /// <summary>
        /// The non-generic copy forwards to the generic one, so both paths produce the same kind of
        /// copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FD_FeatureMode>)this).getCopy();
        }

        #endregion
    }
}
