// Added: SelmerixDataLists, the lane's simulation image lists, which the lane menu's simulation image file uses and no
// file of the first commit declares; written from its caller. A lane list file names one image a line as
// "<sensor number>=<image file>" (sensor numbers from 1); the lists go to the real-time process as the single-sensor
// selection sends them (RemoteCommands).
using System.Collections.Generic;
using System.IO;
using LaneConfigurationLib;
using RemoteClassLib;

namespace Lane_GUI
{
    public class SelmerixDataLists
    {
        static readonly SelmerixDataLists s_instance = new SelmerixDataLists();
        public static SelmerixDataLists Instance() { return s_instance; }

        /// <summary>The image files of each sensor, by sensor number (1 to NumberOfSensors).</summary>
        public readonly Dictionary<int, List<string>> _SensorDataFileList = new Dictionary<int, List<string>>();

        public void ClearSensorDataFiles(int sensorNumber) { _SensorDataFileList[sensorNumber] = new List<string>(); }

        /// <summary>Reads the lane list file into the sensors' lists; false if it can't be read or names no sensor of the lane.</summary>
        public bool LoadLaneDataFiles(string listFile)
        {
            if (!File.Exists(listFile)) return false;
            int sensors = LaneConfiguration.Instance().NumberOfSensors, n;
            foreach (string line in File.ReadAllLines(listFile))
            {
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                if (!int.TryParse(line.Substring(0, eq).Trim(), out n) || n < 1 || n > sensors) return false;
                if (!_SensorDataFileList.ContainsKey(n)) ClearSensorDataFiles(n);
                _SensorDataFileList[n].Add(line.Substring(eq + 1).Trim());
            }
            return true;
        }

        /// <summary>Each sensor's images replace its earlier ones in the real-time process.</summary>
        public void TransmitLaneDataFiles()
        {
            foreach (KeyValuePair<int, List<string>> sensor in _SensorDataFileList)
            {
                int ndxSensor = sensor.Key - 1;
                RemoteCommands.Instance().ClearSensorDataFiles(ndxSensor);
                if (sensor.Value.Count == 0) continue;
                RemoteCommands.Instance().SetSensorFileMode(ndxSensor, 65536);
                RemoteClassBase.FileBatch batch = new RemoteClassBase.FileBatch();
                foreach (string file in sensor.Value) batch.Add(Path.GetDirectoryName(file), Path.GetFileName(file));
                RemoteCommands.Instance().AddSensorFilePaths(ndxSensor, batch);
            }
        }
    }
}
