/*
 * Groups six calibration parameter objects under one PARGroup. The group is serialized only when
 * contained by a PARGroup or an inspection, and it is inheritable through inspection containment.
 */
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;



using static RemoteClassLib.InspectionUpdateCommands;

using InspectionManagerLib;

namespace ParameterLibrary
{
    ////////////////////////////////////////////////////////////////////////////////
    [ContainmentInheritableAttribute( typeof(InspectionBase))]
    [PSerializableIfContainedBy( typeof(PARGroup), typeof(InspectionBase))]
    public class PARGROUP_Calibration :PARGroup
    {
        /// <summary>
        /// Each property holds a separate parameter object, and this class adds no logic of its
        /// own.
        /// </summary>
        public PAR_CalibrationMode _CalibrationMode { get; set; }
        public PAR_CalibrationUnits _CalibrationUnits { get; set; }
        public PAR_CalibrationConversion _CalibrationConversion { get; set; }
        public PAR_CalibrateScale _CalibrateScale { get; set; }
        public PAR_SaveCalibrateScale _SaveCalibrateScale { get; set; }
        public PAR_CalibrationSize _CalibrationSize { get; set; }

    }
}
