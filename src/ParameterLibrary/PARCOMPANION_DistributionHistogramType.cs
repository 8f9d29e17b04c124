/*
 * Supplies static metadata for the E_DISTRIBUTION_HISTOGRAM_TYPE enum and registers this class
 * with Provider as the companion for that type. The static constructor first records and registers
 * the type. It then adds a display name, a description, a visibility, a refresh flag and enum
 * defaults under the empty property name, and finally reverses the name map.
 */
using Misc.PropertyDescriptionCompanion;
using System;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;

namespace ParameterLibrary {
	public class PARCOMPANION_DistributionHistogramType : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_DistributionHistogramType>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		private static readonly Type s_describesType;
		/// <summary>
		/// This returns the type recorded in the static constructor, so every instance reports the
		/// enum it was registered for.
		/// </summary>
		public override Type DescribesType { get { return s_describesType; } }

		public PARCOMPANION_DistributionHistogramType(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_DistributionHistogramType(PARCOMPANION_DistributionHistogramType src) : base(src) { }

		public PARCOMPANION_DistributionHistogramType() { }

		static PARCOMPANION_DistributionHistogramType() {
			s_maps = new CompanionBase.Maps();

			{	// Register this companion as the default used for a particular type
				s_describesType = typeof(E_DISTRIBUTION_HISTOGRAM_TYPE);
				Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DistributionHistogramType));
			}

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				Str.Histogram_Type.Dflt);

			s_maps.AddDefaultDescription("",
				Str.Specifies_the_type_of_histogram_.Dflt);


			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

			s_maps.requiresVisibilityRefreshOnModified.Add("");

			s_maps.AddEnumDefaults("", typeof(E_DISTRIBUTION_HISTOGRAM_TYPE));


			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}

		}

		/// <summary>
		/// The copy is made through the copy constructor, which hands the source to the base
		/// constructor; this class has no instance state of its own to copy.
		/// </summary>
		PARCOMPANION_DistributionHistogramType Misc.Copying.ICopyable<PARCOMPANION_DistributionHistogramType>.getCopy() { return new PARCOMPANION_DistributionHistogramType(this); }

		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_DistributionHistogramType>)this).getCopy(); }

	}
}
