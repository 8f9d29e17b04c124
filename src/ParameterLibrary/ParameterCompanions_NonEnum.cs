/*
 * Two companions describe luminance and chroma deviation limits as tolerance intervals with a
 * nominal value, building on ToleranceIntervalWithNominal2_Companion. Unlike the enum companions,
 * they register no described type with Provider and do not override DescribesType. Each static
 * constructor records the value's own name, description and visibility, then merges in the base
 * companion's maps and overrides one inherited rule so that the nominal value starts hidden. The
 * reverse name map is built last, from everything that was merged in.
 */
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_DeltaE_LumaLimit : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_DeltaE_LumaLimit>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// This field hides the base class's static s_maps, which is why the static constructor
        /// names the base maps explicitly through the base type.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Base-class logic reads metadata through this override, so it gets the merged per-class
        /// maps instead of the base ones.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_DeltaE_LumaLimit(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_DeltaE_LumaLimit(PARCOMPANION_DeltaE_LumaLimit src)
            : base(src)
        {
        }
        public PARCOMPANION_DeltaE_LumaLimit()
        {
        }
        static PARCOMPANION_DeltaE_LumaLimit()
        {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Luminance_Deviation_Limits.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Luminance_L_in_CIE_L_a_b_or_L_C_h_color_spaces_is_a_measure_of_lightness_Set_the_lower_limit_to_fail_.when_the_color_is_too_dark_the_upper_limit_to_fail_when_the_color_is_too_light_compared_to_the_learned_sample_.Dflt);

            DisplayableParameter.ShowStates ssDefault = DisplayableParameter.ShowStates.ShowParameter;
            // This holds HideParameter and is applied below only to the inherited Nominal entry.
            DisplayableParameter.ShowStates ssDeltaEOnly = DisplayableParameter.ShowStates.HideParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ssDefault);
            // The merge must come before the Nominal override, because assigning through the
            // indexer afterwards replaces whatever visibility rule the base maps supplied for that
            // key.
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);
            // s_name_Nominal is inherited from the base companion, and its visibility is the only
            // inherited setting this class changes.
            s_maps.defaultVisibilityRuleFromName[s_name_Nominal] = ssDeltaEOnly;


            // This loop runs after AddFromBase, so the reverse entries also cover the reference
            // names merged in from the base maps, not just INSTANCE.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        /// <summary>
        /// The copy is made through the copy constructor, which passes the source to the base copy
        /// constructor.
        /// </summary>
        PARCOMPANION_DeltaE_LumaLimit ICopyable<PARCOMPANION_DeltaE_LumaLimit>.getCopy()
        {
            return new PARCOMPANION_DeltaE_LumaLimit(this);
        }

        /// <summary>
        /// The untyped copy forwards to the typed one, so both interfaces yield the same result.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION_DeltaE_LumaLimit>).getCopy();
        }

    }


    /// <summary>
    /// This class is built the same way as the luminance companion above and differs only in its
    /// display name and description.
    /// </summary>
    public class PARCOMPANION_Chroma_LumaLimit : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_Chroma_LumaLimit>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_Chroma_LumaLimit(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_Chroma_LumaLimit(PARCOMPANION_Chroma_LumaLimit src)
            : base(src)
        {
        }
        public PARCOMPANION_Chroma_LumaLimit()
        {
        }
        static PARCOMPANION_Chroma_LumaLimit()
        {

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Chroma_Deviation_Limits.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Chroma_Chrominance_C_in_the_CIE_L_C_h_color_space_is_a_measure_of_saturation_Set_the_lower_limit_to_fail_.when_the_color_is_much_less_saturated_than_the_learned_sample_the_upper_limit_to_fail_when_it_s_much_.more_saturated_.Dflt);

            DisplayableParameter.ShowStates ssDefault = DisplayableParameter.ShowStates.ShowParameter;
            DisplayableParameter.ShowStates ssDeltaEOnly = DisplayableParameter.ShowStates.HideParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ssDefault);
            s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);
            s_maps.defaultVisibilityRuleFromName[s_name_Nominal] = ssDeltaEOnly;


            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        PARCOMPANION_Chroma_LumaLimit ICopyable<PARCOMPANION_Chroma_LumaLimit>.getCopy()
        {
            return new PARCOMPANION_Chroma_LumaLimit(this);
        }

        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION_Chroma_LumaLimit>).getCopy();
        }

    }
}
