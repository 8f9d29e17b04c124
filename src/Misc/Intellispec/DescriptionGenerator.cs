/*
 * Builds one localized message for each AvailableDescriptions value once, in the private
 * constructor that the static s_instance initializer runs, and serves them through the shared
 * _Instance. The constructor adds every entry first and only then checks the enum for gaps, so an
 * enum value added without a matching Add makes construction throw on first use of the type.
 */
using System;
using System.Collections.Generic;
using Misc.Exceptions;
using Selmerix.Localization;
using Misc.Intellispec;

namespace Misc.Intellispec {
	class DescriptionGenerator {

		/// <summary>
		/// Filled only in the constructor and never changed afterward; Add throws on a duplicate
		/// key, so each value can be added only once.
		/// </summary>
		private readonly Dictionary<AvailableDescriptions, IMsg> m_descriptions = new Dictionary<AvailableDescriptions, IMsg>();

		private DescriptionGenerator() {
			m_descriptions.Add( AvailableDescriptions.E_CI_METRIC_eTotalArea,
								GetDescription_E_CI_METRIC_eTotalArea() );
			m_descriptions.Add( AvailableDescriptions.E_CI_METRIC_eTotalWidth,
								GetDescription_E_CI_METRIC_eTotalWidth() );
			m_descriptions.Add( AvailableDescriptions.E_CI_SAMPLING_MODE_eConcavitySampling,
								GetDescription_E_CI_SAMPLING_MODE_eConcavitySampling() );
			m_descriptions.Add( AvailableDescriptions.E_CI_SAMPLING_MODE_eIntegrationSampling,
								GetDescription_E_CI_SAMPLING_MODE_eIntegrationSampling() );

			// Every enum value must have an entry. Because this runs inside the static
			// initializer, callers see the PostConditionFailed wrapped in a
			// TypeInitializationException.
			foreach( AvailableDescriptions a in Enum.GetValues( typeof( AvailableDescriptions ) ) ) {
				if( !m_descriptions.ContainsKey( a ) ) {
					throw new PostConditionFailed( "Missing description for: " + a );
				}
			}
		}

		#region Methods to Generate Descriptions
		private IMsg GetDescription_E_CI_METRIC_eTotalArea() {
			return Msg.S( Str.Determines_the_area_over_all_defects_features_within_a_segment_.Dflt );
		}

		private IMsg GetDescription_E_CI_METRIC_eTotalWidth() {
			return Msg.S( Str.Determines_the_width_measured_along_the_R0_minus_direction_over_all_defects_features_within_a_segment_.ignores_overlap_along_the_R0_minus_direction_.Dflt, Msg.Symbol( Str.DIRECTION_S_.Dflt ) );
		}

		private IMsg GetDescription_E_CI_SAMPLING_MODE_eConcavitySampling() {
			return Msg.S( Str.Suppresses_grayshades_that_may_differ_from_the_background_but_don_t_vary_along_the_R0_minus_direction_.such_as_thin_lines_along_that_direction_.Dflt, Msg.Symbol( Str.DIRECTION_F_.Dflt ) );
		}

		private IMsg GetDescription_E_CI_SAMPLING_MODE_eIntegrationSampling() {
			return Msg.S( Str.Performs_no_additional_processing_along_the_R0_minus_direction_.Dflt, Msg.Symbol( Str.DIRECTION_F_.Dflt ) );
		}
		#endregion

		public static DescriptionGenerator _Instance { get { return s_instance; } }

		public IMsg GetDescription( AvailableDescriptions whichDescription ) {
			// Returns null for a value with no entry, which the constructor's check rules out for
			// every value the enum defines.
			if( m_descriptions.ContainsKey( whichDescription ) ) {
				return m_descriptions[whichDescription];
			}
			return null;
		}

		private static readonly DescriptionGenerator s_instance = new DescriptionGenerator();
	}
}
