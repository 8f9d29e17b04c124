// Added: MassScalingPersistence, which the mass history processing and value conversion create and no file of
// the first commit declares: where a mass sensor's scaling coefficients are kept for the current part program
// (the configuration folder's "(<part>)MassScaling_<sensor>.ini", as ProcessHistoryFiles names them), and
// their reading into the lane configuration's sensors.
using System.Text;
using GUIElementsLib;
using InspectionManagerLib;
using LaneConfigurationLib;

namespace Lane_GUI
{
    public class MassScalingPersistence
    {
        /// <summary>The current part program's name as it may stand in a file name.</summary>
        public string GetSafePartfileName()
        {
            InspectionPartProgram partProgram = InspectionManager.Instance()._CurrentPartProgram;
            StringBuilder sb = new StringBuilder();
            PartProgramFileHelper.CreateSafeFileNameFromName(sb, partProgram == null ? "" : partProgram._PartProgramName);
            return sb.ToString();
        }

        public string buildScalingFilespec(int sensorIndex)
        {
            return System.IO.Path.Combine(ProjectFileLocations.BuildConfigurationPath(), "(" + GetSafePartfileName() + ")" + string.Format("MassScaling_{0}.ini", sensorIndex));
        }

        /// <summary>Each sensor reads its scaling file (a sensor without one stays unscaled).</summary>
        public void readScalingCoefficients()
        {
            LaneConfiguration config = LaneConfiguration.Instance();
            for (int sensorIndex = 0; sensorIndex < config.NumberOfSensors; sensorIndex++)
                config.SensorConfiguration[sensorIndex].massSensorScaling.massSensorIsScaled(buildScalingFilespec(sensorIndex));
        }
    }
}
