// Added: the scale calibration of a sensor's image (its units, scale and the length measured when it was
// calibrated), which the camera calibration and image analysis screens read and set; no file of the first
// commit declares it. It is kept in the sensor's part of the current part program.
using static RemoteClassLib.InspectionUpdateCommands;

namespace InspectionManagerLib
{
	public partial class InspectionManager
	{
		/// <summary>
		/// The calibration of sensorID in the current part program. Without one (no program, or a
		/// sensor it lacks), useDefaults gives pixels at scale 1; otherwise that throws.
		/// </summary>
		public void GetSensorCalibration(out CalibrationUnits units, out double scale, out double measuredDistance, SensorID sensorID, bool useDefaults)
		{
			SensorPartProgram spp = GetSensorPart(sensorID);
			if (spp == null && useDefaults)
			{
				units = CalibrationUnits.Pixels;
				scale = 1.0;
				measuredDistance = 0.0;
				return;
			}
			units = spp._CalibrationUnits;
			scale = spp._CalibrationScale;
			measuredDistance = spp._CalibrationMeasuredDistance;
		}

		/// <summary>Sets the calibration of sensorID in the current part program and saves it.</summary>
		public void SetSensorCalibration(CalibrationUnits units, double scale, double measuredDistance, SensorID sensorID)
		{
			SensorPartProgram spp = GetSensorPart(sensorID);
			spp._CalibrationUnits = units;
			spp._CalibrationScale = scale;
			spp._CalibrationMeasuredDistance = measuredDistance;
			SaveCurrentPart();
		}
	}
}
