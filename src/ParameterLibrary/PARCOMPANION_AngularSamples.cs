/*
 * Describes a parameter whose value type is AngularSamples. The static constructor runs once,
 * before the class is first used. It fills one shared Maps instance under a single property key
 * with a display name, a help text, a visibility rule and enum defaults. It also registers this
 * class with Provider as the companion for AngularSamples. Instances hold no fields of their own:
 * code in the base reaches the shared maps through _Maps, and copies go through the CompanionBase
 * copy constructor.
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
    public class PARCOMPANION_AngularSamples
        : ParameterCompanionBase, Misc.Copying.ICopyable< PARCOMPANION_AngularSamples >
    {
        private const string s_name_INSTANCE = "";
        #region static maps
        /// <summary>
        /// Static, so one map set serves all instances. Only the static constructor below writes to
        /// it.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps
            = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        /// <summary>
        /// Gives code working on an instance access to this class's static map set rather than any
        /// other.
        /// </summary>
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        static readonly Type s_describesType = typeof(AngularSamples);
        public override Type    DescribesType { get { return s_describesType; } }
        #endregion

        public PARCOMPANION_AngularSamples(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_AngularSamples(CompanionBase src)
            : base(src)
        {
        }

        public PARCOMPANION_AngularSamples()
        {
        }
        /// <summary>
        /// Static constructor -- populate the default maps
        /// </summary>
        static PARCOMPANION_AngularSamples()
        {
            // Pairs the described type with this companion type. Because a static constructor runs
            // only on first access, the pairing exists only after the class has been touched.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AngularSamples));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(""
                , Str.Angular_Samples.Dflt);
            s_maps.AddDefaultDescription(""
                , Str.Increasing_this_value_increases_orientational_accuracy_at_the_cost_of_speed_The_accuracy_is_given_by_180._degree_divided_by_the_number_of_samples_so_choosing_a_value_of_256_results_in_an_accuracy_of_180_degree_256._eq_0_7_degree_.Dflt);
            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

                // required to ensure that Hide Rules are executed after the property is modified
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Registers enum defaults for the described type under the same key as the name and
            // description.
            s_maps.AddEnumDefaults("",
               typeof(AngularSamples));
            
            // Inverts the forward map into propertyNameFromReferenceName. It must run last,
            // because it copies only the entries present at this moment.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }


        PARCOMPANION_AngularSamples
            Misc.Copying.ICopyable< PARCOMPANION_AngularSamples >.getCopy()
        {
            return new PARCOMPANION_AngularSamples(this);
        }
        /// <summary>
        /// The non-generic copy delegates to the typed getCopy, so both interfaces return the same
        /// kind of new instance.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_AngularSamples>)this).getCopy();
        }

    }

}
