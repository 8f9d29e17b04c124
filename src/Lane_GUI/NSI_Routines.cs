/*
 * Forwards an NSI setup command for one sensor to the remote side. It first checks that the
 * zero-based index is within the configured sensor count and that the sensor is a PackRight or
 * Discrete NSI type; anything else only writes a diagnostic log line.
 */
using RemoteClassLib;
using ISPPSensorTypes = Misc.Intellispec.SensorTypes;
using LaneConfigurationLib;

using Selmerix.Localization;
using Logging;
using Misc.Exceptions;

namespace Lane_GUI
{
    /// <summary>
    /// Used to be: NSI_SendDataToIF() 
    /// </summary>
    public class NSI_Routines
    {
        public void SendDataToIF(int SensorIndex, char command, int setupData)
        {
            // The range check comes first so the type lookup below cannot index out of bounds;
            // with 5 sensors, index 5 is rejected.
            if (SensorIndex >= 0 && SensorIndex < LaneConfiguration.Instance().NumberOfSensors)
            {
                if (LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorType == ISPPSensorTypes.NSI_Sensor_PackRight
                    || LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorType == ISPPSensorTypes.NSI_Sensor_Discrete
                    )
                {
                    RemoteCommands.Instance().SetupNSI(SensorIndex, command, setupData);
                }
                else
                    Logging.Log.writeDiagnostic(Msg.L("@NSI_Routines-SendDataToIF called with invalid Sensor type ({0} = {1})", SensorIndex, LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorType));
            }
            else
                Logging.Log.writeDiagnostic(Msg.L("@NSI_Routines-SendDataToIF called with invalid SensorIndex ({0})", SensorIndex));
        }
    }   // end class
}
