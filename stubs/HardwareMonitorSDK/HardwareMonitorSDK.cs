// Stand-in for the mainboard hardware-monitor SDK behind System_Overview's Program.pSDK (the CPU
// temperature dialog), a vendor device library these machines lack. It reads the temperature
// sensors the Linux kernel lists under /sys/class/hwmon: each hwmon folder with temp*_input files
// is a device of the temperature class (4) whose sensors are of type 512 (temperature).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HardwareMonitorSDK
{
    public class SDK
    {
        const int DeviceClassTemperature = 0x00000004;
        const int SensorTypeTemperature = 512;

        readonly string m_root;
        List<string[]> m_devices = new List<string[]>();   // the temp*_input files of each device

        public SDK() : this("/sys/class/hwmon") { }

        public SDK(string root)
        {
            m_root = root;
            RefreshInformation();
        }

        public void RefreshInformation()
        {
            var devices = new List<string[]>();
            if (Directory.Exists(m_root))
                foreach (string dir in Directory.GetDirectories(m_root).OrderBy(d => d))
                {
                    string[] inputs = Directory.GetFiles(dir, "temp*_input").OrderBy(f => f).ToArray();
                    if (inputs.Length > 0) devices.Add(inputs);
                }
            m_devices = devices;
        }

        public int GetNumberOfDevices() { return m_devices.Count; }

        public int GetDeviceClass(int device) { return DeviceClassTemperature; }

        public int GetNumberOfSensors(int device, int sensorType)
        {
            return sensorType == SensorTypeTemperature ? m_devices[device].Length : 0;
        }

        /// <summary>Name, value, maximum and minimum (°C) of one sensor; false when it can't be read.</summary>
        public bool GetSensorInfos(int device, int sensor, int sensorType, ref int index, ref string name,
            ref int type, ref float value, ref float maximum, ref float minimum)
        {
            if (sensorType != SensorTypeTemperature || device >= m_devices.Count || sensor >= m_devices[device].Length)
                return false;
            string input = m_devices[device][sensor];
            string prefix = input.Substring(0, input.Length - "input".Length);
            float? v = ReadMilliDegrees(input);
            if (v == null) return false;
            index = sensor;
            type = SensorTypeTemperature;
            value = v.Value;
            maximum = ReadMilliDegrees(prefix + "max") ?? ReadMilliDegrees(prefix + "crit") ?? 0;
            minimum = ReadMilliDegrees(prefix + "min") ?? 0;
            name = File.Exists(prefix + "label") ? File.ReadAllText(prefix + "label").Trim() : Path.GetFileName(prefix).TrimEnd('_');
            return true;
        }

        static float? ReadMilliDegrees(string file)
        {
            try { return int.Parse(File.ReadAllText(file).Trim()) / 1000f; }
            catch (IOException) { return null; }
            catch (UnauthorizedAccessException) { return null; }
            catch (FormatException) { return null; }
        }
    }
}
