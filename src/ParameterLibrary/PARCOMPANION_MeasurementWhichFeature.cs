/*
 * A companion that describes properties of the enum type E_CI_CIRC_MEASURE, the choice of which
 * measured dimension calibrates the inspection. Its static constructor registers the class with
 * the companion provider as the describer for that enum. It then fills the shared maps with the
 * "INSTANCE" name, a localized display name and description, an always-show rule, a
 * refresh-on-change flag and the enum's default entries. Finally it mirrors the reference names
 * into the reverse map. DescribesType reports the same enum type that is registered.
 */
using PSerialization.Attributes;
using System;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_MeasurementWhichFeature : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_MeasurementWhichFeature>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        /// <summary>
        /// This single type is used both for registration and as the DescribesType result, so the
        /// two always agree.
        /// </summary>
        private static readonly System.Type s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_CIRC_MEASURE);

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        public override System.Type DescribesType { get { return s_describesType; } }

        public PARCOMPANION_MeasurementWhichFeature(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }        
        public PARCOMPANION_MeasurementWhichFeature(PARCOMPANION_MeasurementWhichFeature src) : base(src) {}
        public PARCOMPANION_MeasurementWhichFeature() { }
        static PARCOMPANION_MeasurementWhichFeature()
        {
            // Registration happens in the static constructor, so the provider only knows this
            // describer once the class has been initialized.
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_MeasurementWhichFeature));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Dimension.Length);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_which_measured_dimension_is_used_to_calibrate_the_inspection_.Dflt);
            ParameterLib.DisplayableParameter.ShowStates visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visRule);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Adds per-member defaults taken from the same enum type that the class describes.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_CIRC_MEASURE));

            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                // Reverse lookup from reference name to property name, built from the entries
                // added above.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        PARCOMPANION_MeasurementWhichFeature Misc.Copying.ICopyable<PARCOMPANION_MeasurementWhichFeature>.getCopy()
        {
            // Returns a fresh instance made by the copy constructor.
            return new PARCOMPANION_MeasurementWhichFeature(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_MeasurementWhichFeature>)this).getCopy();
        }
    }
}
