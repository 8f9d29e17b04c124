// The overview's watch over the system's hardware, created early by the window: the UPS (024) and the
// CPU temperature (Program.pSDK). Every few seconds it raises or clears the window's UPS alarm (the UPS
// runs on its battery) and its temperature alarm (a temperature sensor above its maximum).
using System;
using System.Threading;
using Misc.Win32;
using UPSLib;

namespace System_Overview
{
    class SystemMonitoring
    {
        const int PollInterval_ms = 5000;
        const int SensorTypeTemperature = 512;
        const int DeviceClassTemperature = 0x00000004;
        /// <summary>Windows' own UPS service, which shuts the computer down when the battery runs low.</summary>
        const string UPSServiceName = "UPS";

        static SystemMonitoring s_instance;
        readonly Timer m_timer;
        bool m_upsAlarm;
        bool m_temperatureAlarm;

        public static SystemMonitoring Instance()
        {
            if (s_instance == null)
                s_instance = new SystemMonitoring();
            return s_instance;
        }

        SystemMonitoring()
        {
            m_timer = new Timer(Poll, null, PollInterval_ms, PollInterval_ms);
        }

        public bool IsUpsConnectd()
        {
            return UPSFactory.GetUPS().IsConnected();
        }

        public ServiceStatus GetUPSServiceStatus()
        {
            return ServiceHelper.GetStatus(UPSServiceName);
        }

        void Poll(object state)
        {
            FormSystemOverview form = Program.MainForm;
            if (form == null || !form.IsHandleCreated) return;

            TrippLiteSmartOnline ups = UPSFactory.GetUPS();
            bool upsAlarm = ups.IsConnected() && ups.GetOutputSource().Value == OutputSource.Source.Battery;
            if (upsAlarm != m_upsAlarm)
                form.SetUPSAlarmState(m_upsAlarm = upsAlarm);

            bool temperatureAlarm = IsAnySensorAboveMaximum();
            if (temperatureAlarm != m_temperatureAlarm)
                form.SetTemperatureAlarmState(m_temperatureAlarm = temperatureAlarm);
        }

        static bool IsAnySensorAboveMaximum()
        {
            HardwareMonitorSDK.SDK sdk = Program.pSDK;
            sdk.RefreshInformation();
            for (int device = 0; device < sdk.GetNumberOfDevices(); device++)
            {
                if (sdk.GetDeviceClass(device) != DeviceClassTemperature) continue;
                for (int sensor = 0; sensor < sdk.GetNumberOfSensors(device, SensorTypeTemperature); sensor++)
                {
                    int index = 0, sensorType = 0;
                    string name = "";
                    float value = 0, maximum = 0, minimum = 0;
                    if (sdk.GetSensorInfos(device, sensor, SensorTypeTemperature, ref index, ref name, ref sensorType, ref value, ref maximum, ref minimum)
                        && maximum > 0 && value > maximum)
                        return true;
                }
            }
            return false;
        }
    }
}
