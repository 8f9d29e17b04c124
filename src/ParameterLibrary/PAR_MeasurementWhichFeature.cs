/*
 * Holds which feature a measurement uses, as an E_CI_CIRC_MEASURE value kept in the simple-value
 * base and serialized as MeasurementWhichFeature. Its attributes tie serialization and inheritance
 * to measurement algorithms.
 */
using System.ComponentModel;
using Misc.Attributes;
using Misc.Text;
using PSerialization.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof (PARGroup), typeof (InspectionManagerLib.Algorithms.MeasurementAlgorithmBase))]
    [ContainmentInheritable(typeof (InspectionManagerLib.Algorithms.MeasurementAlgorithmBase))]
    public class PAR_MeasurementWhichFeature : PARAtomSimpleValue<PARCOMPANION_MeasurementWhichFeature, E_CI_CIRC_MEASURE>
    {
        override protected bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.E_CI_CIRC_MEASURE rhs)
        {
            return this._Value == rhs;
        }

        [PSerializedAs("MeasurementWhichFeature")]
        [PSerializable]
        [Category("@Inspection Setup")]
        public E_CI_CIRC_MEASURE _MeasurementWhichFeature
        {
            get { return _Value; }
            set { this._Value = value; }
        }

        public PAR_MeasurementWhichFeature()
        {
            // Only the parameterless constructor sets this default; the copy constructor sets
            // nothing itself and leaves the value to the base constructor.
            this._Value = E_CI_CIRC_MEASURE.Outer_Upper_Radius;
        }

        public PAR_MeasurementWhichFeature(PAR_MeasurementWhichFeature src) : base(src)
        {
        }


        static PAR_MeasurementWhichFeature()
        {
            // Runs once per type, registering it with the parameter library before first use.
            PARLibraryElement.initStatic(typeof (PAR_MeasurementWhichFeature));
        }
    }
}
