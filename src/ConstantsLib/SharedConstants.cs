/*
 * Fixed capacity limits for lanes, sensors, cameras, rejecters, servos, lighting boards, groups,
 * system sensors, machine parts and correlation variables, plus millimetre and inch conversion
 * factors.
 */
using System;

namespace ConstantsLib
{
    public class SharedConstants
    {
        //Memories
        public const Int32 MaximumLanes = 8;
        public const Int32 MaximumSensors = 8;
        public const Int32 MaximumCameras = 8;
        public const Int32 MaximumRejecters = 4;
        public const Int32 MaximumServos = 4;
        public const Int32 MaximumLightingControllerBoards = 4;
        public const Int32 MaximumGroups = 16;
        public const Int32 MaximumSystemSensors = 64;
        public const Int32 MaximumMachineParts = 4;
        public const Int32 MaximumCorrelationValues = 1024;  //the number of scratch variables supported

        /// <summary>
        /// The two factors are reciprocals (1 / 25.4 ≈ 0.03937), so 10 mm × 0.03937 ≈ 0.3937 in,
        /// and 0.3937 × 25.4 gives back about 10 mm.
        /// </summary>
        public const double Calibration_MM_2_Inches = 0.03937007874016; //To avoid two different calibrations
        public const double Calibration_Inches_2_MM = 25.4;

        public const Int32 MaxCorrelationLabelChars = 16;
    }
}
