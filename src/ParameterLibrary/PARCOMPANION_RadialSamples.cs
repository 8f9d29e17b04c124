/*
 * Describes a parameter whose value type is RadialSamples. This class follows the same
 * static-constructor pattern as the angular companion. It registers itself with Provider for
 * RadialSamples and fills one shared Maps instance under a single key: name, help text,
 * visibility, refresh-on-modify and enum defaults. It then inverts the reference-name map. Copies
 * are created through the CompanionBase copy constructor, and both getCopy forms end there.
 */
using static RemoteClassLib.InspectionUpdateCommands;
using Misc;
using Misc.Math;
using System;
using ParameterLib;
using PropertyGridDescriptionCompanion;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using RemoteClassLib;
using ChromaPulseLib;
using Selmerix.Localization;



namespace ParameterLibrary
{
    public class PARCOMPANION_RadialSamples
        : ParameterCompanionBase, Misc.Copying.ICopyable< PARCOMPANION_RadialSamples >
    {
        private const string s_name_INSTANCE = "";
        #region static maps
        /// <summary>
        /// One static map set for the class. It is written only in the static constructor.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps
            = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        static readonly Type s_describesType = typeof(RadialSamples);
        public override Type    DescribesType { get { return s_describesType; } }
        #endregion

        public PARCOMPANION_RadialSamples(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_RadialSamples(CompanionBase src)
            : base(src)
        {
        }

        public PARCOMPANION_RadialSamples()
        {
        }
        /// <summary>
        /// Static constructor -- populate the default maps
        /// </summary>
        static PARCOMPANION_RadialSamples()
        {
            // This call happens once, when the class is first accessed. Until then, Provider has
            // no companion recorded for RadialSamples.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_RadialSamples));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(""
                , Str.Radial_Samples.Dflt);
            // The help text is a localized message plus two arguments: the Check Scale name and
            // the number 64. If the template changes, these arguments have to be kept in step with
            // it.
            s_maps.AddDefaultDescription(""
                , Msg.S(Str.Increase_this_value_at_the_cost_of_speed_if_the_image_has_sharp_edges_or_features_This_value_only_affects_.the_calculated_orientation_and_scale_When_R0_is_enabled_you_should_use_values_of_R1_and_up_otherwise_.leave_it_at_R1_.Dflt
                    , Str.Check_Scale.Dflt, 64)
                );
            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

                // required to ensure that Hide Rules are executed after the property is modified
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Enum defaults for RadialSamples go under the same key used for the display name and
            // description.
            s_maps.AddEnumDefaults("",
               typeof(RadialSamples));

            // Builds the reverse lookup from the forward entries. It has to stay after all
            // referenceNameFromPropertyName additions.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }


        PARCOMPANION_RadialSamples
            Misc.Copying.ICopyable< PARCOMPANION_RadialSamples >.getCopy()
        {
            return new PARCOMPANION_RadialSamples(this);
        }
        /// <summary>
        /// Routes the untyped copy through the typed one, so there is a single place that
        /// constructs the copy.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_RadialSamples>)this).getCopy();
        }

    }

}
