/*
 * Reads and writes one sensor's part-present delay in the shared lane configuration, and checks
 * whether a sensor index is in range.
 */
using InspectionManagerLib;
namespace InspectionManagerLib
{
	public static class PartPresentDelayHelper
	{
		public static int GetPPDDelay(int sensorIndex)
		{
			return LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorIndex].PartPresentDelay;
		}

		public static void SetPPDDelay(int sensorIndex, int ppDelay)
		{
			LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorIndex].PartPresentDelay = ppDelay;
		}

		public static bool IsValidSensor(int sensorIndex)
		{
			LaneConfigurationLib.LaneConfiguration laneConfig = LaneConfigurationLib.LaneConfiguration.Instance();
			// The range is half-open: with NumberOfSensors 4, indices 0 to 3 pass, while -1 and 4
			// fail. Get and Set index SensorConfiguration directly, with no check of their own.
			return 0 <= sensorIndex && sensorIndex < laneConfig.NumberOfSensors;
		}
	}
}
