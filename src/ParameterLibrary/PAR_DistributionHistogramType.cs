/*
 * Holds one E_DISTRIBUTION_HISTOGRAM_TYPE value as a parameter. The _HistogramType property reads
 * and writes the base _Value and is what the property grid and serialisation see. ValueEquals
 * compares the two values with plain enum equality.
 */
namespace ParameterLibrary
{
using System;
using System.ComponentModel;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;
using Misc;
using Misc.Attributes;
using Selmerix.Localization;
using InspectionManagerLib;
using PSerialization.Attributes;
using Misc.Diagnostics;
using InspectionManagerLib.Algorithms;
using SmartPropertyGridExtendedLib.Attributes;
using RemoteClassLib;



	/// <summary>
	/// Serialised and inherited only inside a PARGroup contained by an InspectionBase.
	/// </summary>
	[PSerializableIfContainedBy(typeof(PARGroup), new Type[] { typeof(InspectionBase) })]
    [ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionBase) })]
    public class PAR_DistributionHistogramType : PARAtomSimpleValue<PARCOMPANION_DistributionHistogramType, InspectionUpdateCommands.E_DISTRIBUTION_HISTOGRAM_TYPE>
    {
        // Enum equality, so two parameters match when they hold the same histogram type member.
        protected override bool ValueEquals(InspectionUpdateCommands.E_DISTRIBUTION_HISTOGRAM_TYPE rhs) { return _Value == rhs; }


        // Stored as "DistributionHistogramType", whatever the property is called.
        [PSerializable] 
        [PSerializedAs("DistributionHistogramType")]
        [Category("@Inspection Setup")]
        public InspectionUpdateCommands.E_DISTRIBUTION_HISTOGRAM_TYPE _HistogramType
        {
            get { return _Value; }
            set { _Value = value; }
        }




        // New instances default to the generic histogram type.
        public PAR_DistributionHistogramType() { _Value = InspectionUpdateCommands.E_DISTRIBUTION_HISTOGRAM_TYPE.E_DHT_GENERIC; }
        // Does not reset the value to E_DHT_GENERIC; the new instance's value comes from what the
        // base copy constructor takes from src.
        public PAR_DistributionHistogramType(PAR_DistributionHistogramType src) : base(src) {  }
        // Registers the type with PARLibraryElement once, before any instance is made.
        static PAR_DistributionHistogramType() { PARLibraryElement.initStatic(typeof(PAR_DistributionHistogramType)); }


    }

}
