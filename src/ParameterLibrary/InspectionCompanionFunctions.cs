/*
 * Describes individual inspection parameters to the property-description layer. Each class is a
 * companion that supplies, for one parameter, a localized display name, a localized description, a
 * default visibility rule, and a mapping between its property name and the reference name
 * INSTANCE. Each class builds a private static CompanionBase.Maps once in its static constructor
 * and returns it through the _Maps override, so logic inherited from the base classes reads
 * per-parameter tables. Companions for limited numbers, ranges and retro-spec limits also merge
 * the static maps of their base companion. The centre-technique companion registers itself with
 * Provider as the describer of CenterOfMassTechnique and adds that enum's defaults, and every
 * class is duplicated through explicit ICopyable implementations that call its copy constructor.
 */
using System;
using System.Collections.Generic;

using Selmerix.Localization;

using Misc;
using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using InspectionManagerLib.Limits;
using static RemoteClassLib.InspectionUpdateCommands;
using PopupDialogLib;
using LimitsLib;
using GUIElementsLib;


namespace ParameterLibrary
{
	//Companion for 'Show Seed' property under Seeds->Template parameter set.
	//If this companion is used for other Parameter get/set do not touch the seed content or dispose of it, it is pass through only.
    public class PARCOMPANION_TemplateViewSeed : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_TemplateViewSeed>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Each companion keeps its own static Maps and returns it here. Code inherited from the
        /// base class therefore reads the names, descriptions and visibility rules of this
        /// parameter rather than a table shared with sibling classes.
        /// </summary>
        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_TemplateViewSeed.s_maps;
			}
		}

		/// <summary>
		/// Binds the companion to a live property; prop and isRoot go unchanged to
		/// Companion_SimpleValue&lt;ButtonProperty&gt;, so this class adds no state of its own.
		/// </summary>
		public PARCOMPANION_TemplateViewSeed(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        /// <summary>
        /// Copy constructor used by getCopy below; it only chains to the base copy constructor
        /// because this class declares no instance fields.
        /// </summary>
        public PARCOMPANION_TemplateViewSeed(PARCOMPANION_TemplateViewSeed src)
            : base(src)
        {
        }

		/// <summary>
		/// Parameterless constructor; it chains implicitly to the base parameterless constructor
		/// and binds no property.
		/// </summary>
		public PARCOMPANION_TemplateViewSeed()
		{
		}

		/// <summary>
		/// Runs once, before the first instance is created or any static member is used, and fills
		/// s_maps in a fixed order: the forward name mapping first, then display name, description
		/// and visibility entries keyed by the same s_name_INSTANCE, and the reverse table last. If
		/// any call here throws, the runtime reports it as a TypeInitializationException and the
		/// class stays unusable for the rest of the process.
		/// </summary>
		static PARCOMPANION_TemplateViewSeed()
		{
			// s_maps is static readonly, so this constructor is the only place it can be assigned,
			// and all instances share the one table built here.
			s_maps = new CompanionBase.Maps();
			// Maps the property name to the reference name INSTANCE. The reverse lookup at the end
			// of this constructor is derived from this collection, so each forward entry must
			// exist before that loop runs or it will be missing from the reverse table.
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.View_Seed.TemplateRegistration);
			//Description:
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Displays_the_seed_image_.TemplateRegistration);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
			// Records ShowParameter as the default rule for this name; it is looked up by the same
			// key used for the display name and description.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);//Hide Seed Registration Box if she has no seed.

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit interface implementation, so the typed copy is reachable only through an
        /// ICopyable&lt;PARCOMPANION_TemplateViewSeed&gt; reference and not as a public method on
        /// the class.
        /// </summary>
        PARCOMPANION_TemplateViewSeed ICopyable<PARCOMPANION_TemplateViewSeed>.getCopy()
        {
            return new PARCOMPANION_TemplateViewSeed(this);
        }
        /// <summary>
        /// Untyped ICopyable entry point; forwarding to the typed getCopy keeps a single copy path,
        /// so both interfaces yield the same kind of object.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TemplateViewSeed>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for a numeric contrast-balance value. Limit-related map entries come from
    /// LimitedNumber_Companion; this class adds only its own name, description and visibility.
    /// </summary>
    public class PARCOMPANION_MM_Balance : LimitedNumber_Companion
        , ICopyable<PARCOMPANION_MM_Balance>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Returns this class's table rather than LimitedNumber_Companion.s_maps, which this class
        /// hides with its own s_maps field of the same name.
        /// </summary>
        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_MM_Balance.s_maps;
			}
		}

		public PARCOMPANION_MM_Balance(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        /// <summary>
        /// Copy constructor chained to LimitedNumber_Companion's copy constructor, which does all
        /// the copying; getCopy relies on it.
        /// </summary>
        public PARCOMPANION_MM_Balance(PARCOMPANION_MM_Balance src)
            : base(src)
        {
        }

		public PARCOMPANION_MM_Balance()
		{
		}

		/// <summary>
		/// Follows the same order as the other companions here. In addition, the description is
		/// built from composed text and the base maps are merged before the reverse lookup is
		/// built.
		/// </summary>
		static PARCOMPANION_MM_Balance()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Balance.Contrast);

			// The description is assembled rather than taken as one string: the first localized
			// message, one space, then the second message wrapped in parentheses, giving text of
			// the form "main sentence (note)".
			HiddenText ht = new HiddenText();
			ht.Add(Msg.S(Str.This_value_reduces_the_contrast_on_the_dimension_that_is_selected_by_R0_allowing_you_to_match_the_level_.of_contrast_on_both_sides_.Dflt, Str.Balance_Side.Contrast), SpacingMsg.Spaces(1), SurroundWith.Parens(Msg.S(Str.Without_balancing_when_the_contrast_difference_is_too_large_the_side_with_the_smallest_contrast_will_.be_dominant_causing_problems_in_analyzing_the_side_with_the_strong_contrast_.Dflt)));
			//Description:
			s_maps.AddDefaultDescription(s_name_INSTANCE, ht);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);


			// Merges the base companion's static maps into this class's table after the
			// instance-specific entries exist. Reading LimitedNumber_Companion.s_maps here makes
			// the runtime initialize that class first, so the base table is complete when copied.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy, built by the copy constructor above.
        /// </summary>
        PARCOMPANION_MM_Balance ICopyable<PARCOMPANION_MM_Balance>.getCopy()
        {
            return new PARCOMPANION_MM_Balance(this);
        }
        /// <summary>
        /// Untyped copy entry point that forwards to the typed getCopy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_MM_Balance>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for the cluster-size range parameter. It inherits range handling from
    /// Range_Companion and merges that class's static maps with its own entries.
    /// </summary>
    public class PARCOMPANION_FReg_FeatureSize : Range_Companion
        , ICopyable<PARCOMPANION_FReg_FeatureSize>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Hands out this class's own s_maps, which hides Range_Companion.s_maps, so lookups see
        /// the merged table built below.
        /// </summary>
        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_FReg_FeatureSize.s_maps;
			}
		}

		public PARCOMPANION_FReg_FeatureSize(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_FReg_FeatureSize(PARCOMPANION_FReg_FeatureSize src)
            : base(src)
        {
        }

		public PARCOMPANION_FReg_FeatureSize()
		{
		}

		/// <summary>
		/// Builds the forward mapping, display name, description and visibility first, then merges
		/// Range_Companion's maps. The reverse table comes last so that it reflects every forward
		/// entry present at that point.
		/// </summary>
		static PARCOMPANION_FReg_FeatureSize()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Cluster_Size.FeaturePixelCluster);
			//Description:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_range_of_sizes_for_individual_clusters_Groups_of_connected_pixels_that_are_outside_this_range_are_.not_considered_to_be_clusters_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);


			// Copies the range companion's static entries into this table. Because it runs before
			// the reverse-lookup loop, any forward names it brings in also get reverse entries.
			s_maps.AddFromBase(Range_Companion.s_maps);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy through the copy constructor, which defers to Range_Companion.
        /// </summary>
        PARCOMPANION_FReg_FeatureSize ICopyable<PARCOMPANION_FReg_FeatureSize>.getCopy()
        {
            return new PARCOMPANION_FReg_FeatureSize(this);
        }
        /// <summary>
        /// Untyped entry point forwarding to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FReg_FeatureSize>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for the vector-spacing number, built like the contrast-balance companion: its own
    /// name, description and visibility, plus the LimitedNumber_Companion maps.
    /// </summary>
    public class PARCOMPANION_FH_VectorSpacing : LimitedNumber_Companion
        , ICopyable<PARCOMPANION_FH_VectorSpacing>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_FH_VectorSpacing.s_maps;
			}
		}

		public PARCOMPANION_FH_VectorSpacing(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_FH_VectorSpacing(PARCOMPANION_FH_VectorSpacing src)
            : base(src)
        {
        }

		public PARCOMPANION_FH_VectorSpacing()
		{
		}

		/// <summary>
		/// Static setup runs once per class. The display name and description are registered under
		/// s_name_INSTANCE before the base maps are merged.
		/// </summary>
		static PARCOMPANION_FH_VectorSpacing()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Vector_Spacing.Dflt);
			//Description:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_distance_between_search_vectors_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);


			// Merge happens after this class's entries and before the reverse table. Moving it
			// after the loop would leave any names it adds without reverse entries.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_FH_VectorSpacing ICopyable<PARCOMPANION_FH_VectorSpacing>.getCopy()
        {
            return new PARCOMPANION_FH_VectorSpacing(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FH_VectorSpacing>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for a boolean switch. Companion_SimpleValue&lt;bool&gt; holds the value, and no
    /// base maps are merged, so this table holds only the entries added here.
    /// </summary>
    public class PARCOMPANION_FH_ShowMeasures : Companion_SimpleValue<bool>
        , ICopyable<PARCOMPANION_FH_ShowMeasures>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_FH_ShowMeasures.s_maps;
			}
		}

		public PARCOMPANION_FH_ShowMeasures(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_FH_ShowMeasures(PARCOMPANION_FH_ShowMeasures src)
            : base(src)
        {
        }

		public PARCOMPANION_FH_ShowMeasures()
		{
		}

		/// <summary>
		/// Only the single INSTANCE entry is registered, together with a visibility-refresh
		/// request; there is no AddFromBase call.
		/// </summary>
		static PARCOMPANION_FH_ShowMeasures()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Fill_Height.FillHeight);
			//Description:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Show_the_location_of_the_reference_and_fill_height_level_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);//May need to hide/show step result box.

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_FH_ShowMeasures ICopyable<PARCOMPANION_FH_ShowMeasures>.getCopy()
        {
            return new PARCOMPANION_FH_ShowMeasures(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FH_ShowMeasures>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for the centre-of-mass technique enum. It derives directly from
    /// ParameterCompanionBase and, unlike the others here, overrides DescribesType and registers
    /// itself with Provider.
    /// </summary>
    public class PARCOMPANION_COM_CenterTechnique
        : ParameterCompanionBase
        , ICopyable<PARCOMPANION_COM_CenterTechnique>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Holds typeof(CenterOfMassTechnique); it is set once in the static constructor and
        /// returned by DescribesType.
        /// </summary>
        private static readonly Type s_describesType;


        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_COM_CenterTechnique.s_maps;
			}
		}


        /// <summary>
        /// Reports which value type this companion describes; it reads the static field, so it is
        /// valid only after the static constructor has run, which the runtime guarantees before any
        /// instance exists.
        /// </summary>
        public override Type DescribesType
        {
            get
            {
                return PARCOMPANION_COM_CenterTechnique.s_describesType;
            }
        }

        public PARCOMPANION_COM_CenterTechnique(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_COM_CenterTechnique(PARCOMPANION_COM_CenterTechnique src)
            :base(src)
        {
        }

		public PARCOMPANION_COM_CenterTechnique()
		{
		}

		/// <summary>
		/// The Provider registration lives in this static constructor, so it happens only once the
		/// class is first touched. A lookup through Provider for CenterOfMassTechnique made before
		/// then would not see this companion.
		/// </summary>
		static PARCOMPANION_COM_CenterTechnique()
		{
			s_maps = new CompanionBase.Maps();

            // The type is stored before registration so that the same Type object is both
            // registered and later returned by DescribesType.
            s_describesType = typeof(CenterOfMassTechnique);
            // Links the enum type to this companion class in Provider. It runs exactly once per
            // process because static constructors run once.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_COM_CenterTechnique));

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Center_Technique.Dflt);
			//Description:
            s_maps.AddDefaultDescription(s_name_INSTANCE, "");
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);
			// Changing the technique asks for a visibility refresh; it carries no inline reason,
			// unlike the refresh requests on the seed and fill-height companions.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Fills enum-related defaults for CenterOfMassTechnique under the same key, after the
            // visibility entries and before the reverse lookup is built.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(CenterOfMassTechnique));


			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor, which defers to ParameterCompanionBase.
        /// </summary>
        PARCOMPANION_COM_CenterTechnique ICopyable<PARCOMPANION_COM_CenterTechnique>.getCopy()
        {
            return new PARCOMPANION_COM_CenterTechnique(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_COM_CenterTechnique>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for the Delta E limit. It inherits from LimitedNumberWithRetroSpec_Companion and
    /// merges that class's maps, unlike the plain LimitedNumber_Companion used by the
    /// contrast-balance and vector-spacing companions.
    /// </summary>
    public class PARCOMPANION_DeltaE_DeltaELimit : LimitedNumberWithRetroSpec_Companion
        , ICopyable<PARCOMPANION_DeltaE_DeltaELimit>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_DeltaE_DeltaELimit.s_maps;
			}
		}

        public PARCOMPANION_DeltaE_DeltaELimit(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_DeltaE_DeltaELimit(PARCOMPANION_DeltaE_DeltaELimit src)
            : base(src)
        {
        }

        public PARCOMPANION_DeltaE_DeltaELimit()
		{
		}

		/// <summary>
		/// Registers the name, the long localized description and the visibility, then merges the
		/// retro-spec base maps, and builds the reverse lookup last.
		/// </summary>
		static PARCOMPANION_DeltaE_DeltaELimit()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Delta_E_Limit.Dflt);

			//Description:
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.CIE_Delta_E_E_is_a_measure_of_perceived_difference_from_a_given_color_lightness_and_saturation_Delta_.E_values_below_a_certain_value_cannot_be_perceived_as_different_by_the_human_eye_Set_the_lower_limit_.to_fail_the_inspection_when_Delta_E_for_any_bin_in_the_learned_histogram_is_above_this_threshold_i_e_.when_the_difference_in_appearance_from_the_learned_good_parts_becomes_noticable_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);

            // Pulls in the retro-spec base entries. Reading
            // LimitedNumberWithRetroSpec_Companion.s_maps triggers that class's initialization if
            // it has not run yet.
            s_maps.AddFromBase(LimitedNumberWithRetroSpec_Companion.s_maps);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_DeltaE_DeltaELimit ICopyable<PARCOMPANION_DeltaE_DeltaELimit>.getCopy()
        {
            return new PARCOMPANION_DeltaE_DeltaELimit(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DeltaE_DeltaELimit>)this).getCopy();
        }
    }
    /// <summary>
    /// Companion for the hue-deviation limit, set up the same way as the Delta E limit, with the
    /// same retro-spec base.
    /// </summary>
    public class PARCOMPANION_DeltaE_HueLimit : LimitedNumberWithRetroSpec_Companion
        , ICopyable<PARCOMPANION_DeltaE_HueLimit>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_DeltaE_HueLimit.s_maps;
			}
		}

        public PARCOMPANION_DeltaE_HueLimit(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_DeltaE_HueLimit(PARCOMPANION_DeltaE_HueLimit src)
            : base(src)
        {
        }

        public PARCOMPANION_DeltaE_HueLimit()
        {
        }

		static PARCOMPANION_DeltaE_HueLimit()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Hue_Deviation_Limit.Dflt);

			//Description:
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Hue_h_in_the_CIE_L_C_h_color_space_identifies_a_particular_color_such_as_red_or_violet_or_in_between_.Set_the_limit_to_fail_when_the_average_color_in_a_histogram_bin_differs_perceptibly_from_the_learned_sample_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);

            // Merges the retro-spec base maps after this class's own entries and before the
            // reverse table.
            s_maps.AddFromBase(LimitedNumberWithRetroSpec_Companion.s_maps);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_DeltaE_HueLimit ICopyable<PARCOMPANION_DeltaE_HueLimit>.getCopy()
        {
            return new PARCOMPANION_DeltaE_HueLimit(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DeltaE_HueLimit>)this).getCopy();
        }
    }
    /// <summary>
    /// Boolean switch for the Delta E check. It holds a simple bool value and does not merge any
    /// base maps.
    /// </summary>
    public class PARCOMPANION_DeltaE_DeltaEEnabled : Companion_SimpleValue<bool>
        , ICopyable<PARCOMPANION_DeltaE_DeltaEEnabled>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_DeltaE_DeltaEEnabled.s_maps;
			}
		}

        public PARCOMPANION_DeltaE_DeltaEEnabled(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_DeltaE_DeltaEEnabled(PARCOMPANION_DeltaE_DeltaEEnabled src)
            : base(src)
        {
        }

        public PARCOMPANION_DeltaE_DeltaEEnabled()
        {
        }

		static PARCOMPANION_DeltaE_DeltaEEnabled()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Delta_E.CIE);

			//Description:
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_enables_the_Delta_E_color_check_testing_for_differences_in_color_saturation_and_lightness_from_the_.learned_sample_that_just_exceed_human_perception_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);
            // Marks this switch so that modifying it asks for a visibility refresh; the same is
            // done for the luminance, chroma and hue switches below.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_DeltaE_DeltaEEnabled ICopyable<PARCOMPANION_DeltaE_DeltaEEnabled>.getCopy()
        {
            return new PARCOMPANION_DeltaE_DeltaEEnabled(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DeltaE_DeltaEEnabled>)this).getCopy();
        }
    }
    /// <summary>
    /// Boolean switch for the luminance check, built with the same steps as the Delta E switch.
    /// </summary>
    public class PARCOMPANION_DeltaE_LumaEnabled : Companion_SimpleValue<bool>
        , ICopyable<PARCOMPANION_DeltaE_LumaEnabled>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_DeltaE_LumaEnabled.s_maps;
			}
		}

        public PARCOMPANION_DeltaE_LumaEnabled(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_DeltaE_LumaEnabled(PARCOMPANION_DeltaE_LumaEnabled src)
            : base(src)
        {
        }

        public PARCOMPANION_DeltaE_LumaEnabled()
        {
        }

		static PARCOMPANION_DeltaE_LumaEnabled()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Luminance.CIE);

			//Description:
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_enables_the_Luminance_check_L_in_the_CIE_L_a_b_or_L_C_h_color_spaces_testing_if_any_color_is_much_.darker_or_lighter_than_for_the_learned_sample_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);
            // Toggling luminance requests a visibility refresh, as the other colour-check switches
            // do.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_DeltaE_LumaEnabled ICopyable<PARCOMPANION_DeltaE_LumaEnabled>.getCopy()
        {
            return new PARCOMPANION_DeltaE_LumaEnabled(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DeltaE_LumaEnabled>)this).getCopy();
        }
    }
    /// <summary>
    /// Boolean switch for the chroma check, built with the same steps as the Delta E switch.
    /// </summary>
    public class PARCOMPANION_DeltaE_ChromaEnabled : Companion_SimpleValue<bool>
        , ICopyable<PARCOMPANION_DeltaE_ChromaEnabled>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_DeltaE_ChromaEnabled.s_maps;
			}
		}

        public PARCOMPANION_DeltaE_ChromaEnabled(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_DeltaE_ChromaEnabled(PARCOMPANION_DeltaE_ChromaEnabled src)
            : base(src)
        {
        }

        public PARCOMPANION_DeltaE_ChromaEnabled()
        {
        }

		static PARCOMPANION_DeltaE_ChromaEnabled()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Chroma.CIE);

			//Description:
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_enables_the_Chroma_color_check_C_in_the_CIE_L_C_h_color_space_testing_if_any_color_is_much_more_.or_much_less_saturated_than_for_the_learned_sample_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);
            // Toggling chroma requests a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_DeltaE_ChromaEnabled ICopyable<PARCOMPANION_DeltaE_ChromaEnabled>.getCopy()
        {
            return new PARCOMPANION_DeltaE_ChromaEnabled(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DeltaE_ChromaEnabled>)this).getCopy();
        }
    }
    /// <summary>
    /// Boolean switch for the hue check, built with the same steps as the Delta E switch.
    /// </summary>
    public class PARCOMPANION_DeltaE_HueEnabled : Companion_SimpleValue<bool>
        , ICopyable<PARCOMPANION_DeltaE_HueEnabled>
    {
        //Member must make these available to Design.cs:
		private const String s_name_INSTANCE = "";//don't change this number without also changing the design PROPDESCRCOMPANION_SETTINGS_ENTRY usage
        //creation of s_maps must come after setting of s_name_INSTANCE:
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_DeltaE_HueEnabled.s_maps;
			}
		}

        public PARCOMPANION_DeltaE_HueEnabled(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
        public PARCOMPANION_DeltaE_HueEnabled(PARCOMPANION_DeltaE_HueEnabled src)
            : base(src)
        {
        }

        public PARCOMPANION_DeltaE_HueEnabled()
        {
        }

		static PARCOMPANION_DeltaE_HueEnabled()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Displayname:
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Hue.CIE);

			//Description:
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_enables_the_Hue_color_check_h_in_the_CIE_L_C_h_color_space_testing_if_the_average_color_in_any_histogram_.bin_differs_perceptibly_in_hue_from_the_learned_sample_.Dflt);
            DisplayableParameter.ShowStates visibilityRule = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visibilityRule);
            // Toggling hue requests a visibility refresh, matching the other colour-check
            // switches.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			//Reverse name lookup table:
			foreach (System.Collections.Generic.KeyValuePair<String, String> kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);


		}

        /// <summary>
        /// Explicit typed copy via the copy constructor.
        /// </summary>
        PARCOMPANION_DeltaE_HueEnabled ICopyable<PARCOMPANION_DeltaE_HueEnabled>.getCopy()
        {
            return new PARCOMPANION_DeltaE_HueEnabled(this);
        }
        /// <summary>
        /// Untyped copy forwards to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DeltaE_HueEnabled>)this).getCopy();
        }
    }
}
