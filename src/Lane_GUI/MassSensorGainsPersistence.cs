// Added: MassSensorGainsPersistence, which the offline data display creates and no file of the first commit
// declares: the backlight and bottle gains of a mass sensor (indexes into the master gain values 1, 2, 4, 5, 8,
// 10, 16, 32), kept in the lane's mass ini file and sent to the sensor's controller.
using LaneConfigurationLib;
using Misc.File;
using RemoteClassLib;

namespace Lane_GUI
{
    public class MassSensorGainsPersistence
    {
        private const string gainsSection = "GAINS";
        private static readonly int[] massSensorGainValues = { 1, 2, 4, 5, 8, 10, 16, 32 };

        private static iniFileIO LaneIniFile()
        {
            return new iniFileIO(massCommon.massIniFilespec(LaneConfiguration.Instance().LaneNumber_0));
        }

        /// <summary>The saved gain indexes of the sensor (0, the lowest gain, when none was saved).</summary>
        public void readSensorGains(int sensorIndex, ref int backlightGain, ref int bottleGain)
        {
            iniFileIO ini = LaneIniFile();
            backlightGain = ini.readInt(gainsSection, "BacklightGain_" + sensorIndex, 0);
            bottleGain = ini.readInt(gainsSection, "BottleGain_" + sensorIndex, 0);
        }

        public void saveSensorGains(int sensorIndex, int backlightGain, int bottleGain)
        {
            iniFileIO ini = LaneIniFile();
            ini.writeValue(gainsSection, "BacklightGain_" + sensorIndex, backlightGain.ToString());
            ini.writeValue(gainsSection, "BottleGain_" + sensorIndex, bottleGain.ToString());
        }

        /// <summary>Sends the gains the two indexes select to the sensor's controller.</summary>
        public void sendGainsToController(int sensorIndex, int backlightGain, int bottleGain)
        {
            RemoteCommands.MassSensorGains gains = new RemoteCommands.MassSensorGains();
            gains.SensorIndex = sensorIndex;
            gains.BacklightGain = massSensorGainValues[backlightGain];
            gains.BottleGain = massSensorGainValues[bottleGain];
            RemoteCommands.Instance().SetMassSensorGains(gains);
        }
    }
}
