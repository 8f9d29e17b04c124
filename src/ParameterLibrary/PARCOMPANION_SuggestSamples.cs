/*
 * Describes a button-type parameter built on Companion_SimpleValue<ButtonProperty>. Its static
 * constructor registers a display name and a help text that names the angular and radial sample
 * parameters. It also sets a show rule and a refresh-on-modify flag, then inverts the
 * reference-name map. Instances carry no state; copies come from the copy constructor.
 */
using Misc;
using Misc.Math;
using System;
using ParameterLib;
using PropertyGridDescriptionCompanion;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ChromaPulseLib;
using Selmerix.Localization;



namespace ParameterLibrary
{
    public class PARCOMPANION_SuggestSamples
                : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable< PARCOMPANION_SuggestSamples >
    {
        private const string s_name_INSTANCE = "";
        #region static maps
        /// <summary>
        /// One map set per class, shared by all instances and filled only in the static
        /// constructor.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps
            = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        #endregion

        public PARCOMPANION_SuggestSamples(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_SuggestSamples(PARCOMPANION_SuggestSamples src)
            : base(src)
        {
        }

        public PARCOMPANION_SuggestSamples()
        {
        }
        /// <summary>
        /// Static constructor -- populate the default maps
        /// </summary>
        static PARCOMPANION_SuggestSamples()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName(""
                , Str.Suggest_Samples.Count);
            // The two arguments are the same localized strings that the AngularSamples and
            // RadialSamples companions register as display names. Changing either label therefore
            // changes this help text as well.
            s_maps.AddDefaultDescription(""
                , Msg.S(Str.Sets_R0_and_R1_to_suggested_values_depending_on_the_current_context_such_as_the_settings_of_the_region_.this_inspection_is_attached_to_.Dflt
                    , Msg.F(Str.Angular_Samples.Dflt), Msg.F(Str.Radial_Samples.Dflt)));
            s_maps.defaultVisibilityRuleFromName[""] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

                // required to ensure that Hide Rules are executed after the property is modified
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            
            // Copies the forward entries into the reverse map. This must stay after the last
            // forward addition.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }

        }


        PARCOMPANION_SuggestSamples
            Misc.Copying.ICopyable< PARCOMPANION_SuggestSamples >.getCopy()
        {
            return new PARCOMPANION_SuggestSamples(this);
        }
        /// <summary>
        /// The untyped copy delegates to the typed one.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_SuggestSamples>)this).getCopy();
        }

    }

}
