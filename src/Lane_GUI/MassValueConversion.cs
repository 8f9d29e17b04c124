/*
 * Converts a mass sensor's raw NT reading through the lane configuration's calibration and scaling
 * stages, chosen by the sensor's processed state. GetProcessedState works out that state. If the
 * scaling flag has not been set yet, it first loads it from the sensor's scaling file.
 * ProcessNTvalue then applies the matching conversions in order, calibration before scaling.
 */
using GUIElementsLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.File;
using Selmerix.Localization;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
	public class MassValueConversion
	{
		/// <summary>
		/// A calibrated or scaled sensor's reading is calibrated first, and a scaled sensor's is then
		/// scaled; an NT sensor returns the input unchanged.
		/// </summary>
		public double ProcessNTvalue(double ntValue, int sensorIndex)
		{
			string calibrationReport="";
			double convertedValue=ntValue;
			// The state is checked once per stage, so a Scaled sensor passes through both
			// conversions. Text written into calibrationReport is not returned to the caller.
			if(GetProcessedState(sensorIndex) != sensorProcessedState.NT)
			{
				convertedValue = LaneConfiguration.Instance().SensorConfiguration[sensorIndex].massSensorCalibration.convertNTtoCalibrated(ntValue, ref calibrationReport);
			}
			if(GetProcessedState(sensorIndex) == sensorProcessedState.Scaled)
			{
				convertedValue = LaneConfiguration.Instance().SensorConfiguration[sensorIndex].massSensorScaling.convertCalibratedToScaled(convertedValue, ref calibrationReport);
			}
			return convertedValue;
		}
		public sensorProcessedState GetProcessedState(int sensorIndex)
		{
			sensorProcessedState retState = sensorProcessedState.NT;
			// The scaling file is only consulted while _scaledSet is false.
			if(!LaneConfiguration.Instance().SensorConfiguration[sensorIndex].massSensorScaling._scaledSet)
			{
				MassScalingPersistence msp = new MassScalingPersistence();
				string fileSpec = msp.buildScalingFilespec(sensorIndex);
				LaneConfiguration.Instance().SensorConfiguration[sensorIndex].massSensorScaling.massSensorIsScaled(fileSpec);
			}
			// Scaled takes precedence over Calibrated, and a sensor with neither flag stays NT.
			if(LaneConfiguration.Instance().SensorConfiguration[sensorIndex].massSensorScaling._scaled)
			{
				retState = sensorProcessedState.Scaled;
			}
			else if(LaneConfiguration.Instance().SensorConfiguration[sensorIndex].massSensorCalibration._calibrated)
			{
				retState = sensorProcessedState.Calibrated;
			}
			return retState;
		}
		public enum sensorProcessedState
		{
			NT,
			Calibrated,
			Scaled,
		}
	}
}
