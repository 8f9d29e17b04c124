/*
 * Sends starting simulated values to each sensor configured as SMLT_SIMULATION on this lane,
 * reading a bottle value and a backlight value for each sensor from the lane's mass ini file.
 */
using System;
using Misc.File;
using LaneConfigurationLib;
using Misc.Intellispec;
using RemoteClassLib;

namespace Lane_GUI
{
    public class MassSimulation
    {
        public void sendDefaultMassValues()
        {
            try
            {
                iniFileIO myIniFileIO = new iniFileIO(massCommon.massIniFilespec(LaneConfiguration.Instance().LaneNumber_0));
                for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
                {
                    if (LaneConfiguration.Instance().SensorConfiguration[i].SensorType == SensorTypes.SMLT_SIMULATION)
                    {
                        int defaultValue = 0;
                        // A read of 0 is treated as unset, and the bottle value then falls back to
                        // 2200 plus 120 per sensor index. Sensor 2, for example, gets 2200 + 240 =
                        // 2440.
                        int valueRead = myIniFileIO.readInt("DIAG", "massSensorDemoBottleValueForSensor" + i.ToString(), defaultValue, iniFileIO.createEntry.SAVE);
                        if (valueRead == defaultValue)
                        {
                            valueRead = 2200 + (120 * i);
                        }
                        // The first argument selects the value kind: false here for the bottle
                        // value, true below for the backlight value.
                        RemoteClassLib.RemoteCommands.Instance().SetSimulatedDataValue(false, i, valueRead, true);

                        defaultValue = 0;
                        valueRead = myIniFileIO.readInt("DIAG", "massSensorDemoBacklightValueForSensor" + i.ToString(), defaultValue, iniFileIO.createEntry.SAVE);
                        if (valueRead == defaultValue)
                        {
                            valueRead = 3029;
                        }
                        RemoteClassLib.RemoteCommands.Instance().SetSimulatedDataValue(true, i, valueRead, true);
                    }
                }
                
            }
            catch (Exception ex)
            {
                // The default handler decides whether the exception is rethrown. Either way,
                // sensors after the failing one receive no values.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) { throw; }
            }
        }
    }
}
